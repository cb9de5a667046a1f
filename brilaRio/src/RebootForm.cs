/*
 * Each button carries its own DialogResult, so the caller reads the answer from ShowDialog. The
 * mode argument only changes the title and the message. Any mode other than 1 keeps the restart
 * wording.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brilaRio
{
    /// <summary>
    /// Asks before the system restarts, or with mode 1 before the values are saved to CMOS. OK
    /// and Cancel are the answers.
    /// </summary>
    public class RebootForm : Form
    {
        private Label lab_Msg;
        private Button btn_OK;
        private Button btn_Cancel;

        public RebootForm() : this(0)
        {
        }

        public RebootForm(int mode)
        {
            this.InitializeComponent();
            if (mode == 1)
            {
                this.Text = Form1.DlgString("Save CMOS");
                this.lab_Msg.Text = Form1.DlgString("Save CMOS") + "?";
            }
        }

        private void InitializeComponent()
        {
            this.lab_Msg = new Label();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            base.SuspendLayout();
            this.lab_Msg.Location = new Point(12, 12);
            this.lab_Msg.Name = "lab_Msg";
            this.lab_Msg.Size = new Size(256, 40);
            this.lab_Msg.Text = Form1.DlgString("Do you want to restart now") + "?";
            this.lab_Msg.TextAlign = ContentAlignment.MiddleCenter;
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Location = new Point(58, 60);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = Form1.DlgString("OK");
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(147, 60);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = Form1.DlgString("Cancel");
            base.AcceptButton = this.btn_OK;
            base.CancelButton = this.btn_Cancel;
            base.ClientSize = new Size(280, 95);
            base.Controls.Add(this.lab_Msg);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.btn_Cancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RebootForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Form1.DlgString("Restart");
            base.ResumeLayout(false);
        }
    }
}
