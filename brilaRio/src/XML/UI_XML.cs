using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace brilaRio.XML
{
    /// <summary>
    /// Reads the UI string table of the chosen language, ui_LLL.xml beside brilaRio.exe. Each
    /// file is parsed once and kept for every later lookup; English has no file and falls back.
    /// </summary>
    public class UI_XML
    {
        // Parsed tables by file path; null stands for no table (missing or unreadable file).
        private static readonly Dictionary<string, Dictionary<int, string>> tables = new Dictionary<string, Dictionary<int, string>>();
        private static readonly object tablesLock = new object();

        /// <summary>
        /// Entry num of the table of Program.strLangSetting from character start on, at most
        /// size - 1 characters as a C buffer of size chars would hold. Gives "" when there is no
        /// table for the language, no entry num, or start lies beyond the entry.
        /// </summary>
        public string Get_XML_Str(int num, int start, int size)
        {
            Dictionary<int, string> table = GetTable(Program.CurrentPath + "ui_" + Program.strLangSetting + ".xml");
            string str;
            if (table == null || !table.TryGetValue(num, out str) || start < 0 || start >= str.Length || size < 2)
                return "";
            return str.Substring(start, Math.Min(size - 1, str.Length - start));
        }

        private static Dictionary<int, string> GetTable(string path)
        {
            lock (tablesLock)
            {
                Dictionary<int, string> table;
                if (tables.TryGetValue(path, out table))
                    return table;
                try
                {
                    using (FileStream fs = File.OpenRead(path))
                    {
                        UI_Table ui = (UI_Table)new XmlSerializer(typeof(UI_Table)).Deserialize(fs);
                        table = new Dictionary<int, string>();
                        foreach (UI_Str s in ui.Strs)
                            table[s.N] = s.Text ?? "";
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
                {
                    table = null;
                }
                tables[path] = table;
                return table;
            }
        }
    }

    /// <summary>
    /// Root element UI of a table file; XmlSerializer needs the type public.
    /// </summary>
    [XmlRoot("UI")]
    public class UI_Table
    {
        [XmlElement("Str")]
        public List<UI_Str> Strs = new List<UI_Str>();
    }

    /// <summary>
    /// One entry: &lt;Str n="num"&gt;text&lt;/Str&gt;.
    /// </summary>
    public class UI_Str
    {
        [XmlAttribute("n")]
        public int N;
        [XmlText]
        public string Text;
    }
}
