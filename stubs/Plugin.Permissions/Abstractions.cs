// Stand-in for Plugin.Permissions.Abstractions: the permission kinds and statuses the app uses.
namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Camera,
        Location,
        Photos,
        Storage,
    }

    public enum PermissionStatus
    {
        Granted,
        Unknown,
    }
}
