using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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
            // A GUID-named folder per run gives each run its own launched.log, and lets
            // EndStandIns match only this run's processes.
            string dir = Path.Combine(Path.GetTempPath(), "restart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(bin, "restart.exe"), Path.Combine(dir, "restart.exe"));
            File.Copy(Path.Combine(bin, "stubs", "launched.exe"), Path.Combine(dir, "brilaRio.exe"));
            // UseShellExecute false is needed for WorkingDirectory to apply, so the child runs in
            // dir beside the copied brilaRio.exe.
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

        // restart's Main shows its wait window, which its timer closes on the window's thread
        // once the brilaRio it started runs.
        [Fact]
        public void ShowsItsWaitWindowUntilBrilaRioRuns()
        {
            string dir = Path.Combine(Path.GetTempPath(), "restart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Run.Bin, "stubs", "launched.exe"), Path.Combine(dir, "brilaRio.exe"));
            Directory.SetCurrentDirectory(dir);
            Assembly restart = Assembly.LoadFrom(Path.Combine(Run.Bin, "restart.exe"));
            Thread ui = Thread.CurrentThread;
            var seen = new List<string>();
            Thread closedOn = null;
            Stopwatch sw = Stopwatch.StartNew();
            var watch = new System.Windows.Forms.Timer { Interval = 100 };
            watch.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Assembly != restart || !f.Visible)
                        continue;
                    // Tag marks a form already recorded, so its label is read and its handler
                    // hooked once across the 100 ms ticks.
                    if (f.Tag == null)
                    {
                        f.Tag = "watched";
                        seen.Add(f.Controls["lab_Info"].Text);
                        f.FormClosed += delegate { closedOn = Thread.CurrentThread; };
                    }
                    // After 20 seconds the test closes the window itself, so Main returns and the
                    // asserts fail instead of hanging.
                    if (sw.ElapsedMilliseconds > 20000)
                    {
                        f.Close();
                        return;
                    }
                }
            };
            watch.Start();
            try
            {
                // Main's message loop runs on this thread, which is what lets the WinForms timer
                // tick during Invoke.
                restart.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                watch.Stop();
                Run.EndStandIns(dir);
            }
            Assert.True(sw.ElapsedMilliseconds < 20000, "the wait window did not close");
            Assert.Equal(new[] { "Relaunching Touch BIOS, please wait" }, seen);
            Assert.Same(ui, closedOn);
        }
    }
}
