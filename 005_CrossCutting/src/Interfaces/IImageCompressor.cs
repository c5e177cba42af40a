/*
 * Compresses the image at a source path and writes the result into a FileStream that the caller
 * opens and passes in.
 */
using System.IO;
using System.Threading.Tasks;

namespace CrossCutting.Interfaces
{
    public interface IImageCompressor
    {
        Task CompressAndCopyImageToStream(string sourceImagePath, FileStream targetImageStream);
    }
}
