using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace brilaRio
{
    static class Program
    {
        /// <summary>
        /// Folder of brilaRio.exe with its trailing backslash; the files it uses sit beside it.
        /// </summary>
        public static String CurrentPath;
        public static String inifile;
        /// <summary>
        /// Windows locale ID of the language shown.
        /// </summary>
        public static int LangId;
        /// <summary>
        /// Three-letter language of the UI culture, and the one brilario.ini chooses.
        /// </summary>
        public static String strDefLang;
        public static String strLangSetting;
        /// <summary>
        /// Set when the language was changed, so that closing relaunches the program.
        /// </summary>
        public static bool bChangLang;
        public static bool bSvPwEnable;
        public static String strSvPw;
        /// <summary>
        /// Number of icons on the main page, and which of the nine icons are placed.
        /// </summary>
        public static int num_of_btn;
        public static bool[] aryBtnUsed = new bool[9];

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        #region ini file functions of kernel32
        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileInt(string section, string key, int def, string filePath);
        [DllImport("kernel32.dll")]
        public static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);
        #endregion ini file functions of kernel32

        #region functions of the BIOS access library
        /// <summary>
        /// Opens the device; false when the board is not supported.
        /// </summary>
        [DllImport("biosdev.dll")]
        public static extern bool pfInitLib();
        /// <summary>
        /// With null arrays it gives the numbers of frames and items; then it fills the arrays.
        /// </summary>
        [DllImport("biosdev.dll")]
        public static extern bool pfGetAllData(ref uint fl, [In, Out] FRAMETABLE[] aryFmt, ref uint il, [In, Out] ITEMTABLE[] aryItm);
        /// <summary>
        /// Sets the value of one item; SaveCMOS keeps it.
        /// </summary>
        [DllImport("biosdev.dll")]
        public static extern bool pfSetItem(ushort itemId, int value);
        [DllImport("biosdev.dll")]
        public static extern bool pfSaveCMOS();
        /// <summary>
        /// Every item back to its optimized default.
        /// </summary>
        [DllImport("biosdev.dll")]
        public static extern bool pfLoadDefault();
        [DllImport("biosdev.dll")]
        public static extern bool pfGetPassword(USER_TYPE user, byte[] ucBuf);
        /// <summary>
        /// Keeps a password of at most 8 bytes; an empty one disables it.
        /// </summary>
        [DllImport("biosdev.dll")]
        public static extern bool pfSetPassword(USER_TYPE user, byte[] ucBuf);
        /// <summary>
        /// Reading of an INFO code as text.
        /// </summary>
        [DllImport("biosdev.dll")]
        public static extern bool pfGetInfo(int info, StringBuilder buf, int size);
        [DllImport("biosdev.dll")]
        public static extern bool pfGBFunc(uint func, uint param, StringBuilder buf, IntPtr p);
        [DllImport("biosdev.dll")]
        public static extern bool pfSPDFunc(uint func, uint param, StringBuilder buf, IntPtr p);
        /// <summary>
        /// True when the supervisor password is on.
        /// </summary>
        [DllImport("biosdev.dll")]
        public static extern bool GetPwStatus();
        #endregion functions of the BIOS access library
    }
}
