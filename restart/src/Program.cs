using System;
using System.Windows.Forms;

namespace restart
{
    static class Program
    {
        /// <summary>
        /// Current Path
        /// </summary>
        public static String CurrentPath;
        public static String exePath;
        /// <summary>
        /// The brilaRio process started by Main, which Form1 waits for.
        /// </summary>
        public static System.Diagnostics.Process started;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[]args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();          //获取程序集信息
            CurrentPath = assembly.Location;
            int indexdot = CurrentPath.LastIndexOf('\\');                                                      //除去程序名
            // Keeps the trailing backslash, so appending the file name yields a full path in the
            // same folder.
            CurrentPath = CurrentPath.Substring(0, indexdot+1);
            exePath = CurrentPath + "brilaRio.exe";
            System.Threading.Thread.Sleep(2000);
            try
            {
                started = System.Diagnostics.Process.Start(exePath);
            }catch(Exception ex)
            {
                // The error text is shown under the title "restart.exe", and Main returns.
                MessageBox.Show(ex.Message, "restart.exe");
                return;
            }
            Application.Run(new Form1());
        }
    }
}
