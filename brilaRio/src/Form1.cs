/*
 * Declares the program's main window as a partial form that also filters messages for the whole
 * application, and keeps its native Win32 imports, constants, timers, layout tables and controls
 * as fields. The constructor builds the designer controls, starts preInit on a background thread,
 * and registers the form as a message filter. The six System.Timers timers raise Elapsed on
 * thread-pool threads unless a SynchronizingObject is set, so these fields are shared between the
 * UI thread, the timer threads and the preInit thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Management;
using CustomControls;
using System.IO.Pipes;


namespace brilaRio
{
	/// <summary>
	/// Unknown is 0, so a CPU_TYPE field such as cpuType reads Unknown until something assigns it.
	/// </summary>
	enum CPU_TYPE { Unknown=0, Intel=1, AMD=2 }
    public partial class Form1 : Form, IMessageFilter
    {
		#region import message function from dll
		/// <summary>
		/// With ReleaseCapture, sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows move the
		/// window as if its title bar were being dragged.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();
		#endregion import message function from dll

		#region message const fromm cpp
		/// <summary>
		/// WM_DESTROY and HT_CAPTION are both 0x0002, but one is a message id and the other a
		/// hit-test code passed as wParam, so they do not collide.
		/// </summary>
		public const int WM_DESTROY = 0x0002;
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x0002;
		#endregion message const fromm cpp

		#region shut down import private dll function
		/// <summary>
		/// Returns a pseudo-handle for the calling process, which does not need to be closed.
		/// </summary>
		[DllImport("kernel32.dll", ExactSpelling = true)]
		internal static extern IntPtr GetCurrentProcess();

		/// <summary>
		/// The access mask is usually TOKEN_QUERY | TOKEN_ADJUST_PRIVILEGES, which is 0x08 | 0x20 =
		/// 0x28.
		/// </summary>
		[DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
		internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);
		/// <summary>
		/// A LUID is 64 bits, so it fits in a long; passing null as host looks up the privilege on
		/// the local system.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);
		/// <summary>
		/// SetLastError is set because AdjustTokenPrivileges can return true without assigning
		/// every privilege, and only the last Win32 error shows that.
		/// </summary>
		[DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
		internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);
		/// <summary>
		/// Shutdown, reboot and power-off need SeShutdownPrivilege enabled in the process token
		/// first. The flags are combined with OR, for example EWX_REBOOT | EWX_FORCE = 0x06.
		/// </summary>
		[DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
		internal static extern bool ExitWindowsEx(int flg, int rea);

		[DllImport("user32.dll")]
		internal static extern bool SetForegroundWindow(IntPtr hWnd);
		#endregion shut down import private dll function
		#region constant value for shut down
		/// <summary>
		/// The privilege name is passed to LookupPrivilegeValue to get the LUID that
		/// AdjustTokenPrivileges enables.
		/// </summary>
		internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
		internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
		internal const int TOKEN_QUERY = 0x00000008;
		internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
		/// <summary>
		/// EWX_LOGOFF is 0 and adds nothing to an OR. Logoff is what happens when no shutdown,
		/// reboot or power-off bit is set. EWX_POWEROFF | EWX_FORCEIFHUNG gives 0x18.
		/// </summary>
		internal const int EWX_LOGOFF = 0x00000000;
		internal const int EWX_SHUTDOWN = 0x00000001;
		internal const int EWX_REBOOT = 0x00000002;
		internal const int EWX_FORCE = 0x00000004;
		internal const int EWX_POWEROFF = 0x00000008;
		internal const int EWX_FORCEIFHUNG = 0x00000010;
		#endregion constant value for shut down

		#region const for pipe
		internal const int BUFSIZE = 256;
		internal const int BUFFER_SIZE = 1024;
		#endregion const for pipe

		#region timer variable
		/// <summary>
		/// Intervals are in milliseconds. A newly built System.Timers.Timer is not enabled until
		/// Start or Enabled = true, and Elapsed handlers that touch controls must marshal back to
		/// the UI thread.
		/// </summary>
		System.Timers.Timer t1 = new System.Timers.Timer(3000);
		System.Timers.Timer t2 = new System.Timers.Timer(3000);
		System.Timers.Timer t3 = new System.Timers.Timer(100);
		/// <summary>
		/// 18 ms and 15 ms are close to the usual Windows timer resolution of about 15.6 ms, so
		/// real ticks can be coarser or uneven.
		/// </summary>
		System.Timers.Timer t4 = new System.Timers.Timer(18);
		System.Timers.Timer t5 = new System.Timers.Timer(15);
		System.Timers.Timer t6 = new System.Timers.Timer(2000);
		#endregion timer variable

		#region first page variable
		private FRAMETABLE[] aryFmt;
		private ITEMTABLE[] aryItm;
		private DoubleBufferPanel panel0 = new DoubleBufferPanel();
		private DoubleBufferPanel panel1 = new DoubleBufferPanel();
		private DoubleBufferPanel panel2 = new DoubleBufferPanel();
		private DoubleBufferPanel innerPanel = new DoubleBufferPanel();
		private DoubleBufferPanel innerPanel2 = new DoubleBufferPanel();
		private DoubleBufferPanel outerPanel1 = new DoubleBufferPanel();
		private PictureBox p0pcbx0 = new PictureBox();
		private PictureBox p0pcbx1 = new PictureBox();
		private PictureBox p0pcbx2 = new PictureBox();
		private PictureBox p0pcbx3 = new PictureBox();
		private PictureBox p0pcbx4 = new PictureBox();
		private PictureBox p0pcbx5 = new PictureBox();
		private PictureBox p0pcbx6 = new PictureBox();
		private PictureBox p0pcbx7 = new PictureBox();
		private PictureBox p0pcbx8 = new PictureBox();
		private int shwbarwidth;
		/// <summary>
		/// Seven points run from aryPnt[4] (562,40) to aryPnt[5] (58,180). x falls by 84 each step
		/// and y rises by about 23 (40, 64, 87, 110, 134, 157, 180), tracing the diagonal between
		/// the end of the top row and the start of the bottom row.
		/// </summary>
		private Point[] specSftPnt1 =
		{
				new Point( 562, 40 ),
				new Point( 478, 64 ),
				new Point( 394, 87 ),
				new Point( 310, 110 ),
				new Point( 226, 134 ),
				new Point( 142, 157 ),
				new Point(  58, 180 )
		};
		private int org_width;
		/// <summary>
		/// Nine slots: five on the top row at y=40, with x going 58, 184, 310, 436, 562 (126
		/// apart), then four on the bottom row at y=180. This count matches aryLocBtn and the
		/// picture boxes p0pcbx0 to p0pcbx8.
		/// </summary>
		private Point[] aryPnt =
		{
				new Point(  58, 40 ),
				new Point( 184, 40 ),
				new Point( 310, 40 ),
				new Point( 436, 40 ),
				new Point( 562, 40 ),
				new Point(  58, 180 ),
				new Point( 184, 180 ),
				new Point( 310, 180 ),
				new Point( 436, 180 )
		};
		#endregion first page variable

		#region Frame variable
		int curFrameId;
		#endregion variable

		#region for node element
		private uint fl;
		private uint il;
		private ushort select;
		private int Off_x;
		private int Off_y;
		private int prePos;
		private int nowPos;
		private int dwnPos;
		private int upPos;
		private int scount;
		private int movefrom;
		private int moveto;
		/// <summary>
		/// Both start at -1 instead of the default 0, so a zero-based index of 0 stays distinct
		/// from the starting state.
		/// </summary>
		private int stopPos = -1;
		private int PageNum = -1;
		private bool bLeftShft = true;
		/// <summary>
		/// default(Point) is (0,0).
		/// </summary>
		private Point dwnLoc = default(Point);

		//SpeCial move on second-level sub page
		private int SpeSftBtnIdx;

		//horizontal快速移動的store variable
		private int sft_time;
		//store clicked Btn id
		private int dwnBtn;
		//zero-based index
		private int SpeSftIdx;
		//Tab Button number for SpeSft, Initial estimate
		private int ssftbtnNum;
		#endregion for node element

		#region first-level page
		private List<Bitmap> LstBmp = new List<Bitmap>();
		private List<ushort> LstNode = new List<ushort>();
		private List<int> LstBtnLoc = new List<int>();
		/// <summary>
		/// One entry per layout slot in aryPnt, so its length of 9 must change along with that
		/// table.
		/// </summary>
		private int[] aryLocBtn = new int[9];
		private List<MOVEINFO> LstNdSftBtn = new List<MOVEINFO>();
		private List<Point> LstLoc = new List<Point>();
		#endregion first-level page

		#region number information
		private int numCore;
		//内存条数
		private int numDIMM;
		//Physically installed memory slot
		private int numMemSlot;
		//unlock max Ratio and BCLK
		private int cpu_ratio;
		private int iBCLK;
		private int specIdx;
		//target DRAM frequency, is accurate item
		private double memMultipler;

		private List<RELAID> LstRelaId = new List<RELAID>();
		private List<R7STAU> LstR7S = new List<R7STAU>();
		private List<PictureBox> LstPicbx = new List<PictureBox>();
		private List<int> LstNdSftLoc = new List<int>();
		#endregion number information

		#region SpeCial move on second-level sub page (UI)
		private bool bSpeShft;
		#endregion SpeCial move on second-level sub page (UI)

		#region other bool info
		//current language is German or not
		private bool bIsGerman;
		private bool bDock;
		private bool moving;
		private bool bLBtnDwn;
		#endregion other bool info

		#region store animation timer Btn state
		/*
		- (0) index for Ovclk (U D3 R) press state
		- (1) index for BtDisk (U D3 R) press state 
		- (2) index for Status (U D3 R) press state 
		- (3) index for iTune (U D3 R) press state 
		- (4) index for PWr (U D3 R) press state
		*/
		private bool[] tlabPressed = new bool[5];
		#endregion store animation timer Btn state

		#region tabs for second-level sub page
		/// <summary>
		/// Five tab labels, declared in the same order as the five tlabPressed slots.
		/// </summary>
		System.Windows.Forms.Label tab_ovclk = new Label();
		System.Windows.Forms.Label tab_btdisk = new Label();
		System.Windows.Forms.Label tab_pcstau = new Label();
		System.Windows.Forms.Label tab_itghw = new Label();
		System.Windows.Forms.Label tab_pwrmang = new Label();
		#endregion tabs for second-level sub page

		#region value Label in for second-level sub page
		System.Windows.Forms.Label val_BCLK = new Label();
		System.Windows.Forms.Label val_CpuFreq = new Label();
		System.Windows.Forms.Label val_MemFreq = new Label();
		System.Windows.Forms.Label val_rtDramF = new Label();
		System.Windows.Forms.Label val_TotMemSize = new Label();
		System.Windows.Forms.Label val_CpuT = new Label();
		System.Windows.Forms.Label val_Vcore = new Label();
		System.Windows.Forms.Label val_dramV = new Label();
		System.Windows.Forms.Label val_CurSysT = new Label();
		System.Windows.Forms.Label val_CurCpuF = new Label();
		System.Windows.Forms.Label val_CurPwrF = new Label();
		System.Windows.Forms.Label val_CurSysF1 = new Label();
		System.Windows.Forms.Label val_CurSysF2 = new Label();
		System.Windows.Forms.Label val_CurSysF3 = new Label();
		System.Windows.Forms.Label val_CurSysF4 = new Label();
		System.Windows.Forms.Label val_CurSysF5 = new Label();
		#endregion value Label in for second-level sub page

		#region language infomation data storage
		/// <summary>
		/// The numbers are Windows LCIDs paired with three-letter codes. For example, 1033 is
		/// 0x0409 (English, United States), 2052 is 0x0804 (Chinese, PRC) and 1031 is 0x0407
		/// (German, Germany). A system LCID not in this table has no matching entry.
		/// </summary>
		LangInfo[] aryLang =
		{
				new LangInfo( 2049, "ara" ),//Arab
				new LangInfo( 2052, "chs" ),//Simplyfied Chinese
				new LangInfo( 1028, "cht" ),//Traditional Chinese
				new LangInfo( 1033, "eng" ),//English
				new LangInfo( 1036, "fre" ),//France
				new LangInfo( 1031, "ger" ),//German
				new LangInfo( 1057, "ind" ),//Indonesian
				new LangInfo( 1040, "ite" ),//Italian
				new LangInfo( 1041, "jap" ),//Japenese
				new LangInfo( 1042, "kor" ),//Korean
				new LangInfo( 1065, "far" ),//Persian
				new LangInfo( 1045, "pol" ),//Poland
				new LangInfo( 1046, "por" ),//Portugal (Brazil)
				new LangInfo( 1034, "spa" ),//Spain
				new LangInfo( 1054, "tha" ),//Thai
				new LangInfo( 1055, "tur" ),//Turkish
				new LangInfo( 1066, "vie" ),//Vietnamese
		};
		#endregion language infomation data storage

		#region file name variable
		private string CpuFreqName;
		private string DefRtlDramF;
		private string cpuInfo;
		private string QBoost = "QBoost\\GSQB.exe";
		/// <summary>
		/// atBIOS starts with a backslash and the others do not, so it forms a valid path only when
		/// appended to a base folder that has no trailing separator.
		/// </summary>
		private string atBIOS = "\\GIGABYTE\\@BIOS\\BIOS_Run.exe";
		private string LiveUpd = "UpdExe.exe";
		private string PipeClient = "picln.exe";
		#endregion file name variable

		#region Temperature symbol set C(celsius)/F(Fahrenheit)
		private string slopepwm_name;
		/// <summary>
		/// The leading space lets the symbol be appended straight to a number: "45" + Cel gives "45
		/// °C".
		/// </summary>
		private string Cel = " °C";
		#endregion Temperature symbol set C(celsius)/F(Fahrenheit)

		#region for shut down variable
		private string restart;
		/// <summary>
		/// Holds a thread object separate from the preInit thread started in the constructor.
		/// </summary>
		private System.Threading.Thread pipeSrv;
		private CPU_TYPE cpuType;

		#endregion for shut down variable

		#region designer controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picbxTxt;
		private System.Windows.Forms.PictureBox picbxDock;
		private System.Windows.Forms.PictureBox picbxCma;
		private System.Windows.Forms.PictureBox picbxSub;
		private System.Windows.Forms.PictureBox picbxRtrn;
		private System.Windows.Forms.PictureBox picbxPwr;
		private CustomControls.CustomScrollbar customScrollbar1;
		private System.Windows.Forms.PictureBox picbx_cirbtn4;
		private System.Windows.Forms.PictureBox picbx_cirbtn3;
		private System.Windows.Forms.PictureBox picbx_cirbtn2;
		private System.Windows.Forms.PictureBox picbx_cirbtn1;
		private CustomControls.CustomScrollbar customScrollbar2;
		private System.Windows.Forms.Label lab_save;
		private System.Windows.Forms.Label lab_Home;
		private System.Windows.Forms.Label lab_Bookmark;
		private System.Windows.Forms.Label lab_Snapshot;
		private System.Windows.Forms.Label lab_MdyIcon;
		private System.Windows.Forms.Label lab_PrePage;
		private System.Windows.Forms.Label lab_Restart;
		private System.Windows.Forms.Label lab_Ovrclk;
		private System.Windows.Forms.Label lab_Btdisk;
		private System.Windows.Forms.Label lab_Qukboost;
		private System.Windows.Forms.Label lab_Pcstau;
		private System.Windows.Forms.Label lab_atBios;
		private System.Windows.Forms.Label lab_Inghw;
		private System.Windows.Forms.Label lab_PwrMang;
		private System.Windows.Forms.Label lab_LdDef;
		private System.Windows.Forms.Label lab_SetSvPw;
		private System.Windows.Forms.PictureBox picbx_cirbtn5;
		#endregion designer controls


		/// <summary>
		/// InitializeComponent runs first so that every designer field exists before the background
		/// thread starts and before any filtered message can reach this form.
		/// </summary>
		public Form1()
		{
			InitializeComponent();

			// Because IsBackground is true, this thread does not keep the process alive after the
			// last foreground thread exits. preInit therefore runs at the same time as the UI
			// thread, and the form can show before it finishes.
			System.Threading.Thread t0 = new Thread(preInit);
			t0.IsBackground = true;
			t0.Start();
			// Once registered, PreFilterMessage sees every message taken from this thread's
			// message loop before it is dispatched, and the filter stays in place until
			// RemoveMessageFilter is called.
			System.Windows.Forms.Application.AddMessageFilter(this);

		}
	}
}
