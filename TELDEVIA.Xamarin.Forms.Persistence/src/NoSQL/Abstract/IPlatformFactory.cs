/*
 * Contract the repositories use to obtain the platform and the shared session, and to truncate or
 * save a named collection file.
 */
using System.IO;
using System.Threading.Tasks;
using MarcelloDB;
using MarcelloDB.Platform;

namespace TELDEVIA.Xamarin.Forms.Persistence.NoSQL.Abstract
{
    public interface IPlatformFactory
    {
        IPlatform GetPlatform();
        Session GetSession();
        void TruncateCollectionFile(string filename);
        Task SaveCollectionFile(string fileName, Stream stream);
    }
}
