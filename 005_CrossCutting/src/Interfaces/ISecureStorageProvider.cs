namespace CrossCutting.Interfaces
{
    /// <summary>
    /// A string key-value store kept in the platform's secure storage.
    /// </summary>
    public interface ISecureStorageProvider : IBaseStorageProvider
    {
    }
}
