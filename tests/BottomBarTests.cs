using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brilaRio;
using Xunit;

namespace Tests
{
    public class BottomBarTests
    {
        // Modify Icons: an icon unticked and Confirm leave it off the main page and the ini.
        [Fact]
        public void ModifyIconsConfirmRebuildsTheMainPageAndTheIni()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Run.Call(f, "picbxSub_Click", null, EventArgs.Empty);
            Control panel2 = (Control)Run.Get(f, "panel2");
            Assert.True(panel2.Visible);
            Control inner2 = (Control)Run.Get(f, "innerPanel2");
            Run.Call(f, "p2picbx_Click", inner2.Controls["p2picbx_2"], EventArgs.Empty);
            Run.Call(f, "lab_Confirm_Click", panel2.Controls["lab_Confirm"], EventArgs.Empty);
            Assert.True(((Control)Run.Get(f, "panel0")).Visible);
            Assert.Null(((Control)Run.Get(f, "panel0")).Controls["mainBtn2"]);
            Assert.Equal("8", Run.Ini("Panel_0", "numBtn"));
            Assert.Equal("3", Run.Ini("Panel_0", "Loc2"));
            f.Close();
        }

        // Snapshot: the file named in the save dialog gets the window's capture, a JPEG of its size.
        [Fact]
        public void SnapshotSavesTheWindowAsJpeg()
        {
            string dir = Run.Folder();
            Form1 f = Run.Start();
            string jpg = Path.Combine(dir, "shot.jpg");
            var seen = Run.Dialogs(() => Run.Call(f, "picbxCma_Click", null, EventArgs.Empty), d =>
            {
                // Mono's dialog: the file name box is its only editable combo box.
                d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = jpg;
                d.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                return DialogResult.None;
            });
            Assert.Equal(new[] { "Save screenshot to..." }, seen);
            using (Image img = Image.FromFile(jpg))
            {
                Assert.Equal(ImageFormat.Jpeg, img.RawFormat);
                Assert.Equal(new Size(800, 600), img.Size);
            }
            f.Close();
        }

        // Restart: OK reaches ExitWindowsEx with the reboot flag after the shutdown privilege;
        // Cancel leaves it.
        [Fact]
        public void RestartAsksThenRebootsThroughExitWindowsEx()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Run.Dialogs(() => Run.Call(f, "picbxPwr_Click", null, EventArgs.Empty), d => DialogResult.Cancel);
            Assert.False(File.Exists("winapi.log"));
            var seen = Run.Dialogs(() => Run.Call(f, "picbxPwr_Click", null, EventArgs.Empty), d => DialogResult.OK);
            Assert.Equal(new[] { "Restart" }, seen);
            string[] log = File.ReadAllLines("winapi.log");
            Assert.Contains("name=SeShutdownPrivilege", log[1]);
            string luid = log[1].Substring(log[1].IndexOf("luid="));
            Assert.Contains(luid + ", attr=0x2", log[2]);
            Assert.Equal("user32: ExitWindowsEx(flags=0x2, reason=0x0)", log[3]);
            Assert.False(f.IsDisposed);
            f.Close();
        }

        // Language: no language ticked is refused; a new one is written to the ini, and brilaRio
        // closes and starts restart, which brings it back.
        [Fact]
        public void LanguageChangeWritesTheIniAndRelaunchesThroughRestart()
        {
            string dir = Run.Folder();
            File.Copy(Path.Combine(Run.Bin, "stubs", "launched.exe"), Path.Combine(dir, "restart.exe"));
            Form1 f = Run.Start();
            int tries = 0;
            var seen = Run.Dialogs(() => Run.Call(f, "picbx_cirbtn5_Click", null, EventArgs.Empty), d =>
            {
                if (!(d is SetLang))
                    return DialogResult.OK;
                if (tries++ == 1)
                    ((CheckedListBox)d.Controls["chklstbx_Lang"]).SetItemChecked(5, true);
                return Run.Press(d, "btn_OK");
            });
            Assert.Contains("Error: Please select at least one language", seen);
            Assert.Equal("ger", Run.Ini("LangID", "ID"));
            Assert.True((bool)Run.Static("bChangLang"));
            Assert.True(f.IsDisposed);
            Assert.Contains("restart.exe started", Run.Launched());
            Run.EndStandIns(dir);
        }

        // Exit ends the timers and tells the pipe client to stop; Information shows the BIOS
        // version; Live Update starts its program.
        [Fact]
        public void CircleButtonsExitInformAndStartLiveUpdate()
        {
            string dir = Run.Folder();
            File.Copy(Path.Combine(Run.Bin, "stubs", "launched.exe"), Path.Combine(dir, "UpdExe.exe"));
            Form1 f = Run.Start();
            var seen = Run.Dialogs(() => Run.Call(f, "picbx_cirbtn4_Click", null, EventArgs.Empty), d => DialogResult.OK);
            Assert.Contains("BIOS Version: F4", seen.Single());
            Run.Call(f, "picbx_cirbtn3_Click", null, EventArgs.Empty);
            Run.Call(f, "OpenTopPage", 0);
            Run.Call(f, "picbx_cirbtn1_Click", null, EventArgs.Empty);
            Assert.True(f.IsDisposed);
            Assert.False(((System.Timers.Timer)Run.Get(f, "t1")).Enabled);
            Assert.Equal("0", Run.Ini("Timer", "Run"));
            Assert.Contains("UpdExe.exe started", Run.Launched());
            Run.EndStandIns(dir);
        }

        // A press on the background starts a window drag; a wheel over a page scrolls it and
        // its bar wherever the focus is, and other messages pass.
        [Fact]
        public void WindowDragAndWheelScrolling()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Run.Call(f, "Form1_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            string[] log = File.ReadAllLines("winapi.log");
            Assert.Equal("user32: ReleaseCapture()", log[0]);
            Assert.Contains("msg=0xa1, wParam=0x2", log[1]);

            Run.Call(f, "OpenTopPage", 1);
            Control panel1 = (Control)Run.Get(f, "panel1");
            Cursor.Position = panel1.PointToScreen(new Point(100, 100));
            Message wheel = Message.Create(f.Handle, 0x020A, new IntPtr(-120 << 16), IntPtr.Zero);
            Assert.True(f.PreFilterMessage(ref wheel));
            Assert.Equal(28, -((ScrollableControl)Run.Get(f, "innerPanel")).AutoScrollPosition.Y);
            Assert.Equal(28, ((CustomControls.CustomScrollbar)Run.Get(f, "customScrollbar1")).Value);
            Message other = Message.Create(f.Handle, 0x0200, IntPtr.Zero, IntPtr.Zero);
            Assert.False(f.PreFilterMessage(ref other));
            f.Close();
        }
    }
}
