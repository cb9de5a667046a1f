/*
 * Opens Form1's settings pages through its handlers and checks the rows built from the device's
 * frame and item tables, the editors that change item values, the return stack, the timed readings
 * and the bookmark. Row finds a line of a page by its label and gives the control beside it, the
 * value, whose Text the tests read. Saved values and ini entries are checked across a second
 * Run.Start in the same folder, which reads them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brilaRio;
using Xunit;

namespace Tests
{
    public class PageTests
    {
        static Control Inner(Form1 f)
        {
            return (Control)Run.Get(f, "innerPanel");
        }

        /// <summary>
        /// First throws when no control has the label's text; when nothing else shares its Top the
        /// label itself is returned.
        /// </summary>
        static Control Row(Form1 f, string label)
        {
            Control name = Inner(f).Controls.Cast<Control>().First(c => c.Text == label);
            return Inner(f).Controls.Cast<Control>().FirstOrDefault(c => c != name && c.Top == name.Top) ?? name;
        }

        // A page shows its frame's items from the device, a row each, with a bar when they
        // overflow; turbo ratios only for the cores the CPU has.
        [Fact]
        public void PagesShowTheirFrameRowsFromTheDevice()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Run.Call(f, "OpenTopPage", 1);
            Assert.Equal("Hard Disk", Row(f, "First Boot Device").Text);
            Assert.Equal("USB-HDD", Row(f, "Third Boot Device").Text);
            // Top page 1's boot device rows overflow the panel, so the custom scroll bar shows;
            // page 12 has fewer and hides it.
            Assert.True(((Control)Run.Get(f, "customScrollbar1")).Visible);
            Run.Call(f, "OpenPage", 12);
            Assert.Equal("34", Row(f, "CPU Clock Ratio").Text);
            Assert.False(((Control)Run.Get(f, "customScrollbar1")).Visible);
            Run.Call(f, "OpenPage", 121);
            // Turbo ratio rows follow the CPU's core count: 4-Core is there and 5-Core is not, so
            // the device reports four cores.
            Assert.NotNull(Row(f, "Turbo Ratio (4-Core)"));
            Assert.DoesNotContain(Inner(f).Controls.Cast<Control>(), c => c.Text == "Turbo Ratio (5-Core)");
            f.Close();
        }

        // A choice picked from the pop-up list and a number kept within its limits are written by
        // Save CMOS and shown at the next start.
        [Fact]
        public void ChangedValuesSurviveSaveCmosAndANewStart()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Run.Call(f, "OpenPage", 12);
            Control mult = Row(f, "System Memory Multiplier");
            // A choice row gets a ChoiceMenu; its entry choice_4 is index 4, shown as 16.00, and
            // that index becomes the item's Value, as the second start shows.
            Run.Call(f, "itemValue_Click", mult, EventArgs.Empty);
            ((ToolStripMenuItem)mult.ContextMenuStrip.Items["choice_4"]).PerformClick();
            Assert.Equal("16.00", mult.Text);
            Control ratio = Row(f, "CPU Clock Ratio");
            Run.Call(f, "itemValue_Click", ratio, EventArgs.Empty);
            // A number row gets a NumericUpDown; 99 typed and Enter leave 57, the value kept
            // within the item's limits.
            NumericUpDown nud = Inner(f).Controls.OfType<NumericUpDown>().Single();
            nud.Text = "99";
            Run.Call(nud, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("57", ratio.Text);
            Run.Call(f, "SaveToBIOS");
            f.Close();

            // SaveToBIOS wrote to the device before close, so the new start's tables carry Values
            // 4 and 57.
            f = Run.Start();
            ITEMTABLE[] items = (ITEMTABLE[])Run.Get(f, "aryItm");
            Assert.Equal(4, items.First(i => i.Desc == "System Memory Multiplier").Value);
            Assert.Equal(57, items.First(i => i.Desc == "CPU Clock Ratio").Value);
            f.Close();
        }

        // Sub-pages push the frame they leave; Previous Page walks back to the main page. A tab
        // switches the top page.
        [Fact]
        public void PreviousPageWalksTheReturnStackBackToTheMainPage()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Run.Call(f, "OpenTopPage", 0);
            Run.Call(f, "subPage_Click", Row(f, "Advanced Frequency Settings"), EventArgs.Empty);
            Run.Call(f, "subPage_Click", Row(f, "Advanced CPU Core Features"), EventArgs.Empty);
            Assert.Equal(121, Run.Get(f, "PageNum"));
            // The stack holds each frame left: 512 (0x200) for the main page, 0x101 for top page 0
            // and 0x10E for page 12; each Previous Page takes one back, 121 to 12 to 1.
            Assert.Equal(new ushort[] { 512, 0x101, 0x10E }, ((List<ushort>)Run.Get(f, "LstNode")).ToArray());
            Run.Call(f, "picbxRtrn_Click", null, EventArgs.Empty);
            Assert.Equal(12, Run.Get(f, "PageNum"));
            Run.Call(f, "picbxRtrn_Click", null, EventArgs.Empty);
            Assert.Equal(1, Run.Get(f, "PageNum"));
            // A tab switches the top page to PageNum 3 without a push, so one Previous Page then
            // reaches the main page.
            Run.Call(f, "tlab_Click", Run.Get(f, "tab_pcstau"), EventArgs.Empty);
            Assert.Equal(3, Run.Get(f, "PageNum"));
            Run.Call(f, "picbxRtrn_Click", null, EventArgs.Empty);
            Assert.True(((Control)Run.Get(f, "panel0")).Visible);
            Assert.False(((Control)Run.Get(f, "panel1")).Visible);
            f.Close();
        }

        // PC Status readings follow the device at each t2 tick, and t2 stops when the page is
        // left.
        [Fact]
        public void ReadingsRefreshByTheirTimerWhileThePageShows()
        {
            string dir = Run.Folder();
            Form1 f = Run.Start();
            Run.Call(f, "OpenTopPage", 2);
            Label fan = (Label)Run.Get(f, "val_CurCpuF");
            Assert.Equal("1650 RPM", fan.Text);
            Assert.True(((System.Timers.Timer)Run.Get(f, "t2")).Enabled);
            string dat = Path.Combine(dir, "biosdev.dat");
            // Reading 15 is INFO.CpuFan, shown by val_CurCpuF; the device file is changed,
            // pfInitLib is called again, and 3.5 s of pumping lets t2 tick and pick up 1700.
            File.WriteAllText(dat, File.ReadAllText(dat).Replace("reading\t15\t1650", "reading\t15\t1700"));
            Run.Device("pfInitLib");
            Run.Pump(3500);
            Assert.Equal("1700 RPM", fan.Text);
            // Leaving the page stops t2.
            Run.Call(f, "picbxTxt_Click", null, EventArgs.Empty);
            Assert.False(((System.Timers.Timer)Run.Get(f, "t2")).Enabled);
            f.Close();
        }

        // Bookmark pins the page shown; the next start opens it, behind the password when it is
        // on.
        [Fact]
        public void BookmarkedPageOpensAtTheNextStart()
        {
            Run.Folder();
            Form1 f = Run.Start();
            Run.Call(f, "OpenTopPage", 0);
            Run.Call(f, "subPage_Click", Row(f, "Advanced Memory Settings"), EventArgs.Empty);
            Run.Call(f, "picbxDock_Click", null, EventArgs.Empty);
            // Bookmark writes Pin 1 and the page shown, 13, to Panel_0 of the ini.
            Assert.Equal("1", Run.Ini("Panel_0", "Pin"));
            Assert.Equal("13", Run.Ini("Panel_0", "PinPage"));
            f.Close();

            f = Run.Start();
            Assert.Equal(13, Run.Get(f, "PageNum"));
            Assert.True(((Control)Run.Get(f, "panel1")).Visible);
            // The pinned page opens at start with its return stack rebuilt: 512, then 257 (0x101),
            // the frame of top page 0.
            Assert.Equal(new ushort[] { 512, 257 }, ((List<ushort>)Run.Get(f, "LstNode")).ToArray());
            f.Close();

            // With a device password set and strSvPw cleared, the start asks for it; Cancel leaves
            // the main page shown, not the pinned one.
            Run.Device("pfSetPassword", USER_TYPE.SYS, new byte[] { 97, 0, 0, 0, 0, 0, 0, 0 });
            Run.SetStatic("strSvPw", null);
            var seen = Run.Dialogs(() => f = Run.Start(), d => DialogResult.Cancel);
            Assert.Contains("Input Password", seen);
            Assert.True(((Control)Run.Get(f, "panel0")).Visible);
            f.Close();
        }
    }
}
