/*
 * A platform contract for document bytes: one method downloads them as a file, and the other
 * writes them to cache and returns a string.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.DependencyServices
{
    public interface IDocumentService
    {
        void DownloadDocumentWithByteArray(string fileName, string docExtension, byte[] binaryData, string mimetype);
        string WriteDataToCache(string fileName, byte[] binaryData, string mimetype);
    }
}
