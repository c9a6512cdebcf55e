/*
 * Contract for handing a storage file to a platform share mechanism.
 */
using PCLStorage;

namespace TELDEVIA.Xamarin.Forms.Logging.Share
{
    public interface IShareManager
    {
        void ShareFile(IFile file); 
    }
}
