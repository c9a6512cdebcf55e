// Stand-in for the Android head's runtime permissions: every permission is granted.
using BRIRALIX.Drayage.TallaVio.Mobile.Helpers;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.Helpers
{
    public class SettingPermissions : IPermissions
    {
        public bool Has(PermissionsBuild permissionsBuild)
        {
            return true;
        }

        public void RequestPermissionsReason(PermissionsBuild permissionsBuild)
        {
            permissionsBuild.Result.TrySetResult(true);
        }
    }
}
