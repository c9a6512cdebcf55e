namespace BRIRALIX.Drayage.TallaVio.Mobile.Infrastructure.WebServices.REST.Clients
{
    using System = global::System;

    /// <summary>
    /// Thrown by the REST clients when the server answers with an unexpected status or a body
    /// that cannot be read.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "8.1.6192.40777")]
    public class SwaggerException : System.Exception
    {
        public SwaggerException(string message, string statusCode, byte[] responseData, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
