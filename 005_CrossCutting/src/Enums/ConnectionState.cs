/*
 * Three connection kinds with explicit values 0, 1 and 2, so integers that are stored or cast to
 * this type keep their meaning.
 */
namespace CrossCutting.Enums
{
    public enum ConnectionState
    {
        WiFi = 0,
        Mobile = 1,
        NoConnection = 2,
    }
}
