using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    public class RestartTests
    {
        // restart.exe, started as a user starts it, starts brilaRio.exe from its own folder and
        // ends once that program runs.
        [Fact]
        public void StartsBrilaRioFromItsFolderAndEndsWhenItRuns()
        {
            string bin = Run.Bin;
            string dir = Path.Combine(Path.GetTempPath(), "restart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(bin, "restart.exe"), Path.Combine(dir, "restart.exe"));
            File.Copy(Path.Combine(bin, "stubs", "launched.exe"), Path.Combine(dir, "brilaRio.exe"));
            var restart = Process.Start(new ProcessStartInfo("mono", "restart.exe") { WorkingDirectory = dir, UseShellExecute = false });
            try
            {
                Assert.True(restart.WaitForExit(20000), "restart.exe did not end");
                Assert.Contains("brilaRio.exe started", File.ReadAllText(Path.Combine(dir, "launched.log")));
            }
            finally
            {
                if (!restart.HasExited) restart.Kill();
                Run.EndStandIns(dir);
            }
        }
    }
}
