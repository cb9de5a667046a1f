using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using WinFormsContextMenu;

namespace brilaRio
{
    public partial class Form1 : Form, IMessageFilter
    {
        #region settings page variable
        /// <summary>
        /// Row height of a settings page.
        /// </summary>
        private const int ROW_HEIGHT = 28;
        /// <summary>
        /// Indexes into aryItm of the values changed since the last Save CMOS.
        /// </summary>
        private List<int> LstChgItm = new List<int>();
        /// <summary>
        /// The value labels of the readings on the page shown; Tag holds the INFO code.
        /// </summary>
        private List<Label> LstValLab = new List<Label>();
        #endregion settings page variable

        #region pages
        public void ovrclk_page()
        {
            DrawFrame(0x101, 1);
            ShwCpuft();
            enable_t1(true);
        }

        /// <summary>
        /// M.I.T. Current Status. While it is shown, the GetCpuInfo pipe is served and its client
        /// runs, and t6 refreshes the readings.
        /// </summary>
        public void MITcs_page()
        {
            GetNumOfMemSlot();
            DrawFrame(0x102, 11);
            if (pipeSrv == null || !pipeSrv.IsAlive)
            {
                pipeSrv = new System.Threading.Thread(Pipe_GetCPUInfo);
                pipeSrv.IsBackground = true;
                pipeSrv.Start();
            }
            Enable_PipeClient(true);
            enable_t6(true);
        }

        public void AdvFreqSet_page()
        {
            DrawFrame(0x10E, 12);
        }

        public void AdvCPUFea_page()
        {
            DrawFrame(0x10F, 121);
        }

        public void AdvMemSet_page()
        {
            DrawFrame(0x110, 13);
        }

        public void ChATmSet_page()
        {
            DrawFrame(0x111, 131);
        }

        public void ChBTmSet_page()
        {
            DrawFrame(0x112, 132);
        }

        public void AdvVoltSet_page()
        {
            DrawFrame(0x113, 14);
        }

        public void CpuInAvs_page()
        {
            DrawFrame(0x114, 141);
        }

        public void DramInAvs_page()
        {
            DrawFrame(0x115, 142);
        }

        public void Miscs_page()
        {
            DrawFrame(0x116, 15);
        }

        public void BootDisk_page()
        {
            DrawFrame(0x600, 2);
        }

        public void PCHealth_page()
        {
            DrawFrame(0x700, 3);
            ShwPcHealth();
            enable_t2(true);
        }

        public void IntegHw_page()
        {
            DrawFrame(0x800, 4);
        }

        public void PwrManag_page()
        {
            DrawFrame(0x900, 5);
        }

        /// <summary>
        /// Shows the page of a PageNum (the numbers Init_Panel1 uses).
        /// </summary>
        private void OpenPage(int num)
        {
            switch (num)
            {
                case 1: ovrclk_page(); break;
                case 2: BootDisk_page(); break;
                case 3: PCHealth_page(); break;
                case 4: IntegHw_page(); break;
                case 5: PwrManag_page(); break;
                case 11: MITcs_page(); break;
                case 12: AdvFreqSet_page(); break;
                case 121: AdvCPUFea_page(); break;
                case 13: AdvMemSet_page(); break;
                case 131: ChATmSet_page(); break;
                case 132: ChBTmSet_page(); break;
                case 14: AdvVoltSet_page(); break;
                case 141: CpuInAvs_page(); break;
                case 142: DramInAvs_page(); break;
                case 15: Miscs_page(); break;
            }
        }

