using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brilaRio;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        // The start: the main page holds the icons the ini lists; the core count and the memory
        // multiplier come from the device, the total memory from /proc/meminfo.
        [Fact]
        public void StartShowsTheIniIconsAndTheDeviceReadings()
        {
            Run.Folder();
            Form1 f = Run.Start();
            try
            {
                Control panel0 = (Control)Run.Get(f, "panel0");
                Assert.True(panel0.Visible);
                for (int i = 0; i < 9; i++)
                    Assert.NotNull(panel0.Controls["mainBtn" + i]);
                Assert.Equal("boot disk", ((Label)Run.Get(f, "lab_Btdisk")).Text);
                Assert.Equal("Save CMOS", ((Label)Run.Get(f, "lab_save")).Text);
                Assert.Equal(4, Run.Get(f, "numCore"));
                Assert.Equal(16.0, Run.Get(f, "memMultipler"));
                long kb = long.Parse(Regex.Match(File.ReadAllText("/proc/meminfo"), @"MemTotal:\s+(\d+)").Groups[1].Value);
                Assert.Equal(kb / 1024 + " MB", ((Label)Run.Get(f, "val_TotMemSize")).Text);
            }
            finally
            {
                f.Close();
            }
        }

        // Without its data file the device does not initialize: the error shows, the window
        // closes and the start goes no further (no icons placed).
        [Fact]
        public void FailingInitLibShowsTheErrorAndCloses()
        {
            Run.Folder("biosdev.dat");
            Form1 f = null;
            var seen = Run.Dialogs(() => f = Run.Start(), d => DialogResult.OK);
            Assert.Contains("Error: Initialization fails, your motherboard may not support this software.", seen);
            Run.Pump(200);
            Assert.True(f.IsDisposed || !f.Visible);
            Assert.DoesNotContain(true, (bool[])Run.Static("aryBtnUsed"));
        }

        // The ini's language picks the string table: German labels with ID=ger.
        [Fact]
        public void GermanIniShowsGermanLabels()
        {
            string dir = Run.Folder();
            File.WriteAllText(Path.Combine(dir, "brilario.ini"), File.ReadAllText(Path.Combine(dir, "brilario.ini")).Replace("ID=default", "ID=ger"));
            Form1 f = Run.Start();
            try
            {
                Assert.Equal("ger", Run.Static("strLangSetting"));
                Assert.Equal(1031, Run.Static("LangId"));
                Assert.Equal("Start", ((Label)Run.Get(f, "lab_Home")).Text);
                Assert.Equal("Übertakten", ((Label)Run.Get(f, "lab_Ovrclk")).Text);
            }
            finally
            {
                f.Close();
            }
        }

        // GetLanguage: the primary language of an LCID, Chinese by its sublanguage, else "eng".
        [Theory]
        [InlineData(0x0407, "ger")]
        [InlineData(0x0807, "ger")]
        [InlineData(0x0804, "chs")]
        [InlineData(0x0404, "cht")]
        [InlineData(0x1404, "cht")]
        [InlineData(0x0004, "eng")]
        [InlineData(0x0409, "eng")]
        [InlineData(0x0429, "far")]
        public void GetLanguageMapsLocaleIds(int lcid, string lang)
        {
            Run.Folder();
            Form1 f = new Form1();
            Assert.Equal(lang, f.GetLanguage(lcid));
            f.Dispose();
        }

        // GetMultiLangString: any case of a known label gives its German entry, both spellings
        // share one, and a label the table does not know, or English, stays as written.
        [Fact]
        public void MultiLangStringsFollowTheTableAndFallBackToEnglish()
        {
            Run.Folder();
            Form1 f = new Form1();
            Run.SetStatic("strLangSetting", "ger");
            Assert.Equal("Übertakten", f.GetMultiLangString("OVERCLOCK"));
            Assert.Equal(f.GetMultiLangString("Enabled"), f.GetMultiLangString("enable"));
            Assert.Equal("tRCD", f.GetMultiLangString("tRCD"));
            Assert.Equal("Slot", f.get_ml_string(150, "Slot"));
            Run.SetStatic("strLangSetting", "eng");
            Assert.Equal("Overclock", f.GetMultiLangString("Overclock"));
            f.Dispose();
        }
    }
}
