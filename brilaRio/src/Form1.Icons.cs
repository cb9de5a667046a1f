using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using brilaRio.Properties;

namespace brilaRio
{
    public partial class Form1 : Form, IMessageFilter
    {
        #region main page icons
        /// <summary>
        /// Shows or hides the label under icon iBtnNum.
        /// </summary>
        public void HideLabel(int iBtnNum, bool bHide)
        {
            Label[] labs = { lab_Ovrclk, lab_Btdisk, lab_Qukboost, lab_Pcstau, lab_atBios, lab_Inghw, lab_PwrMang, lab_LdDef, lab_SetSvPw };
            if (iBtnNum >= 0 && iBtnNum < labs.Length)
                labs[iBtnNum].Visible = !bHide;
        }

        /// <summary>
        /// A press that moves a few pixels becomes a drag: the icon follows the pointer and t3
        /// watches the slot under it.
        /// </summary>
        private void p0picbx_MouseMove(object sender, MouseEventArgs e)
        {
            if (!bLBtnDwn)
                return;
            PictureBox tpicbx = sender as PictureBox;
            Point mp = Control.MousePosition;
            if (!moving)
            {
                if (dwnPos == -1 || (Math.Abs(mp.X - dwnLoc.X) < 5 && Math.Abs(mp.Y - dwnLoc.Y) < 5))
                    return;
                moving = true;
                prePos = dwnPos;
                HideLabel(dwnBtn, true);
                t3.Start();
            }
            Point p = panel0.PointToClient(mp);
            tpicbx.Location = new Point(p.X - Off_x, p.Y - Off_y);
        }

        /// <summary>
        /// Without a drag the press was a click and the icon's function runs. After a drag the
        /// icon takes the slot under the pointer, or goes back to its own over no slot.
        /// </summary>
        private void p0picbx_MouseUp(object sender, MouseEventArgs e)
        {
            PictureBox tpicbx = sender as PictureBox;
            if (!bLBtnDwn)
                return;
            bLBtnDwn = false;
            if (!moving)
            {
                if (e.Button == MouseButtons.Left)
                    IconFunction(dwnBtn);
                return;
            }
            t3.Stop();
            moving = false;
            upPos = retPos(Control.MousePosition);
            if (upPos != -1 && upPos != prePos)
                MoveSlot(prePos, upPos);
            stopPos = prePos;
            tpicbx.Location = aryPnt[stopPos];
            SetLabelPos(stopPos, dwnBtn);
        }

        /// <summary>
        /// t3 follows a drag: a new slot under the pointer takes the dragged icon.
        /// </summary>
        public void t3_handler(object sender, ElapsedEventArgs e)
        {
            InvokeOnForm(new SftIconCback(FollowDrag));
        }

        private void FollowDrag()
        {
            if (!moving)
                return;
            nowPos = retPos(Control.MousePosition);
            if (nowPos == -1 || nowPos == prePos)
                return;
            MoveSlot(prePos, nowPos);
        }

        /// <summary>
        /// The icon in slot movefrom takes slot moveto; the icons in between shift one slot
        /// towards movefrom. aryLocBtn keeps the new order.
        /// </summary>
        private void MoveSlot(int from, int to)
        {
            movefrom = from;
            moveto = to;
            int btn = aryLocBtn[from];
            bLeftShft = from < to;
            int step = bLeftShft ? 1 : -1;
            for (int s = from; s != to; s += step)
            {
                aryLocBtn[s] = aryLocBtn[s + step];
                ShiftIcon(aryLocBtn[s], s + step, s);
            }
            aryLocBtn[to] = btn;
            prePos = to;
        }

