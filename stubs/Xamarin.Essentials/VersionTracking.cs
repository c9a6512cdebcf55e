// Stand-in for Xamarin.Essentials' VersionTracking. The versions launched so far are kept one a
// line in "versiontracking.txt" in the app's data folder (PCLStorage's LocalStorage). The current
// version is the entry assembly's version (four parts, e.g. "1.0.0.0"). As in Essentials, the
// first use of any member records this launch, so the answer does not depend on Track's order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        private static readonly Lazy<bool> FirstLaunchForCurrentVersion = new Lazy<bool>(Record);

        private static string CurrentVersion =>
            Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "1.0.0.0";

        public static void Track()
        {
            _ = FirstLaunchForCurrentVersion.Value;
        }

        public static bool IsFirstLaunchForVersion(string version)
        {
            return CurrentVersion == version && FirstLaunchForCurrentVersion.Value;
        }

        /// <summary>Adds the current version to the file; true when it was not there before.</summary>
        private static bool Record()
        {
            var path = Path.Combine(PCLStorage.FileSystem.Current.LocalStorage.Path, "versiontracking.txt");
            var versions = File.Exists(path)
                ? File.ReadAllLines(path).Where(l => l.Length > 0).ToList()
                : new List<string>();
            if (versions.Contains(CurrentVersion))
                return false;
            File.AppendAllLines(path, new[] { CurrentVersion });
            return true;
        }
    }
}
