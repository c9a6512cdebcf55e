// Stand-in for Plugin.Media.Abstractions: the options the app passes and the MediaFile it gets.
using System;
using System.IO;

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
        public string Name { get; set; }

        /// <summary>0-100; kept, since the picked file is handed on as it is.</summary>
        public int CompressionQuality { get; set; } = 100;
    }

    public class PickMediaOptions
    {
        public int CompressionQuality { get; set; } = 100;
    }

    /// <summary>A photo on disk; GetStream opens a new read stream on it each time.</summary>
    public sealed class MediaFile : IDisposable
    {
        private readonly string _path;
        private bool _disposed;

        internal MediaFile(string path)
        {
            _path = path;
        }

        public Stream GetStream()
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(MediaFile));
            return new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
