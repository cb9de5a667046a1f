/*
 * Handles the main form's mouse and click events: swapping hover, pressed and normal images on
 * picture-box and label buttons, and switching among three panels (panel0 holding the placed
 * buttons, panel1 holding tabbed pages, panel2 holding a checkbox list for choosing buttons).
 * LstNode works as a stack of page codes. Entering panel2 or clicking a tab trims it, and the
 * return button pops its top entry and reopens the page that entry names. Program.aryBtnUsed,
 * aryLocBtn, aryPnt and Program.num_of_btn describe which buttons sit in which panel0 slot. They
 * are written to the INI file through Program.WritePrivateProfileString on Confirm and again on
 * WM_DESTROY. Two custom scrollbars are kept in step with the inner panels in both directions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using System.Timers;
using System.Threading;
using brilaRio.Properties;
using WinFormsContextMenu;
using System.Security.Cryptography;
using CustomControls;
using Microsoft.Win32;
namespace brilaRio
{
    public partial class Form1 : Form, IMessageFilter
    {
        private void innerPanel2_Scroll(object sender, ScrollEventArgs e)
        {
            // Copies the panel's new scroll offset into the custom scrollbar so its thumb follows
            // scrolling done on the panel itself.
            customScrollbar2.Value = e.NewValue;
        }
        private void customScrollbar1_Scroll(object sender, EventArgs e)
        {
           // The y value is a positive offset; WinForms takes AutoScrollPosition as positive
           // coordinates when setting it, even though it reports negative ones when read.
           innerPanel.AutoScrollPosition = new Point(0, customScrollbar1.Value);
           customScrollbar1.Invalidate();
                        // Pumps pending window messages so the panel and the scrollbar repaint
                        // while the thumb is still being dragged, not only after the drag ends.
                        Application.DoEvents();
        }
        private void customScrollbar2_Scroll(object sender, EventArgs e)
        {
            innerPanel2.AutoScrollPosition = new Point(0, customScrollbar2.Value);
            // Same two-way sync as customScrollbar1_Scroll, applied to the second panel.
            customScrollbar2.Invalidate();
            Application.DoEvents();
        }
        private void picbxCma_Click(object sender, EventArgs e)
        {
            string saveFile;
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.DefaultExt = "Jpeg";
            fileDialog.Filter = "jpeg files (*.jpg)|*.jpg";
            fileDialog.Title = "Save screenshot to...";
            // The dialog result is not checked. On Cancel, FileName stays empty, which the check
            // below treats as "no file".
            fileDialog.ShowDialog();
            saveFile = fileDialog.FileName;
            fileDialog.Dispose();
            // Blocks the UI thread for one second between closing the dialog and capturing the
            // window.
            System.Threading.Thread.Sleep(1000);
            if (saveFile != "")
            {
                ScreenCapture sc = new ScreenCapture();
                // Captures this form's window through its handle and writes it to the chosen path
                // as JPEG.
                sc.CaptureWindowToFile(this.Handle, saveFile, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        private void picbxRtrn_Click(object sender, EventArgs e)
        {
            // Disables the three groups handled by enable_t1, enable_t2 and enable_t6 before any
            // page is shown again.
            enable_t1(false);
            enable_t2(false);
            enable_t6(false);
            // An empty stack makes Return a no-op.
            if (LstNode.Count>0)
            {
                // n is fixed before the page routine runs, so RemoveAt below removes the entry
                // read here by position, even if that routine changes the list.
                int n = LstNode.Count - 1;
                UInt16 nLstNode= LstNode[n];
                switch (nLstNode)
                {
                    case 0x101:
                        ovrclk_page();
                        break;
                    case 0x10E:
                        AdvFreqSet_page();
                        break;
                    case 0x110:
                        AdvMemSet_page();
                        break;
                    case 0x113:
                        AdvVoltSet_page();
                        break;
                    // 0x200 is the code pushed by picbxSub_Click, so popping it leaves panel2 and
                    // goes back to panel0 with the icon button and bookmark disabled.
                    case 0x200:
                        panel1.Visible = false;
                        panel2.Visible = false;
                        hide_tlab();
                        panel0.Visible = true;
                        enable_iconBtn(false);
                        Enable_Bookmark(false);
                        break;
                    // 0x201 is popped without opening a page; any code not listed is popped the
                    // same way.
                    case 0x201:
                        break;
                }
                LstNode.RemoveAt(n);
            }
        }
        private void picbxPwr_MouseEnter(object sender, EventArgs e)
        {
            picbxPwr.Image = Resources.sw_on;
        }

        private void picbxPwr_MouseLeave(object sender, EventArgs e)
        {
            picbxPwr.Image = Resources.sw_nor;
        }

        private void picbxPwr_MouseDown(object sender, MouseEventArgs e)
        {
            // Each button below uses three images: *_on on hover or release, *_nor on leave and
            // *_dwn while pressed.
            picbxPwr.Image = Resources.sw_dwn;
        }

        private void picbxPwr_Click(object sender, EventArgs e)
        {
            using (var f = new RebootForm())
            {
                // DoExitWin receives EWX_REBOOT only when the dialog returns OK; any other result
                // leaves the method.
                if (f.ShowDialog() == DialogResult.OK)
                    DoExitWin(EWX_REBOOT);
                else
                    return;
            }
        }

        private void picbxCma_MouseEnter(object sender, EventArgs e)
        {
            picbxCma.Image = Resources.shot_on;
        }

        private void picbxCma_MouseLeave(object sender, EventArgs e)
        {
            picbxCma.Image = Resources.shot_nor;
        }

        private void picbxCma_MouseDown(object sender, MouseEventArgs e)
        {
            picbxCma.Image = Resources.shot_dwn;
        }
        private void picbxRtrn_MouseEnter(object sender, EventArgs e)
        {
            picbxRtrn.Image = Resources.retn_on;
        }

        private void picbxRtrn_MouseLeave(object sender, EventArgs e)
        {
            // A disabled Return button gets the greyed image on leave rather than the normal one.
            if (picbxRtrn.Enabled)
                picbxRtrn.Image = Resources.retn_nor;
            else
                picbxRtrn.Image = Resources.retn_dis;           
        }

        private void picbxRtrn_MouseDown(object sender, MouseEventArgs e)
        {
            picbxRtrn.Image = Resources.retn_dwn;
        }

        private void picbxRtrn_MouseUp(object sender, MouseEventArgs e)
        {
            picbxRtrn.Image = Resources.retn_on;
        }

        private void picbxDock_MouseEnter(object sender, EventArgs e)
        {
            // While bDock is true the dock image is left alone on hover, leave and release, so the
            // pressed image set on MouseDown stays.
            if (!bDock)
                picbxDock.Image = Resources.bookmark_on;
        }

        private void picbxDock_MouseLeave(object sender, EventArgs e)
        {
            if (!bDock) 
                picbxDock.Image = Resources.bookmark_nor;            
        }

        private void picbxDock_MouseDown(object sender, MouseEventArgs e)
        {
            picbxDock.Image = Resources.bookmark_dwn;
        }

        private void picbxDock_MouseUp(object sender, MouseEventArgs e)
        {
            if (!bDock)
                picbxDock.Image = Resources.bookmark_on;
        }

        private void picbxSub_MouseEnter(object sender, EventArgs e)
        {
            picbxSub.Image = Resources.modify_on;
        }

        private void picbxSub_MouseLeave(object sender, EventArgs e)
        {
            picbxSub.Image = Resources.modify_nor;
        }

        private void picbxSub_MouseDown(object sender, MouseEventArgs e)
        {
            picbxSub.Image = Resources.modify_dwn;
        }

        private void picbxSub_MouseUp(object sender, MouseEventArgs e)
        {
            picbxSub.Image = Resources.modify_on;          
        }
        /// <summary>
        /// Opens panel2, the button-selection list, and resets the navigation stack to the single
        /// code 0x0200 so that Return goes back to panel0.
        /// </summary>
        private void picbxSub_Click(object sender, EventArgs e)
        {

            enable_t1(false);
            enable_t2(false);
            enable_t6(false);
            Enable_Bookmark(false);
            // The stack is cleared even when panel2 is already visible, so repeated clicks never
            // build up more than one entry.
            if (LstNode.Count > 0)
                LstNode.Clear();
            LstNode.Add(0x0200);

            if (!panel2.Visible)
            {
                hide_tlab();
                // PageNum -1 marks that no tabbed page is current while panel2 is shown.
                PageNum = -1;
                panel0.Visible = false;
                panel1.Visible = false;
                panel2.Visible = true;
                enable_iconBtn(true);
                // Focus goes to the inner panel so mouse-wheel input scrolls it straight away.
                innerPanel2.Focus();
            }
        }

        /// <summary>
        /// Returns to panel0 from whichever panel is showing. Nothing happens if panel0 is already
        /// visible, so repeated clicks do no work.
        /// </summary>
        private void picbxTxt_Click(object sender, EventArgs e)
        {
            if (!panel0.Visible)
            {
                enable_t1(false);
                enable_t2(false);
                enable_t6(false);
                Enable_Bookmark(false);
                enable_iconBtn(false);
                PageNum = -1;
                panel0.Visible = true;
                if (panel1.Visible)
                {
                    // hide_tlab is called only when panel1 was showing, since the tab labels
                    // belong to that panel.
                    hide_tlab();
                    panel1.Visible = false;
                }
                if (panel2.Visible)
                {
                    panel2.Visible = false;
                }
                if (customScrollbar1.Visible)
                {
                    customScrollbar1.Visible = false;
                }
            }
        }

        private void picbxTxt_MouseEnter(object sender, EventArgs e)
        {
            // Hover and release leave the disabled image set by enable_iconBtn in place while the
            // button is disabled.
            if (picbxTxt.Enabled)
                picbxTxt.Image = Resources.icon_on;            
        }

        private void picbxTxt_MouseLeave(object sender, EventArgs e)
        {
            if (picbxTxt.Enabled)
                picbxTxt.Image = Resources.icon_nor;
        }

        private void picbxTxt_MouseDown(object sender, MouseEventArgs e)
        {
            picbxTxt.Image = Resources.icon_dwn;
        }

        private void picbxTxt_MouseUp(object sender, MouseEventArgs e)
        {
            if(picbxTxt.Enabled)
                picbxTxt.Image = Resources.icon_on;
        }

        private void picbx_cirbtn4_MouseEnter(object sender, EventArgs e)
        {
            picbx_cirbtn4.Image = Resources.cirbtn4_on;
        }

        private void picbx_cirbtn4_MouseLeave(object sender, EventArgs e)
        {
            picbx_cirbtn4.Image = Resources.cirbtn4_nor;
        }

        private void picbx_cirbtn4_MouseDown(object sender, MouseEventArgs e)
        {
            picbx_cirbtn4.Image = Resources.cirbtn4_dwn;
        }
        private void picbx_cirbtn4_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void picbx_cirbtn3_MouseEnter(object sender, EventArgs e)
        {
            picbx_cirbtn3.Image = Resources.cirbtn3_on;
        }

        private void picbx_cirbtn3_MouseLeave(object sender, EventArgs e)
        {
            picbx_cirbtn3.Image = Resources.cirbtn3_nor;
        }

        private void picbx_cirbtn3_MouseDown(object sender, MouseEventArgs e)
        {
            picbx_cirbtn3.Image = Resources.cirbtn3_dwn;
        }

        private void picbx_cirbtn3_MouseUp(object sender, MouseEventArgs e)
        {
            picbx_cirbtn3.Image = Resources.cirbtn3_on;
        }

        private void picbx_cirbtn2_MouseEnter(object sender, EventArgs e)
        {
            picbx_cirbtn2.Image = Resources.cirbtn2_on;
        }

        private void picbx_cirbtn2_MouseLeave(object sender, EventArgs e)
        {
            picbx_cirbtn2.Image = Resources.cirbtn2_nor;
        }

        private void picbx_cirbtn2_MouseDown(object sender, MouseEventArgs e)
        {
            picbx_cirbtn2.Image = Resources.cirbtn2_dwn;
        }

        private void picbx_cirbtn2_MouseUp(object sender, MouseEventArgs e)
        {
            picbx_cirbtn2.Image = Resources.cirbtn2_on;
        }

        private void picbx_cirbtn1_MouseEnter(object sender, EventArgs e)
        {
            picbx_cirbtn1.Image = Resources.cirbtn1_on;
        }

        private void picbx_cirbtn1_MouseLeave(object sender, EventArgs e)
        {
            picbx_cirbtn1.Image = Resources.cirbtn1_nor;
        }

        private void picbx_cirbtn1_MouseDown(object sender, MouseEventArgs e)
        {
            picbx_cirbtn1.Image = Resources.cirbtn1_dwn;
        }

        private void picbx_cirbtn1_MouseUp(object sender, MouseEventArgs e)
        {
            picbx_cirbtn1.Image = Resources.cirbtn1_on;
        }

        /// <summary>
        /// The pipe client is disabled before the form is closed.
        /// </summary>
        private void picbx_cirbtn1_Click(object sender, EventArgs e)
        {
            Enable_PipeClient(false);
            Close();
        }

        private void innerPanel_Click(object sender, EventArgs e)
        {
            innerPanel.Focus();
        }

        private void innerPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel scrolls the panel directly, so the custom scrollbar is updated afterwards
            // from the panel's own scroll value.
            customScrollbar1.Value = innerPanel.VerticalScroll.Value;
        }

        private void innerPanel2_Click(object sender, EventArgs e)
        {
            innerPanel2.Focus();
        }

        private void innerPanel2_MouseWheel(object sender, MouseEventArgs e)
        {
            customScrollbar2.Value = innerPanel2.VerticalScroll.Value;
        }

        /// <summary>
        /// Toggles one entry of Program.aryBtnUsed and its checkbox image. The toggle only records
        /// the choice; panel0 changes when Confirm is clicked.
        /// </summary>
        private void p2picbx_Click(object sender, EventArgs e)
        {
            PictureBox tpicbx = sender as PictureBox;
            // The control's name must carry a decimal index after its first eight characters;
            // int.Parse throws if it does not, and the index must fall within aryBtnUsed.
            string name = tpicbx.Name.Substring(8);
            int num = int.Parse(name);
            if (Program.aryBtnUsed[num])
            {
                Program.aryBtnUsed[num] = false;
                tpicbx.Image = Resources.uncheck;
            }
            else
            {
                Program.aryBtnUsed[num] = true;
                tpicbx.Image = Resources.chked;
            }           
        }

        private void labSave_MouseEnter(object sender, EventArgs e)
        {
            lab_save.Image = Resources.save_on;
        }

        private void labSave_MouseLeave(object sender, EventArgs e)
        {
            lab_save.Image = Resources.save_nor;
        }

        private void labSave_MouseDown(object sender, MouseEventArgs e)
        {
            lab_save.Image = Resources.save_dwn;
        }

        /// <summary>
        /// The save runs on MouseUp, not Click. Releasing the mouse over the label restores the
        /// hover image, then shows the confirmation dialog.
        /// </summary>
        private void labSave_MouseUp(object sender, MouseEventArgs e)
        {
            lab_save.Image = Resources.save_on;
            using (var f = new RebootForm(1))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // SaveToBIOS is called only after the user confirms with OK.
                    SaveToBIOS();
                }
                else
                    return;
            }
        }

        private void lab_Confirm_MouseDown(object sender, MouseEventArgs e)
        {
            Label tlab = sender as Label;
            tlab.Image = Resources.Confirm_dwn;
        }
        private void lab_Confirm_MouseUp(object sender, MouseEventArgs e)
        {
            Label tlab = sender as Label;
            tlab.Image = Resources.Confirm_nor;

        }
        /// <summary>
        /// Rebuilds panel0 from the checked entries, packing them into consecutive slots in index
        /// order. For example, if buttons 0, 3 and 5 are checked, they go to slots 0, 1 and 2,
        /// aryLocBtn becomes {0,3,5}, the INI gets Loc0=0, Loc1=3, Loc2=5, and numBtn=3.
        /// </summary>
        private void lab_Confirm_Click(object sender, EventArgs e)
        {

            // n counts placed buttons and m is the next free slot. Both rise together here, so
            // they stay equal.
            int n = 0;
            int m = 0;
            // Clearing panel0 first drops every button; only the checked ones are added back
            // below.
            panel0.Controls.Clear();
            LstBtnLoc.Clear();
            enable_iconBtn(false);

            // The loop runs over nine buttons, matching the nine cases in the p0picbx image
            // handlers.
            for (int i = 0; i < 9; i++)//for every btn
            {
                if (Program.aryBtnUsed[i])
                {
                    PictureBox tpicbx = LstPicbx[i];
                    string tstr= string.Format("Loc{0}", m);
                    // The name is reset to "mainBtn" plus the button index so that the p0picbx
                    // handlers, which drop the first seven characters, recover that index.
                    tpicbx.Name = string.Format("mainBtn{0}",i);
                    // aryPnt[m] is the screen position of slot m, which retPos also uses for
                    // hit-testing.
                    tpicbx.Location = aryPnt[m];
                    Program.WritePrivateProfileString("Panel_0",tstr, i.ToString(),Program.inifile);
                    aryLocBtn[m] = i;
                    SetLabelPos(m,i);
                    n++;
                    m++;
                    panel0.Controls.Add(tpicbx);
                }
                else
                {
                    // Labels of unchecked buttons are hidden so no caption remains without its
                    // button.
                    HideLabel(i, true);
                }
            }
            Program.num_of_btn = n;
            panel2.Visible = false;
            panel0.Visible = true;
            // Only this method writes numBtn. WndProc later rewrites the Loc entries but not the
            // count.
            Program.WritePrivateProfileString("Panel_0", "numBtn", n.ToString(), Program.inifile);
        }
        /// <summary>
        /// Selects one of five tabs. Its index comes from the label name after the first five
        /// characters, so a name with a non-numeric tail throws in int.Parse.
        /// </summary>
        private void tlab_Click(object sender, EventArgs e)
        {
            Label tlab = sender as Label;
            string name = tlab.Name.Substring(5);
            int num = int.Parse(name);
            // The pressed image is set even when the tab is already selected; in that case nothing
            // else changes.
            tlab.Image = Resources.tab_dwn;
            for (int i = 0; i < 5; i++)
            {
                if (i != num)
                {
                    // Only a tab that is currently pressed is reset to the normal image, so at
                    // most the previously selected tab is repainted.
                    if (tlabPressed[i])
                    {
                        tlabPressed[i] = false;
                        switch (i)
                        {
                            case 0:
                                tab_ovclk.Image = Resources.tab_nor;
                                break;
                            case 1:
                                tab_btdisk.Image = Resources.tab_nor;
                                break;
                            case 2:
                                tab_pcstau.Image = Resources.tab_nor;
                                break;
                            case 3:
                                tab_itghw.Image = Resources.tab_nor;
                                break;
                            case 4:
                                tab_pwrmang.Image = Resources.tab_nor;
                                break;
                        }
                    }
                }
                else
                {
                    if(!tlabPressed[i])
                    {
                        // Trims the navigation stack down to its first entry, so Return from the
                        // new tab's page cannot reach pages opened under another tab. One
                        // RemoveRange pass is enough; the loop condition is then false.
                        while (LstNode.Count > 1)
                            LstNode.RemoveRange(1, LstNode.Count - 1);
                        // The flag is set before the page routine runs, so tlabPressed already
                        // shows the new selection when that routine executes.
                        tlabPressed[i] = true;
                        switch (i)
                        {
                            case 0:
                                panel1.BackgroundImage = Resources.p3bk1;
                                ovrclk_page();
                                break;
                            case 1:
                                panel1.BackgroundImage = Resources.p3bk2;
                                BootDisk_page();
                                break;
                            case 2:
                                panel1.BackgroundImage = Resources.p3bk3;
                                PCHealth_page();
                                break;
                            case 3:
                                panel1.BackgroundImage = Resources.p3bk4;
                                IntegHw_page();
                                break;
                            case 4:
                                panel1.BackgroundImage = Resources.p3bk5;
                                PwrManag_page();
                                break;
                        }
                    }

                }
            }           
        }
        /// <summary>
        /// While a tab is pressed, hover and leave do not change its image, so the pressed image
        /// stays.
        /// </summary>
        private void tlab_MouseEnter(object sender, EventArgs e)
        {
            Label tlab = sender as Label;
            string name = tlab.Name.Substring(5);
            int num = int.Parse(name);
            if (!tlabPressed[num])
                tlab.Image = Resources.tab_on;
        }

        private void tlab_MouseLeave(object sender, EventArgs e)
        {
            Label tlab = sender as Label;
            string name = tlab.Name.Substring(5);
            int num = int.Parse(name);
            if (!tlabPressed[num])
                tlab.Image = Resources.tab_nor;
        }
        private void customScrollbar1_MouseUp(object sender, MouseEventArgs e)
        {
            // Returns focus to the panel after dragging the scrollbar so the mouse wheel scrolls
            // the panel again.
            innerPanel.Focus();
        }

        /// <summary>
        /// On each mouse move over the scrollbar, panel1's background is set again to the image of
        /// the pressed tab. The mapping is the same as in tlab_Click; if no tab is pressed, nothing
        /// changes.
        /// </summary>
        private void customScrollbar1_MouseMove(object sender, MouseEventArgs e)
        {
            for ( int i = 0; i < 5; i++)
            {
                if (tlabPressed[i])
                {
                    switch (i)
                    {
                        case 0:
                            panel1.BackgroundImage = Resources.p3bk1;
                            break;
                        case 1:
                            panel1.BackgroundImage = Resources.p3bk2;
                            break;
                        case 2:
                            panel1.BackgroundImage = Resources.p3bk3;
                            break;
                        case 3:
                            panel1.BackgroundImage = Resources.p3bk4;
                            break;
                        case 4:
                            panel1.BackgroundImage = Resources.p3bk5;
                            break;
                    }
                }
            }          
        }
        private void customScrollbar2_MouseUp(object sender, MouseEventArgs e)
        {
            innerPanel2.Focus();
        }

        private void customScrollbar2_MouseMove(object sender, MouseEventArgs e)
        {
            // The second scrollbar's move handler sets panel2's single background in the same way.
            panel2.BackgroundImage = Resources.bk2;
        }

        /// <summary>
        /// The button index is the name's tail after the seven characters of "mainBtn", as assigned
        /// in lab_Confirm_Click; it selects one of nine hover images, and any other index leaves
        /// the image unchanged.
        /// </summary>
        private void p0picbx_MouseEnter(object sender, EventArgs e)
        {
            PictureBox tpicbx = sender as PictureBox;
            string name= tpicbx.Name.Substring(7);
            int num = int.Parse(name);
            switch (num)
            {
                case 0:
                    tpicbx.Image = Resources.ovrclk_on;
                    break;
                case 1:
                    tpicbx.Image = Resources.btdisk_on;
                    break;
                case 2:
                    tpicbx.Image = Resources.qkbst_on;
                    break;
                case 3:
                    tpicbx.Image = Resources.pcstu_on;
                    break;
                case 4:
                    tpicbx.Image = Resources.atbios_on;
                    break;
                case 5:
                    tpicbx.Image = Resources.itghw_on;
                    break;
                case 6:
                    tpicbx.Image = Resources.pwrmang_on;
                    break;
                case 7:
                    tpicbx.Image = Resources.lddef_on;
                    break;
                case 8:
                    tpicbx.Image = Resources.setpw_on;
                    break;               
            }
        }

        /// <summary>
        /// Same index decoding as p0picbx_MouseEnter, restoring the normal image for the button.
        /// </summary>
        private void p0picbx_MouseLeave(object sender, EventArgs e)
        {
            PictureBox tpicbx = sender as PictureBox;
            string name = tpicbx.Name.Substring(7);
            int num = int.Parse(name);
            switch (num)
            {
                case 0:
                    tpicbx.Image = Resources.ovrclk_nor;
                    break;
                case 1:
                    tpicbx.Image = Resources.btdisk_nor;
                    break;
                case 2:
                    tpicbx.Image = Resources.qkbst_nor;
                    break;
                case 3:
                    tpicbx.Image = Resources.pcstu_nor;
                    break;
                case 4:
                    tpicbx.Image = Resources.atbios_nor;
                    break;
                case 5:
                    tpicbx.Image = Resources.itghw_nor;
                    break;
                case 6:
                    tpicbx.Image = Resources.pwrmang_nor;
                    break;
                case 7:
                    tpicbx.Image = Resources.lddef_nor;
                    break;
                case 8:
                    tpicbx.Image = Resources.setpw_nor;
                    break;
            }
        }
        /// <summary>
        /// On WM_DESTROY the current slot order is written to the INI file as the window is torn
        /// down, keeping any rearrangement made since the last Confirm. Only the Loc
        /// entries are written here; numBtn is written only by lab_Confirm_Click.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int i;
            string str;
            if (m.Msg == WM_DESTROY)
            {
                // Only the first num_of_btn slots are written. For example, after a Confirm that
                // placed three buttons, Loc0 to Loc2 are rewritten from aryLocBtn, and Loc entries
                // beyond them are left as they were in the INI file.
                for (i = 0; i < Program.num_of_btn; i++)
                {
                    str = string.Format("Loc{0}", i);
                    Program.WritePrivateProfileString("Panel_0",str, aryLocBtn[i].ToString(),Program.inifile);
                }
            }        
            // Every message, WM_DESTROY included, still goes to the base handler so normal window
            // processing continues.
            base.WndProc(ref m);
        }
        /// <summary>
        /// Hit-tests a screen point against the occupied slots and returns the first slot whose 97
        /// by 96 pixel box contains it, or -1 if none does. Edges are exclusive: with slot 0 at
        /// screen (100,200), point (150,250) gives 0, while (100,250) does not match slot 0.
        /// </summary>
        public int retPos(Point mp)
        {
            for (int i = 0; i < Program.num_of_btn; i++)
            {
                // aryPnt holds positions relative to panel0, so each one is converted to screen
                // coordinates to compare with the screen point passed in.
                Point picPoint = panel0.PointToScreen(aryPnt[i]);
                if (mp.X > picPoint.X && mp.X < (picPoint.X + 97) &&
                    mp.Y > picPoint.Y && mp.Y < (picPoint.Y + 96))
                {
                    return i;
                }               
            }          
            return -1;
        }
        /// <summary>
        /// Enables or disables the Text button and sets the matching normal or disabled image. The
        /// state is only changed when it differs, so an already-correct button keeps whatever image
        /// it shows.
        /// </summary>
        public void enable_iconBtn(bool bEnable)
        {
            if (bEnable)
            {
                if (!picbxTxt.Enabled)
                {
                    picbxTxt.Enabled = true;
                    picbxTxt.Image = Resources.icon_nor;
                }
            }
            else
            {
                if (picbxTxt.Enabled)
                {
                    picbxTxt.Enabled = false;
                    picbxTxt.Image = Resources.icon_dis;
                }
            }
                
        }

        /// <summary>
        /// Starts a press on a panel0 button and stores the press state in form fields: the screen
        /// point of the press, the button index from its name, the slot under the pointer from
        /// retPos, and the pointer's offset inside the picture box.
        /// </summary>
        private void p0picbx_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox tpicbx = sender as PictureBox;
            string name = tpicbx.Name.Substring(7);
            bLBtnDwn = true;
            // e.Location is relative to the picture box, so it is converted to screen coordinates
            // to match what retPos expects.
            dwnLoc = tpicbx.PointToScreen(e.Location);
            // BringToFront puts this picture box above its siblings in z-order, so it draws over
            // the other buttons if it is moved.
            tpicbx.BringToFront();
            dwnBtn = int.Parse(name);
            dwnPos = retPos(dwnLoc);
            Off_x = e.X; Off_y = e.Y;

        }
    }
}
