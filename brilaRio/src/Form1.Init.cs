/*
 * Localizes the form's UI text, reads installed memory figures and builds the two main panels of
 * the form: panel0, a grid of picture-box buttons with captions, and panel1, a nested scrolling
 * page area. Init_p0Picbx must run before Init_Panel0, because Init_Panel0 picks boxes out of
 * LstPicbx by the button indices it reads from the "Panel_0" section of Program.inifile.
 * Init_Panel0 also loads the frame and item tables through Program.pfGetAllData, and
 * GetCpuClkRatio then reads aryItm. Init_Panel1 picks a page from PageNum, records its path in
 * LstNode and chooses which panel is shown. Every caption goes through GetMultiLangString.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;
using System.Management;
using brilaRio.XML;

namespace brilaRio
{
    public partial class Form1 : Form, IMessageFilter
    {
        /// <summary>
        /// Maps a fixed English phrase to a numeric entry of the UI XML string table and returns
        /// that entry's text through get_ml_string, passing the original eng_str as the fallback.
        /// The phrase is lowercased first, so matching ignores case: "Overclock" becomes
        /// "overclock" and looks up entry 10. A null eng_str throws NullReferenceException at
        /// ToLower.
        /// </summary>
        public string GetMultiLangString(string eng_str)
        {
            string returnStr = null;
            // Only ls is used for matching; eng_str keeps its original casing for the fallback and
            // the default case.
            string ls = eng_str.ToLower();
            switch (ls)
            {
                // Each number is handed unchanged to get_ml_string, so a case's number must name
                // the same entry in the XML table as its English text. A new phrase therefore
                // needs its own number, and existing numbers must not shift.
                case "exit":
                    returnStr = this.get_ml_string(0, eng_str);
                    break;
                case "help":
                    returnStr = this.get_ml_string(1, eng_str);
                    break;
                case "live update":
                    returnStr = this.get_ml_string(2, eng_str);
                    break;
                case "information":
                    returnStr = this.get_ml_string(3, eng_str);
                    break;               
                case "restart":
                    returnStr = this.get_ml_string(4, eng_str);
                    break;
                case "previous page":
                    returnStr = this.get_ml_string(5, eng_str);
                    break;
                case "modify icons":
                    returnStr = this.get_ml_string(6, eng_str);
                    break;
                case "snapshot":
                    returnStr = this.get_ml_string(7, eng_str);
                    break;
                case "bookmark":
                    returnStr = this.get_ml_string(8, eng_str);
                    break;
                case "home":
                    returnStr = this.get_ml_string(9, eng_str);
                    break;
                case "overclock":
                    returnStr = this.get_ml_string(10, eng_str);
                    break;
                case "boot disk":
                    returnStr = this.get_ml_string(11, eng_str);
                    break;
                case "quick boost":
                    returnStr = this.get_ml_string(12, eng_str);
                    break;
                case "pc status":
                    returnStr = this.get_ml_string(13, eng_str);
                    break;
                case "@bios":
                    returnStr = this.get_ml_string(14, eng_str);
                    break;
                case "integrated hardware":
                    returnStr = this.get_ml_string(15, eng_str);
                    break;                
                case "power management":
                    returnStr = this.get_ml_string(16, eng_str);
                    break;
                case "load optimized defaults":
                    returnStr = this.get_ml_string(17, eng_str);
                    break;
                case "set supervisor password":
                    returnStr = this.get_ml_string(18, eng_str);
                    break;
                case "m.i.t. current status":
                    returnStr = this.get_ml_string(19, eng_str);
                    break;
                case "advanced frequency settings":
                    returnStr = this.get_ml_string(20, eng_str);
                    break;
                case "advanced memory settings":
                    returnStr = this.get_ml_string(21, eng_str);
                    break;
                case "advanced voltage settings":
                    returnStr = this.get_ml_string(22, eng_str);
                    break;
                case "miscellaneous settings":
                    returnStr = this.get_ml_string(23, eng_str);
                    break;
                case "bios version":
                    returnStr = this.get_ml_string(24, eng_str);
                    break;
                case "bclk":
                    returnStr = this.get_ml_string(25, eng_str);
                    break;
                case "cpu frequency":
                    returnStr = this.get_ml_string(26, eng_str);
                    break;
                case "memory frequency":
                    returnStr = this.get_ml_string(27, eng_str);
                    break;               
                case "total memory size":
                    returnStr = this.get_ml_string(28, eng_str);
                    break;
                case "cpu temperature":
                    returnStr = this.get_ml_string(29, eng_str);
                    break;
                case "vcore":
                    returnStr = this.get_ml_string(30, eng_str);
                    break;
                case "dram voltage":
                    returnStr = this.get_ml_string(31, eng_str);
                    break;
                case "cpu name":
                    returnStr = this.get_ml_string(32, eng_str);
                    break;
                case "cpuid":
                    returnStr = this.get_ml_string(33, eng_str);
                    break;
                case "update revision":
                    returnStr = this.get_ml_string(34, eng_str);
                    break;
                // Labels with punctuation, such as "turbo frequency(mhz)", match only if the
                // caller's text has exactly the same spacing and symbols; an extra space before
                // "(" falls through to the default case.
                case "turbo frequency(mhz)":
                    returnStr = this.get_ml_string(35, eng_str);
                    break;
                case "non-turbo frequency(mhz)":
                    returnStr = this.get_ml_string(36, eng_str);
                    break;
                // The degree sign is part of the label, so the caller must pass the same
                // character. ToLower changes only the "C" that follows it.
                case "core temperature(°c)":
                    returnStr = this.get_ml_string(37, eng_str);
                    break;
                case "dimm slot(mb)":
                    returnStr = this.get_ml_string(38, eng_str);
                    break;
                case "advanced cpu core features":
                    returnStr = this.get_ml_string(39, eng_str);
                    break;
                case "cpu clock ratio":
                    returnStr = this.get_ml_string(40, eng_str);
                    break;
                case "bclk/dmi/peg clock control":
                    returnStr = this.get_ml_string(41, eng_str);
                    break;
                case "bclk/dmi/peg frequency":
                    returnStr = this.get_ml_string(42, eng_str);
                    break;
                case "system memory multiplier":
                    returnStr = this.get_ml_string(43, eng_str);
                    break;
                case "pwm frequency control":
                    returnStr = this.get_ml_string(44, eng_str);
                    break;
                case "cpu over current protection":
                    returnStr = this.get_ml_string(45, eng_str);
                    break;
                case "internal cpu pll overvoltage":
                    returnStr = this.get_ml_string(46, eng_str);
                    break;
                case "real-time ratio changes in os":
                    returnStr = this.get_ml_string(47, eng_str);
                    break;
                case "intel(r) turbo boost tech.":
                    returnStr = this.get_ml_string(48, eng_str);
                    break;
                // The eight turbo-ratio labels take consecutive entries 49 to 56, one per core
                // count.
                case "turbo ratio (1-core)":
                    returnStr = this.get_ml_string(49, eng_str);
                    break;
                case "turbo ratio (2-core)":
                    returnStr = this.get_ml_string(50, eng_str);
                    break;
                case "turbo ratio (3-core)":
                    returnStr = this.get_ml_string(51, eng_str);
                    break;
                case "turbo ratio (4-core)":
                    returnStr = this.get_ml_string(52, eng_str);
                    break;
                case "turbo ratio (5-core)":
                    returnStr = this.get_ml_string(53, eng_str);
                    break;
                case "turbo ratio (6-core)":
                    returnStr = this.get_ml_string(54, eng_str);
                    break;
                case "turbo ratio (7-core)":
                    returnStr = this.get_ml_string(55, eng_str);
                    break;
                case "turbo ratio (8-core)":
                    returnStr = this.get_ml_string(56, eng_str);
                    break;
                case "turbo power limit (watts)":
                    returnStr = this.get_ml_string(57, eng_str);
                    break;
                case "core current limit (amps)":
                    returnStr = this.get_ml_string(58, eng_str);
                    break;
                case "cpu cores enabled":
                    returnStr = this.get_ml_string(59, eng_str);
                    break;
                case "cpu multi-threading":
                    returnStr = this.get_ml_string(60, eng_str);
                    break;
                case "cpu enhanced halt (c1e)":
                    returnStr = this.get_ml_string(61, eng_str);
                    break;
                case "c3/c6 state support":
                    returnStr = this.get_ml_string(62, eng_str);
                    break;
                case "cpu thermal monitor":
                    returnStr = this.get_ml_string(63, eng_str);
                    break;
                case "cpu eist function":
                    returnStr = this.get_ml_string(64, eng_str);
                    break;
                case "bi-directional prochot":
                    returnStr = this.get_ml_string(65, eng_str);
                    break;
                // Channel A and channel B labels differ only in one letter, so each has its own
                // case and its own entry (66 and 67).
                case "channel a timing settings":
                    returnStr = this.get_ml_string(66, eng_str);
                    break;
                case "channel b timing settings":
                    returnStr = this.get_ml_string(67, eng_str);
                    break;
                case "extreme memory profile (x.m.p.)":
                    returnStr = this.get_ml_string(68, eng_str);
                    break;
                case "dram timing selectable":
                    returnStr = this.get_ml_string(69, eng_str);
                    break;
                case "channel interleaving":
                    returnStr = this.get_ml_string(70, eng_str);
                    break;
                case "rank interleaving":
                    returnStr = this.get_ml_string(71, eng_str);
                    break;
                case "mother board voltage control":
                    returnStr = this.get_ml_string(72, eng_str);
                    break;
                case "multi-steps load-line":
                    returnStr = this.get_ml_string(73, eng_str);
                    break;
                case "cpu vcore":
                    returnStr = this.get_ml_string(74, eng_str);
                    break;
                case "dynamic vcore(dvid)":
                    returnStr = this.get_ml_string(75, eng_str);
                    break;
                case "qpi/vtt voltage":
                    returnStr = this.get_ml_string(76, eng_str);
                    break;
                case "system agent voltage":
                    returnStr = this.get_ml_string(77, eng_str);
                    break;
                case "cpu pll":
                    returnStr = this.get_ml_string(78, eng_str);
                    break;
                case "dram vref.":
                    returnStr = this.get_ml_string(79, eng_str);
                    break;
                case "dram termination":
                    returnStr = this.get_ml_string(80, eng_str);
                    break;
                // Each channel's data and address vref labels take separate entries 81 to 84 in
                // channel order A, B, A, B.
                case "ch-a data vref.":
                    returnStr = this.get_ml_string(81, eng_str);
                    break;
                case "ch-b data vref.":
                    returnStr = this.get_ml_string(82, eng_str);
                    break;
                case "ch-a address vref.":
                    returnStr = this.get_ml_string(83, eng_str);
                    break;
                case "ch-b address vref.":
                    returnStr = this.get_ml_string(84, eng_str);
                    break;
                case "isochronous support":
                    returnStr = this.get_ml_string(85, eng_str);
                    break;
                case "virtualization technology":
                    returnStr = this.get_ml_string(86, eng_str);
                    break;                
                case "halt on":
                    returnStr = this.get_ml_string(87, eng_str);
                    break;
                case "quick boot":
                    returnStr = this.get_ml_string(88, eng_str);
                    break;
                case "cd/dvd boot option":
                    returnStr = this.get_ml_string(89, eng_str);
                    break;
                case "first boot device":
                    returnStr = this.get_ml_string(90, eng_str);
                    break;
                case "second boot device":
                    returnStr = this.get_ml_string(91, eng_str);
                    break;
                case "third boot device":
                    returnStr = this.get_ml_string(92, eng_str);
                    break;
                case "hdd s.m.a.r.t. capability":
                    returnStr = this.get_ml_string(93, eng_str);
                    break;
                case "limit cpuid max. to 3":
                    returnStr = this.get_ml_string(94, eng_str);
                    break;
                case "no-execute memory protect":
                    returnStr = this.get_ml_string(95, eng_str);
                    break;
                case "delay for hdd (secs)":
                    returnStr = this.get_ml_string(96, eng_str);
                    break;
                case "full screen logo show":
                    returnStr = this.get_ml_string(97, eng_str);
                    break;
                case "init display first":
                    returnStr = this.get_ml_string(98, eng_str);
                    break;
                case "current system temperature":
                    returnStr = this.get_ml_string(99, eng_str);
                    break;
                case "current cpu temperature":
                    returnStr = this.get_ml_string(100, eng_str);
                    break;
                case "current cpu fan speed":
                    returnStr = this.get_ml_string(101, eng_str);
                    break;
                case "current power fan speed":
                    returnStr = this.get_ml_string(102, eng_str);
                    break;
                // Fan labels with and without a number are distinct strings; "current system fan
                // speed" (106) is a separate entry from fan1 to fan3 (103 to 105).
                case "current system fan1 speed":
                    returnStr = this.get_ml_string(103, eng_str);
                    break;
                case "current system fan2 speed":
                    returnStr = this.get_ml_string(104, eng_str);
                    break;
                case "current system fan3 speed":
                    returnStr = this.get_ml_string(105, eng_str);
                    break;
                case "current system fan speed":
                    returnStr = this.get_ml_string(106, eng_str);
                    break;
                case "cpu warning temperature":
                    returnStr = this.get_ml_string(107, eng_str);
                    break;
                case "cpu fan fail warning":
                    returnStr = this.get_ml_string(108, eng_str);
                    break;
                case "system fan2 fail warning":
                    returnStr = this.get_ml_string(109, eng_str);
                    break;
                case "power fan fail warning":
                    returnStr = this.get_ml_string(110, eng_str);
                    break;
                case "system fan1 fail warning":
                    returnStr = this.get_ml_string(111, eng_str);
                    break;
                case "cpu smart fan control":
                    returnStr = this.get_ml_string(112, eng_str);
                    break;
                case "slope pwm":
                    returnStr = this.get_ml_string(113, eng_str);
                    break;
                case "cpu smart fan mode":
                    returnStr = this.get_ml_string(114, eng_str);
                    break;
                case "usb controllers":
                    returnStr = this.get_ml_string(115, eng_str);
                    break;
                case "usb legacy function":
                    returnStr = this.get_ml_string(116, eng_str);
                    break;
                case "usb storage function":
                    returnStr = this.get_ml_string(117, eng_str);
                    break;
                case "orom ui and banner":
                    returnStr = this.get_ml_string(118, eng_str);
                    break;
                case "r_usb30 controller":
                    returnStr = this.get_ml_string(119, eng_str);
                    break;
                case "r_usb30 turbo":
                    returnStr = this.get_ml_string(120, eng_str);
                    break;
                case "f_usb30 controller":
                    returnStr = this.get_ml_string(121, eng_str);
                    break;
                case "onboard h/w lan":
                    returnStr = this.get_ml_string(122, eng_str);
                    break;
                case "onboard lan boot rom":
                    returnStr = this.get_ml_string(123, eng_str);
                    break;
                case "extreme hard drive (xhd)":
                    returnStr = this.get_ml_string(124, eng_str);
                    break;
                case "pch sata control mode":
                    returnStr = this.get_ml_string(125, eng_str);
                    break;
                case "sata port0-3 native mode":
                    returnStr = this.get_ml_string(126, eng_str);
                    break;
                case "gsata3 controller":
                    returnStr = this.get_ml_string(127, eng_str);
                    break;
                case "gsata3 ctrl mode":
                    returnStr = this.get_ml_string(128, eng_str);
                    break;
                case "esata controller":
                    returnStr = this.get_ml_string(129, eng_str);
                    break;
                case "esata ctrl mode":
                    returnStr = this.get_ml_string(130, eng_str);
                    break;
                case "azalia codec":
                    returnStr = this.get_ml_string(131, eng_str);
                    break;
                case "onboard h/w 1394":
                    returnStr = this.get_ml_string(132, eng_str);
                    break;
                case "onboard serial port 1":
                    returnStr = this.get_ml_string(133, eng_str);
                    break;
                case "acpi suspend type":
                    returnStr = this.get_ml_string(134, eng_str);
                    break;
                case "soft-off by pwr-bttn":
                    returnStr = this.get_ml_string(135, eng_str);
                    break;
                case "pme event wake up":
                    returnStr = this.get_ml_string(136, eng_str);
                    break;
                case "power on by ring":
                    returnStr = this.get_ml_string(137, eng_str);
                    break;
                case "hpet support":
                    returnStr = this.get_ml_string(138, eng_str);
                    break;
                case "hpet mode":
                    returnStr = this.get_ml_string(139, eng_str);
                    break;
                case "power on by mouse":
                    returnStr = this.get_ml_string(140, eng_str);
                    break;
                case "power on by keyboard":
                    returnStr = this.get_ml_string(141, eng_str);
                    break;
                case "ac back function":
                    returnStr = this.get_ml_string(142, eng_str);
                    break;
                case "erp support":
                    returnStr = this.get_ml_string(143, eng_str);
                    break;
                case "confirm":
                    returnStr = this.get_ml_string(144, eng_str);
                    break;
                case "save cmos":
                    returnStr = this.get_ml_string(145, eng_str);
                    break;
                // Two spellings share one entry: both "enable" and "enabled" resolve to entry 146,
                // and both "disable" and "disabled" to entry 147, so each pair shows the same
                // translated word.
                case "enable":
                case "enabled":
                    returnStr = this.get_ml_string(146, eng_str);
                    break;
                case "disable":
                case "disabled":
                    returnStr = this.get_ml_string(147, eng_str);
                    break;
                case "auto":
                    returnStr = this.get_ml_string(148, eng_str);
                    break;
                // No case uses entry 150; "hard disk" takes 149 and "password" starts at 151.
                case "hard disk":
                    returnStr = this.get_ml_string(149, eng_str);
                    break;
                case "password":
                    returnStr = this.get_ml_string(151, eng_str);
                    break;
                case "confirm password":
                    returnStr = this.get_ml_string(152, eng_str);
                    break;
                case "please input password":
                    returnStr = this.get_ml_string(153, eng_str);
                    break;
                case "enable password success":
                    returnStr = this.get_ml_string(154, eng_str);
                    break;
                case "confirm password fail":
                    returnStr = this.get_ml_string(155, eng_str);
                    break;
                case "disable password success":
                    returnStr = this.get_ml_string(156, eng_str);
                    break;
                case "disable password fail":
                    returnStr = this.get_ml_string(157, eng_str);
                    break;
                case "input password":
                    returnStr = this.get_ml_string(158, eng_str);
                    break;
                case "ok":
                    returnStr = this.get_ml_string(159, eng_str);
                    break;
                case "cancel":
                    returnStr = this.get_ml_string(160, eng_str);
                    break;
                case "password incorrect":
                    returnStr = this.get_ml_string(161, eng_str);
                    break;
                case "do you want to restart now":
                    returnStr = this.get_ml_string(162, eng_str);
                    break;

                // An unrecognized phrase is returned exactly as passed, with its original casing
                // and no XML lookup.
                default:
                    returnStr = eng_str;
                    break;
            }

            // Each case assigns returnStr. The result is null only if get_ml_string itself returns
            // null.
            return returnStr;
        }

        /// <summary>
        /// Fetches entry num from the UI XML string table and falls back to defstring when that
        /// entry comes back empty. This is how untranslated entries keep showing English text.
        /// </summary>
        public string get_ml_string(int num, string defstring)
        {
            // A new UI_XML object is created on every lookup, so no state carries between calls
            // from this method.
            UI_XML clsUiXml = new UI_XML();
            string returnStr = clsUiXml.Get_XML_Str(num, 0, BUFSIZE);
            // Only an empty string triggers the fallback; any other value, including null, is
            // returned unchanged.
            if (returnStr == "")
                return defstring;
            return returnStr;
        }     

        /// <summary>
        /// Sums the Capacity property of every Win32_PhysicalMemory instance through WMI and writes
        /// the total in megabytes to val_TotMemSize. Each module reports its size in bytes, so two
        /// 4294967296-byte modules give 8589934592 bytes, and 8589934592 / 1048576 = 8192 is shown
        /// as "8192 MB".
        /// </summary>
        public void GetTotalMemSize()
        {
            // A ManagementScope built without arguments targets the local machine's default WMI
            // namespace.
            ManagementScope scope = new ManagementScope();
            ObjectQuery query = new ObjectQuery("SELECT Capacity FROM Win32_PhysicalMemory");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

            ManagementObjectCollection collection = searcher.Get();
            // The running total is a long because a few gigabyte-sized modules together exceed the
            // int range in bytes.
            long memSize = 0;
            foreach (ManagementObject item in collection) {
                // Convert.ToInt64 turns a null Capacity into 0, so a module that reports no size
                // adds nothing to the total.
                memSize += Convert.ToInt64(item["Capacity"]);
                item.Dispose();
            }
            collection.Dispose();
            searcher.Dispose();
            // The division is integer division and truncates, so a total below one megabyte shows
            // as "0 MB".
            memSize /= (1024 * 1024); // Byte --> MB
            val_TotMemSize.Text = memSize.ToString() + " MB";
        }
        /// <summary>
        /// Asks the SPD function for two counts, the DIMM count first and then the slot count. Both
        /// calls write into the same StringBuilder, and each reply is parsed as a decimal integer
        /// into numDIMM and numMemSlot.
        /// </summary>
        public void GetNumOfMemSlot()
        {
            StringBuilder strData = new StringBuilder(BUFSIZE);
            Program.pfSPDFunc((uint)SPDINFO.DD_GET_DIMMNUM, 0, strData, IntPtr.Zero);
            // int.Parse throws FormatException if the returned text is not a plain integer, for
            // example an empty buffer. In that case numMemSlot is not updated either.
            numDIMM = int.Parse(strData.ToString());
            // The second call reuses strData, so the DIMM-count text has already been parsed
            // before it is overwritten.
            Program.pfSPDFunc((uint)SPDINFO.DD_GET_SLOTNUM, 0, strData, IntPtr.Zero);
            numMemSlot = int.Parse(strData.ToString());              
        }
        /// <summary>
        /// Scans the first il entries of aryItm for an item whose Desc is "cpu clock ratio" in any
        /// case and copies its Value into cpu_ratio. It stops at the first match, and if nothing
        /// matches, cpu_ratio keeps its previous value. aryItm must already be filled by the second
        /// pfGetAllData call in Init_Panel0. A null Desc among the entries scanned before a match
        /// throws.
        /// </summary>
        public void GetCpuClkRatio()
        {
            for (uint i = 0; i < il; i++) {
                if (aryItm[i].Desc.ToLower() == "cpu clock ratio") {
                    cpu_ratio = aryItm[i].Value;
                    return;
                }
            }
        }
        /// <summary>
        /// Registers the nine main-page picture boxes in a fixed order, so LstPicbx[i] is p0pcbx{i}
        /// and shows LstBmp[i]. LstBmp must hold at least nine images. The position in the list is
        /// the button index that Init_Panel0 and SetLabelPos rely on. The method must run only
        /// once: a second call appends the same nine boxes again and subscribes every mouse handler
        /// a second time.
        /// </summary>
        public void Init_p0Picbx()
        {
            LstPicbx.Add(p0pcbx0);
            LstPicbx.Add(p0pcbx1);
            LstPicbx.Add(p0pcbx2);
            LstPicbx.Add(p0pcbx3);
            LstPicbx.Add(p0pcbx4);
            LstPicbx.Add(p0pcbx5);
            LstPicbx.Add(p0pcbx6);
            LstPicbx.Add(p0pcbx7);
            LstPicbx.Add(p0pcbx8);
            for (int i = 0; i < LstPicbx.Count; i++) {
                PictureBox picbx = LstPicbx[i];
                // The temporary name "p0picbx{i}" is replaced by "mainBtn{loc}" in Init_Panel0 for
                // each box placed on panel0, so only boxes left off the main page keep it.
                picbx.Name = string.Format("p0picbx{0}", i);
                picbx.BackColor = Color.Transparent;
                picbx.Image = LstBmp[i];
                // Every box is 97 by 96 pixels. SetLabelPos puts each caption 102 pixels below the
                // slot point, just under its box.
                picbx.Size = new Size(97, 96);
                // The same five handlers serve all nine boxes, so each handler has to tell the
                // boxes apart through its sender.
                picbx.MouseEnter += new EventHandler(p0picbx_MouseEnter);
                picbx.MouseLeave += new EventHandler(p0picbx_MouseLeave);
                picbx.MouseDown += new MouseEventHandler(p0picbx_MouseDown);
                picbx.MouseMove += new MouseEventHandler(p0picbx_MouseMove);
                picbx.MouseUp += new MouseEventHandler(p0picbx_MouseUp);
            }
        }
        
        /// <summary>
        /// Places the caption for function button iBtnNum under grid slot iPos and localizes its
        /// text. Point is a value type, so adding 102 to pnt.Y leaves aryPnt unchanged. For
        /// example, slot 2 holding button 5 puts lab_Inghw at aryPnt[2] shifted 102 pixels down,
        /// with the text for "integrated hardware". Button numbers outside 0 to 8 leave every label
        /// unchanged.
        /// </summary>
        public void SetLabelPos(int iPos, int iBtnNum)
        {
            Point pnt = aryPnt[iPos];
            pnt.Y += 102;
            switch (iBtnNum) {
                case 0:
                    lab_Ovrclk.Location = pnt;
                    lab_Ovrclk.Text = GetMultiLangString("overclock");
                    lab_Ovrclk.Visible = true;
                    // Each label is added to panel0 as well as made visible; setting the location
                    // alone would not show it on the panel.
                    panel0.Controls.Add(lab_Ovrclk);
                    break;
                case 1:
                    lab_Btdisk.Location = pnt;
                    lab_Btdisk.Text = GetMultiLangString("boot disk");
                    lab_Btdisk.Visible = true;
                    panel0.Controls.Add(lab_Btdisk);
                    break;
                case 2:
                    lab_Qukboost.Location = pnt;
                    lab_Qukboost.Text = GetMultiLangString("quick boost");
                    lab_Qukboost.Visible = true;
                    panel0.Controls.Add(lab_Qukboost);
                    break;

                case 3:
                    lab_Pcstau.Location = pnt;
                    lab_Pcstau.Text = GetMultiLangString("pc status");
                    lab_Pcstau.Visible = true;           
                    panel0.Controls.Add(lab_Pcstau);
                    break;
                case 4:
                    lab_atBios.Location = pnt;
                    lab_atBios.Text = GetMultiLangString("@bios");
                    lab_atBios.Visible = true;
                    panel0.Controls.Add(lab_atBios);
                    break;
                case 5:
                    lab_Inghw.Location = pnt;
                    lab_Inghw.Text = GetMultiLangString("integrated hardware");
                    lab_Inghw.Visible = true;
                    panel0.Controls.Add(lab_Inghw);
                    break;

                case 6:
                    lab_PwrMang.Location = pnt;
                    lab_PwrMang.Text = GetMultiLangString("power management");
                    lab_PwrMang.Visible = true;
                    panel0.Controls.Add(lab_PwrMang);
                    break;
                case 7:
                    lab_LdDef.Location = pnt;
                    lab_LdDef.Text = GetMultiLangString("load optimized defaults");
                    lab_LdDef.Visible = true;
                    panel0.Controls.Add(lab_LdDef);
                    break;
                case 8:
                    lab_SetSvPw.Location = pnt;
                    lab_SetSvPw.Text = GetMultiLangString("set supervisor password");
                    lab_SetSvPw.Visible = true;
                    panel0.Controls.Add(lab_SetSvPw);
                    break;
                // Indices that no main-page function uses, including -1, fall through and place no
                // label.
                default:
                    break;
            }
        }
        /// <summary>
        /// Creates panel0 hidden, loads the frame and item tables, and then lays out the main-page
        /// buttons from the ini file. Init_p0Picbx must have filled LstPicbx first. The tables are
        /// loaded before the ini check, so aryItm is available even when no buttons are configured.
        /// </summary>
        public void Init_Panel0()
        {
            // An alpha of 0 makes the panel background fully transparent, so the form's own
            // background shows behind the buttons.
            panel0.BackColor = Color.FromArgb(0, Color.White);
            panel0.Location = new Point(44, 102);
            panel0.Size = new Size(714, 328);
            panel0.Visible = false;
            this.Controls.Add(panel0);
            // First call with null arrays: it only reports the table sizes through fl and il,
            // which then size the arrays. The arrays must be allocated between the two calls.
            Program.pfGetAllData(ref fl, null, ref il, null);
            aryFmt = new FRAMETABLE[fl];
            aryItm = new ITEMTABLE[il];
            // Second call with allocated arrays fills aryFmt and aryItm. GetCpuClkRatio and
            // GetRela700 read these tables, so they must come after it.
            Program.pfGetAllData(ref fl, aryFmt, ref il, aryItm);
            
            GetCpuClkRatio();
            GetRela700();
            
            // GetPrivateProfileInt returns the default -1 when the "numBtn" key or the "Panel_0"
            // section is absent. In that case the method returns with no buttons on panel0.
            Program.num_of_btn = Program.GetPrivateProfileInt("Panel_0", "numBtn", -1, Program.inifile);
            if (Program.num_of_btn == -1) {
                return;
            }
            
            // Slot i of the grid gets the button whose index is stored under key "Loc{i}". For
            // example, Loc0=3 puts box 3 (PC status) at aryPnt[0], stores 3 in aryLocBtn[0] and
            // marks aryBtnUsed[3]. A missing Loc key yields -1, which LstPicbx rejects with
            // ArgumentOutOfRangeException. numBtn must not exceed the lengths of aryPnt and
            // aryLocBtn.
            for (int i = 0; i < Program.num_of_btn; i++) {
                string key = string.Format("Loc{0}", i);
                int loc = Program.GetPrivateProfileInt("Panel_0", key, -1, Program.inifile);               
                PictureBox picbx = LstPicbx[loc];
                picbx.Name = string.Format("mainBtn{0}", loc);
                // aryBtnUsed records which function buttons are on the main page; Init_Panel0 only
                // sets entries and never clears them.
                Program.aryBtnUsed[loc] = true;
                picbx.Location = aryPnt[i];
                aryLocBtn[i] = loc;
                // The slot index and the button index are passed separately: the label follows the
                // slot's position but takes the text of the button's function.
                SetLabelPos(i, loc);
                panel0.Controls.Add(picbx);
            }
        }
        /// <summary>
        /// Builds the page area: panel1 holds the custom scrollbar and outerPanel1, which holds the
        /// auto-scrolling innerPanel where page content goes. The page is chosen from PageNum:
        /// values 1 to 5 select the five tabs, 11 to 15 the pages under tab 1, and 121, 131, 132,
        /// 141 and 142 the pages one level deeper. For each known page, LstNode receives one value
        /// per level of its path. At the end, bDock and the supervisor password decide whether
        /// panel1 or panel0 is shown.
        /// </summary>
        public void Init_Panel1()
        {
            panel1.BackColor = Color.FromArgb(0, Color.White);
            panel1.Location = new Point(193, 134);
            panel1.Size = new Size(511, 320);
            panel1.Visible = false;
            this.Controls.Add(panel1);
            panel1.Controls.Add(customScrollbar1);
            // Only MouseMove is wired to the custom scrollbar here, so it is the only scrollbar
            // event handled from this method.
            customScrollbar1.MouseMove += new MouseEventHandler(customScrollbar1_MouseMove);
            
            outerPanel1.BackColor = Color.FromArgb(0, Color.White);
            outerPanel1.Location = new Point(12, 12);
            outerPanel1.Size = new Size(486, 296);
            panel1.Controls.Add(outerPanel1);
            
            innerPanel.BackColor = Color.Transparent;
            innerPanel.Location = new Point(0, 0);
            innerPanel.Size = new Size(486, 296);
            innerPanel.AutoScroll = true;
            // innerPanel receives Scroll, Click and MouseWheel handlers, so scrolling by bar or
            // wheel reaches the form's own code.
            innerPanel.Scroll += new ScrollEventHandler(innerPanel_Scroll);
            innerPanel.Click += new EventHandler(innerPanel_Click);
            innerPanel.MouseWheel += new MouseEventHandler(innerPanel_MouseWheel);
            outerPanel1.Controls.Add(innerPanel);
            
            // With outerPanel1 486 pixels wide, org_width becomes 486 and shwbarwidth 466. Both
            // are taken after outerPanel1 is sized, so they follow any change to that size.
            org_width = outerPanel1.Width;
            shwbarwidth = outerPanel1.Width - 20;
            // Top-level pages (1 to 5) add only 512 to LstNode and press the matching tab. Every
            // page from 11 upward belongs to tab 1: it adds 512 and 257, and the deeper pages also
            // add 270, 272 or 275. For example, PageNum 131 gives LstNode 512, 257, 272 and shows
            // ChATmSet_page.
            switch(PageNum) {
                case 1:
                    LstNode.Add(512);
                    tlabPressed[0] = true;
                    // Each of cases 1 to 5 sets its own background p3bk1 to p3bk5 and marks its
                    // own tab image with tab_dwn, pairing tlabPressed[n-1] with tab n.
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    ovrclk_page();
                    break;
                case 2:
                    LstNode.Add(512);
                    tlabPressed[1] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk2;
                    tab_btdisk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    BootDisk_page();
                    break;
                case 3:
                    LstNode.Add(512);
                    tlabPressed[2] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk3;
                    tab_pcstau.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    PCHealth_page();
                    break;

                case 4:
                    LstNode.Add(512);
                    tlabPressed[3] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk4;
                    tab_itghw.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    IntegHw_page();
                    break;

                case 5:
                    LstNode.Add(512);
                    tlabPressed[4] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk5;
                    tab_pwrmang.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    PwrManag_page();
                    break;
                // Cases 11 to 15 and their deeper pages all use tab 1's background and pressed
                // state; they differ only in LstNode and in the page method called.
                case 11:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    MITcs_page();
                    break;
                case 12:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    AdvFreqSet_page();
                    break;
                case 121:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    LstNode.Add(270);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    AdvCPUFea_page();
                    break;
                case 13:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    AdvMemSet_page();
                    break;
                case 131:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    LstNode.Add(272);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    ChATmSet_page();
                    break;
                // Cases 131 and 132 share the path 512, 257, 272 and differ only in the channel
                // page they build.
                case 132:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    LstNode.Add(272);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    ChBTmSet_page();
                    break;
                case 14:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    AdvVoltSet_page();
                    break;
                case 141:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    LstNode.Add(275);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    CpuInAvs_page();
                    break;
                case 142:
                    LstNode.Add(512);
                    LstNode.Add(257);
                    LstNode.Add(275);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    DramInAvs_page();
                    break;
                case 15:
                    LstNode.Add(512); 
                    LstNode.Add(257);
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    Miscs_page();
                    break;
                // Any other PageNum, including 0, shows the overclock page but sets PageNum to -1,
                // disables enable_t1 and the bookmark, and leaves LstNode untouched. The -1 then
                // keeps enable_iconBtn from being called below.
                default:
                    tlabPressed[0] = true;
                    panel1.BackgroundImage = global::brilaRio.Properties.Resources.p3bk1;
                    tab_ovclk.Image = global::brilaRio.Properties.Resources.tab_dwn;
                    ovrclk_page();
                    enable_t1(false);
                    PageNum = -1;
                    Enable_Bookmark(false);
                    break;
            }
            // need_VScroll runs after the page method so it sees the finished page content.
            need_VScroll();
            if (PageNum != -1) {
                enable_iconBtn(true);
            }
            // When bDock is set, panel1 is shown directly, or after the password dialog if the
            // supervisor password is enabled. Only DialogResult.OK opens panel1; any other result
            // shows panel0. When bDock is clear, panel0 is always shown.
            if (bDock) {   
                if (Program.bSvPwEnable) {
                    InpPwForm ipwForm = new InpPwForm();
                    // The dialog is modal, so initialization waits here until the user answers;
                    // show_tlab is called only on success.
                    if (ipwForm.ShowDialog() == DialogResult.OK) {
                        show_tlab();
                        panel1.Visible = true;
                    }
                    else {
                        panel0.Visible = true;
                        panel1.Visible = false;
                    }
                }
                else {
                    show_tlab();
                    panel1.Visible = true;
                }
            }
            else {
                panel0.Visible = true;
                panel1.Visible = false;
            }
            this.Controls.Add(panel1);

        }       

    }
}
