namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers
{
    /// <summary>
    /// Platform permissions service. RequestPermissionsReason answers through PermissionsBuild.Result.
    /// </summary>
    public interface IPermissions
    {
        bool Has(PermissionsBuild permissionsBuild);
        void RequestPermissionsReason(PermissionsBuild permissionsBuild);
    }
}
