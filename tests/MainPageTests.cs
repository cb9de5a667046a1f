/*
 * Drives Form1's main page through its own handlers, reached by name through Run, to check what
 * icon clicks and drags do and the device actions behind some icons. Each test works in a fresh
 * folder from Run.Folder and a form from Run.Start, and closes the form at the end. Dialogs are
 * answered by the function handed to Run.Dialogs, and the entries it returns are asserted on.
 * Tests that copy the launched program into the folder also call Run.EndStandIns with that folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using brilaRio;
using Xunit;

namespace Tests
{
    public class MainPageTests
    {
        /// <summary>
        /// Finds the icon by its control name mainBtn plus btn on panel0, so btn is the icon's own
        /// number, not its slot; the lookup gives null once that icon is taken off the page.
        /// </summary>
        static PictureBox Icon(Form1 f, int btn)
        {
            return (PictureBox)((Control)Run.Get(f, "panel0")).Controls["mainBtn" + btn];
        }

        // A press and release without moving, as a user clicks an icon.
        static void Click(Form1 f, int btn)
        {
            PictureBox p = Icon(f, btn);
            // The cursor and the event both sit at (40, 40) inside the icon for press and release,
            // so the two see no movement between them, as a plain click.
            Cursor.Position = p.PointToScreen(new Point(40, 40));
            var e = new MouseEventArgs(MouseButtons.Left, 1, 40, 40, 0);
            Run.Call(f, "p0picbx_MouseDown", p, e);
            Run.Call(f, "p0picbx_MouseUp", p, e);
        }

        // A press on icon btn, moved to the screen point to and released there.
        static void Drag(Form1 f, int btn, Point to)
        {
            PictureBox p = Icon(f, btn);
            Cursor.Position = p.PointToScreen(new Point(40, 40));
            var e = new MouseEventArgs(MouseButtons.Left, 1, 40, 40, 0);
            Run.Call(f, "p0picbx_MouseDown", p, e);
            // Only the cursor moves; the event keeps (40, 40), so the new place reaches the
            // handler through Cursor.Position, and Run.Pump gives queued events and timers 300 ms
            // before the release.
            Cursor.Position = to;
            Run.Call(f, "p0picbx_MouseMove", p, e);
            Run.Pump(300);
            Run.Call(f, "p0picbx_MouseUp", p, e);
            // Until the shifted icons have arrived (t4, t5).
            for (int i = 0; i < 30 && (((System.Timers.Timer)Run.Get(f, "t4")).Enabled || ((System.Timers.Timer)Run.Get(f, "t5")).Enabled); i++)
                Run.Pump(100);
        }

        /// <summary>
        /// Icon 1 opens top page 1, PageNum 2, on panel1 in place of panel0, and marks tab 1
        /// pressed.
        /// </summary>
        [Fact]
        public void IconClickOpensItsSettingsPage()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Click(f, 1);
            Assert.True(((Control)Run.Get(f, "panel1")).Visible);
            Assert.False(((Control)Run.Get(f, "panel0")).Visible);
            Assert.Equal(2, Run.Get(f, "PageNum"));
            // LstNode is the return stack; after a top page it holds only 512, that is 0x200, the
            // main page's frame.
            Assert.Equal(new ushort[] { 512 }, ((List<ushort>)Run.Get(f, "LstNode")).ToArray());
            Assert.True(((bool[])Run.Get(f, "tlabPressed"))[1]);
            Assert.True(((Control)Run.Get(f, "tab_btdisk")).Visible);
            f.Close();
        }

        // With the supervisor password on, a page opens only after it is given.
        [Fact]
        public void PageOpensBehindTheSupervisorPassword()
        {
            Run.Folder();
            Form1 f = Run.Start();
            // The password state is set straight on Form1's statics, so only the check made on
            // click is exercised.
            Run.SetStatic("bSvPwEnable", true);
            Run.SetStatic("strSvPw", "abc");
            // The first password dialog gets a wrong entry and the second the right one; any other
            // dialog, such as the refusal box, is closed with OK.
            int tries = 0;
            var seen = Run.Dialogs(() => Click(f, 0), d =>
            {
                if (!(d is InpPwForm))
                    return DialogResult.OK;
                Run.Type(d, "txt_Pw", tries++ == 0 ? "xyz" : "abc");
                return Run.Press(d, "btn_OK");
            });
            Assert.Contains("Input Password: Password incorrect", seen);
            // Icon 0 opens top page 0, whose PageNum is 1.
            Assert.Equal(1, Run.Get(f, "PageNum"));
            Assert.True(((Control)Run.Get(f, "panel1")).Visible);
            f.Close();
        }

        // Icon 2 starts the QBoost program; icon 4's program is not there: its error shows.
        [Fact]
        public void IconsStartTheOutsidePrograms()
        {
            string dir = Run.Folder();
            // GSQB.exe under a QBoost folder of the test folder is what icon 2 starts; no file is
            // put in place for icon 4, so its start fails.
            Directory.CreateDirectory(Path.Combine(dir, "QBoost"));
            File.Copy(Path.Combine(Run.Bin, "stubs", "launched.exe"), Path.Combine(dir, "QBoost", "GSQB.exe"));
            Form1 f = Run.Start();
            Click(f, 2);
            var seen = Run.Dialogs(() => Click(f, 4), d => DialogResult.OK);
            // The launched program writes its name followed by started to launched.log when run,
            // so this line shows icon 2 ran it.
            Assert.Contains("GSQB.exe started", Run.Launched());
            Assert.Contains(": Cannot find the specified file", seen);
            f.Close();
            Run.EndStandIns(dir);
        }

        // Load Optimized Defaults, after its question, puts the device's defaults on the pages.
        [Fact]
        public void LoadOptimizedDefaultsRestoresTheDeviceDefaults()
        {
            Run.Folder();
            Form1 f = Run.Start();
            ITEMTABLE[] items = (ITEMTABLE[])Run.Get(f, "aryItm");
            int ratio = Array.FindIndex(items, i => i.Desc == "CPU Clock Ratio");
            // The ratio is moved off its default to 40 and written with SaveToBIOS first, so the
            // defaults load has a change to undo.
            Run.Call(f, "SetItemValue", ratio, 40, null);
            Run.Call(f, "SaveToBIOS");
            var seen = Run.Dialogs(() => Click(f, 7), d => DialogResult.OK);
            Assert.Contains("Load Optimized Defaults: Load Optimized Defaults?", seen);
            // 34 is the ratio page 12 shows at a fresh start, so the device's default is back.
            Assert.Equal(34, ((ITEMTABLE[])Run.Get(f, "aryItm"))[ratio].Value);
            f.Close();
        }

        // Set Supervisor Password: a mismatch is refused; a match is kept by the device; an empty
        // one disables it.
        [Fact]
        public void SupervisorPasswordIsSetCheckedAndDisabled()
        {
            Run.Folder();
            Form1 f = Run.Start();
            string[] pw = { "abc", "abd" };
            // Both boxes are filled from pw, so the three rounds below change only pw; after OK a
            // form still visible has refused the entry and is cancelled, while a closed one needs
            // no answer.
            Func<Form, DialogResult> answer = d =>
            {
                if (!(d is SetPwForm))
                    return DialogResult.OK;
                Run.Type(d, "txt_Pw", pw[0]);
                Run.Type(d, "txt_CfmPw", pw[1]);
                Run.Press(d, "btn_OK");
                return d.Visible ? DialogResult.Cancel : DialogResult.None;
            };
            var seen = Run.Dialogs(() => Click(f, 8), answer);
            Assert.Contains("Set Supervisor Password: Confirm password fail", seen);
            // Run.Device calls the device library directly; the refused mismatch leaves its
            // password off.
            Assert.False((bool)Run.Device("GetPwStatus"));

            pw[1] = "abc";
            seen = Run.Dialogs(() => Click(f, 8), answer);
            Assert.Contains("Set Supervisor Password: Enable password success", seen);
            // pfGetPassword fills an 8-byte buffer; trailing zero bytes are trimmed before
            // comparing.
            byte[] buf = new byte[8];
            Run.Device("pfGetPassword", USER_TYPE.SYS, buf);
            Assert.Equal("abc", Encoding.ASCII.GetString(buf).TrimEnd('\0'));
            Assert.True((bool)Run.Static("bSvPwEnable"));
            Assert.Equal("abc", Run.Static("strSvPw"));

            // Both boxes empty is the case that turns the password off.
            pw[0] = pw[1] = "";
            seen = Run.Dialogs(() => Click(f, 8), answer);
            Assert.Contains("Set Supervisor Password: Disable password success", seen);
            Assert.False((bool)Run.Static("bSvPwEnable"));
            f.Close();
        }

        // A dragged icon takes the slot it is dropped on, the ones between shift a slot, and the
        // ini keeps the order after exit; dropped over no slot it goes back to its own.
        [Fact]
        public void DraggedIconTakesTheSlotAndTheIniKeepsTheOrder()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Control panel0 = (Control)Run.Get(f, "panel0");
            Point[] slots = (Point[])Run.Get(f, "aryPnt");
            // Icon 0 dropped on slot 6: aryLocBtn, the icon in each slot, becomes 1 to 6, then 0,
            // 7, 8, as icons 1 to 6 each move one slot forward; icon 5 so ends in slot 4.
            Drag(f, 0, panel0.PointToScreen(new Point(slots[6].X + 40, slots[6].Y + 40)));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 0, 7, 8 }, (int[])Run.Get(f, "aryLocBtn"));
            Assert.Equal(slots[6], Icon(f, 0).Location);
            Assert.Equal(slots[4], Icon(f, 5).Location);

            // The point (690, 300) on panel0 counts as no slot here, so icon 7 goes back to slot 7
            // and the order stays.
            Drag(f, 7, panel0.PointToScreen(new Point(690, 300)));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 0, 7, 8 }, (int[])Run.Get(f, "aryLocBtn"));
            Assert.Equal(slots[7], Icon(f, 7).Location);
            f.Close();
            // After close the ini follows aryLocBtn: LocN names the icon in slot N, so Loc6 is 0
            // and Loc0 is 1.
            Assert.Equal("0", Run.Ini("Panel_0", "Loc6"));
            Assert.Equal("1", Run.Ini("Panel_0", "Loc0"));
        }
    }
}
