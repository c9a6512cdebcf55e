/*
 * Constant key strings for security settings: the base address, the timeout in milliseconds, the
 * token, the refresh token and the expiration.
 */
namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Constants
{
    public static class SecuritySettings
    {
        public const string BaseUrlKey = "Security.BaseUrl";
        public const string TimeoutKey = "Security.TimeoutInMs";
        public const string TokenKey = "Security.Token";
        public const string RefreshTokenKey = "Security.RefreshToken";
        public const string ExpirationKey = "Security.Expiration";

    }
}