        /// <summary>
        /// Fills innerPanel with the items of one frame, a row each: the label and its value. The
        /// value of a reading is shown by its val_ label where there is one, so the timers refresh
        /// it; a choice opens the pop-up list of its choices, a number a box within its limits,
        /// and a sub-page item opens its page.
        /// </summary>
        private void DrawFrame(ushort frameId, int num)
        {
            PageNum = num;
            curFrameId = frameId;
            innerPanel.SuspendLayout();
            foreach (Control c in ToList(innerPanel.Controls))
            {
                innerPanel.Controls.Remove(c);
                if (!c.Name.StartsWith("val_"))
                    c.Dispose();
            }
            LstValLab.Clear();
            innerPanel.AutoScrollPosition = new Point(0, 0);
            int y = 0;
            for (int i = 0; i < il; i++)
            {
                if (aryItm[i].FrameId != frameId || !IsItemShown(aryItm[i]))
                    continue;
                Label name = NewRowLabel(GetMultiLangString(aryItm[i].Desc), new Point(8, y), 250);
                name.Name = "name_" + i;
                innerPanel.Controls.Add(name);
                Label val = null;
                switch ((ITEM_TYPE)aryItm[i].Type)
                {
                    case ITEM_TYPE.SubPage:
                        name.Cursor = Cursors.Hand;
                        name.Font = new Font(name.Font, FontStyle.Bold | FontStyle.Underline);
                        name.Tag = i;
                        name.Click += new EventHandler(subPage_Click);
                        break;
                    case ITEM_TYPE.Reading:
                        val = GetValLabel(aryItm[i]);
                        break;
                    default:
                        val = NewRowLabel(ValueText(aryItm[i]), Point.Empty, 200);
                        val.Name = "item_" + i;
                        val.Tag = i;
                        val.Cursor = Cursors.Hand;
                        val.ForeColor = Color.Gold;
                        val.Click += new EventHandler(itemValue_Click);
                        break;
                }
                if (val != null)
                {
                    val.Location = new Point(266, y);
                    innerPanel.Controls.Add(val);
                }
                y += ROW_HEIGHT;
            }
            innerPanel.ResumeLayout();
            need_VScroll();
        }

        private static List<Control> ToList(Control.ControlCollection controls)
        {
            List<Control> lst = new List<Control>();
            foreach (Control c in controls)
                lst.Add(c);
            return lst;
        }

        /// <summary>
        /// Turbo ratios are shown for the cores the CPU has, and Turbo Boost on Intel CPUs only.
        /// </summary>
        private bool IsItemShown(ITEMTABLE itm)
        {
            string desc = itm.Desc.ToLower();
            if (desc.StartsWith("turbo ratio ("))
            {
                int n = int.Parse(desc.Substring(13, desc.IndexOf('-') - 13));
                return n <= numCore;
            }
            if (desc.StartsWith("intel(r) turbo boost"))
                return cpuType == CPU_TYPE.Intel;
            return true;
        }

