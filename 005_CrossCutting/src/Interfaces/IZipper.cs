/*
 * Zips a folder into a zip file at the given full destination path.
 */
namespace CrossCutting.Interfaces
{
    public interface IZipper
    {
        void Zip(string folderToZip, string destinationZipFullPath);
    }
}
