/*
 * Writes an image into a target stream, re-encoding it as JPEG when the base class's quality for
 * that file is below 100 and copying the file unchanged otherwise.
 */
using System.Threading.Tasks;
using System.IO;
using Android.Graphics;
using CrossCutting.Interfaces;
using CrossCutting.Services;

namespace RentaNia.Droid.Helpers
{
    public class ImageCompressor : BaseImageCompressor, IImageCompressor
    {
        public async Task CompressAndCopyImageToStream(string sourceImagePath, FileStream targetImageStream)
        {
            var imageQuality = GetTargetImageQuality(sourceImagePath);

            if (imageQuality < 100f)
            {
                using (var image = await BitmapFactory.DecodeFileAsync(sourceImagePath))
                {
                    // If the file cannot be decoded, nothing is written to the stream.
                    if (image != null)
                    {
                        // The float quality is truncated to an int, so 72.9 becomes 72.
                        await image.CompressAsync(Bitmap.CompressFormat.Jpeg, (int) imageQuality, targetImageStream).ConfigureAwait(false);
                        image.Recycle();
                    }
                }

                System.GC.Collect();
            }
            else
            {
                await CopyImageWithoutCompressing(sourceImagePath, targetImageStream);
            }
        }
    }
}
