// Stand-in for the PCLStorage package: FileSystem.Current on the local disk through System.IO.
// LocalStorage is the folder named by the TALLAVIO_DATA environment variable, else
// "TallaVioData" under the user's local application data folder (or the home folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PCLStorage
{
    public static class FileSystem
    {
        private static readonly Lazy<IFileSystem> _current = new Lazy<IFileSystem>(() => new LocalFileSystem());

        public static IFileSystem Current => _current.Value;
    }

    internal class LocalFileSystem : IFileSystem
    {
        public IFolder LocalStorage
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("TALLAVIO_DATA");
                if (string.IsNullOrWhiteSpace(path))
                {
                    var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    if (string.IsNullOrEmpty(root))
                        root = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    path = System.IO.Path.Combine(root, "TallaVioData");
                }
                Directory.CreateDirectory(path);
                return new LocalFolder(path);
            }
        }

        /// <summary>Null when no folder exists at the path, as the package does.</summary>
        public Task<IFolder> GetFolderFromPathAsync(string path)
        {
            IFolder folder = Directory.Exists(path) ? new LocalFolder(path) : null;
            return Task.FromResult(folder);
        }
    }

    internal class LocalFolder : IFolder
    {
        public LocalFolder(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
            Name = System.IO.Path.GetFileName(Path.TrimEnd(System.IO.Path.DirectorySeparatorChar));
        }

        public string Name { get; }
        public string Path { get; }

        // The async members finish before returning, so callers holding a thread-bound lock
        // (a Mutex) across an await resume on the same thread.
        public Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option)
        {
            var path = System.IO.Path.Combine(Path, desiredName);
            if (Directory.Exists(path))
            {
                switch (option)
                {
                    case CreationCollisionOption.FailIfExists:
                        throw new IOException($"Folder already exists: {path}");
                    case CreationCollisionOption.ReplaceExisting:
                        Directory.Delete(path, true);
                        break;
                    case CreationCollisionOption.GenerateUniqueName:
                        path = UniquePath(path, Directory.Exists);
                        break;
                }
            }
            Directory.CreateDirectory(path);
            return Task.FromResult<IFolder>(new LocalFolder(path));
        }

        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            Directory.CreateDirectory(Path);
            var path = System.IO.Path.Combine(Path, desiredName);
            if (File.Exists(path))
            {
                switch (option)
                {
                    case CreationCollisionOption.FailIfExists:
                        throw new IOException($"File already exists: {path}");
                    case CreationCollisionOption.ReplaceExisting:
                        File.WriteAllBytes(path, new byte[0]);
                        break;
                    case CreationCollisionOption.GenerateUniqueName:
                        path = UniquePath(path, File.Exists);
                        File.WriteAllBytes(path, new byte[0]);
                        break;
                }
            }
            else
            {
                File.WriteAllBytes(path, new byte[0]);
            }
            return Task.FromResult<IFile>(new LocalFile(path));
        }

        public Task<IList<IFile>> GetFilesAsync()
        {
            // This stub sorts the paths ordinally, while PCLStorage returns them in whatever order
            // Directory.GetFiles gives.
            IList<IFile> files = Directory.Exists(Path)
                ? Directory.GetFiles(Path).OrderBy(f => f, StringComparer.Ordinal).Select(f => (IFile)new LocalFile(f)).ToList()
                : new List<IFile>();
            return Task.FromResult(files);
        }

        /// <summary>The name may be relative to this folder or a full path.</summary>
        public Task<IFile> GetFileAsync(string name)
        {
            var path = System.IO.Path.Combine(Path, name);
            if (!File.Exists(path))
                throw new FileNotFoundException($"File not found: {path}", path);
            return Task.FromResult<IFile>(new LocalFile(path));
        }

        /// <summary>The name may be relative to this folder or a full path.</summary>
        public Task<ExistenceCheckResult> CheckExistsAsync(string name)
        {
            var path = System.IO.Path.Combine(Path, name);
            var result = File.Exists(path) ? ExistenceCheckResult.FileExists
                : Directory.Exists(path) ? ExistenceCheckResult.FolderExists
                : ExistenceCheckResult.NotFound;
            return Task.FromResult(result);
        }

        private static string UniquePath(string path, Func<string, bool> exists)
        {
            var folder = System.IO.Path.GetDirectoryName(path);
            var stem = System.IO.Path.GetFileNameWithoutExtension(path);
            var extension = System.IO.Path.GetExtension(path);
            for (int i = 2; ; i++)
            {
                var candidate = System.IO.Path.Combine(folder, $"{stem} ({i}){extension}");
                if (!exists(candidate))
                    return candidate;
            }
        }
    }

    internal class LocalFile : IFile
    {
        public LocalFile(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
            Name = System.IO.Path.GetFileName(Path);
        }

        public string Name { get; }
        public string Path { get; }

        /// <summary>Opens at position 0; other readers and writers may share the file.</summary>
        public Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            Stream stream = fileAccess == FileAccess.Read
                ? new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)
                : new FileStream(Path, FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
            return Task.FromResult(stream);
        }

        public Task DeleteAsync()
        {
            if (!File.Exists(Path))
                throw new FileNotFoundException($"File not found: {Path}", Path);
            File.Delete(Path);
            return Task.CompletedTask;
        }
    }
}
