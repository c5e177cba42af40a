/*
 * Maps a file name to a MIME type string.
 */
namespace CrossCutting.Interfaces
{
    public interface IMimeTypeService
    {
        string GetMimeType(string fileName);
    }
}
