// Stands in for Xam.Plugin.Media: there is no camera or gallery here, so a pick takes the first
// photo of the folder that RENTANIA_PHOTOS names, as a copy; with no such folder or photo it is
// cancelled (null), as when a user backs out.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full,
        Custom,
        MaxWidthHeight
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }

        public int? MaxWidthHeight { get; set; }

        public bool SaveMetaData { get; set; }

        public bool RotateImage { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose()
        {
        }
    }

    public interface IMedia
    {
        bool IsPickPhotoSupported { get; }

        Task<bool> Initialize();

        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

namespace Plugin.Media
{
    public class MediaImplementation : IMedia
    {
        private static readonly string[] PhotoExtensions = { ".jpg", ".jpeg", ".png" };

        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            var folder = Environment.GetEnvironmentVariable("RENTANIA_PHOTOS");
            var photo = string.IsNullOrEmpty(folder) || !Directory.Exists(folder)
                ? null
                : Directory.GetFiles(folder).Where(f => PhotoExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f).FirstOrDefault();
            if (photo == null)
                return Task.FromResult<MediaFile>(null);

            var copy = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}{Path.GetExtension(photo)}");
            File.Copy(photo, copy);
            return Task.FromResult(new MediaFile(copy));
        }
    }

    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }
}
