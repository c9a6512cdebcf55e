// Stand-in for the ModernHttpClient package (the platform's native HTTP stack): on the desktop
// the framework's own handler does the work.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
