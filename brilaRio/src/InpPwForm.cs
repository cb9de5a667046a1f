/*
 * A modal dialog that the caller reads through ShowDialog's result. Enter runs the same check as
 * the OK button because btn_OK is the AcceptButton. Escape or Cancel closes the dialog with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brilaRio
{
    /// <summary>
    /// Asks for the supervisor password; OK only when it is Program.strSvPw.
    /// </summary>
    public class InpPwForm : Form
    {
        private Label lab_Pw;
        private TextBox txt_Pw;
        private Button btn_OK;
        private Button btn_Cancel;

        public InpPwForm()
        {
            this.InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (this.txt_Pw.Text == Program.strSvPw)
            {
                // Setting DialogResult ends the modal dialog and returns OK to the caller.
                base.DialogResult = DialogResult.OK;
                return;
            }
            // A wrong password keeps the dialog open for another try.
            MessageBox.Show(Form1.DlgString("Password incorrect"), Form1.DlgString("Input Password"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Clearing and refocusing lets the user retype at once into the same 8-character box.
            this.txt_Pw.Clear();
            this.txt_Pw.Focus();
        }

        private void InitializeComponent()
        {
            this.lab_Pw = new Label();
            this.txt_Pw = new TextBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            base.SuspendLayout();
            this.lab_Pw.AutoSize = true;
            this.lab_Pw.Location = new Point(12, 12);
            this.lab_Pw.Name = "lab_Pw";
            this.lab_Pw.Text = Form1.DlgString("Please input password");
            this.txt_Pw.Location = new Point(14, 34);
            this.txt_Pw.MaxLength = 8;
            this.txt_Pw.Name = "txt_Pw";
            this.txt_Pw.PasswordChar = '*';
            this.txt_Pw.Size = new Size(216, 20);
            this.txt_Pw.TabIndex = 0;
            this.btn_OK.Location = new Point(74, 66);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = Form1.DlgString("OK");
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(155, 66);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = Form1.DlgString("Cancel");
            base.AcceptButton = this.btn_OK;
            base.CancelButton = this.btn_Cancel;
            base.ClientSize = new Size(244, 100);
            base.Controls.Add(this.lab_Pw);
            base.Controls.Add(this.txt_Pw);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.btn_Cancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "InpPwForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Form1.DlgString("Input Password");
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
