/*
 * Runs the frmMain wizard end to end through its real constructor and the WinForms event loop,
 * against a per-test copy of a host data file named in the C3IPC_DATAFILE environment variable.
 * Host builds that copy, and Cfg reads single "CFG id=value" entries back after the form has
 * saved. Wizard owns one form per test. It pumps events after each show, click or double-click and
 * returns the dialogs raised meanwhile, which the tests expect as "caption|text" strings. Pick
 * answers the object-selection dialog, and each Fact then checks titles, list rows, labels and the
 * saved CFG values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MibeVia;
using Xunit;

namespace Suite.Tests
{
    /// <summary>Part 004: frmMain as Program starts it, against the host stand-in's data file.</summary>
    public class MibeViaTests
    {
        /// <summary>A host data file from stubs/ with its own copy of the databases; lines replace or add entries.</summary>
        static string Host(string device, params string[] lines)
        {
            // Each call gets a fresh folder, so tests that write the file or its databases never
            // touch each other's copies or the originals in the bin folder.
            string dir = Helpers.NewDir(), db = Path.Combine(dir, "DB");
            Directory.CreateDirectory(db);
            foreach (string f in Directory.GetFiles(Path.Combine(Helpers.BinDir, "DB")))
                File.Copy(f, Path.Combine(db, Path.GetFileName(f)));
            // Only an exact "DBFOLDER=DB" line is rewritten to the absolute path of the copied
            // databases; every other template line is kept as is.
            var text = File.ReadAllLines(Path.Combine(Helpers.BinDir, "C3ipc-" + device + ".txt"))
                .Select(l => l == "DBFOLDER=DB" ? "DBFOLDER=" + db : l).ToList();
            foreach (string line in lines)
            {
                // The key is everything before the first '=', so "CFG 476=2" drops any "CFG 476="
                // line; keeping the trailing '=' in the match stops "CFG 47" from also removing
                // "CFG 476". A line without '=', such as "CFG 3800", only deletes the entry,
                // because the next line adds just lines that contain '='.
                text.RemoveAll(l => l.StartsWith(line.Split('=')[0] + "="));
                if (line.Contains("=")) text.Add(line);
            }
            string file = Path.Combine(dir, "host.txt");
            File.WriteAllLines(file, text);
            return file;
        }

        static string Cfg(string host, int id)
        {
            // Returns the text after the first '=' of the first matching line, e.g. "CFG 476=1"
            // gives "1", or null when the id is absent; the null case lets tests check that a
            // failed save left an entry unwritten.
            string line = File.ReadAllLines(host).FirstOrDefault(l => l.StartsWith("CFG " + id + "="));
            return line == null ? null : line.Substring(line.IndexOf('=') + 1);
        }

        sealed class Wizard : IDisposable
        {
            public frmMain Form;
            public List<string> Dialogs;

            public Wizard(string host, params string[] args) : this(host, f => f.DialogResult = DialogResult.OK, args) { }

            public Wizard(string host, Action<Form> answer, params string[] args)
            {
                // The variable is set before the form is created, so the form built and shown next
                // works against this test's file.
                Environment.SetEnvironmentVariable("C3IPC_DATAFILE", host);
                Form = new frmMain(args);
                // Start-up errors, such as an unsupported fieldbus, show up in Dialogs; an empty
                // list means a clean start.
                Dialogs = Helpers.WithDialogs(() => { Form.Show(); Application.DoEvents(); }, answer, Form);
            }

            public T Ctl<T>(string name) where T : Control { return Helpers.Find<T>(Form, name); }
            /// <summary>
            /// A form that hid itself counts as closed just like one that disposed itself.
            /// </summary>
            public bool Closed { get { return Form.IsDisposed || !Form.Visible; } }
            /// <summary>
            /// Each row becomes its text, a space and the second column, so the add row with empty
            /// text reads " &lt;add&gt;".
            /// </summary>
            public List<string> Rows(string lv) { return Ctl<ListView>(lv).Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToList(); }

            public List<string> Click(string button, Action<Form> answer = null)
            {
                return Helpers.WithDialogs(() => { Ctl<Button>(button).PerformClick(); Application.DoEvents(); },
                    answer ?? (f => f.DialogResult = DialogResult.OK));
            }

            /// <summary>Double-clicks a row of lvP2/lvP3 as the user does; answer handles frmMOSEL.</summary>
            public List<string> DoubleClick(string lv, int row, Action<frmMOSEL> answer)
            {
                var list = Ctl<ListView>(lv);
                // Index 1 is used for lvP2 and index 2 for any other list, and events are pumped
                // so the list is on the visible page before the double-click arrives.
                Ctl<TabControl>("tabControl1").SelectedIndex = lv == "lvP2" ? 1 : 2;
                Application.DoEvents();
                list.Items[row].Selected = true;
                var e = new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0);
                // OnMouseDoubleClick is protected, so it is invoked by reflection; the form's own
                // handler then runs on the selected row, and any dialog it opens is cast to
                // frmMOSEL for answer.
                return Helpers.WithDialogs(() => typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { e }),
                    f => answer((frmMOSEL)f));
            }

            public void Dispose()
            {
                // Close runs only on a live form, while Dispose always runs, so a form that only
                // hid itself is still released.
                if (!Form.IsDisposed) Form.Close();
                Form.Dispose();
            }
        }

        /// <summary>Picks the leaf of the selection tree whose text starts with name, then OK.</summary>
        static Action<frmMOSEL> Pick(string name)
        {
            return dlg =>
            {
                // Only second-level nodes are searched, since top-level ones such as "Position"
                // are groups; First throws when no leaf matches, which fails the test.
                dlg.treeView1.SelectedNode = dlg.treeView1.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text.StartsWith(name));
                dlg.btnOk.PerformClick();
            };
        }

        [Fact]
        public void Start_ReadsOrderCode_AppliesDCPDefaults()
        {
            using (var w = new Wizard(Host("profibus")))
            {
                Assert.StartsWith("Profibus DP --  C3S025V2F10I20T20M00", w.Form.Text);
                Assert.Equal("DCP run mode: Volume flow control", w.Ctl<Label>("lblMode").Text);
                // The default rows: one preset object on each page plus the trailing add row.
                Assert.Equal(new[] { "PAD 1 ControlWord[1100.1][#1/1w]  U16", " <add>" }, w.Rows("lvP2"));
                Assert.Equal(System.Drawing.Color.Yellow, w.Ctl<ListView>("lvP2").Items[0].BackColor);
                Assert.Equal(new[] { "PED 1 StatusWord[1000.4][#2/1w]  U16", " <add>" }, w.Rows("lvP3"));
                Assert.Equal("PPO 3 PAD 1w  PED 1w", w.Ctl<Label>("lblINFO").Text);
                Assert.Equal("Next >", w.Ctl<Button>("btnNext").Text);
                Assert.Empty(w.Dialogs);
            }
            using (var w = new Wizard(Host("profinet")))
            {
                Assert.StartsWith("Profinet --  C3S025V2F10I32T20M00", w.Form.Text);
                Assert.Equal("Acyclic channel off I/O 1 Worte (PPO3)", w.Ctl<Label>("lblINFO").Text);
                Assert.Equal(new[] { "Acyclic channel off", "Acyclic channel 1", "Acyclic channel 2" }, w.Ctl<ComboBox>("comboBox2").Items.Cast<string>());
            }
            // Replacing CFG 10 with another order code makes the wizard report it and close during
            // start-up.
            using (var w = new Wizard(Host("profinet", "CFG 10=C3S025V2F10I31T20M00")))
            {
                Assert.Equal(new[] { "Configuration error|This fieldbus is not supported by the wizard" }, w.Dialogs);
                Assert.True(w.Closed);
            }
        }

        [Fact]
        public void Settings_ChangeRecalculatesFrame()
        {
            using (var w = new Wizard(Host("profibus")))
            {
                // The frame is recalculated as soon as the selection changes, with no button
                // press.
                w.Ctl<ComboBox>("comboBox2").SelectedIndex = 1;
                Assert.Equal("PPO 1 PAD 1w  PED 1w", w.Ctl<Label>("lblINFO").Text);
            }
            using (var w = new Wizard(Host("profinet")))
            {
                w.Ctl<ComboBox>("comboBox2").SelectedIndex = 2;
                Assert.Equal("Acyclic channel 2 I/O 1 Worte (PPO15)", w.Ctl<Label>("lblINFO").Text);
            }
        }

        [Fact]
        public void PADPage_PickAndDeleteObject()
        {
            using (var w = new Wizard(Host("profibus")))
            {
                // Row 0 is locked, so no dialog opens and Pick("x") never runs.
                Assert.Empty(w.DoubleClick("lvP2", 0, Pick("x")));   // default row is locked
                frmMOSEL seen = null;
                var titles = w.DoubleClick("lvP2", 1, dlg => { seen = dlg; Pick("Position.Setpoint")(dlg); });
                // The title is "Select PAD 2 = " followed by the row's current object, empty for
                // the add row, then "|" and an empty message.
                Assert.Equal("Select PAD 2 = |", titles.Single());
                Assert.Equal(new[] { "Position" }, seen.treeView1.Nodes.Cast<TreeNode>().Select(n => n.Text));   // ControlWord taken, Pressure.Setpoint not I20T20
                // The one offered group holds two leaves.
                Assert.Equal(2, seen.treeView1.Nodes[0].Nodes.Count);
                Assert.Equal(new[] { "PAD 1 ControlWord[1100.1][#1/1w]  U16", "PAD 2 Position.Setpoint[1901.1][#10/2w]  I32", " <add>" }, w.Rows("lvP2"));
                // A two-word object added to the one-word default gives 1+2 = 3 PAD words, and the
                // frame moves from PPO 3 to PPO 5.
                Assert.Equal("PPO 5 PAD 3w  PED 1w", w.Ctl<Label>("lblINFO").Text);

                // btnDel removes the row instead of choosing a replacement.
                w.DoubleClick("lvP2", 1, dlg => dlg.btnDel.PerformClick());
                Assert.Equal(new[] { "PAD 1 ControlWord[1100.1][#1/1w]  U16", " <add>" }, w.Rows("lvP2"));
            }
        }

        [Fact]
        public void PEDPage_PickObject_OkKeepsTheCurrentOne()
        {
            using (var w = new Wizard(Host("profinet")))
            {
                frmMOSEL seen = null;
                w.DoubleClick("lvP3", 1, dlg => { seen = dlg; Pick("Pressure.Actual")(dlg); });
                // On the profinet file both groups are offered for PED.
                Assert.Equal(new[] { "Position", "Pressure" }, seen.treeView1.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("PED 2 Pressure.Actual[2202.1][#21/1w]  I16", w.Rows("lvP3")[1]);

                // OK with no new choice keeps the row, and the title shows the object it already
                // holds.
                var titles = w.DoubleClick("lvP3", 1, dlg => dlg.btnOk.PerformClick());
                Assert.Equal("Select PED 2 = Pressure.Actual[2202.1][#21/1w]  I16|", titles.Single());
                Assert.Equal("PED 2 Pressure.Actual[2202.1][#21/1w]  I16", w.Rows("lvP3")[1]);
                // With one more one-word object, PED makes 2 words.
                Assert.Equal("Acyclic channel off I/O 2 Worte (PPO3)", w.Ctl<Label>("lblINFO").Text);
            }
        }

        [Fact]
        public void Finish_SavesToHost_ChecksAndCancel()
        {
            string host = Host("profibus");
            var stdout = new StringWriter();   // the host stand-in's log
            TextWriter console = Console.Out;
            // Console output is captured here and restored in finally, so a failed assert never
            // leaves the shared console redirected.
            Console.SetOut(stdout);
            try
            {
                using (var w = new Wizard(host))
                {
                    // The first Next enables Back, the second reaches the last page where the
                    // button reads Finish, and the third saves and closes.
                    w.Click("btnNext");
                    Assert.True(w.Ctl<Button>("btnBack").Enabled);
                    w.Click("btnNext");
                    Assert.Equal("Finish", w.Ctl<Button>("btnNext").Text);
                    w.Click("btnNext");
                    Assert.True(w.Closed);
                }
            }
            finally { Console.SetOut(console); }
            Assert.Contains("C3ipc: main window enabled", stdout.ToString());
            Assert.Contains("C3ipc: overview grid refreshed", stdout.ToString());
            Assert.Equal(new[] { "1", "1", "3", "1", "1" }, new[] { 476, 477, 478, 529, 559 }.Select(id => Cfg(host, id)));
            Assert.Equal(new[] { "1100", "1", "1" }, new[] { 501, 511, 521 }.Select(id => Cfg(host, id)));   // PAD 1: index, subindex, PD signal
            Assert.Equal(new[] { "1000", "4", "2" }, new[] { 531, 541, 551 }.Select(id => Cfg(host, id)));   // PED 1
            Assert.Equal("0", Cfg(host, 502));

            // nine 2-word objects: more than 16 PAD words
            var lines = Enumerable.Range(1, 8).SelectMany(n => new[] { "CFG " + (500 + n) + "=1901", "CFG " + (510 + n) + "=1" })
                .Concat(new[] { "CFG 4501=1901", "CFG 4511=1" }).ToArray();
            // Eight pairs at 501..508 and 511..518 plus the pair at 4501/4511 make nine two-word
            // objects, 9 × 2 = 18 PAD words.
            host = Host("profibus", lines);
            using (var w = new Wizard(host))
            {
                Assert.Equal(new[] { "Configuration error|More than 16 PAD words" }, w.Dialogs);
                w.Ctl<TabControl>("tabControl1").SelectedIndex = 2;
                // The same error appears again on Next from tab 2; the tab drops back to index 1
                // and the form stays open.
                Assert.Equal(new[] { "Configuration error|More than 16 PAD words" }, w.Click("btnNext"));
                Assert.Equal(1, w.Ctl<TabControl>("tabControl1").SelectedIndex);
                Assert.False(w.Closed);
            }
            // Entry 478, which a successful Finish writes above, stays absent, so nothing was
            // saved.
            Assert.Null(Cfg(host, 478));

            // "CFG 3800" has no '=', so Host only removes that entry.
            host = Host("profinet", "CFG 3800");   // no run mode
            using (var w = new Wizard(host))
            {
                // Carriage returns are stripped so the check doesn't depend on the line-ending
                // form of the message.
                Assert.Equal(new[] { "ERROR 20999|No DCP run mode selected\nPlease select a run mode first" }, w.Dialogs.Select(d => d.Replace("\r", "")));
                w.Ctl<TabControl>("tabControl1").SelectedIndex = 2;
                Assert.Single(w.Click("btnNext"));
                Assert.False(w.Closed);
            }
            Assert.Null(Cfg(host, 4603));

            host = Host("profibus");
            // Cancel after changing a setting must leave the file byte-for-byte unchanged.
            string before = File.ReadAllText(host);
            using (var w = new Wizard(host))
            {
                w.Ctl<ComboBox>("comboBox2").SelectedIndex = 1;
                w.Click("btnCancel");
                Assert.True(w.Closed);
            }
            Assert.Equal(before, File.ReadAllText(host));
        }

        [Fact]
        public void RunModeChanged_ResetsSavesAndCloses()
        {
            // These entries are seeded away from the defaults, so the checks below show that the
            // run-mode-changed start reset them.
            string host = Host("profibus", "CFG 476=2", "CFG 501=1901", "CFG 511=1", "CFG 470=5");
            using (var w = new Wizard(host, "-RUNMODECHANGED"))
                Assert.True(w.Closed);
            // Entry 470 goes back to 0, 476 to 1, 478 to 3, and PAD 1 to index 1100 with subindex
            // 1.
            Assert.Equal(new[] { "0", "1", "3", "1100", "1" }, new[] { 470, 476, 478, 501, 511 }.Select(id => Cfg(host, id)));
        }

        [Fact]
        public void Import_MappingObjects_ListAndCopy()
        {
            string host = Host("profibus"), cwd = Environment.CurrentDirectory;
            // the fixed path of the import: the build puts a file of that literal name into the exe folder, the working folder here
            string work = Path.GetDirectoryName(Directory.GetFiles(Path.Combine(Helpers.BinDir, "..", "..", "..", "..", "004_MibeVia", "bin"),
                "MibeVia.exe", SearchOption.AllDirectories)[0]);
            // One snapshot of listBox1 is taken after each of the three list buttons, in button
            // order.
            var lists = new List<List<string>>();
            string clip = null;
            try
            {
                // The current directory is process-wide, so it is restored in finally even when
                // the dialog throws.
                Environment.CurrentDirectory = work;
                using (var w = new Wizard(host))
                {
                    // The answer drives the import dialog itself: it lists three times, copies,
                    // reads the clipboard and then closes the dialog.
                    w.Click("btnImport", f =>
                    {
                        var lb = Helpers.Find<ListBox>(f, "listBox1");
                        foreach (string b in new[] { "btnImport", "btnListI20T20", "btnListAll" })
                        {
                            Helpers.Find<Button>(f, b).PerformClick();
                            lists.Add(lb.Items.Cast<string>().ToList());
                        }
                        Helpers.Find<Button>(f, "btnCopy").PerformClick();
                        // The clipboard is read inside the handler, right after the copy and
                        // before the dialog closes.
                        clip = Clipboard.GetText();
                        f.Close();
                    });
                }
            }
            finally { Environment.CurrentDirectory = cwd; }

            Assert.Contains("1100.1   PD   1 ControlWord U16 1w I20T11;I20T20;", lists[0]);
            Assert.Contains("1000.4   PD   2 StatusWord U16 1w I21T11;I20T20;I20T70;", lists[0]);
            // The last line of the first listing starts with the object count, 2 here.
            Assert.StartsWith("Anzahl Objekte: 2 ", lists[0].Last());
            Assert.Equal(new[] { "1000.4   PD   2 PED StatusWord", "1100.1   PD   1 PAD ControlWord" }, lists[1].Skip(2));
            Assert.Equal(" 1100.1   PD   1 PAD ControlWord I20T11;I20T20; // control word of the 'drive'", " " + lists[2][3]);
            // Copy puts every line of the last listing on the clipboard, each one ending in "\n".
            Assert.Equal(string.Join("\n", lists[2]) + "\n", clip);
        }
    }
}