        /// <summary>
        /// Moves icon btn from one slot to the next: t5 along specSftPnt1 between the two rows,
        /// t4 in a straight line otherwise.
        /// </summary>
        private void ShiftIcon(int btn, int fromSlot, int toSlot)
        {
            HideLabel(btn, true);
            if (Math.Min(fromSlot, toSlot) == 4 && Math.Max(fromSlot, toSlot) == 5)
            {
                if (bSpeShft)
                    EndSpecShift();
                SpeSftBtnIdx = btn;
                ssftbtnNum = toSlot;
                // From the top row's last slot down the diagonal, or back up it.
                SpeSftIdx = fromSlot == 4 ? 0 : specSftPnt1.Length - 1;
                bSpeShft = true;
                t5.Start();
                return;
            }
            LstNdSftBtn.RemoveAll(m => m.BtnNum == btn);
            MOVEINFO mv = new MOVEINFO();
            mv.BtnNum = btn;
            mv.To = aryPnt[toSlot];
            LstNdSftBtn.Add(mv);
            t4.Start();
        }

        public void t4_handler(object sender, ElapsedEventArgs e)
        {
            InvokeOnForm(new SftIconCback(StepIcons));
        }

        /// <summary>
        /// One step of every straight move; an icon that arrives gets its label back.
        /// </summary>
        private void StepIcons()
        {
            for (int n = LstNdSftBtn.Count - 1; n >= 0; n--)
            {
                MOVEINFO mv = LstNdSftBtn[n];
                PictureBox picbx = LstPicbx[mv.BtnNum];
                Point cur = picbx.Location;
                int dx = mv.To.X - cur.X, dy = mv.To.Y - cur.Y;
                if (Math.Abs(dx) <= 21 && Math.Abs(dy) <= 21)
                {
                    picbx.Location = mv.To;
                    LstNdSftBtn.RemoveAt(n);
                    SetLabelPos(Array.IndexOf(aryLocBtn, mv.BtnNum, 0, Program.num_of_btn), mv.BtnNum);
                }
                else
                {
                    picbx.Location = new Point(cur.X + Math.Sign(dx) * Math.Min(21, Math.Abs(dx)), cur.Y + Math.Sign(dy) * Math.Min(21, Math.Abs(dy)));
                }
            }
            if (LstNdSftBtn.Count == 0)
                t4.Stop();
        }

        public void t5_handler(object sender, ElapsedEventArgs e)
        {
            InvokeOnForm(new SpecSftIconCback(SpecStep));
        }

        /// <summary>
        /// One step of the icon moving between the rows, one point of specSftPnt1 a tick.
        /// </summary>
        private void SpecStep()
        {
            if (!bSpeShft)
                return;
            SpeSftIdx += ssftbtnNum == 5 ? 1 : -1;
            if (SpeSftIdx <= 0 || SpeSftIdx >= specSftPnt1.Length - 1)
                EndSpecShift();
            else
                LstPicbx[SpeSftBtnIdx].Location = specSftPnt1[SpeSftIdx];
        }

        private void EndSpecShift()
        {
            t5.Stop();
            bSpeShft = false;
            LstPicbx[SpeSftBtnIdx].Location = aryPnt[ssftbtnNum];
            SetLabelPos(ssftbtnNum, SpeSftBtnIdx);
        }

