/*
 * Prepares the main window when it loads and provides two helpers for reporting CPU data. The load
 * handler runs in a fixed order: it attaches the timer handlers and finds the program folder. It
 * then picks the UI language from the Windows culture, which brilario.ini can override. It builds
 * the tab and value labels and queries hardware details. After that it initialises the native
 * library, which ends the load early if it fails, and finally sets up the panels in order.
 * GetLanguage turns an LCID into the three-letter key used for that choice. Enable_PipeClient
 * records a run flag in brilario.ini and can start the PipeClient process. Pipe_GetCPUInfo blocks
 * in a named-pipe server loop, storing each client message in cpuInfo.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Management;
using System.Globalization;
using System.Security.Principal;

namespace brilaRio
{
    public partial class Form1 : Form, IMessageFilter
    {
        /// <summary>
        /// Runs once as the form's Load handler, so everything attached or added here is attached
        /// or added only once; running it again would add duplicate handlers and controls.
        /// </summary>
        void Form1_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder(64);

            // Six timers each get their own handler here, before anything else, so that later code
            // can start any of them.
            t1.Elapsed += new System.Timers.ElapsedEventHandler(t1_handler);
            t2.Elapsed += new System.Timers.ElapsedEventHandler(t2_handler);
            t3.Elapsed += new System.Timers.ElapsedEventHandler(t3_handler);
            t4.Elapsed += new System.Timers.ElapsedEventHandler(t4_handler);
            t5.Elapsed += new System.Timers.ElapsedEventHandler(t5_handler);
            t6.Elapsed += new System.Timers.ElapsedEventHandler(t6_handler);

            // If the assembly path held no backslash, LastIndexOf would return -1 and Substring(0,
            // 0) would leave CurrentPath empty, so every file name built from it would be
            // relative.
            Assembly asm = Assembly.GetExecutingAssembly();
            Program.CurrentPath = asm.Location;
            int temp = Program.CurrentPath.LastIndexOf('\\');
            // The trailing backslash is kept so that file names such as restart.exe and
            // brilario.ini can be appended directly.
            Program.CurrentPath = Program.CurrentPath.Substring(0, temp + 1);

            // Starts as the Windows UI culture LCID and is replaced further down only when
            // brilario.ini names another known language.
            Program.LangId = System.Globalization.CultureInfo.CurrentUICulture.LCID; 

            // All four LCIDs have primary language 0x07 (e.g. 1031 = 0x0407). The test uses the
            // Windows UI culture, before any override from brilario.ini is applied.
            if (Program.LangId == 1031 || Program.LangId == 2055 || Program.LangId == 3079 || Program.LangId == 5127)
            {
                bIsGerman = true;
            }
            restart = Program.CurrentPath + "restart.exe";

            Program.inifile = Program.CurrentPath;
            Program.inifile += "brilario.ini";
            // strDefLang is the key for the Windows language, which both the missing-setting case
            // and the comparison below depend on.
            Program.strDefLang = GetLanguage(Program.LangId);
            // Reads the ID key from the [LangID] section into the 64-character buffer, with
            // "default" returned when the key is absent.
            Program.GetPrivateProfileString("LangID", "ID", "default", sb, 64, Program.inifile);
            Program.strLangSetting = sb.ToString();
            // A missing key and an explicit value of "default" are treated the same way: the
            // Windows language is used.
            if (Program.strLangSetting == "default") { 
                Program.strLangSetting = Program.strDefLang; 
            }

            // The first aryLang entry whose language matches supplies the LCID. If no entry
            // matches, LangId keeps the Windows value while strLangSetting still holds the
            // unmatched key; bIsGerman is never changed by this override.
            if (Program.strLangSetting != Program.strDefLang)
            { 
                foreach (LangInfo obj in aryLang)
                {
                    if (obj.language == Program.strLangSetting)
                    {
                        Program.LangId = obj.langid;
                        break;
                    }
                }
            }

            ///// Quick Boost /////
            QBoost = QBoost.Insert(0, Program.CurrentPath);
            ///// AT BIOS /////
            atBIOS = atBIOS.Insert(0, Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            ///// Live Update /////
            LiveUpd = LiveUpd.Insert(0, Program.CurrentPath);


            // The order of these nine Add calls fixes each bitmap's index in LstBmp, so any code
            // that indexes the list depends on this sequence.
            LstBmp.Add(Properties.Resources.ovrclk_nor);
            LstBmp.Add(Properties.Resources.btdisk_nor);
            LstBmp.Add(Properties.Resources.qkbst_nor);
            LstBmp.Add(Properties.Resources.pcstu_nor);
            LstBmp.Add(Properties.Resources.atbios_nor);
            LstBmp.Add(Properties.Resources.itghw_nor);
            LstBmp.Add(Properties.Resources.pwrmang_nor);
            LstBmp.Add(Properties.Resources.lddef_nor);
            LstBmp.Add(Properties.Resources.setpw_nor);
            
            #region TAB LABEL
            // The five tabs share one column at x = 82. Each is 42 pixels high and starts 44
            // pixels below the previous one (142, 186, 230, 274, 318), leaving a 2-pixel gap.
            // Their names tlab_0 to tlab_4 let the shared tlab_ handlers tell them apart, and they
            // stay hidden until other code shows them.
            tab_ovclk.TextAlign = ContentAlignment.MiddleCenter;
            tab_ovclk.ForeColor = Color.Gainsboro;
            // An alpha of 0 makes the label background fully transparent, so the tab_nor image and
            // the form behind it show through.
            tab_ovclk.BackColor = Color.FromArgb(0, Color.White);
            tab_ovclk.Image = Properties.Resources.tab_nor;
            tab_ovclk.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tab_ovclk.Location = new Point(82, 142);
            tab_ovclk.Size = new Size(112, 42);
            tab_ovclk.Text = GetMultiLangString("Overclock");
            tab_ovclk.Name = "tlab_0";
            tab_ovclk.Visible = false;
            tab_ovclk.MouseEnter += new EventHandler(tlab_MouseEnter);
            tab_ovclk.MouseLeave += new EventHandler(tlab_MouseLeave);
            tab_ovclk.Click += new EventHandler(tlab_Click);
            Controls.Add(tab_ovclk);

            tab_btdisk.TextAlign = ContentAlignment.MiddleCenter;
            tab_btdisk.ForeColor = Color.Gainsboro;
            tab_btdisk.BackColor = Color.FromArgb(0, Color.White);
            tab_btdisk.Image = Properties.Resources.tab_nor;
            tab_btdisk.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tab_btdisk.Location = new Point(82, 186);
            tab_btdisk.Size = new Size(112, 42);
            tab_btdisk.Text = GetMultiLangString("Boot Disk");
            tab_btdisk.Name = "tlab_1";
            tab_btdisk.Visible = false;
            tab_btdisk.MouseEnter += new EventHandler(tlab_MouseEnter);
            tab_btdisk.MouseLeave += new EventHandler(tlab_MouseLeave);
            tab_btdisk.Click += new EventHandler(tlab_Click);
            Controls.Add(tab_btdisk);

            tab_pcstau.TextAlign = ContentAlignment.MiddleCenter;
            tab_pcstau.ForeColor = Color.Gainsboro;
            tab_pcstau.BackColor = Color.FromArgb(0, Color.White);
            tab_pcstau.Image = Properties.Resources.tab_nor;
            tab_pcstau.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tab_pcstau.Location = new Point(82, 230);
            tab_pcstau.Size = new Size(112, 42);
            tab_pcstau.Text = GetMultiLangString("PC Status");
            tab_pcstau.Name = "tlab_2";
            tab_pcstau.Visible = false;
            tab_pcstau.MouseEnter += new EventHandler(tlab_MouseEnter);
            tab_pcstau.MouseLeave += new EventHandler(tlab_MouseLeave);
            tab_pcstau.Click += new EventHandler(tlab_Click);
            Controls.Add(tab_pcstau);

            tab_itghw.TextAlign = ContentAlignment.MiddleCenter;
            tab_itghw.ForeColor = Color.Gainsboro;
            tab_itghw.BackColor = Color.FromArgb(0, Color.White);
            tab_itghw.Image = Properties.Resources.tab_nor;
            tab_itghw.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tab_itghw.Location = new Point(82, 274);
            tab_itghw.Size = new Size(112, 42);
            tab_itghw.Text = GetMultiLangString("Integrated Hardware");
            tab_itghw.Name = "tlab_3";
            tab_itghw.Visible = false;
            tab_itghw.MouseEnter += new EventHandler(tlab_MouseEnter);
            tab_itghw.MouseLeave += new EventHandler(tlab_MouseLeave);
            tab_itghw.Click += new EventHandler(tlab_Click);
            Controls.Add(tab_itghw);


            tab_pwrmang.TextAlign = ContentAlignment.MiddleCenter;
            tab_pwrmang.ForeColor = Color.Gainsboro;
            tab_pwrmang.BackColor = Color.FromArgb(0, Color.White);
            tab_pwrmang.Image = Properties.Resources.tab_nor;
            tab_pwrmang.Font = new Font("Arial", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            tab_pwrmang.Location = new Point(82, 318);
            tab_pwrmang.Size = new Size(112, 42);
            tab_pwrmang.Text = GetMultiLangString("Power Management");
            tab_pwrmang.Name = "tlab_4";
            tab_pwrmang.Visible = false;
            tab_pwrmang.MouseEnter += new EventHandler(tlab_MouseEnter);
            tab_pwrmang.MouseLeave += new EventHandler(tlab_MouseLeave);
            tab_pwrmang.Click += new EventHandler(tlab_Click);
            Controls.Add(tab_pwrmang);

            #endregion ;

            #region Information Label
            // The value labels get style, size and name here, but no Location, and this method
            // does not add them to Controls.
            val_BCLK.TextAlign = ContentAlignment.MiddleLeft;
            val_BCLK.ForeColor = Color.GhostWhite;
            val_BCLK.BackColor = Color.FromArgb(0, Color.White);
            val_BCLK.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point,0);
            val_BCLK.Size = new Size(180, 20);
            val_BCLK.Name = "val_BCLK";

            val_CpuFreq.TextAlign = ContentAlignment.MiddleLeft;
            val_CpuFreq.ForeColor = Color.GhostWhite;
            val_CpuFreq.BackColor = Color.FromArgb(0, Color.White);
            val_CpuFreq.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CpuFreq.Size = new Size(180, 20);
            val_CpuFreq.Name = "val_CpuFreq";

            val_MemFreq.TextAlign = ContentAlignment.MiddleLeft;
            val_MemFreq.ForeColor = Color.GhostWhite;
            val_MemFreq.BackColor = Color.FromArgb(0, Color.White);
            val_MemFreq.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_MemFreq.Size = new Size(180, 20);
            val_MemFreq.Name = "val_MemFreq";

            val_rtDramF.TextAlign = ContentAlignment.MiddleLeft;
            val_rtDramF.ForeColor = Color.GhostWhite;
            val_rtDramF.BackColor = Color.FromArgb(0, Color.White);
            val_rtDramF.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_rtDramF.Size = new Size(180, 20);
            val_rtDramF.Name = "val_rtDramF";
            // The DRAM frequency string is kept in DefRtlDramF as well as shown in the label, and
            // the multiplier below is derived from it.
            val_rtDramF.Text = DefRtlDramF = call_sean_func((int)INFO.rt_DramF);

            // Splitting on every character that is not a digit or '.' and joining the pieces keeps
            // only the number, e.g. "1600 MHz" becomes "1600", read with '.' as the decimal point
            // whatever the culture; mhz stays 0 if nothing numeric remains.
            string dramF = string.Join(null, Regex.Split(DefRtlDramF, "[^.\\d]"));
            double mhz;
            double.TryParse(dramF, NumberStyles.Float, CultureInfo.InvariantCulture, out mhz);
            // The result is a double division, e.g. 1600 / 100 gives 16.0. If iBCLK is 0 the
            // result is positive infinity for a non-zero mhz, or NaN when mhz is also 0.
            memMultipler = mhz / iBCLK;

            val_TotMemSize.TextAlign = ContentAlignment.MiddleLeft;
            val_TotMemSize.ForeColor = Color.GhostWhite;
            val_TotMemSize.BackColor = Color.FromArgb(0, Color.White);
            val_TotMemSize.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_TotMemSize.Size = new Size(180, 20);
            val_TotMemSize.Name = "val_TotMemSize";

            val_CpuT.TextAlign = ContentAlignment.MiddleLeft;
            val_CpuT.ForeColor = Color.GhostWhite;
            val_CpuT.BackColor = Color.FromArgb(0, Color.White);
            val_CpuT.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CpuT.Size = new Size(180, 20);
            val_CpuT.Name = "val_CpuT";

            val_Vcore.TextAlign = ContentAlignment.MiddleLeft;
            val_Vcore.ForeColor = Color.GhostWhite;
            val_Vcore.BackColor = Color.FromArgb(0, Color.White);
            val_Vcore.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_Vcore.Size = new Size(180, 20);
            val_Vcore.Name = "val_Vcore";

            val_dramV.TextAlign = ContentAlignment.MiddleLeft;
            val_dramV.ForeColor = Color.GhostWhite;
            val_dramV.BackColor = Color.FromArgb(0, Color.White);
            val_dramV.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_dramV.Size = new Size(180, 20);
            val_dramV.Name = "val_DramV";

            val_CurSysT.TextAlign = ContentAlignment.MiddleLeft;
            val_CurSysT.ForeColor = Color.GhostWhite;
            val_CurSysT.BackColor = Color.FromArgb(0, Color.White);
            val_CurSysT.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CurSysT.Size = new Size(180, 20);
            val_CurSysT.Name = "val_CurSysT";

            val_CurCpuF.TextAlign = ContentAlignment.MiddleLeft;
            val_CurCpuF.ForeColor = Color.GhostWhite;
            val_CurCpuF.BackColor = Color.FromArgb(0, Color.White);
            val_CurCpuF.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CurCpuF.Size = new Size(180, 20);
            val_CurCpuF.Name = "val_CurCpuF";

            val_CurPwrF.TextAlign = ContentAlignment.MiddleLeft;
            val_CurPwrF.ForeColor = Color.GhostWhite;
            val_CurPwrF.BackColor = Color.FromArgb(0, Color.White);
            val_CurPwrF.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CurPwrF.Size = new Size(180, 20);
            val_CurPwrF.Name = "val_CurPwrF";
            
            val_CurSysF1.TextAlign = ContentAlignment.MiddleLeft;
            val_CurSysF1.ForeColor = Color.GhostWhite;
            val_CurSysF1.BackColor = Color.FromArgb(0, Color.White);
            val_CurSysF1.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CurSysF1.Size = new Size(180, 20);
            val_CurSysF1.Name = "val_CurSysF1";

            val_CurSysF2.TextAlign = ContentAlignment.MiddleLeft;
            val_CurSysF2.ForeColor = Color.GhostWhite;
            val_CurSysF2.BackColor = Color.FromArgb(0, Color.White);
            val_CurSysF2.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CurSysF2.Size = new Size(180, 20);
            val_CurSysF2.Name = "val_CurSysF2";

            val_CurSysF3.TextAlign = ContentAlignment.MiddleLeft;
            val_CurSysF3.ForeColor = Color.GhostWhite;
            val_CurSysF3.BackColor = Color.FromArgb(0, Color.White);
            val_CurSysF3.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CurSysF3.Size = new Size(180, 20);
            val_CurSysF3.Name = "val_CurSysF3";

            val_CurSysF4.TextAlign = ContentAlignment.MiddleLeft;
            val_CurSysF4.ForeColor = Color.GhostWhite;
            val_CurSysF4.BackColor = Color.FromArgb(0, Color.White);
            val_CurSysF4.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            val_CurSysF4.Size = new Size(180, 20);
            val_CurSysF4.Name = "val_CurSysF4";

            val_CurSysF5.TextAlign = ContentAlignment.MiddleLeft;
            val_CurSysF5.ForeColor = Color.GhostWhite;
            val_CurSysF5.BackColor = Color.FromArgb(0, Color.White);
            val_CurSysF5.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Point,0);
            val_CurSysF5.Size = new Size(180, 20);
            val_CurSysF5.Name = "val_CurSysF5";
            #endregion

            // lab_save gets its look and text here but no Location, and this method does not add
            // it to Controls.
            lab_save.Size = new Size(83, 28);
            lab_save.TextAlign = ContentAlignment.MiddleCenter;
            lab_save.ForeColor = Color.Gray;
            lab_save.BackColor = Color.FromArgb(0, Color.White);
            lab_save.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lab_save.Text = GetMultiLangString("Save CMOS");

            lab_Home.Text = GetMultiLangString("Home");
            lab_Bookmark.Text = GetMultiLangString("Bookmark");
            lab_Snapshot.Text = GetMultiLangString("Snapshot");
            lab_MdyIcon.Text = GetMultiLangString("Modify Icons");
            lab_PrePage.Text = GetMultiLangString("Previous Page");
            lab_Restart.Text = GetMultiLangString("Restart");

            // The loop creates one balloon ToolTip per round button, five in all; the switch picks
            // the button and its translated text by index.
            for (int i = 0; i < 5;i++ )
            {
                ToolTip tlTip = new ToolTip();
                tlTip.IsBalloon = true;
                switch(i){
                    case (0):
                        tlTip.SetToolTip(picbx_cirbtn1, GetMultiLangString("Exit"));
                        break;
                    case (1):
                        tlTip.SetToolTip(picbx_cirbtn2, GetMultiLangString("Help"));
                        break;
                    case (2):
                        tlTip.SetToolTip(picbx_cirbtn3, GetMultiLangString("Live Update"));
                        break;
                    case (3):
                        tlTip.SetToolTip(picbx_cirbtn4, GetMultiLangString("Information"));
                        break;
                    case (4):
                        tlTip.SetToolTip(picbx_cirbtn5, GetMultiLangString("Language"));
                        break;
                    default:
                        break;
                }

            }

            // The brand string is lowercased before the test, so "Intel", "INTEL" and "intel" all
            // match.
            string tmp = call_sean_func((int)INFO.CpuBrand);

            tmp = tmp.ToLower();

            if (tmp.Contains("intel"))
            {
                // Any brand without "intel", including an empty string, is classed as AMD.
                cpuType = CPU_TYPE.Intel;
            }
            else
            {
                cpuType = CPU_TYPE.AMD;
            }
            // When the library fails to initialise, the user sees an error and the form is closed.
            // The return skips the password, memory, core and panel setup. The labels and tooltips
            // above have already been set by then.
            if (!Program.pfInitLib())
            {
                MessageBox.Show("Initialization fails, your motherboard may not support this software.", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            // The password is read only when GetPwStatus reports one. The copy stops at the first
            // zero byte or after 8 bytes, each byte becomes one char, and the characters are
            // appended to whatever strSvPw already holds.
            byte[] ucBuf = new byte[8];
            Program.bSvPwEnable = Program.GetPwStatus();
            if(Program.bSvPwEnable){
                Program.pfGetPassword(USER_TYPE.SYS, ucBuf);
                for (int i = 0; i < 8; i++)
                {
                    if (ucBuf[i] == 0) break;
                    Program.strSvPw += (char)ucBuf[i];
                }
            }

            // One buffer is reused for several calls. numCore is parsed from its contents after
            // the core-count call, so the parse must happen before the SPD call reuses it.
            StringBuilder tmpbf = new StringBuilder(BUFSIZE);
            Program.pfGBFunc((uint)MEMINFO.DD_MEMVER_GET, 0, tmpbf, IntPtr.Zero);
            Program.pfGBFunc((uint)MEMINFO.DD_GETCORENUM, 0, tmpbf, IntPtr.Zero);

            // Int32.Parse throws if the buffer does not hold a plain integer, and nothing in this
            // method catches that exception.
            numCore = Int32.Parse(tmpbf.ToString());
            Program.pfSPDFunc((uint)SPDINFO.DD_GET_SPDVER, 0, tmpbf, IntPtr.Zero); 
            // The memory total and the panel 0 pictures are set up before Init_Panel0, and panel 0
            // exists before the dock state below touches picbxDock.
            GetTotalMemSize();
            Init_p0Picbx();
            Init_Panel0();

            // A missing Pin key or a value of 0 means not docked. Otherwise the bookmark is
            // enabled and PinPage is read, falling back to -1 when that key is absent.
            if (Program.GetPrivateProfileInt("Panel_0", "Pin", 0, Program.inifile) == 0){
                bDock = false;
            }else{                
                bDock = true;
                picbxDock.Enabled = true;
                PageNum = Program.GetPrivateProfileInt("Panel_0", "PinPage", -1, Program.inifile);
                picbxDock.Image = Properties.Resources.bookmark_dwn;
            }

            // Panels 1 and 2 are built only after the dock state and PageNum are known.
            Init_Panel1();
            Init_Panel2();

        }


        /// <summary>
        /// Maps a Windows LCID to the three-letter language key that is compared against the
        /// brilario.ini setting and aryLang.
        /// </summary>
        public String GetLanguage(int lid)
        {
            // Masking with 0x3ff keeps the primary language id, e.g. 0x0407 becomes 0x07, which
            // gives "ger". For Chinese (primary id 0x04) the full LCID is kept, because the
            // sublanguage decides between simplified and traditional.
            int temp = lid & 0x3ff;
            if (temp != 0x04)
                lid = temp;
            switch (lid)
            {
                case 0x01:
                    return "ara";
                case 0x29:
                    return "far";
                case 0x0c:
                    return "fre";
                case 0x07:
                    return "ger";
                case 0x21:
                    return "ind";
                case 0x10:
                    return "ite";
                case 0x11:
                    return "jap";
                case 0x12:
                    return "kor";
                case 0x15:
                    return "pol";
                case 0x16:
                    return "por";
                case 0x0a:
                    return "spa";
                case 0x1E:
                    return "tha";
                case 0x1F:
                    return "tur";
                case 0x2A:
                    return "vie";
                default:
                    // Only Chinese LCIDs reach these tests: 0x0804 and 0x1004 give "chs", while
                    // 0x0404, 0x0c04 and 0x1404 give "cht". Any other Chinese LCID, and every
                    // language not listed in the switch, gives "eng".
                    if (lid == 0x0804 || lid == 0x1004)
                    {
                        return "chs";
                    }
                    else if (lid == 0x0404 || lid == 0x0c04 || lid == 0x1404)
                    {
                        return "cht";
                    }
                    else
                    {
                        return "eng";
                    }
            }
        }

#region test

        /// <summary>
        /// Reads the base clock through GetBCLK and does nothing else.
        /// </summary>
        public void preInit()
        {
           GetBCLK();
        }
        /// <summary>
        /// Enabling writes Run=1 to the [Timer] section before starting PipeClient. If the start
        /// fails, only the exception message is shown and the flag stays 1. Disabling writes Run=0
        /// and stops no process.
        /// </summary>
        public void Enable_PipeClient(bool bEnable)
        {
           if(bEnable)
           {
                Program.WritePrivateProfileString("Timer", "Run", "1", Program.inifile);
                try
                {
                   Process.Start(PipeClient);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }             
           }else
           {
                Program.WritePrivateProfileString("Timer", "Run", "0", Program.inifile);
           }
        }
        /// <summary>
        /// WaitForConnection blocks, and the while (true) loop ends only through an exception, so
        /// this method keeps its calling thread until the pipe fails. Each connected client
        /// replaces cpuInfo with its message.
        /// </summary>
        public void Pipe_GetCPUInfo()
        {
            NamedPipeServerStream pipeServer = null;

            try
            {
                string pipeName = "GetCpuInfo";
                PipeSecurity ps = new PipeSecurity();

                // Only the current Windows user is granted read and write access to the pipe.
                PipeAccessRule psr = new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.ReadWrite, System.Security.AccessControl.AccessControlType.Allow);
                ps.SetAccessRule(psr);

                // A maxNumberOfServerInstances of -1 allows the maximum number of instances.
                // Message mode is needed because the read loop relies on IsMessageComplete to find
                // the end of each message.
                pipeServer = new NamedPipeServerStream(pipeName, PipeDirection.InOut, -1, PipeTransmissionMode.Message, PipeOptions.None, BUFFER_SIZE, BUFFER_SIZE, ps, HandleInheritability.None);
                while (true)
                {

                    pipeServer.WaitForConnection();
                    string strmsg;
                    byte[] bufBytes;
                    int len;
                    byte[] bytes = new byte[BUFFER_SIZE];
                    // A new MemoryStream per connection stops one client's bytes from being added
                    // to the next client's message.
                    MemoryStream msg = new MemoryStream();
                    // A message longer than BUFFER_SIZE arrives over several reads, which are
                    // joined, and each read is answered with "OK" plus a terminating zero byte.
                    do
                    {
                        int bytesRead = pipeServer.Read(bytes, 0, BUFFER_SIZE);
                        msg.Write(bytes, 0, bytesRead);
                        strmsg = "OK"+'\0';
                        bufBytes = Encoding.UTF8.GetBytes(strmsg);
                        len = bufBytes.Length;
                        pipeServer.Write(bufBytes, 0, len);
                    } while (pipeServer.IsMessageComplete == false);
                    // The whole message is decoded, and trailing zero bytes are trimmed from the text.
                    cpuInfo = Encoding.UTF8.GetString(msg.ToArray()).TrimEnd(new char[] { '\0' });
                    // Flush comes before Disconnect so that the last "OK" reply is written out,
                    // and Disconnect frees the pipe for the next WaitForConnection.
                    pipeServer.Flush();
                    pipeServer.Disconnect();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                if(pipeServer != null)
                    pipeServer.Close();
            }
        }

         #endregion
    }
}
