// Stand-in for the outside programs that brilaRio starts (QBoost\GSQB.exe, the atBIOS program,
// UpdExe.exe, picln.exe) and for brilaRio.exe where restart is tried without it. It is not
// those programs: it records that it was started, with its name and arguments, in launched.log
// in the current folder and on stderr, and shows a small window with that line until it is closed.
using System;
using System.IO;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} started {2}",
            DateTime.Now, Path.GetFileName(Application.ExecutablePath), string.Join(" ", args));
        File.AppendAllText("launched.log", line + Environment.NewLine);
        Console.Error.WriteLine(line);
        Form f = new Form { Text = Path.GetFileName(Application.ExecutablePath), Width = 420, Height = 90 };
        f.Controls.Add(new Label { Text = "Stand-in: " + line, Dock = DockStyle.Fill });
        Application.Run(f);
    }
}
