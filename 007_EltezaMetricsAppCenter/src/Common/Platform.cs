namespace Elteza.Metrics.Common
{
    /// <summary>
    /// The platform an event is tagged with.
    /// </summary>
    public enum Platform
    {
        All,
        Android,
        iOS
    }
}