        /// <summary>
        /// The function of icon n: a settings page, one of the outside programs, loading the
        /// defaults or setting the supervisor password.
        /// </summary>
        private void IconFunction(int n)
        {
            switch (n)
            {
                case 0: OpenTopPage(0); break;
                case 1: OpenTopPage(1); break;
                case 2: StartProgram(QBoost); break;
                case 3: OpenTopPage(2); break;
                case 4: StartProgram(atBIOS); break;
                case 5: OpenTopPage(3); break;
                case 6: OpenTopPage(4); break;
                case 7:
                    string ldDef = GetMultiLangString("Load Optimized Defaults");
                    if (MessageBox.Show(ldDef + "?", ldDef, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        Program.pfLoadDefault();
                        ReloadTables();
                    }
                    break;
                case 8:
                    new SetPwForm().ShowDialog();
                    break;
            }
        }

        private void StartProgram(string path)
        {
            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the top page of tab n from the main page, as Init_Panel1 opens a bookmarked one,
        /// behind the supervisor password when it is on.
        /// </summary>
        private void OpenTopPage(int n)
        {
            if (Program.bSvPwEnable && new InpPwForm().ShowDialog() != DialogResult.OK)
                return;
            Label[] tabs = { tab_ovclk, tab_btdisk, tab_pcstau, tab_itghw, tab_pwrmang };
            for (int i = 0; i < 5; i++)
            {
                tlabPressed[i] = false;
                tabs[i].Image = Resources.tab_nor;
            }
            LstNode.Clear();
            LstNode.Add(512);
            tlab_Click(tabs[n], EventArgs.Empty);
            panel0.Visible = false;
            show_tlab();
            panel1.Visible = true;
            enable_iconBtn(true);
            Enable_Bookmark(true);
        }
        #endregion main page icons

        #region layout page
        /// <summary>
        /// The layout page: one row per icon with its image, its name and a check picture that
        /// p2picbx_Click toggles, and Confirm, which rebuilds the main page.
        /// </summary>
        public void Init_Panel2()
        {
            string[] names = { "Overclock", "Boot Disk", "Quick Boost", "PC Status", "@BIOS", "Integrated Hardware", "Power Management", "Load Optimized Defaults", "Set Supervisor Password" };
            panel2.BackColor = Color.FromArgb(0, Color.White);
            panel2.BackgroundImage = Resources.bk2;
            panel2.Location = new Point(100, 102);
            panel2.Size = new Size(600, 340);
            panel2.Visible = false;
            this.Controls.Add(panel2);

            innerPanel2.BackColor = Color.Transparent;
            innerPanel2.Location = new Point(18, 18);
            innerPanel2.Size = new Size(552, 252);
            innerPanel2.AutoScroll = true;
            innerPanel2.Scroll += new ScrollEventHandler(innerPanel2_Scroll);
            innerPanel2.Click += new EventHandler(innerPanel2_Click);
            innerPanel2.MouseWheel += new MouseEventHandler(innerPanel2_MouseWheel);
            panel2.Controls.Add(innerPanel2);
            for (int i = 0; i < 9; i++)
            {
                PictureBox icon = new PictureBox();
                icon.Image = LstBmp[i];
                icon.SizeMode = PictureBoxSizeMode.Zoom;
                icon.Location = new Point(10, i * 56 + 4);
                icon.Size = new Size(48, 48);
                innerPanel2.Controls.Add(icon);
                Label name = NewRowLabel(GetMultiLangString(names[i]), new Point(70, i * 56 + 16), 300);
                innerPanel2.Controls.Add(name);
                PictureBox chk = new PictureBox();
                chk.Name = "p2picbx_" + i;
                chk.Image = Program.aryBtnUsed[i] ? Resources.chked : Resources.uncheck;
                chk.Location = new Point(400, i * 56 + 14);
                chk.Size = new Size(28, 28);
                chk.Cursor = Cursors.Hand;
                chk.Click += new EventHandler(p2picbx_Click);
                innerPanel2.Controls.Add(chk);
            }
            customScrollbar2.Minimum = 0;
            customScrollbar2.Maximum = 9 * 56 - 1;
            customScrollbar2.LargeChange = innerPanel2.Height;
            customScrollbar2.SmallChange = 56;
            customScrollbar2.MouseMove += new MouseEventHandler(customScrollbar2_MouseMove);
            panel2.Controls.Add(customScrollbar2);
            customScrollbar2.BringToFront();

            Label lab_Confirm = new Label();
            lab_Confirm.Name = "lab_Confirm";
            lab_Confirm.Text = GetMultiLangString("Confirm");
            lab_Confirm.Image = Resources.Confirm_nor;
            lab_Confirm.TextAlign = ContentAlignment.MiddleCenter;
            lab_Confirm.ForeColor = Color.GhostWhite;
            lab_Confirm.BackColor = Color.FromArgb(0, Color.White);
            lab_Confirm.Location = new Point(460, 290);
            lab_Confirm.Size = new Size(100, 32);
            lab_Confirm.Cursor = Cursors.Hand;
            lab_Confirm.MouseDown += new MouseEventHandler(lab_Confirm_MouseDown);
            lab_Confirm.MouseUp += new MouseEventHandler(lab_Confirm_MouseUp);
            lab_Confirm.Click += new EventHandler(lab_Confirm_Click);
            panel2.Controls.Add(lab_Confirm);
        }
        #endregion layout page

        /// <summary>
        /// The UI text of eng_str in the language shown, for the dialogs that Form1 opens.
        /// </summary>
        internal static string DlgString(string eng_str)
        {
            Form1 main = Application.OpenForms["Form1"] as Form1;
            return main == null ? eng_str : main.GetMultiLangString(eng_str);
        }

        #region circle buttons and window
        private void picbx_cirbtn2_MouseClick(object sender, MouseEventArgs e)
        {
            MessageBox.Show(
                "Click an icon to open its page or program; drag an icon to another place to move it.\n" +
                "On a page, click a value to change it; " + GetMultiLangString("Save CMOS") + " keeps the changes.\n" +
                GetMultiLangString("Bookmark") + " opens the page shown at the next start.",
                GetMultiLangString("Help"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void picbx_cirbtn3_Click(object sender, EventArgs e)
        {
            StartProgram(LiveUpd);
        }

        private void picbx_cirbtn4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("brilaRio " + Assembly.GetExecutingAssembly().GetName().Version + "\n" +
                GetMultiLangString("BIOS Version") + ": " + call_sean_func((int)INFO.BiosVer),
                GetMultiLangString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// OK on a new language closes the program; Form1_FormClosed relaunches it through restart.
        /// </summary>
        private void picbx_cirbtn5_Click(object sender, EventArgs e)
        {
            picbx_cirbtn5.Image = Resources.cirbtn5_on;
            SetLang f = new SetLang();
            if (f.ShowDialog() == DialogResult.OK)
            {
                Program.bChangLang = true;
                Close();
            }
        }

        private void picbx_cirbtn5_MouseDown(object sender, MouseEventArgs e)
        {
            picbx_cirbtn5.Image = Resources.cirbtn5_dwn;
        }

        private void picbx_cirbtn5_MouseEnter(object sender, EventArgs e)
        {
            picbx_cirbtn5.Image = Resources.cirbtn5_on;
        }

        private void picbx_cirbtn5_MouseLeave(object sender, EventArgs e)
        {
            picbx_cirbtn5.Image = Resources.cirbtn5_nor;
        }

        /// <summary>
        /// A press on the background drags the window, as a press on a title bar does.
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// A mouse wheel over a settings or layout page scrolls its inner panel and its bar,
        /// wherever the focus is. Every other message passes.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x020A;
            if (m.Msg != WM_MOUSEWHEEL || IsDisposed)
                return false;
            DoubleBufferPanel pnl = null;
            CustomControls.CustomScrollbar bar = null;
            if (panel1.Visible && panel1.RectangleToScreen(panel1.ClientRectangle).Contains(Control.MousePosition))
            {
                pnl = innerPanel;
                bar = customScrollbar1;
            }
            else if (panel2.Visible && panel2.RectangleToScreen(panel2.ClientRectangle).Contains(Control.MousePosition))
            {
                pnl = innerPanel2;
                bar = customScrollbar2;
            }
            if (pnl == null || !bar.Visible)
                return false;
            int delta = (short)((long)m.WParam >> 16);
            int y = -pnl.AutoScrollPosition.Y - delta / 120 * bar.SmallChange;
            pnl.AutoScrollPosition = new Point(0, Math.Max(0, y));
            bar.Value = -pnl.AutoScrollPosition.Y;
            return true;
        }

        /// <summary>
        /// Ends what the program started; after a language change restart.exe brings it back.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            t1.Stop();
            t2.Stop();
            t3.Stop();
            t4.Stop();
            t5.Stop();
            t6.Stop();
            Application.RemoveMessageFilter(this);
            Enable_PipeClient(false);
            if (pipeSrv != null && pipeSrv.IsAlive)
                pipeSrv.Abort();
            if (Program.bChangLang)
                StartProgram(restart);
        }

        /// <summary>
        /// Shuts down the system by ExitWindowsEx with flg (EWX_ values), after enabling the
        /// shutdown privilege of this process.
        /// </summary>
        private void DoExitWin(int flg)
        {
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ExitWindowsEx(flg, 0);
        }
        #endregion circle buttons and window
    }
}
