using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TallaVio.Tests
{
    /// <summary>
    /// Every test run keeps the app's local data in a fresh folder of its own.
    /// </summary>
    internal static class TestData
    {
        [ModuleInitializer]
        internal static void UseFreshDataFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "tallavio-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("TALLAVIO_DATA", folder);
        }
    }
}
