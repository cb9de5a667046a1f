/*
 * Shows a small dialog for picking one interface language and saves the choice to the program's
 * INI file. On load it checks the list item whose paired entry matches the current language id.
 * The ItemCheck handler keeps at most one item checked. OK compares the checked entry's code with
 * the current setting and, once the user confirms, writes the new code and closes with OK;
 * otherwise it closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace brilaRio
{
    public class SetLang : Form
    {
        private IContainer components;

        private Label lab_Lang;

        private CheckedListBox chklstbx_Lang;

        private Button btn_OK;

        /// <summary>
        /// Entry i belongs to list item i, since every loop here indexes this array with list
        /// positions and is bounded by the list's item count.
        /// </summary>
        private LangInfo[] aryLang1 = new LangInfo[]
        {
                new LangInfo(2049, "ara"),
                new LangInfo(2052, "chs"),
                new LangInfo(1028, "cht"),
                new LangInfo(1033, "eng"),
                new LangInfo(1036, "fre"),
                new LangInfo(1031, "ger"),
                new LangInfo(1057, "ind"),
                new LangInfo(1040, "ite"),
                new LangInfo(1041, "jap"),
                new LangInfo(1042, "kor"),
                new LangInfo(1065, "far"),
                new LangInfo(1045, "pol"),
                new LangInfo(1046, "por"),
                new LangInfo(1034, "spa"),
                new LangInfo(1054, "tha"),
                new LangInfo(1055, "tur"),
                new LangInfo(1066, "vie")
        };
        public SetLang()
        {
            this.InitializeComponent();
        }

        private void SetLang_Load(object sender, EventArgs e)
        {
            // Clears the shared flag at each opening of the dialog.
            Program.bChangLang = false;
            for (int i = 0; i < this.chklstbx_Lang.Items.Count; i++)
            {
                // If no entry matches Program.LangId, nothing is checked and OK reports an error
                // until the user picks one.
                if (aryLang1[i].langid == Program.LangId)
                {
                    this.chklstbx_Lang.SetItemChecked(i, true);
                    return;
                }
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            bool bChecked = false;
            int idx = 0;
            // Ends with idx set to the first checked item; with nothing checked, idx equals the
            // item count and the array is not read.
            while (idx < this.chklstbx_Lang.Items.Count)
            {
                if (this.chklstbx_Lang.GetItemChecked(idx))
                {
                    bChecked = true;
                    break;
                }
                idx++;
            }
            if (bChecked)
            {
                // Choosing the language already in use closes with Cancel, without a prompt or a
                // write.
                if (aryLang1[idx].language != Program.strLangSetting)
                {
                    DialogResult dialogResult = MessageBox.Show("Change the language setting  need to re-start program,\ndo you want to continue ?", "Information", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (dialogResult == DialogResult.OK)
                    {
                        // Writes the code to key ID in section LangID; the message says a restart
                        // is needed for it to take effect.
                        Program.WritePrivateProfileString("LangID", "ID", aryLang1[idx].language, Program.inifile);
                        base.DialogResult = DialogResult.OK;
                        return;
                    }
                    base.DialogResult = DialogResult.Cancel;
                    return;
                }
                base.DialogResult = DialogResult.Cancel;
                return;
            }
            else
            {
                MessageBox.Show("Please select at least one language", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void chklstbx_Lang_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is applied, so this collection still holds the
            // old checked items.
            CheckedListBox.CheckedIndexCollection checkedIndices = this.chklstbx_Lang.CheckedIndices;
            if (checkedIndices.Count > 0)
            {
                if (checkedIndices[0] != e.Index)
                {
                    // The handler is detached so that unchecking the previous item does not
                    // re-enter it; checking one item therefore unchecks the other.
                    this.chklstbx_Lang.ItemCheck -= new ItemCheckEventHandler(this.chklstbx_Lang_ItemCheck);
                    this.chklstbx_Lang.SetItemChecked(checkedIndices[0], false);
                    this.chklstbx_Lang.ItemCheck += new ItemCheckEventHandler(this.chklstbx_Lang_ItemCheck);
                    return;
                }
                // Here the checked item is being clicked again, so the list is left with nothing
                // checked.
                this.chklstbx_Lang.SetSelected(e.Index, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SetLang));
            this.lab_Lang = new Label();
            this.chklstbx_Lang = new CheckedListBox();
            this.btn_OK = new Button();
            base.SuspendLayout();
            this.lab_Lang.AutoSize = true;
            this.lab_Lang.Location = new Point(12, 9);
            this.lab_Lang.Name = "lab_Lang";
            this.lab_Lang.Size = new Size(83, 12);
            this.lab_Lang.TabIndex = 0;
            this.lab_Lang.Text = "Select language :";
            this.chklstbx_Lang.CheckOnClick = true;
            this.chklstbx_Lang.FormattingEnabled = true;
            this.chklstbx_Lang.Items.AddRange(new object[]
            {
                "Arabic",
                "Chinese (Simplified)",
                "Chinese (Traditional)",
                "English",
                "French",
                "German",
                "Indonesian",
                "Italian",
                "Japanese",
                "Korean",
                "Persian",
                "Polish",
                "Portuguese",
                "Spanish"
            });
            this.chklstbx_Lang.Location = new Point(14, 26);
            this.chklstbx_Lang.Name = "chklstbx_Lang";
            this.chklstbx_Lang.Size = new Size(207, 191);
            this.chklstbx_Lang.TabIndex = 1;
            this.chklstbx_Lang.ItemCheck += new ItemCheckEventHandler(this.chklstbx_Lang_ItemCheck);
            this.btn_OK.Location = new Point(83, 227);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(243, 262);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.chklstbx_Lang);
            base.Controls.Add(this.lab_Lang);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SetLang";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Language Setting";
            base.Load += new EventHandler(this.SetLang_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
