using System;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Diagnostics;

namespace restart
{
    public partial class Form1 : Form
    {
        private System.Timers.Timer t1;
        public Form1()
        {
            InitializeComponent();
            t1 = new System.Timers.Timer(1000);
        }
        private int idot = 0;

        private void Form1_Load(object sender,EventArgs e)
        {
            t1.Elapsed += new ElapsedEventHandler(t1_handler);
            // Elapsed is raised on the UI thread, where the label and Close may be used.
            t1.SynchronizingObject = this;
            // Blocks the UI thread for three seconds while loading, before the form first appears.
            Thread.Sleep(3000);
            t1.Start();
        }

        public void t1_handler(object sender, ElapsedEventArgs e)
        {
            // Closes the form as soon as a process named "brilaRio" is running, or the one Main
            // started runs (Mono names every other Mono program "mono-sgen").
            Process[] p = Process.GetProcessesByName("brilaRio");
            foreach (Process q in p) q.Dispose();
            if (p.Length > 0 || !Program.started.HasExited) { t1.Stop(); Close(); return; }
            // Wraps the counter so the label cycles through zero to three dots.
            if(idot==4)idot = 0;
            switch (idot)
            {
                case 0: lab_Info.Text = "Relaunch Touch BIOS, please wait"; break;
                case 1: lab_Info.Text = "Relaunch Touch BIOS, please wait."; break;
                case 2: lab_Info.Text = "Relaunch Touch BIOS, please wait.."; break;
                case 3: lab_Info.Text = "Relaunch Touch BIOS, please wait..."; break;
                case 4: lab_Info.Text = "Relaunch Touch BIOS, please wait...."; break;
            }
            idot++;
        }
    }
}
