using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// Mvx.IoCProvider, Settings and the view models' statics are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorroTra.Tests
{
    internal static class TestEnvironment
    {
        /// <summary>
        /// Points Settings at a fresh folder for this test run, so no test reads or writes the
        /// user's real settings.
        /// </summary>
        [ModuleInitializer]
        internal static void Initialize()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dorrotra-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("DORROTRA_DATA_DIR", dir);
        }
    }
}
