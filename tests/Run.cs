using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using brilaRio;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs brilaRio's Form1 as the program does, in a folder of its own that holds copies of the
    /// output folder's ini, device data and string table. Under Mono brilaRio's paths are relative
    /// to the current directory, so that folder is made current.
    /// </summary>
    static class Run
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(Run).Assembly.Location);
        static readonly Type ProgramType = typeof(Form1).Assembly.GetType("brilaRio.Program");
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// A new current folder with the program's data files, less those named; the program's
        /// static state as at a new start.
        /// </summary>
        public static string Folder(params string[] omit)
        {
            string dir = Path.Combine(Path.GetTempPath(), "brilaRio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "brilario.ini", "biosdev.dat", "ui_ger.xml" })
                if (Array.IndexOf(omit, f) < 0)
                    File.Copy(Path.Combine(Bin, f), Path.Combine(dir, f));
            Directory.SetCurrentDirectory(dir);
            SetStatic("strSvPw", null);
            SetStatic("bSvPwEnable", false);
            SetStatic("bChangLang", false);
            SetStatic("aryBtnUsed", new bool[9]);
            return dir;
        }

        public static Form1 Start()
        {
            Form1 f = new Form1();
            f.Show();
            Pump(100);
            return f;
        }

        public static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (sw.ElapsedMilliseconds < ms);
        }

        /// <summary>
        /// What the stand-in programs started in the current folder recorded, once one has.
        /// </summary>
        public static string Launched()
        {
            for (int i = 0; i < 50 && !File.Exists("launched.log"); i++)
                Pump(100);
            return File.ReadAllText("launched.log");
        }

        public static object Get(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public static object Static(string name)
        {
            return ProgramType.GetField(name, Any).GetValue(null);
        }

        public static void SetStatic(string name, object value)
        {
            ProgramType.GetField(name, Any).SetValue(null, value);
        }

        public static object Device(string name, params object[] args)
        {
            return ProgramType.GetMethod(name, Any).Invoke(null, args);
        }

        public static string Ini(string section, string key)
        {
            var sb = new System.Text.StringBuilder(256);
            Device("GetPrivateProfileString", section, key, "", sb, 256, "brilario.ini");
            return sb.ToString();
        }

        /// <summary>
        /// Runs act while answering each dialog it opens with answer (which returns the button to
        /// press, after filling the dialog in); gives the texts of the dialogs, message boxes as
        /// "title: message".
        /// </summary>
        public static List<string> Dialogs(Action act, Func<Form, DialogResult> answer)
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 150 };
            timer.Tick += delegate
            {
                // The dialog on top: the last one opened.
                Form f = null;
                foreach (Form open in Application.OpenForms)
                    if (open.Modal && open.Visible && open.Tag == null)
                        f = open;
                if (f == null)
                    return;
                f.Tag = "answered";
                FieldInfo msg = f.GetType().GetField("msgbox_text", Any);
                seen.Add(msg == null ? f.Text : f.Text + ": " + msg.GetValue(f));
                // Answered after this tick, so that a dialog it opens gets its own tick.
                f.BeginInvoke(new Action(delegate
                {
                    DialogResult r = answer(f);
                    if (r != DialogResult.None)
                        f.DialogResult = r;
                    else if (f.DialogResult == DialogResult.None)
                        f.Tag = null; // still open: answered again at a later tick
                }));
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Ends the stand-in programs started in folder dir.
        /// </summary>
        public static void EndStandIns(string dir)
        {
            Process.Start("bash", "-c 'for p in /proc/[0-9]*; do [ \"$(readlink $p/cwd)\" = \"" + dir
                + "\" ] && [ ${p#/proc/} != $PPID ] && [ ${p#/proc/} != $$ ] && kill ${p#/proc/}; done'").WaitForExit();
        }

        /// <summary>
        /// Clicks a dialog's button by its name, as a user does.
        /// </summary>
        public static DialogResult Press(Form f, string button)
        {
            ((Button)f.Controls[button]).PerformClick();
            return DialogResult.None;
        }

        public static void Type(Form f, string box, string text)
        {
            f.Controls[box].Text = text;
        }
    }
}
