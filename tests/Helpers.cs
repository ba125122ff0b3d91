/*
 * Shared plumbing for the tests: runs built programs under mono as child processes with their
 * output collected, starts Device.exe on a free loopback port, pumps the Windows Forms message
 * loop until a condition holds, and finds or answers controls and dialogs. Parallel test runs are
 * turned off because tests share HKCU keys, Environment.CurrentDirectory, Environment.ExitCode and
 * the process's open forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Suite.Tests
{
    /// <summary>Starts the built programs and the device stand-in as a user would, under mono.</summary>
    static class Helpers
    {
        /// <summary>
        /// The exes, the DB folder and the object list are looked up next to the test assembly.
        /// </summary>
        public static string BinDir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public static string NewDir()
        {
            // Each call gives a new folder named from eight hex digits of a GUID; nothing here
            // deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "suite-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs the message loop of this thread until the condition holds.</summary>
        public static void Pump(Func<bool> until, int ms = 10000)
        {
            var sw = Stopwatch.StartNew();
            // The condition is tested before each round, so one already true returns at once; past
            // the limit the failing assertion throws out of the caller.
            while (!until())
            {
                Assert.True(sw.ElapsedMilliseconds < ms, "condition not reached");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested controls and returns the first with that name, or null; the cast
            // throws if that control is of another type.
            return (T)root.Controls.Find(name, true).FirstOrDefault();
        }

        /// <summary>
        /// Runs the action; every form that opens meanwhile (a modal dialog, a message box) is
        /// handed to answer, which closes it; a form shown again is handed on again. Returns
        /// "caption|text" of each form seen.
        /// </summary>
        public static List<string> WithDialogs(Action action, Action<Form> answer, params Form[] ignore)
        {
            var seen = new List<string>();
            // Forms already open and the ignored ones start as known, so only forms opened by the
            // action are answered.
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>().Concat(ignore));
            var t = new System.Windows.Forms.Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().ToList();
                // Forgetting hidden or closed forms lets the same dialog instance, shown again, be
                // reported and answered again.
                known.RemoveWhere(f => !ignore.Contains(f) && (!f.Visible || !open.Contains(f)));   // a dialog shown again counts anew
                foreach (Form f in open)
                {
                    if (known.Contains(f) || !f.Visible) continue;
                    known.Add(f);
                    // The message text is read from a private msgbox_text field when the form has
                    // one and is left empty otherwise.
                    var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    seen.Add(f.Text + "|" + (text == null ? "" : text.GetValue(f)));
                    // answer is expected to close the form; one left open stays known and is not
                    // handed on again.
                    answer(f);
                }
            };
            t.Start();
            try { action(); }
            finally { t.Stop(); }
            return seen;
        }

        public static IEnumerable<Control> AllControls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control k in AllControls(c)) yield return k;
            }
        }

        /// <summary>Answers Mono's file dialog: types the path as the file name and opens it.</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            // The first editable drop-down combo box is taken as the file name box; First throws
            // if there is none.
            AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            AllControls(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back and released for the
            // device to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>A running program with its standard output collected.</summary>
        public class Proc : IDisposable
        {
            public Process P;
            readonly StringBuilder output = new StringBuilder();
            public string Output { get { lock (output) return output.ToString(); } }

            public Proc(string exe, string args, string dir, IDictionary<string, string> env)
            {
                // The exe is run through mono with its full path quoted, so a BinDir containing
                // spaces still works.
                var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(BinDir, exe) + "\" " + args)
                {
                    WorkingDirectory = dir, UseShellExecute = false,
                    RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true
                };
                // MONO_IOMAP=all has Mono map file paths case-insensitively and accept
                // backslashes.
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                if (env != null) foreach (var kv in env) psi.EnvironmentVariables[kv.Key] = kv.Value;
                P = Process.Start(psi);
                // Both streams go into one buffer under a lock, since the handlers run on other
                // threads while tests read Output.
                P.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                P.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                P.BeginOutputReadLine();
                P.BeginErrorReadLine();
            }

            public void WaitFor(string text, int ms = 10000)
            {
                var sw = Stopwatch.StartNew();
                while (!Output.Contains(text))
                {
                    Assert.True(sw.ElapsedMilliseconds < ms, "waited for '" + text + "':\n" + Output);
                    Thread.Sleep(50);
                }
            }

            public int Exit(int ms)
            {
                // After the timed wait succeeds, the parameterless WaitForExit also waits for the
                // asynchronous output handlers to finish, so Output is complete.
                Assert.True(P.WaitForExit(ms), "program did not end:\n" + Output);
                P.WaitForExit();
                return P.ExitCode;
            }

            public void Dispose()
            {
                // Kills a program still running; errors such as one that ends between the check
                // and the kill are ignored.
                try { if (!P.HasExited) P.Kill(); } catch (Exception) { }
            }
        }

        /// <summary>The device stand-in listening on a free loopback port, as serial port COM1.</summary>
        public static Proc StartDevice(string dir, out Dictionary<string, string> env, string options)
        {
            int port = FreePort();
            // SERIALPORTS maps COM1 to the device's TCP address; callers pass it into the
            // program's environment.
            env = new Dictionary<string, string> { { "SERIALPORTS", "COM1=127.0.0.1:" + port } };
            var dev = new Proc("Device.exe", "--listen 127.0.0.1:" + port + " " + options, dir, null);
            // Waiting for "listening" ensures the port is open before the program connects.
            dev.WaitFor("listening");
            return dev;
        }
    }
}
