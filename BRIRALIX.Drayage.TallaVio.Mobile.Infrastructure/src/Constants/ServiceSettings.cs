/*
 * Constant key strings for service and identity settings: base addresses, the timeout in
 * milliseconds, client id, secret and scope, and the app version and release. Being const, their
 * values are copied into callers at compile time.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Constants
{
    public static class ServiceSettings
    {
        public const string IdentityBaseUrlKey = "Identity.BaseUrl";
        public const string BaseUrlKey = "Service.Url";
        public const string TimeoutKey = "Service.TimeoutInMs";
        public const string IdentityClientIdKey = "Identity.ClientId";
        public const string IdentityClientSecretKey = "Identity.Secret";
        public const string IdentityScopeKey = "Identity.Scope";
        public const string AppVersion = "App.Version";
        public const string AppRelease = "App.Release";
    }
}
