using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;

namespace WinStart.Tests
{
    // Drives the program's forms from one UI thread, answers the modal forms they open, and starts
    // WinStart.exe as a process where the program ends itself.
    public static class Ui
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        // Runs the action on the UI thread, with a fresh sample database (plain, en-GB) beside the exe.
        public static void Run(Action action, string code = DatabaseWriter.Program.DefaultCode, bool branded = false)
        {
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        DatabaseWriter.Program.Write(Bin, code, branded);
                        Options.SetSetting(WinStartSetting.Language, "en-GB");
                        action();
                    }
                    catch (Exception e) { failure = e; }
                    finally
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (failure != null) throw new TargetInvocationException(failure);
        }

        // Runs the action while each modal form it opens is handed to answer, which must close it.
        // Returns the texts of the message boxes met, in order.
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());    // those open before are not ours to answer
            Exception failed = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            bool answering = false;    // a form being answered may open its own: a nested Answering takes those
            timer.Tick += (s, e) =>
            {
                if (answering) return;
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    if (!seen.Add(form)) continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else
                    {
                        answering = true;
                        try { answer(form); }
                        catch (Exception failure) { failed = failed ?? failure; form.Close(); }
                        finally { answering = false; }
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            if (failed != null) throw new TargetInvocationException(failed);
            return messages;
        }

        // Clicks the button with this text in the form.
        public static void Click(Control form, string text)
        {
            foreach (Control control in form.Controls)
            {
                if (control is Button button && button.Text == text) { button.PerformClick(); return; }
                Click(control, text);
            }
        }

        // The text of the newest PDF that the cups-pdf printer writes after the given time.
        public static string PrintedText(DateTime after)
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            for (int i = 0; i < 100; i++, Thread.Sleep(200))
            {
                string pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Where(f => File.GetLastWriteTime(f) >= after.AddSeconds(-1)).OrderBy(File.GetLastWriteTime).LastOrDefault() : null;
                if (pdf == null) continue;
                Thread.Sleep(500);
                Process text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                return text.StandardOutput.ReadToEnd();
            }
            return "";
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        // Starts WinStart.exe from a folder of its own, holding a copy of the program and what prepare puts there.
        public static Process Start(Action<string> prepare)
        {
            string folder = Path.Combine(Path.GetTempPath(), "winstart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in new[] { "WinStart.exe", "WinStartLibrary.dll", "System.Resources.Extensions.dll", "System.Memory.dll", "System.Buffers.dll", "System.Numerics.Vectors.dll", "System.Runtime.CompilerServices.Unsafe.dll" })
                File.Copy(Path.Combine(Bin, file), Path.Combine(folder, file));
            prepare(folder);
            ProcessStartInfo start = new ProcessStartInfo("mono", "WinStart.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(start);
        }

        // Changes the database written into the folder.
        public static void Rewrite(string folder, Action<WinStartLibrary.wsDataBase> change)
        {
            string path = Path.Combine(folder, "WinStart.wdb");
            BinaryFormatter formatter = new BinaryFormatter();
            WinStartLibrary.wsDataBase db;
            using (FileStream stream = File.OpenRead(path))
                db = (WinStartLibrary.wsDataBase)formatter.Deserialize(stream);
            change(db);
            using (FileStream stream = File.Create(path))
                formatter.Serialize(stream, db);
        }

        // Presses OK on each message box that the program shows, with xdotool, until it ends.
        public static bool AnswerUntilExit(Process program)
        {
            for (int i = 0; i < 10 && !program.HasExited; i++)
            {
                Process.Start("timeout", "20 xdotool search --sync --onlyvisible --name ^OK$ windowfocus --sync key Return").WaitForExit();
                program.WaitForExit(1000);
            }
            return program.HasExited;
        }
    }
}