        private Label NewRowLabel(string text, Point loc, int width)
        {
            Label lab = new Label();
            lab.Text = text;
            lab.Location = loc;
            lab.Size = new Size(width, ROW_HEIGHT - 4);
            lab.TextAlign = ContentAlignment.MiddleLeft;
            lab.ForeColor = Color.GhostWhite;
            lab.BackColor = Color.FromArgb(0, Color.White);
            lab.Font = new Font("Arial", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
            return lab;
        }

        /// <summary>
        /// The text of a choice or a number as the page shows it.
        /// </summary>
        private string ValueText(ITEMTABLE itm)
        {
            if ((ITEM_TYPE)itm.Type == ITEM_TYPE.Number)
                return itm.Value.ToString();
            string[] choices = itm.Choices.Split('|');
            if (itm.Value < 0 || itm.Value >= choices.Length)
                return itm.Value.ToString();
            return GetMultiLangString(choices[itm.Value]);
        }

        /// <summary>
        /// The val_ label that shows a reading of an INFO code, or null.
        /// </summary>
        private Label ValLabel(int info)
        {
            switch (info)
            {
                case (int)INFO.BCLK: return val_BCLK;
                case (int)INFO.CpuFreq: return val_CpuFreq;
                case (int)INFO.rt_DramF: return val_MemFreq;
                case (int)INFO.CpuTemp: return val_CpuT;
                case (int)INFO.Vcore: return val_Vcore;
                case (int)INFO.DramV: return val_dramV;
                case (int)INFO.SysTemp: return val_CurSysT;
                case (int)INFO.CpuFan: return val_CurCpuF;
                case (int)INFO.PwrFan: return val_CurPwrF;
                case (int)INFO.SysFan1: return val_CurSysF1;
                case (int)INFO.SysFan2: return val_CurSysF2;
                case (int)INFO.SysFan3: return val_CurSysF3;
            }
            return null;
        }

        /// <summary>
        /// The label that shows a reading item: the val_ label of its INFO code, or a new one.
        /// </summary>
        private Label GetValLabel(ITEMTABLE itm)
        {
            if (ValLabel(itm.Link) != null)
                return ValLabel(itm.Link);
            if (itm.Desc.ToLower() == "total memory size")
                return val_TotMemSize;
            Label lab = NewRowLabel("", Point.Empty, 200);
            if (itm.Desc.ToLower() == "dimm slot(mb)")
            {
                // One size per slot, e.g. "4096 / 0 / 4096 / 0".
                StringBuilder strData = new StringBuilder(BUFSIZE);
                List<string> sizes = new List<string>();
                for (uint slot = 0; slot < numMemSlot; slot++)
                {
                    Program.pfSPDFunc((uint)SPDINFO.DD_GET_DIMMSIZE, slot, strData, IntPtr.Zero);
                    sizes.Add(strData.ToString());
                }
                lab.Text = string.Join(" / ", sizes.ToArray());
                return lab;
            }
            lab.Tag = (int)itm.Link;
            lab.Text = ReadingText(itm.Link);
            LstValLab.Add(lab);
            return lab;
        }

        /// <summary>
        /// A reading as it is shown: temperatures get the unit Cel.
        /// </summary>
        private string ReadingText(int info)
        {
            string text = call_sean_func(info);
            if (info == (int)INFO.CpuTemp || info == (int)INFO.CoreTemp || info == (int)INFO.SysTemp)
                text += Cel;
            if (info == (int)INFO.CpuName && !string.IsNullOrEmpty(cpuInfo))
                text = cpuInfo;
            return text;
        }

        /// <summary>
        /// A sub-page item: the frame shown is pushed as the return code, then its page opens.
        /// </summary>
        private void subPage_Click(object sender, EventArgs e)
        {
            int i = (int)((Control)sender).Tag;
            for (int f = 0; f < fl; f++)
            {
                if (aryFmt[f].FrameId == aryItm[i].Link)
                {
                    enable_t1(false);
                    enable_t2(false);
                    enable_t6(false);
                    LstNode.Add((ushort)curFrameId);
                    OpenPage(aryFmt[f].PageNum);
                    Enable_Bookmark(true);
                    return;
                }
            }
        }

        /// <summary>
        /// A choice opens the pop-up list of its choices; a number opens a box that keeps it
        /// within Min and Max.
        /// </summary>
        private void itemValue_Click(object sender, EventArgs e)
        {
            Label lab = sender as Label;
            int i = (int)lab.Tag;
            if ((ITEM_TYPE)aryItm[i].Type == ITEM_TYPE.Choice)
            {
                string[] choices = aryItm[i].Choices.Split('|');
                for (int c = 0; c < choices.Length; c++)
                    choices[c] = GetMultiLangString(choices[c]);
                if (lab.ContextMenuStrip != null)
                    lab.ContextMenuStrip.Dispose();
                lab.ContextMenuStrip = new ChoiceMenu(choices, aryItm[i].Value, delegate (int sel) { SetItemValue(i, sel, lab); });
                lab.ContextMenuStrip.Show(lab, new Point(0, lab.Height));
                return;
            }
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = aryItm[i].Min;
            nud.Maximum = aryItm[i].Max;
            nud.Value = Math.Max(aryItm[i].Min, Math.Min(aryItm[i].Max, aryItm[i].Value));
            nud.Location = lab.Location;
            nud.Size = new Size(80, lab.Height);
            bool done = false;
            EventHandler commit = delegate
            {
                if (done) return;
                done = true;
                SetItemValue(i, (int)nud.Value, lab);
                innerPanel.Controls.Remove(nud);
                lab.Visible = true;
                nud.Dispose();
            };
            nud.Leave += commit;
            nud.KeyDown += delegate (object s, KeyEventArgs k) { if (k.KeyCode == Keys.Enter) commit(s, k); };
            lab.Visible = false;
            innerPanel.Controls.Add(nud);
            nud.Focus();
        }

        /// <summary>
        /// A new value of item i, kept until Save CMOS writes it to the device.
        /// </summary>
        private void SetItemValue(int i, int value, Label lab)
        {
            if (aryItm[i].Value == value)
                return;
            aryItm[i].Value = value;
            if (!LstChgItm.Contains(i))
                LstChgItm.Add(i);
            if (lab != null)
                lab.Text = ValueText(aryItm[i]);
            GetCpuClkRatio();
        }

        /// <summary>
        /// Writes the values changed since the last save to the device, which keeps them.
        /// </summary>
        public void SaveToBIOS()
        {
            foreach (int i in LstChgItm)
                Program.pfSetItem(aryItm[i].ItemId, aryItm[i].Value);
            LstChgItm.Clear();
            Program.pfSaveCMOS();
        }

        /// <summary>
        /// Reads the device's frame and item tables again, e.g. after it loaded its defaults.
        /// </summary>
        private void ReloadTables()
        {
            Program.pfGetAllData(ref fl, null, ref il, null);
            aryFmt = new FRAMETABLE[fl];
            aryItm = new ITEMTABLE[il];
            Program.pfGetAllData(ref fl, aryFmt, ref il, aryItm);
            LstChgItm.Clear();
            GetCpuClkRatio();
            GetRela700();
        }
        #endregion pages

        #region scroll
        /// <summary>
        /// When the rows overflow the page, customScrollbar1 shows beside them and innerPanel is
        /// widened under outerPanel1 so its own bar lies outside what is seen.
        /// </summary>
        public void need_VScroll()
        {
            int content = 0;
            foreach (Control c in innerPanel.Controls)
                content = Math.Max(content, c.Bottom - innerPanel.AutoScrollPosition.Y);
            int view = outerPanel1.Height;
            if (content > view)
            {
                outerPanel1.Width = shwbarwidth;
                innerPanel.Width = shwbarwidth + 20;
                customScrollbar1.Minimum = 0;
                customScrollbar1.Maximum = content - 1;
                customScrollbar1.LargeChange = view;
                customScrollbar1.SmallChange = ROW_HEIGHT;
                customScrollbar1.Value = -innerPanel.AutoScrollPosition.Y;
                customScrollbar1.Visible = true;
                customScrollbar1.BringToFront();
            }
            else
            {
                outerPanel1.Width = org_width;
                innerPanel.Width = org_width;
                customScrollbar1.Visible = false;
            }
            innerPanel.Height = view;
        }

        private void innerPanel_Scroll(object sender, ScrollEventArgs e)
        {
            customScrollbar1.Value = e.NewValue;
        }
        #endregion scroll

        #region tabs and bookmark
        public void show_tlab()
        {
            tab_ovclk.Visible = true;
            tab_btdisk.Visible = true;
            tab_pcstau.Visible = true;
            tab_itghw.Visible = true;
            tab_pwrmang.Visible = true;
        }

        public void hide_tlab()
        {
            tab_ovclk.Visible = false;
            tab_btdisk.Visible = false;
            tab_pcstau.Visible = false;
            tab_itghw.Visible = false;
            tab_pwrmang.Visible = false;
        }

        /// <summary>
        /// The bookmark button is on while a settings page shows; it is pressed when that page is
        /// the pinned one.
        /// </summary>
        public void Enable_Bookmark(bool bEnable)
        {
            picbxDock.Enabled = bEnable;
            if (!bEnable)
                picbxDock.Image = Properties.Resources.bookmark_dis;
            else if (bDock && PageNum == Program.GetPrivateProfileInt("Panel_0", "PinPage", -1, Program.inifile))
                picbxDock.Image = Properties.Resources.bookmark_dwn;
            else
                picbxDock.Image = Properties.Resources.bookmark_nor;
        }

        /// <summary>
        /// Pins the page shown, so that the next start opens it, or unpins it when it is the
        /// pinned one.
        /// </summary>
        private void picbxDock_Click(object sender, EventArgs e)
        {
            if (bDock && PageNum == Program.GetPrivateProfileInt("Panel_0", "PinPage", -1, Program.inifile))
            {
                bDock = false;
                Program.WritePrivateProfileString("Panel_0", "Pin", "0", Program.inifile);
            }
            else
            {
                bDock = true;
                Program.WritePrivateProfileString("Panel_0", "Pin", "1", Program.inifile);
                Program.WritePrivateProfileString("Panel_0", "PinPage", PageNum.ToString(), Program.inifile);
            }
            Enable_Bookmark(true);
        }
        #endregion tabs and bookmark

        #region readings
        public string call_sean_func(int id)
        {
            StringBuilder sb = new StringBuilder(BUFSIZE);
            Program.pfGetInfo(id, sb, BUFSIZE);
            return sb.ToString();
        }

        /// <summary>
        /// iBCLK is the BCLK reading in whole MHz, e.g. 100 from "100.00 MHz"; 0 if it holds no number.
        /// </summary>
        public void GetBCLK()
        {
            string bclk = string.Join(null, System.Text.RegularExpressions.Regex.Split(call_sean_func((int)INFO.BCLK), "[^.\\d]"));
            double mhz;
            double.TryParse(bclk, NumberStyles.Float, CultureInfo.InvariantCulture, out mhz);
            iBCLK = (int)mhz;
        }

        /// <summary>
        /// The readings of the PC Status frame (0x700): which item shows which INFO code, and
        /// their latest texts.
        /// </summary>
        public void GetRela700()
        {
            LstRelaId.Clear();
            LstR7S.Clear();
            for (uint i = 0; i < il; i++)
            {
                if (aryItm[i].FrameId == 0x700 && (ITEM_TYPE)aryItm[i].Type == ITEM_TYPE.Reading)
                {
                    RELAID rela = new RELAID();
                    rela.ItemId = aryItm[i].ItemId;
                    rela.Info = aryItm[i].Link;
                    LstRelaId.Add(rela);
                    R7STAU r7s = new R7STAU();
                    r7s.Info = rela.Info;
                    r7s.Text = ReadingText(rela.Info);
                    LstR7S.Add(r7s);
                }
            }
        }

        public void enable_t1(bool bEnable)
        {
            t1.Enabled = bEnable;
        }

        public void enable_t2(bool bEnable)
        {
            t2.Enabled = bEnable;
        }

        /// <summary>
        /// Leaving M.I.T. Current Status also tells its pipe client to stop.
        /// </summary>
        public void enable_t6(bool bEnable)
        {
            if (!bEnable && t6.Enabled)
                Enable_PipeClient(false);
            t6.Enabled = bEnable;
        }

        /// <summary>
        /// The timers raise Elapsed on a pool thread: the controls are reached through Invoke.
        /// </summary>
        private void InvokeOnForm(Delegate method)
        {
            try
            {
                if (IsHandleCreated && !IsDisposed)
                    Invoke(method);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Overclock page: BCLK, CPU frequency, memory frequency, total memory, CPU temperature,
        /// Vcore and DRAM voltage.
        /// </summary>
        public void t1_handler(object sender, ElapsedEventArgs e)
        {
            GetBCLK();
            InvokeOnForm(new ShwCpuftCback(ShwCpuft));
        }

        private void ShwCpuft()
        {
            val_BCLK.Text = call_sean_func((int)INFO.BCLK);
            CpuFreqName = call_sean_func((int)INFO.CpuFreq);
            val_CpuFreq.Text = CpuFreqName;
            // The memory frequency follows BCLK with the multiplier found at start.
            val_MemFreq.Text = string.Format(CultureInfo.InvariantCulture, "{0:F0} MHz", iBCLK * memMultipler);
            GetTotalMemSize();
            val_CpuT.Text = ReadingText((int)INFO.CpuTemp);
            val_Vcore.Text = call_sean_func((int)INFO.Vcore);
            val_dramV.Text = call_sean_func((int)INFO.DramV);
        }

        /// <summary>
        /// PC Status: current temperatures and fan speeds.
        /// </summary>
        public void t2_handler(object sender, ElapsedEventArgs e)
        {
            for (int i = 0; i < LstR7S.Count; i++)
            {
                R7STAU r7s = LstR7S[i];
                r7s.Text = ReadingText(r7s.Info);
                LstR7S[i] = r7s;
            }
            InvokeOnForm(new PcHealthCback(ShwPcHealth));
        }

        private void ShwPcHealth()
        {
            foreach (R7STAU r7s in LstR7S)
            {
                if (ValLabel(r7s.Info) != null)
                    ValLabel(r7s.Info).Text = r7s.Text;
            }
        }

        /// <summary>
        /// M.I.T. Current Status: its readings, and the CPU text from the pipe when there is one.
        /// </summary>
        public void t6_handler(object sender, ElapsedEventArgs e)
        {
            InvokeOnForm(new ShwMITCallback(ShwMIT));
        }

        private void ShwMIT()
        {
            foreach (Label lab in LstValLab)
                lab.Text = ReadingText((int)lab.Tag);
        }
        #endregion readings
    }
}
