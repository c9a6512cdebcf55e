using System.Threading.Tasks;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    /// <summary>
    /// A permissions request: an empty PermissionToTest means all the permissions the app needs.
    /// </summary>
    public class PermissionsBuild
    {
        public string PermissionToTest { get; set; }
        public string Reason { get; set; }
        public bool AsPopup { get; set; }
        public TaskCompletionSource<bool> Result { get; } = new TaskCompletionSource<bool>();
    }
}
