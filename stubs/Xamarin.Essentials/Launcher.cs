// Stand-in for Xamarin.Essentials' Launcher: a desktop stand-in has no browser or store app to
// hand the address to, so it is written to the console.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            Console.WriteLine($"[Launcher] Open {uri}");
            return Task.CompletedTask;
        }
    }
}
