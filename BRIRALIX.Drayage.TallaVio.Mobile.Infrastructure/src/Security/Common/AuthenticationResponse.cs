using System;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.Security.Common
{
    /// <summary>
    /// The identity server's answer to a log-in or a token refresh: on success the tokens and
    /// their expiration (UTC), otherwise the server's message.
    /// </summary>
    public class AuthenticationResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public string Token { get; set; }

        public string RefreshToken { get; set; }

        public DateTime Expiration { get; set; }
    }
}
