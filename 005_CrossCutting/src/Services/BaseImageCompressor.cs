/*
 * Gives image compressors a quality percentage that falls in proportion to the source file's size,
 * and a fallback that copies the source file unchanged into a target stream the caller has already
 * opened.
 */
namespace CrossCutting.Services
{
    using System;
    using System.IO;
    using System.Threading.Tasks;

    public abstract class BaseImageCompressor
    {
        public const int TargetImageByteSize = 1000000;
        public const float MaxQualityImagePercent = 100;

        public virtual float GetTargetImageQuality(string sourceImagePath)
        {
            var fileInfo = new FileInfo(sourceImagePath);

            float size = fileInfo.Length;

            // Quality is inversely proportional to size and capped at 100. A 4,000,000-byte file
            // gives 100 / 4 = 25, while a 500,000-byte file gives 200, which is capped to 100. An
            // empty file divides by zero in float, which gives infinity, so the result is also
            // 100.
            return Math.Min(MaxQualityImagePercent / (size / TargetImageByteSize), MaxQualityImagePercent);
        }

        public async Task CopyImageWithoutCompressing(string sourceImagePath, FileStream targetImageStream)
        {
            using (FileStream originalImageStream = new FileStream(sourceImagePath, FileMode.Open))
            {
                await originalImageStream.CopyToAsync(targetImageStream).ConfigureAwait(false);
            }
        }
    }
}
