using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace brilaRio
{
    /// <summary>
    /// A language: its Windows locale ID and its three-letter name.
    /// </summary>
    public struct LangInfo
    {
        public int langid;
        public string language;
        public LangInfo(int langid, string language)
        {
            this.langid = langid;
            this.language = language;
        }
    }

    /// <summary>
    /// One frame (a settings page) of the device's tables. The layout is the device library's.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FRAMETABLE
    {
        public ushort FrameId;
        /// <summary>
        /// Frame whose page opens this one; 0x200 for the main page.
        /// </summary>
        public ushort Parent;
        /// <summary>
        /// Form1's PageNum of the page that shows it.
        /// </summary>
        public ushort PageNum;
        public ushort NumItem;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Desc;
    }

    /// <summary>
    /// One item (a row of a page) of the device's tables. The layout is the device library's.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ITEMTABLE
    {
        public ushort ItemId;
        public ushort FrameId;
        /// <summary>
        /// ITEM_TYPE.
        /// </summary>
        public ushort Type;
        /// <summary>
        /// SubPage: the frame it opens. Reading: the INFO code it shows.
        /// </summary>
        public ushort Link;
        /// <summary>
        /// Choice: index into Choices. Number: the number, from Min to Max.
        /// </summary>
        public int Value;
        public int DefValue;
        public int Min;
        public int Max;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Desc;
        /// <summary>
        /// The choices of a Choice item, separated by '|'.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Choices;
    }

    enum ITEM_TYPE : ushort { Choice = 0, Number = 1, SubPage = 2, Reading = 3 }

    /// <summary>
    /// One icon moving to a point of the main page.
    /// </summary>
    public struct MOVEINFO
    {
        public int BtnNum;
        public Point To;
    }

    /// <summary>
    /// A reading item of the PC Status frame (0x700) and the INFO code it shows.
    /// </summary>
    public struct RELAID
    {
        public ushort ItemId;
        public int Info;
    }

    /// <summary>
    /// The latest reading of one RELAID.
    /// </summary>
    public struct R7STAU
    {
        public int Info;
        public string Text;
    }

    /// <summary>
    /// TOKEN_PRIVILEGES with one LUID_AND_ATTRIBUTES, for AdjustTokenPrivileges.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TokPriv1Luid
    {
        public int Count;
        public long Luid;
        public int Attr;
    }

    /// <summary>
    /// Readings of pfGetInfo. The device library declares the same numbers.
    /// </summary>
    enum INFO
    {
        BiosVer = 0, CpuBrand, CpuName, CpuId, UpdRev,
        BCLK, CpuFreq, rt_DramF, TurboFreq, NonTurboFreq,
        CpuTemp, CoreTemp, Vcore, DramV, SysTemp,
        CpuFan, PwrFan, SysFan1, SysFan2, SysFan3
    }

    /// <summary>
    /// Functions of pfGBFunc.
    /// </summary>
    enum MEMINFO : uint { DD_MEMVER_GET = 0, DD_GETCORENUM = 1 }

    /// <summary>
    /// Functions of pfSPDFunc; DD_GET_DIMMSIZE takes the slot.
    /// </summary>
    enum SPDINFO : uint { DD_GET_SPDVER = 0, DD_GET_DIMMNUM = 1, DD_GET_DIMMSIZE = 2, DD_GET_SLOTNUM = 57 }

    public enum USER_TYPE { SYS = 0 }
}
