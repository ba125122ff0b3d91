/*
 * Drives the ETH wizard form in this process through its own controls and checks both what it
 * shows and what it writes to the registry. Each test first calls Seed to lay down the key the
 * form reads at start: the DB path and, optionally, a stored order code with gear values. It then
 * opens the form through Wizard, which shows it and pumps messages until the first combo box is
 * filled. Picks and clicks go through the form's selection and click handlers, each followed by
 * DoEvents so the form reacts before the next assertion. Result reads the ETH subkey back once the
 * form has closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CALBEREL;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests
{
    /// <summary>Part 003: the ETH/gear wizard, its DB and its registry result.</summary>
    public class CALBERELTests
    {
        /// <summary>
        /// Base path under HKEY_CURRENT_USER; the process number is appended directly, so process 0
        /// uses PrcID\0 and its ETH subkey PrcID\0\ETH.
        /// </summary>
        const string Key = @"Software\Seldelio Fennotor GmbH\EMD COMMON\PrcID\";
        /// <summary>
        /// Complete code replayed by several tests; Seed writes its characters 17 to 20, "0100", as
        /// ETHHub "100".
        /// </summary>
        const string Stored = "ETH032M05A1P1AACN0100A";

        /// <summary>What the calling manager leaves under PrcID\n\ETH (null: no key).</summary>
        static void Seed(int prc, string code, int gearTypeId = 2060, int ratio = 5)
        {
            // Removing the whole subtree first (without throwing when it is absent) keeps values
            // such as Values or ETHCode from an earlier test out of this one.
            Registry.CurrentUser.DeleteSubKeyTree(Key + prc, false);
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Key + prc))
                k.SetValue("Cpx3DBPath", System.IO.Path.Combine(Helpers.BinDir, "DB"));
            // With a null code only the DB path exists, so the form starts with no ETH subkey and
            // no stored code.
            if (code == null) return;
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Key + prc + @"\ETH"))
            {
                k.SetValue("ETHCode", code);
                // ETHHub is the four characters from index 17 with leading zeros dropped; a code
                // shorter than 21 characters makes Substring throw.
                k.SetValue("ETHHub", code.Substring(17, 4).TrimStart('0'));
                // Gear values are stored as strings; the gear page test passes -1 and 1 instead of
                // the defaults.
                k.SetValue("GearTypeID", gearTypeId.ToString());
                k.SetValue("GearRatio", ratio.ToString());
            }
        }

        /// <summary>
        /// Reads one string from the ETH subkey; a missing subkey throws on the null key, and a
        /// missing value returns null.
        /// </summary>
        static string Result(int prc, string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(Key + prc + @"\ETH"))
                return (string)k.GetValue(name);
        }

        /// <summary>frmMain as Program starts it (in this process: -P=0, -L=1), on its ETH page.</summary>
        sealed class Wizard : IDisposable
        {
            /// <summary>
            /// Built with an empty argument list, so the form runs with its defaults for process
            /// and language.
            /// </summary>
            public readonly frmMain Form = new frmMain(new string[0]);

            /// <summary>
            /// The constructor returns only once cbx1 holds the expected number of entries, the
            /// sign that the DB lists are loaded; otherwise Pump fails the test after its default
            /// 10 seconds.
            /// </summary>
            public Wizard(int expectedItemsInCbx1 = 5)
            {
                Form.Show();
                Helpers.Pump(() => Cbx(1) != null && Cbx(1).Items.Count == expectedItemsInCbx1);
            }

            /// <summary>
            /// Controls are looked up by name through the whole control tree and are null when
            /// absent, which the Cbx(1) null check in the constructor relies on.
            /// </summary>
            public ComboBox Cbx(int n) { return Combo("cbx" + n); }
            public ComboBox Combo(string name) { return Helpers.Find<ComboBox>(Form, name); }
            public Control Ctl(string name) { return Helpers.Find<Control>(Form, name); }
            public Button Btn(string name) { return Helpers.Find<Button>(Form, name); }
            public string Status { get { return Ctl("lblStatus").Text; } }

            public void Pick(ComboBox cbx, string prefix)
            {
                // Selects the first item whose text starts with the prefix; with no match
                // FindIndex gives -1, which clears the selection rather than failing. Setting
                // SelectedIndex runs the form's selection handler, and DoEvents then processes
                // what it queued.
                cbx.SelectedIndex = cbx.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith(prefix));
                Application.DoEvents();
            }

            public void Click(string button)
            {
                // PerformClick raises the button's Click handler as a user click would, and
                // DoEvents lets the form finish reacting before the caller asserts.
                Btn(button).PerformClick();
                Application.DoEvents();
            }

            public void Dispose()
            {
                // The Finish and Cancel paths close the form themselves, so Close is skipped once
                // it is already disposed.
                if (!Form.IsDisposed) Form.Close();
                Form.Dispose();
            }
        }

        /// <summary>
        /// Item texts in list order, so lists can be compared with Assert.Equal.
        /// </summary>
        static List<string> Items(ComboBox c) { return c.Items.Cast<object>().Select(i => i.ToString()).ToList(); }

        [Fact]
        public void Start_ReplaysStoredCode_WithTextsFromDB()
        {
            // A complete stored code with the default gear lets the form replay every step at
            // start.
            Seed(0, Stored);
            using (var w = new Wizard())
            {
                Assert.Equal("ETH cylinder wizard v1.0.0.0", w.Form.Text);
                Assert.Equal("Next >", w.Btn("btnNext").Text);
                // Replay fills the lists from the code and selects entries whose texts come from
                // the DB, for example "M05 - mm/revolution".
                Assert.Equal("M05 - mm/revolution", w.Cbx(2).SelectedItem);
                Assert.Equal("P1A - gear flange P1A", w.Cbx(5).SelectedItem);
                // A complete code is shown in full on a light green status and enables Next.
                Assert.Equal(Stored, w.Status);
                Assert.Equal(System.Drawing.Color.LightGreen, w.Ctl("lblStatus").BackColor);
                Assert.True(w.Btn("btnNext").Enabled);
            }
        }

        [Fact]
        public void OrderCode_BuiltStepByStep_FollowsTheRules()
        {
            // No stored code, so only cbx1 is filled and each later list stays hidden until the
            // one before it is chosen.
            Seed(0, null);
            using (var w = new Wizard())
            {
                Assert.False(w.Cbx(2).Visible);
                w.Pick(w.Cbx(1), "ETH032");
                // Each pick fills the next list only with choices allowed by the earlier ones.
                Assert.Equal(new[] { "M05 - mm/revolution", "M10 - mm/revolution", "M16 - mm/revolution" }, Items(w.Cbx(2)));
                w.Pick(w.Cbx(2), "M05");
                w.Pick(w.Cbx(3), "C");
                Assert.Equal(new[] { "1", "2" }, Items(w.Cbx(4)).Select(s => s.Substring(0, 1)));   // 3 needs B, D, F, H or K
                w.Pick(w.Cbx(4), "1");
                Assert.Equal(new[] { "K1A", "P1A", "XXX" }, Items(w.Cbx(5)).Select(s => s.Substring(0, 3)));   // K1D not for size 32
                w.Pick(w.Cbx(5), "P1A");
                w.Pick(w.Cbx(6), "B");
                Assert.Equal(new[] { "C", "T" }, Items(w.Cbx(7)).Select(s => s.Substring(0, 1)));   // K only for 100 and 125
                w.Pick(w.Cbx(7), "T");
                Assert.Equal(new[] { "N - standard" }, Items(w.Cbx(8)));   // rod T: no ATEX below size 100
                w.Pick(w.Cbx(8), "N");
                Assert.Equal(new[] { "0050", "0100", "XXXX" }, Items(w.Cbx(9)).Select(s => s.Substring(0, 4)));
                // Next stays disabled while the stroke and the last field are still open.
                Assert.False(w.Btn("btnNext").Enabled);
                w.Pick(w.Cbx(9), "0050");
                w.Pick(w.Cbx(10), "B");
                // The status joins the picked prefixes in order: ETH, 032, M05, C, 1, P1A, B, T,
                // N, 0050, B.
                Assert.Equal("ETH032M05C1P1ABTN0050B", w.Status);
                Assert.True(w.Btn("btnNext").Enabled);

                // another motor position replays the later steps from the complete code, up to
                // the mounting B that position A no longer allows
                w.Pick(w.Cbx(3), "A");
                // Position A offers only mountings A and D, so replay stops before cbx7 and the
                // status keeps only the valid part followed by "<".
                Assert.Equal(new[] { "A", "D" }, Items(w.Cbx(6)).Select(s => s.Substring(0, 1)));
                Assert.False(w.Cbx(7).Visible);
                Assert.StartsWith("ETH032M05A1P1A <", w.Status);
                Assert.False(w.Btn("btnNext").Enabled);
            }
        }

        [Fact]
        public void StrokeByHand_IsClampedAndAskedAgain()
        {
            Seed(0, Stored);
            using (var w = new Wizard())
            {
                // seen records, in order, what each dialog showed before it was answered.
                var seen = new List<string>();
                int step = 0;
                // The stroke dialog is modal, so Pick below returns only after it closes; a
                // Windows Forms timer ticks inside the dialog's own message loop and answers it
                // from there.
                var t = new Timer { Interval = 200 };
                t.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<dlgInput>().FirstOrDefault(d => d.Visible);
                    // The message box is found by its class name, as no public type for it is used
                    // here.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (step == 0 && dlg != null) { seen.Add(dlg.Text + "|" + dlg.label1.Text + "|" + dlg.textBox1.Text); dlg.textBox1.Text = "2000"; dlg.btnOK.PerformClick(); step++; }
                    else if (step == 1 && box != null) { seen.Add(box.Text); box.DialogResult = DialogResult.Yes; step++; }
                    else if (step == 2 && dlg != null) { seen.Add(dlg.textBox1.Text); dlg.textBox1.Text = "250"; dlg.btnOK.PerformClick(); step++; }
                };
                t.Start();
                // Picking XXXX asks for the stroke by hand and blocks until the timer has answered
                // all three dialogs.
                w.Pick(w.Cbx(9), "XXXX");
                t.Stop();
                // The first dialog shows the stored 100 with the range 50 to 1000. After 2000 and
                // Yes it reopens holding 1000, the upper limit, and the final 250 enters the code
                // as "0250".
                Assert.Equal(new[] { "Stroke in mm|50 ... 1000 mm|100", "Stroke out of range  50 ... 1000 mm", "1000" }, seen);
                Assert.Equal("ETH032M05A1P1AACN0250A", w.Status);
            }
        }

        [Fact]
        public void StrokeByHand_WithStoredAtexCode_KeepsTheAtexSuffix()
        {
            // A stored code that carries the three-character suffix XXX after its last field, with
            // stroke 1800.
            Seed(0, "ETH125M20C1XXXBKA1800AXXX");
            using (var w = new Wizard())
            {
                w.Pick(w.Cbx(9), "0100");
                var t = new Timer { Interval = 200 };
                t.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<dlgInput>().FirstOrDefault(d => d.Visible);
                    // Any visible input dialog is answered with 750 on each tick.
                    if (dlg != null) { dlg.textBox1.Text = "750"; dlg.btnOK.PerformClick(); }
                };
                t.Start();
                w.Pick(w.Cbx(9), "XXXX");
                t.Stop();
                // The first Next opens the gear page and the second finishes and writes the
                // registry, which is why Result is read after the form is gone.
                w.Click("btnNext");
                w.Click("btnNext");
            }
            // The hand stroke 750 becomes "0750", and the suffix XXX is written unchanged.
            Assert.Equal("ETH125M20C1XXXBKA0750AXXX", Result(0, "ETHCode"));
        }

        [Fact]
        public void GearPage_UserAndCatalogueGear_AndBack()
        {
            // The stored gear is type -1 with ratio 1, so the gear page starts with Next disabled.
            Seed(0, "ETH032M05C1P1AACN0100A", -1, 1);
            using (var w = new Wizard())
            {
                // The code is complete, so Next leads from the ETH page to the gear page.
                w.Click("btnNext");
                ComboBox type = w.Combo("cbxGEARTYPE");
                Assert.Equal(new[] { "no gear", "user gear", "PLE 60 planetary gear" }, Items(type));   // P1A keeps only 2060
                Assert.True(w.Ctl("lblHint").Visible);
                Assert.Equal("Note: parallel motor, mind the belt", w.Ctl("lblHint").Text);
                Assert.False(w.Btn("btnNext").Enabled);

                w.Pick(type, "user gear");
                Assert.True(w.Ctl("gbxInertia").Visible);
                // A ratio of 0 or an inertia of -5 each keeps Next disabled; ratio 4 with inertia
                // 7 completes the user gear.
                w.Ctl("edtRatio").Text = "0";
                Assert.False(w.Btn("btnNext").Enabled);
                w.Ctl("edtRatio").Text = "4";
                w.Ctl("edtInertia").Text = "-5";
                Assert.False(w.Btn("btnNext").Enabled);
                w.Ctl("edtInertia").Text = "7";
                Assert.True(w.Btn("btnNext").Enabled);
                Assert.Equal("Gear complete", w.Status);

                w.Pick(type, "PLE 60");
                Assert.False(w.Ctl("gbxInertia").Visible);
                ComboBox ratio = w.Combo("cbxRatio");
                // The catalogue gear takes its ratios from the DB list rather than from the ratio
                // and inertia fields.
                Assert.Equal(new[] { "3", "5", "10" }, Items(ratio));
                w.Pick(ratio, "10");
                Assert.True(w.Btn("btnNext").Enabled);

                w.Pick(type, "no gear");
                Assert.False(w.Ctl("gbxRatio").Visible);
                Assert.True(w.Btn("btnNext").Enabled);

                // Back returns to the ETH page and keeps the complete code in the status.
                w.Click("btnBack");
                Assert.True(w.Cbx(1).Visible);
                Assert.Equal("ETH032M05C1P1AACN0100A", w.Status);
            }
        }

        [Fact]
        public void Finish_WritesValues_Cancel_WritesCancelled()
        {
            Seed(0, Stored);
            using (var w = new Wizard())
            {
                // The stored gear 2060 with ratio 5 is restored on the gear page, and the second
                // Next finishes and closes the form.
                w.Click("btnNext");
                Assert.Equal("5", w.Combo("cbxRatio").Text);
                w.Click("btnNext");
                Assert.True(w.Form.IsDisposed || !w.Form.Visible);
            }
            // A finished wizard writes VALID to Values together with the code, its DB texts and
            // the gear data; a cancelled one writes "cancelled" to the same value.
            Assert.Equal("VALID", Result(0, "Values"));
            Assert.Equal(Stored, Result(0, "ETHCode"));
            Assert.Equal("3205", Result(0, "ETHTypID"));
            Assert.Equal("A - inline", Result(0, "ETH_INFO1"));
            Assert.Equal("0100 - 100 mm", Result(0, "ETH_INFO7"));
            Assert.Equal("0", Result(0, "ETHParallel"));
            Assert.Equal("5", Result(0, "ETHLeadScrew"));
            Assert.Equal("1250", Result(0, "ETHFORCEFACTOR"));   // inline column
            Assert.Equal("0", Result(0, "ETHTORQUE100"));
            Assert.Equal("2060", Result(0, "GearTypeID"));
            Assert.Equal("PLE 60 planetary gear", Result(0, "GearType"));
            Assert.Equal("4000", Result(0, "GearMaxSpeed"));
            Assert.Equal("12", Result(0, "GearInertia"));

            // A second wizard on the same key is cancelled at once.
            using (var w = new Wizard())
                w.Click("btnCancel");
            Assert.Equal("cancelled", Result(0, "Values"));
        }

        [Fact]
        public void Refresh_ReplaysAndClosesAsValid_InTheChosenLanguage()
        {
            Seed(7, "ETH032M05C1P1AACN0100A");
            // Runs the built exe as its own process: -P=7 selects key PrcID\7, -L=0 another
            // language, and -REFRESH replays the stored code and ends by itself with exit code 0
            // within 30 seconds.
            using (var p = new Helpers.Proc("CALBEREL.exe", "-P=7 -L=0 -REFRESH", Helpers.BinDir, null))
                Assert.Equal(0, p.Exit(30000));
            Assert.Equal("VALID", Result(7, "Values"));
            // In refresh mode the caption carries the REFRESH marker, and the texts come in the
            // chosen language.
            Assert.Equal("ETH Zylinder-Assistent v1.0.0.0  >>REFRESH VALUES<<", Result(7, "Caption"));
            Assert.Equal("C - Parallel oben", Result(7, "ETH_INFO1"));
            // Position C reads the parallel column, giving 1180 where the inline code of the
            // Finish test gives 1250.
            Assert.Equal("1180", Result(7, "ETHFORCEFACTOR"));   // parallel column
            Assert.Equal("300", Result(7, "ETHTORQUE300"));
        }

        [Fact]
        public void StatusClick_TogglesTopMost()
        {
            Seed(0, Stored);
            using (var w = new Wizard())
            {
                // The form starts TopMost, and clicking the status label switches it off.
                Assert.True(w.Form.TopMost);
                // OnClick is protected, so reflection raises the label's Click event as a mouse
                // click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.Ctl("lblStatus"), new object[] { EventArgs.Empty });
                Assert.False(w.Form.TopMost);
            }
        }
    }
}
