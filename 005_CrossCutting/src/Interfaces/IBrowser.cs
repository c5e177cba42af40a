/*
 * Single-method contract that opens a URL passed as a plain string.
 */
namespace CrossCutting.Interfaces
{
    public interface IBrowser
    {
        void Open(string url);
    }
}
