// Stand-in for the PCLStorage package: the interfaces and enums its callers use.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum CreationCollisionOption
    {
        GenerateUniqueName = 0,
        ReplaceExisting = 1,
        FailIfExists = 2,
        OpenIfExists = 3,
    }

    public enum FileAccess
    {
        Read,
        ReadAndWrite,
    }

    public enum ExistenceCheckResult
    {
        NotFound,
        FileExists,
        FolderExists,
    }

    public interface IFileSystem
    {
        IFolder LocalStorage { get; }
        Task<IFolder> GetFolderFromPathAsync(string path);
    }

    /// <summary>
    /// PCLStorage's IFolder also has GetFolderAsync, GetFoldersAsync and DeleteAsync, and its
    /// methods take an optional CancellationToken; this stub has neither.
    /// </summary>
    public interface IFolder
    {
        string Name { get; }
        string Path { get; }
        Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option);
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option);
        Task<IList<IFile>> GetFilesAsync();
        Task<IFile> GetFileAsync(string name);
        Task<ExistenceCheckResult> CheckExistsAsync(string name);
    }

    public interface IFile
    {
        string Name { get; }
        string Path { get; }
        Task<Stream> OpenAsync(FileAccess fileAccess);
        Task DeleteAsync();
    }
}
