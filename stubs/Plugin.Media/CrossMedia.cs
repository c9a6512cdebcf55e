// Stand-in for Plugin.Media's CrossMedia.Current. There is no camera or gallery here: taking or
// picking a photo gives the first image file (by name) in the "photos" folder of the app's data
// folder (PCLStorage's LocalStorage), or null, as when the user cancels, when there is none.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation
    {
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif" };

        public bool IsCameraAvailable => true;

        public bool IsTakePhotoSupported => true;

        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            return Task.FromResult(FirstPhoto());
        }

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            return Task.FromResult(FirstPhoto());
        }

        private static MediaFile FirstPhoto()
        {
            var folder = Path.Combine(PCLStorage.FileSystem.Current.LocalStorage.Path, "photos");
            if (!Directory.Exists(folder))
                return null;
            var path = Directory.EnumerateFiles(folder)
                .Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal)
                .FirstOrDefault();
            return path == null ? null : new MediaFile(path);
        }
    }
}
