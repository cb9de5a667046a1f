/*
 * The OK handler first checks that both boxes agree and then writes the password to the device as
 * eight ASCII bytes. It then reads the enabled state and the stored password back, so the cached
 * values come from the device and not from the text boxes.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace brilaRio
{
    /// <summary>
    /// Sets the supervisor password in the device: the password twice, or an empty one to disable
    /// it. Program.bSvPwEnable and Program.strSvPw follow what the device keeps.
    /// </summary>
    public class SetPwForm : Form
    {
        private Label lab_Pw;
        private Label lab_CfmPw;
        private TextBox txt_Pw;
        private TextBox txt_CfmPw;
        private Button btn_OK;
        private Button btn_Cancel;

        public SetPwForm()
        {
            this.InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string title = Form1.DlgString("Set Supervisor Password");
            if (this.txt_Pw.Text != this.txt_CfmPw.Text)
            {
                MessageBox.Show(Form1.DlgString("Confirm password fail"), title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The device keeps at most 8 bytes; all zero disables the password.
            byte[] ucBuf = new byte[8];
            // Only the first 8 characters are copied and the rest of the buffer stays zero; for
            // example "abc" gives a, b, c followed by five zero bytes.
            Encoding.ASCII.GetBytes(this.txt_Pw.Text, 0, Math.Min(8, this.txt_Pw.Text.Length), ucBuf, 0);
            bool ok = Program.pfSetPassword(USER_TYPE.SYS, ucBuf);
            Program.bSvPwEnable = Program.GetPwStatus();
            // This is reset first so that strSvPw stays null whenever the device reports the
            // password off.
            Program.strSvPw = null;
            if (Program.bSvPwEnable)
            {
                ucBuf = new byte[8];
                Program.pfGetPassword(USER_TYPE.SYS, ucBuf);
                // The stored password ends at the first zero byte or after 8 bytes, so "abc"
                // padded with zeros reads back as "abc".
                for (int i = 0; i < 8 && ucBuf[i] != 0; i++)
                    Program.strSvPw += (char)ucBuf[i];
            }
            if (this.txt_Pw.Text.Length == 0)
                MessageBox.Show(Form1.DlgString(ok && !Program.bSvPwEnable ? "Disable password success" : "Disable password fail"), title);
            else
                MessageBox.Show(Form1.DlgString("Enable password success"), title);
            base.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lab_Pw = new Label();
            this.lab_CfmPw = new Label();
            this.txt_Pw = new TextBox();
            this.txt_CfmPw = new TextBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            base.SuspendLayout();
            this.lab_Pw.Location = new Point(12, 15);
            this.lab_Pw.Name = "lab_Pw";
            this.lab_Pw.Size = new Size(120, 20);
            this.lab_Pw.Text = Form1.DlgString("Password");
            this.txt_Pw.Location = new Point(136, 12);
            this.txt_Pw.MaxLength = 8;
            this.txt_Pw.Name = "txt_Pw";
            this.txt_Pw.PasswordChar = '*';
            this.txt_Pw.Size = new Size(140, 20);
            this.txt_Pw.TabIndex = 0;
            this.lab_CfmPw.Location = new Point(12, 45);
            this.lab_CfmPw.Name = "lab_CfmPw";
            this.lab_CfmPw.Size = new Size(120, 20);
            this.lab_CfmPw.Text = Form1.DlgString("Confirm Password");
            this.txt_CfmPw.Location = new Point(136, 42);
            this.txt_CfmPw.MaxLength = 8;
            this.txt_CfmPw.Name = "txt_CfmPw";
            this.txt_CfmPw.PasswordChar = '*';
            this.txt_CfmPw.Size = new Size(140, 20);
            this.txt_CfmPw.TabIndex = 1;
            this.btn_OK.Location = new Point(120, 76);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = Form1.DlgString("OK");
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(201, 76);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = Form1.DlgString("Cancel");
            base.AcceptButton = this.btn_OK;
            base.CancelButton = this.btn_Cancel;
            base.ClientSize = new Size(290, 110);
            base.Controls.Add(this.lab_Pw);
            base.Controls.Add(this.txt_Pw);
            base.Controls.Add(this.lab_CfmPw);
            base.Controls.Add(this.txt_CfmPw);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.btn_Cancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SetPwForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Form1.DlgString("Set Supervisor Password");
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
