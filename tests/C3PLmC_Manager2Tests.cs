/*
 * Runs the program's MainForm inside the test process against two device processes from
 * Helpers.StartDevice, and checks what the form logs, what the devices print and which files they
 * write. Devices creates the device processes, their tables and an FTP root, and sets SERIALPORTS
 * so that Cxx is on COM1 and Exx on COM2. Manager builds MainForm and reaches its private controls
 * by reflection. It clicks menus, types commands and pumps the message loop while a callback
 * answers each modal dialog. Package zips a firmware package, and Upgrade drives the whole wizard,
 * switching device power when a hint asks. The tests share the temp FirmwarePackage folder, port
 * 69, the clipboard and a per-user registry key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C3PLmC_Manager2;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests
{
    /// <summary>Part 001: MainForm as Program starts it, against the device stand-in (Cxx on COM1, Exx on COM2).</summary>
    public class C3PLmC_Manager2Tests
    {
        /// <summary>The sample tables of the device stand-in (stubs/Device-cxx.txt, stubs/Device-exx.txt).</summary>
        static readonly string CxxObjects = File.ReadAllText(Path.Combine(Helpers.BinDir, "Device-cxx.txt")),
            ExxEnv = File.ReadAllText(Path.Combine(Helpers.BinDir, "Device-exx.txt"));

        /// <summary>A Cxx device on COM1 with its FTP/telnet side on 127.0.0.2, and an Exx device on COM2.</summary>
        sealed class Devices : IDisposable
        {
            /// <summary>
            /// Dir is a fresh folder. Root is its root subfolder, passed as --ftproot, so FTP
            /// uploads land under Root/bin and Root/etc, where the tests look for them.
            /// </summary>
            public readonly string Dir = Helpers.NewDir(), Root;
            public readonly Helpers.Proc Cxx, Exx;

            /// <summary>
            /// cxxObjects replaces the default Cxx table, usually one entry edited such as 60.1=1
            /// to 60.1=0. images is passed as --images. net is the address of the FTP/telnet side.
            /// exxOnNet moves that side from the Cxx process to the Exx process.
            /// </summary>
            public Devices(string cxxObjects = null, string images = "APP.IMG", string net = "127.0.0.2", bool exxOnNet = false)
            {
                Root = Path.Combine(Dir, "root");
                Directory.CreateDirectory(Path.Combine(Root, "bin"));
                Directory.CreateDirectory(Path.Combine(Root, "etc"));
                // Each test writes its own copies into Dir, so a device that saves settings
                // changes only this test's EXX.TXT, which the Exx tests read back.
                File.WriteAllText(Path.Combine(Dir, "CXX.TXT"), cxxObjects ?? CxxObjects);
                File.WriteAllText(Path.Combine(Dir, "EXX.TXT"), ExxEnv);
                Dictionary<string, string> cxx, exx;
                string netSide = " --net " + net + " --ftproot root";
                Cxx = Helpers.StartDevice(Dir, out cxx, "--objects CXX.TXT --images " + images + (exxOnNet ? "" : netSide));
                Exx = Helpers.StartDevice(Dir, out exx, "--exx EXX.TXT" + (exxOnNet ? netSide : ""));
                // SERIALPORTS is process-wide and read by the form created later, so Devices must
                // be built before Manager, as every test does. The Exx process's own COM1 is
                // renamed to COM2 and the two lists are joined with ';'.
                Environment.SetEnvironmentVariable("SERIALPORTS", cxx["SERIALPORTS"] + ";" + exx["SERIALPORTS"].Replace("COM1", "COM2"));
            }

            /// <summary>Switches a device as a person does, once each, when the program's hint asks for it.</summary>
            public void Power(Helpers.Proc device, string hint, HashSet<string> done)
            {
                // The hint is polled many times while it stays open; done.Add returns false for a
                // repeat, so each state goes out once per set. For a hint saying "Power OFF ...
                // Power ON", OFF is sent before ON, because of the array order.
                foreach (string state in new[] { "OFF", "ON" })
                    if (hint.ToUpper().Contains("POWER " + state) && done.Add(state))
                        device.P.StandardInput.WriteLine("power " + state.ToLower());
            }

            public void Dispose()
            {
                Cxx.Dispose();
                Exx.Dispose();
            }
        }

        /// <summary>MainForm in this process, started through its run-mode dialog (4 = FWP_WIZARD).</summary>
        sealed class Manager : IDisposable
        {
            public readonly MainForm Form;
            /// <summary>
            /// Dialogs answered while the form started, in the form the tests read: entries such as
            /// "title|text". It is empty when no dialog opened at start, as with a command-line
            /// argument.
            /// </summary>
            public List<string> Dialogs;

            /// <summary>
            /// mode is the list index chosen in the run-mode dialog, and a negative mode cancels
            /// that dialog, which closes the form. answer handles every other dialog during start
            /// and cancels by default. args go to MainForm's constructor.
            /// </summary>
            public Manager(int mode = 4, Action<Form> answer = null, params string[] args)
            {
                Form = new MainForm(args);
                // Show plus one DoEvents lets the form's startup open the run-mode dialog inside
                // WithDialogs, so the callback below can answer it.
                Dialogs = Helpers.WithDialogs(() => { Form.Show(); Application.DoEvents(); }, f =>
                {
                    if (!(f is dlgSelectRunMode)) { (answer ?? Cancel)(f); return; }
                    // Index -1 clears the selection, but only the Cancel result decides that the
                    // program ends.
                    Helpers.Find<ListBox>(f, "lbxModes").SelectedIndex = mode;
                    f.DialogResult = mode < 0 ? DialogResult.Cancel : DialogResult.OK;
                }, Form);
            }

            public static void Cancel(Form f) { f.DialogResult = DialogResult.Cancel; }

            /// <summary>
            /// GetField returns null for an unknown name, so a renamed field fails here with a
            /// NullReferenceException. T must match the field's type or the cast throws.
            /// </summary>
            public T Field<T>(string name) { return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form); }
            /// <summary>
            /// A fresh copy on each read, so a list kept by a caller does not follow later log
            /// lines.
            /// </summary>
            public List<string> Log { get { return Field<ListBox>("lbxLog").Items.Cast<object>().Select(o => o.ToString()).ToList(); } }
            public bool Closed { get { return Form.IsDisposed || !Form.Visible; } }
            /// <summary>
            /// The port object is read through reflection, so the test needs no reference to its
            /// type.
            /// </summary>
            public bool PortOpen { get { object p = Field<object>("sport"); return (bool)p.GetType().GetProperty("IsOpen").GetValue(p); } }

            /// <summary>Types a terminal command and presses Enter.</summary>
            public List<string> Cmd(string text, Action<Form> answer = null)
            {
                var box = Field<TextBox>("txtCommand");
                box.Text = text;
                // Calls the protected Control.OnKeyDown with Return, which raises the box's
                // KeyDown handlers as a real key press would, without needing focus.
                return Helpers.WithDialogs(() => Invoke(box, "OnKeyDown", new KeyEventArgs(Keys.Return)), answer ?? Cancel, Form);
            }

            public List<string> Menu(string item, Action<Form> answer = null)
            {
                // item is the field name of a ToolStripItem, not its caption.
                return Helpers.WithDialogs(() => Field<ToolStripItem>(item).PerformClick(), answer ?? Cancel, Form);
            }

            /// <summary>Clicks a button of a device tab, as the user does after selecting the tab.</summary>
            public List<string> Click(string button, Action<Form> answer = null)
            {
                var b = Field<Button>(button);
                // Takes the button's grandparent to be its TabPage, and the cast throws for any
                // other layout. Selecting the tab and pumping once lets the tab's own handlers run
                // before the click.
                Field<TabControl>("tabControl").SelectedTab = (TabPage)b.Parent.Parent;
                Application.DoEvents();
                return Helpers.WithDialogs(() => b.PerformClick(), answer ?? Cancel, Form);
            }

            /// <summary>Runs the message loop until the condition holds, answering the dialogs that open.</summary>
            public List<string> Wait(Func<bool> until, Action<Form> answer, int ms = 30000)
            {
                // A failure while the form is alive is rethrown with every log line appended, so
                // the message shows what the program did. With a disposed form the exception
                // passes unchanged, because the list box can no longer be read.
                try { return Helpers.WithDialogs(() => Helpers.Pump(until, ms), answer, Form); }
                catch (Exception e) when (!Form.IsDisposed) { throw new Exception(e.Message + "\n" + string.Join("\n", Log), e); }
            }

            public static void Invoke(Control c, string method, EventArgs e)
            {
                // method must name a non-public instance method of Control taking one argument,
                // such as OnKeyDown or OnMouseDown.
                typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            }

            public void Dispose()
            {
                // Closing can raise questions, each answered No. At most two Close calls are made,
                // and Dispose then runs whether or not the form closed.
                for (int i = 0; i < 2 && !Form.IsDisposed; i++)
                    Helpers.WithDialogs(() => { Form.Close(); Application.DoEvents(); }, f => f.DialogResult = DialogResult.No, Form);
                Form.Dispose();
            }
        }

        static void PickAdapter(Form f) { PickAdapter(f, "127.0.0.1"); }

        static void PickAdapter(Form f, string ip)
        {
            var cbx = Helpers.Find<ComboBox>(f, "cbxNetcards");
            cbx.SelectedIndex = cbx.Items.Cast<string>().ToList().FindIndex(s => s.Contains(" IP: " + ip + " "));
            f.DialogResult = DialogResult.OK;
        }

        [Fact]
        public void RunModeDialog_StartsEachPath_CancelEnds()
        {
            using (var m = new Manager(-1))
                Assert.True(m.Closed);
            using (var m = new Manager())
            {
                // Mode 4 leaves the full manual UI: three tabs and the terminal strip.
                Assert.Equal(3, m.Field<TabControl>("tabControl").TabPages.Count);
                Assert.True(m.Field<ToolStrip>("tsMANUAL").Visible);
                Assert.StartsWith("C3PLmC Manager 2 V2.0.0.0", m.Log[0]);
            }
            foreach (int mode in new[] { 1, 5 })   // Exx upgrade, Exx network tool: first wizard page, Cancel ends
                using (var m = new Manager(mode))
                {
                    int tabs = 0;
                    // The tab count is taken while the first wizard page is open, before Cancel
                    // ends the program.
                    var pages = m.Wait(() => m.Closed, f => { tabs = m.Field<TabControl>("tabControl").TabPages.Count; Manager.Cancel(f); });
                    // Single also proves that exactly one dialog opened before the program closed.
                    Assert.StartsWith("STEP 1 Exx PowerPLmC firmware upgrade|", pages.Single());
                    Assert.Equal(1, tabs);   // only the upgrade log
                }
        }

        [Fact]
        public void Terminal_Commands()
        {
            using (var d = new Devices())
            using (var m = new Manager())
            {
                m.Cmd("CLS");
                m.Cmd("bogus");
                Assert.Contains("ERR: Invalid cmd: bogus", m.Log);
                m.Cmd("?");
                Assert.Contains(" FTP UPLOAD filename - upload filename", m.Log);
                m.Cmd("CLS");
                Assert.Empty(m.Log);
                // C3IP only sets the address used by later FTP and telnet commands; nothing is
                // sent to a device.
                m.Cmd("C3IP 192.168.1.10");
                Assert.Equal("C3 powerPLmC IP = 192.168.1.10", m.Log.Last());
                m.Cmd("COM ON");
                // COM ON opens COM1 at 115200 baud. What follows COM is sent as it stands, and the
                // reply is logged with the "< C3: " prefix.
                Assert.Contains(m.Log, l => l.StartsWith("OPEN: >> COM1 / 115200bd ("));
                m.Cmd("COM o1,2");
                Assert.Equal("< C3: C3S063V2F12", m.Log.Last());
                m.Cmd("COM HOSTNAME newname");
                m.Cmd("COM IPADR 192.168.1.20");
                m.Cmd("COM GATEWAY 192.168.1.1");
                m.Cmd("COM NETMASK 255.255.255.0");
                m.Cmd("COM DNS 192.168.1.2");
                m.Cmd("COM SERVERIP 192.168.1.3");
                m.Cmd("COM SETBOOTUP");
                m.Cmd("COM WRFLASH");
                m.Cmd("o1,3");   // default mode COM after COM ON
                Assert.Equal("< C3: C20T11M00", m.Log.Last());
                m.Cmd("COM OFF");
                string rx = d.Cxx.Output;
                foreach (string line in new[] { "rx o860,2=newname", "rx o860,3=-1062731500", "rx o860,4=-1062731519", "rx o860,5=-256",
                                                "rx o860,6=-1062731518", "rx o860,7=-1062731517", "rx o60,1=1", "rx o20,11=-1", "rx o1,3" })
                    Assert.Contains(line, rx);

                m.Cmd("COM EXX");
                // COM EXX opens the same COM1 at 19200 baud; only the log line is checked here.
                Assert.Contains("OPEN: >> COM1 / 19200bd (PowerPLmC Exx) <<", m.Log);
                m.Cmd("COM OFF");
                m.Cmd("EXXCOM");
                Assert.Contains("Found Exx = COM2", m.Log);
                m.Cmd("TFTP printenv hostname");
                Assert.Contains(">>hostname=exx", m.Log);
                m.Cmd("CXXCOM");
                // The identifier joins the two replies read above, C3S063V2F12 from o1,2 and
                // C20T11M00 from o1,3.
                Assert.Contains("Found C3S063V2F12C20T11M00 = COM1", m.Log);
                m.Cmd("bogus");   // after COM and TFTP commands, unknown input goes to the device
                // The second-last line echoes the input, and the last is the device's !FF01 reply
                // to an unknown command.
                Assert.EndsWith(": bogus ", m.Log[m.Log.Count - 2]);
                Assert.Equal("< C3: !FF01", m.Log.Last());
            }
        }

        [Fact]
        public void RS232Menu_SearchOpenClose_PlayMacro()
        {
            using (var d = new Devices())
            using (var m = new Manager())
            {
                m.Menu("menSelectComPortC3");
                Assert.Contains("Found C3S063V2F12C20T11M00 = COM1", m.Log);
                // Close and then Open show that the port found by the search is remembered.
                m.Menu("menCloseComPort");
                Assert.False(m.PortOpen);
                m.Menu("menOpenComPortC3");
                Assert.True(m.PortOpen);

                m.Menu("menSelectComPortE20");
                Assert.Contains("Found Exx = COM2", m.Log);
                m.Menu("menOpenComPortE20");
                string macro = Path.Combine(d.Dir, "MACRO.TXT");
                // The blank line in the middle is sent or skipped unchecked; only the two
                // non-empty lines are asserted.
                File.WriteAllText(macro, "setenv bootfile E20.IMG\n\nsetenv autostart no\n");
                m.Menu("playMakroFileToolStripMenuItem", f => Helpers.ChooseFile(f, macro));
                Assert.Contains("rx setenv bootfile E20.IMG", d.Exx.Output);
                Assert.Contains("rx setenv autostart no", d.Exx.Output);
            }
        }

        [Fact]
        public void Telnet_LoginAndCommand()
        {
            using (var d = new Devices())
            using (var m = new Manager())
            {
                m.Cmd("C3IP 127.0.0.2");
                m.Menu("connectWithPowerPLmCToolStripMenuItem");
                Assert.Contains("TELNET: connected to 127.0.0.2", m.Log);
                m.Cmd("TNC cd bin");
                m.Cmd("TNC chmod 740 webserver");   // as the Cxx upgrade sends it
                // The root login is sent by the program on its own; the test sends only cd and
                // chmod.
                Assert.Contains("telnet login root", d.Cxx.Output);
                Assert.Contains("telnet cd bin", d.Cxx.Output);
                // Root/bin holds no webserver file yet, so chmod fails and the device's error text
                // reaches the log.
                Assert.Contains(m.Log, l => l.Contains("chmod: webserver: No such file or directory"));
                m.Cmd("TNC bogus");
                Assert.Contains(m.Log, l => l.Contains("sh: bogus: not found"));
            }
        }

        [Fact]
        public void Ftp_ConnectUploadListDeleteClose()
        {
            using (var d = new Devices())
            using (var m = new Manager())
            {
                m.Menu("connectWithPowerPLmCToolStripMenuItem1");   // device IP still 0.0.0.0
                Assert.Contains("FTP: Invalid PowerPLmCIP 0.0.0.0", m.Log);
                m.Cmd("C3IP 127.0.0.2");
                m.Cmd("FTP CONNECT");
                Assert.Contains("FTP: connected to 127.0.0.2 user=root", m.Log);
                m.Menu("toolStripMenuItem1");   // Cd bin
                string file = Path.Combine(d.Dir, "webserver");
                // 10000 bytes of a repeating 0 to 255 pattern, so a shortened, padded or reordered
                // upload fails the byte comparison below.
                File.WriteAllBytes(file, Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray());
                m.Cmd("FTP UPLOAD " + file);
                // The file lands in Root/bin because of the cd bin issued just before.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(d.Root, "bin", "webserver")));
                m.Cmd("FTP LS");
                Assert.Contains("webserver", m.Log);
                m.Cmd("FTP DEL webserver");
                Assert.False(File.Exists(Path.Combine(d.Root, "bin", "webserver")));
                m.Menu("closeConnectionToolStripMenuItem");
                Assert.Equal("FTP: --> Disconnecting.", m.Log.Last());
            }
        }

        [Fact]
        public void TftpServer_ServesOnlyTheSourceFolder()
        {
            using (var m = new Manager())
            {
                // The same fixed temp folder that opening a package fills, so the image is put
                // there directly. Any test that opens a package replaces its contents.
                string src = Path.Combine(Path.GetTempPath(), "FirmwarePackage");
                Directory.CreateDirectory(src);
                // 1300 bytes go out as DATA blocks of 512, 512 and 276 bytes, so the transfer
                // needs three acknowledged blocks and ends on a short one.
                byte[] image = Enumerable.Range(0, 1300).Select(i => (byte)(i * 7)).ToArray();
                File.WriteAllBytes(Path.Combine(src, "APP.IMG"), image);
                // One level above the source folder, which the ../ request below tries to reach.
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "outside.txt"), "secret");
                m.Menu("menStartTFTPServer");
                byte[] missing = null, got = null, refused = null;
                // TftpGet blocks in Receive on its own thread, while the form's handling of
                // transfer events needs the UI thread, whose messages m.Wait pumps.
                var client = new System.Threading.Thread(() =>
                {
                    missing = TftpGet("NOSUCH.IMG");
                    for (int i = 1; i <= 6; i++)   // six transfers in one server session, each counted before the next
                        for (got = TftpGet("APP.IMG"); m.Field<int>("TFTP_UploadedFileCounter") < i; ) System.Threading.Thread.Sleep(10);
                    refused = TftpGet("../outside.txt");
                });
                client.Start();
                // Returns once the client thread has ended; any dialog is cancelled.
                m.Wait(() => !client.IsAlive, Manager.Cancel);
                // Opcode 0,5 is a TFTP ERROR, and 0,1 is error code 1, file not found (RFC 1350).
                // The later transfers prove that the server keeps running after the refusal.
                Assert.Equal(new byte[] { 0, 5, 0, 1 }, missing.Take(4));   // file not found, and the server goes on
                Assert.Equal(image, got);
                // Only the ERROR opcode is checked, not the error code.
                Assert.Equal(5, refused[1]);   // error packet
                Assert.Contains("ERR: TFTP: rejected request for ../outside.txt", m.Log);
                m.Menu("menStopTFTPServer");
                Assert.Null(m.Field<object>("TFTP_Server"));
            }
        }

        /// <summary>A real TFTP read request (octet) to port 69: the file, or the error packet.</summary>
        static byte[] TftpGet(string name)
        {
            // A loopback socket on a free port. The 2 s timeout makes Receive throw a
            // SocketException, so a silent server fails the test instead of hanging it.
            using (var c = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                c.Client.ReceiveTimeout = 2000;
                // RRQ layout: opcode 0,1, the file name, a zero byte, the mode octet, a zero byte.
                byte[] rrq = new byte[] { 0, 1 }.Concat(Encoding.ASCII.GetBytes(name + "\0octet\0")).ToArray();
                // Port 69 is the well-known TFTP port, so the program's server must be bound there
                // and no other process may hold it.
                c.Send(rrq, rrq.Length, new IPEndPoint(IPAddress.Loopback, 69));
                var data = new List<byte>();
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] p = c.Receive(ref from);
                    // An ERROR packet is returned whole, and callers tell it apart from file bytes
                    // by p[1] == 5.
                    if (p[1] == 5) return p;
                    data.AddRange(p.Skip(4));
                    // The ACK echoes the two block-number bytes and goes to from, the port the
                    // DATA came from, not to 69.
                    c.Send(new byte[] { 0, 4, p[2], p[3] }, 4, from);
                    // A packet shorter than 516 bytes (4 header + 512 data) ends the file. For
                    // 1300 bytes the packets are 516, 516 and 280. A file that is a multiple of
                    // 512 bytes ends with a 4-byte packet carrying no data.
                    if (p.Length < 516) return data.ToArray();
                }
            }
        }

        /// <summary>A firmware package: a zip with info.txt, macros, webserver files and images.</summary>
        public static string Package(string dir, params string[] images)
        {
            string content = Path.Combine(dir, "pkg");
            Directory.CreateDirectory(content);
            // Upgrade tests assert TestPkg and the versions 1.0 (CXX) and 2.0 (EXX) on the last
            // wizard page. The E2X and E3X macros set the bootfile the Exx tests expect.
            File.WriteAllText(Path.Combine(content, "info.txt"), "[PackageInfo]\nPackageName=TestPkg\n[CXX]\nFirmwareVersion=1.0\n[EXX]\nFirmwareVersion=2.0\n" +
                "MakroFile=E2XPreDownloadMakro.txt\n[E2X]\nMakroFile=E2XPreDownloadMakro.txt\nUpdateCmd=run update\n[E3X]\nMakroFile=E3XPreDownloadMakro.txt\nUpdateCmd=run update\n");
            File.WriteAllText(Path.Combine(content, "E2XPreDownloadMakro.txt"), "setenv bootfile E20.IMG\nsetenv autostart no\n");
            File.WriteAllText(Path.Combine(content, "E3XPreDownloadMakro.txt"), "setenv bootfile E30.IMG\nsetenv autostart no\n");
            File.WriteAllText(Path.Combine(content, "webserver"), "#!/bin/sh\necho webserver\n");
            File.WriteAllText(Path.Combine(content, "webserver_conf.xml"), "<conf/>\n");
            foreach (string image in images)
                File.WriteAllBytes(Path.Combine(content, image), Enumerable.Range(0, 3000).Select(i => (byte)(i + image.Length)).ToArray());
            string pfp = Path.Combine(dir, "TestPkg.pfp");
            // FastZip zips the top level of content (recurse false, no filter), and the .pfp file
            // is that zip.
            new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(pfp, content, false, null);
            return pfp;
        }

        [Fact]
        public void OpenFirmwarePackage_ExtractsAndReadsInfo()
        {
            // Two packages in separate folders with different images, so the second open can be
            // told apart and its folder checked as InitDir.
            string pfp = Package(Helpers.NewDir(), "APP.IMG"), pfp2 = Package(Helpers.NewDir(), "E20.IMG");
            using (var m = new Manager())
            {
                m.Menu("openFirmwarepackageToolStripMenuItem2", f => Helpers.ChooseFile(f, pfp));
                Assert.Contains("Opening Firmwarepackage: TestPkg - 1.0", m.Log);
                string src = Path.Combine(Path.GetTempPath(), "FirmwarePackage");
                Assert.Contains("TFTP: source path = " + src, m.Log);
                Assert.True(File.Exists(Path.Combine(src, "APP.IMG")));

                m.Menu("openFirmwarepackageToolStripMenuItem2", f => Helpers.ChooseFile(f, pfp2));
                // Opening a package replaces the folder's contents, so the files of an earlier
                // package are no longer served.
                Assert.False(File.Exists(Path.Combine(src, "APP.IMG")));   // only the second package's files are served
                Assert.True(File.Exists(Path.Combine(src, "E20.IMG")));
                string bad = Path.Combine(Helpers.NewDir(), "Bad.pfp");
                File.WriteAllText(bad, "not a zip");
                m.Menu("openFirmwarepackageToolStripMenuItem2", f => Helpers.ChooseFile(f, bad));
                // The error is the second-last line, since one more line is logged after it.
                Assert.StartsWith("ERR: Opening Firmwarepackage: ", m.Log[m.Log.Count - 2]);
                Assert.False(m.Field<bool>("FWP_FirmwarePackageSelected"));
            }
            // OpenSubKey gives null when the program's key is absent, which fails here as a
            // NullReferenceException. The key is per user and outlives the test run.
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(@"Software\Seldelio Fennotor GmbH\C3PLMC"))
                Assert.Equal(Path.GetDirectoryName(pfp2), k.GetValue("InitDir"));   // of the last package opened
        }

        [Fact]
        public void CxxTab_ReadWriteSettings_BootFlag_Crossover_Adapter()
        {
            using (var d = new Devices())
            using (var m = new Manager())
            {
                m.Cmd("CXXCOM");
                m.Click("btnRdSettings");
                // The read values are shown zero-padded to three digits per group in the masked
                // boxes.
                Assert.Equal("192.168.001.010", m.Field<MaskedTextBox>("edtIP").Text);
                Assert.Equal("255.255.255.000", m.Field<MaskedTextBox>("edtNetMask").Text);
                Assert.Equal("Mac ID o860.1: 00:11:22:33:44:55", m.Field<Label>("lblMacId").Text);

                m.Menu("selectNetAdapterForFirmwareDownloadToolStripMenuItem", PickAdapter);
                Assert.Equal("127.000.000.002", m.Field<MaskedTextBox>("edtIP").Text);
                Assert.Equal("127.000.000.001", m.Field<MaskedTextBox>("edtServerIp").Text);
                Assert.True(m.Field<CheckBox>("chkConnectedViaCrossover").Checked);
                // Crossover disables the hostname. Unchecking it restores the text hostname and
                // enables DNS.
                Assert.False(m.Field<TextBox>("edtHostname").Enabled);
                m.Field<CheckBox>("chkConnectedViaCrossover").Checked = false;
                Assert.Equal("hostname", m.Field<TextBox>("edtHostname").Text);
                Assert.True(m.Field<MaskedTextBox>("edtDnsIp").Enabled);

                m.Field<TextBox>("edtHostname").Text = "press12";
                m.Click("btnWrSettings");
                // 127 × 2^24 + 2 = 2130706434. It is positive because the first group is below
                // 128, unlike the 192.168 values in Terminal_Commands.
                Assert.Contains("rx o860,3=2130706434", d.Cxx.Output);   // 127.0.0.2
                Assert.Contains("rx o860,7=2130706433", d.Cxx.Output);   // server 127.0.0.1
                Assert.Contains("rx o20,11=-1", d.Cxx.Output);

                m.Menu("resetBootFlagToolStripMenuItem");
                Assert.Contains("rx o60,1=0", d.Cxx.Output);
                // Clearing the box before the read shows that press12 comes back from the device,
                // not from the form.
                m.Field<TextBox>("edtHostname").Text = "";
                m.Click("btnRdSettings");
                Assert.Equal("press12", m.Field<TextBox>("edtHostname").Text);
            }
            using (var d = new Devices(CxxObjects.Replace("60.1=1", "60.9=1")))   // O60.1 unknown: the device answers !FF01
            using (var m = new Manager())
            {
                m.Cmd("CXXCOM");
                m.Click("btnRdSettings");
                // The boot-flag read fails, yet the other settings are still read and shown.
                Assert.Contains("ERR: reading Bootflag (2): !FF01", m.Log);
                Assert.Equal("192.168.001.010", m.Field<MaskedTextBox>("edtIP").Text);
            }
        }

        [Fact]
        public void ExxTab_ReadWriteSettings_Crossover_Adapter()
        {
            using (var d = new Devices())
            using (var m = new Manager())
            {
                m.Cmd("EXXCOM");
                m.Click("btnRdE20");
                Assert.Equal("192.168.001.030", m.Field<MaskedTextBox>("edtIPE20").Text);
                Assert.Equal("exx", m.Field<TextBox>("edtHostnameE20").Text);
                m.Menu("selectNetAdapterForFirmwareDownloadToolStripMenuItem1", PickAdapter);
                Assert.Equal("127.000.000.002", m.Field<MaskedTextBox>("edtIPE20").Text);
                // The Exx DNS box is disabled by the adapter choice, while the Cxx tab's DNS box
                // stays enabled.
                Assert.False(m.Field<MaskedTextBox>("edtDnsE20").Enabled);
                Assert.True(m.Field<MaskedTextBox>("edtDnsIp").Enabled);
                m.Click("btnWrE20");
                // The Exx process writes its saved environment back to this file. The hostname is
                // the one the program fills in for the adapter case.
                string env = File.ReadAllText(Path.Combine(d.Dir, "EXX.TXT"));
                Assert.Contains("ipaddr=127.0.0.2", env);
                Assert.Contains("serverip=127.0.0.1", env);
                Assert.Contains("hostname=C3PowerPLmC-E20", env);
            }
        }

        [Fact]
        public void Log_CopyRightClickAndSaveOnClose()
        {
            // The log's name has whole seconds, so it may write again an earlier test's log.
            var before = Directory.GetFiles(Path.GetTempPath(), "*PowerPLmC_LOG*").ToDictionary(f => f, File.GetLastWriteTimeUtc);
            using (var m = new Manager(1))   // an upgrade hides the terminal strip and panel
            {
                var visible = new List<bool>();
                m.Wait(() => m.Closed, f =>
                {
                    // Three right clicks on the log. The strip stays hidden before each one, and
                    // afterwards the manual panel is visible: the recorded list is three false
                    // values and then true.
                    var right = new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0);
                    for (int i = 0; i < 3; i++)
                    {
                        visible.Add(m.Field<ToolStrip>("tsMANUAL").Visible);
                        Manager.Invoke(m.Field<ListBox>("lbxLog"), "OnMouseDown", right);
                    }
                    visible.Add(m.Field<Panel>("pnlManual").Visible);
                    Manager.Cancel(f);
                });
                Assert.Equal(new[] { false, false, false, true }, visible);
            }
            using (var m = new Manager())
            {
                m.Menu("tbtnCopyClipboard");
                Assert.Contains("C3PLmC Manager 2 V2.0.0.0", Clipboard.GetText());
                m.Cmd("CLS");
                // After CLS there is no log text to copy, and Clipboard.GetText gives "" for an
                // empty clipboard.
                m.Menu("tbtnCopyClipboard");   // an empty log empties the clipboard
                Assert.Equal("", Clipboard.GetText());
                for (int i = 0; i < 12; i++) m.Cmd("C3IP");
            }
            // Over both runs, exactly one log file is new or has a changed write time.
            Assert.Single(Directory.GetFiles(Path.GetTempPath(), "*PowerPLmC_LOG*").Where(f => !before.ContainsKey(f) || before[f] != File.GetLastWriteTimeUtc(f)));
        }

        // The program takes only addresses whose first two groups are 2 or more; .ci/run adds this
        // loopback address as adapter lo:fw, and the device answers at the next address.
        const string Adapter = "127.2.2.1", DeviceIP = "127.2.2.2";

        /// <summary>
        /// Runs an upgrade from the run-mode dialog to its end: the wizard pages are confirmed, the
        /// package chosen, the adapter lo picked, the device switched when the hint says so.
        /// Returns the wizard pages seen.
        /// </summary>
        static List<string> Upgrade(Devices d, Manager m, Helpers.Proc device, string pfp, string adapter = Adapter)
        {
            // Shared by every poll of this upgrade, so each power state is sent once even while a
            // hint stays open.
            var switched = new HashSet<string>();
            var pages = new List<string>();
            m.Wait(() =>
            {
                // Only a visible hint counts, so a hint of an earlier run still in OpenForms is
                // ignored.
                var hint = Application.OpenForms.OfType<frmUserHint>().FirstOrDefault(h => h.Visible);   // not one of an earlier run
                if (hint != null) d.Power(device, hint.lbl.Text, switched);
                return m.Closed;
            }, f =>
            {
                var page = f as frmUpgradeWizard;
                if (page != null)
                {
                    // Pages are recorded as "title|label", the form the assertions match.
                    pages.Add(page.Text + "|" + page.lblTxt.Text);
                    if (page.lblTxt.Text.Contains("PowerOFF the PowerPLmC"))   // the user switches the device off and on
                        foreach (string state in new[] { "off", "on" }) device.P.StandardInput.WriteLine("power " + state);
                    // Only the last page, the one saying Update Successful, is cancelled, which
                    // ends the wizard and closes the program; Wait then stops.
                    f.DialogResult = page.lblTxt.Text.Contains("Update Successful") ? DialogResult.Cancel : DialogResult.OK;
                }
                else if (f is dlgSelectNetAdapter) PickAdapter(f, adapter);
                else if (f.Text.Contains("firmware package")) Helpers.ChooseFile(f, pfp);
                else if (!(f is frmUserHint)) f.DialogResult = DialogResult.No;
            }, 120000);
            return pages;
        }

        [Fact]
        public void CxxUpgrade_C2x_PowerCycle_TftpFtpTelnet()
        {
            string pfp = Package(Helpers.NewDir(), "C20A.IMG", "C20B.IMG");
            // The boot flag starts at 0, so the upgrade's write o60,1=1 shows in the output. The
            // network side is at DeviceIP, next to Adapter.
            using (var d = new Devices(CxxObjects.Replace("60.1=1", "60.1=0"), "C20A.IMG,C20B.IMG", DeviceIP))
            using (var m = new Manager(0))
            {
                var pages = Upgrade(d, m, d.Cxx, pfp);
                Assert.StartsWith("STEP 1 Cxx PowerPLmC firmware upgrade|Please select firmware package", pages[0]);
                // The last page counts the two images sent.
                Assert.Equal("STEP 8 Cxx PowerPLmC firmware upgrade [TestPkg]|Update Successful\r\r Updated firmware files: 2\r\rTestPkg\r1.0", pages.Last());
                Assert.True(m.Closed);
                string dev = d.Cxx.Output;
                foreach (string line in new[] { "rx o60,1=1", "power off", "power on", "tftp C20A.IMG 3000 bytes", "tftp C20B.IMG 3000 bytes", "boot flag cleared",
                                                "ftp STOR webserver", "ftp STOR webserver_conf.xml", "telnet cd bin", "telnet chmod 740 webserver", "telnet reboot" })
                    Assert.Contains(line, dev);
                Assert.True(File.Exists(Path.Combine(d.Root, "bin", "webserver")));
                Assert.True(File.Exists(Path.Combine(d.Root, "etc", "webserver_conf.xml")));
                Assert.Contains(Clipboard.GetText().Split('\r'), l => l.StartsWith("C2x Firmware download finished"));   // the log, copied at the end
            }
        }

        [Fact]
        public void CxxUpgrade_C1x_FromCommandLine_EndsWithoutFtp()
        {
            string pfp = Package(Helpers.NewDir(), "APP.IMG");
            using (var d = new Devices(CxxObjects.Replace("60.1=1", "60.1=0"), "APP.IMG", DeviceIP))
            using (var m = new Manager(0, null, "CFU"))   // any argument: the Cxx upgrade without the run-mode dialog
            {
                var pages = Upgrade(d, m, d.Cxx, pfp);
                Assert.Empty(m.Dialogs);
                Assert.EndsWith("Updated firmware files: 1\r\rTestPkg\rSMX Update", pages.Last());
                Assert.Contains("tftp APP.IMG 3000 bytes", d.Cxx.Output);
                // A C1x upgrade never logs in over FTP.
                Assert.DoesNotContain("ftp USER", d.Cxx.Output);
                Assert.Contains(Clipboard.GetText().Split('\r'), l => l.StartsWith("C1x Firmware download finished"));
            }
        }

        [Theory]
        [InlineData(2, "E30.IMG")]   // FWP_EXX_SERVICE, [E3X]: PPCBOOT, power cycle, webserver over FTP and telnet
        [InlineData(1, "E20.IMG")]   // FWP_EXX_CMD, [E2X]: an E20 image ends the upgrade at PPCBOOT
        public void ExxUpgrade_MacroUpdatePpcbootWebserver(int mode, string image)
        {
            string pfp = Package(Helpers.NewDir(), "E20.IMG", "E30.IMG");
            using (var d = new Devices(exxOnNet: true))
            using (var m = new Manager(mode))
            {
                var pages = Upgrade(d, m, d.Exx, pfp, "127.0.0.1");
                string dev = d.Exx.Output, env = File.ReadAllText(Path.Combine(d.Dir, "EXX.TXT"));
                Assert.Contains("ipaddr=127.0.0.2", env);   // settings written and saved
                Assert.Contains("rx setenv bootfile " + image, dev);   // the package's macro
                Assert.Contains("rx run update", dev);
                Assert.Contains("tftp " + image + " 3000 bytes", dev);
                // An E20 image ends the upgrade after the TFTP step, with no FTP login.
                if (image == "E20.IMG")
                {
                    Assert.StartsWith("|E20 Update Successful\rPlease reset switches to 00\r\r Updated firmware files: 1", pages.Last());
                    Assert.DoesNotContain("ftp USER", dev);
                    return;
                }
                foreach (string line in new[] { "tx WEBSERVER: NOT FOUND", "ftp STOR webserver", "ftp STOR webserver_conf.xml", "telnet chmod 740 webserver", "telnet reboot", "tx Starting WEB SERVER ... done" })
                    Assert.Contains(line, dev);
                Assert.Contains(m.Log, l => l.StartsWith(">PPCBOOT"));
                Assert.StartsWith("STEP 12 Exx PowerPLmC firmware upgrade [TestPkg]|Update Successful\r\r Updated firmware files: 1\r\rTestPkg\r2.0", pages.Last());
                Assert.True(m.Closed);
            }
        }

        [Fact]
        public void CxxUpgrade_StopsOnSettingsError_ClosesWithoutDevice()
        {
            string pfp = Package(Helpers.NewDir(), "APP.IMG");
            // With object 9.1 changed, the program reports the device as not configured and stops
            // before writing settings.
            using (var d = new Devices(CxxObjects.Replace("9.1=20240101", "9.1=19990101"), "APP.IMG", DeviceIP))
            using (var m = new Manager(0))
            {
                var seen = new List<string>();
                // Stops at the error dialog, not at close, and seen records the title of each
                // dialog answered.
                m.Wait(() => seen.Any(t => t.StartsWith("ERROR Writing Cxx settings|")), f =>
                {
                    seen.Add(f.Text + "|");
                    if (f is dlgSelectNetAdapter) PickAdapter(f, Adapter);
                    else if (f.Text.Contains("firmware package")) Helpers.ChooseFile(f, pfp);
                    else f.DialogResult = DialogResult.OK;
                });
                Assert.Contains(m.Log, l => l.EndsWith(" C3Cxx not configured !"));
                Assert.False(m.Closed);
                // No o860,3 was sent, so no settings were written.
                Assert.DoesNotContain("rx o860,3", d.Cxx.Output);
                Assert.True(m.Field<Panel>("pnlManual").Visible);   // the terminal is back
            }
            using (var d = new Devices())
            using (var m = new Manager(0))
            {
                // The Cxx process is ended before Wait pumps the wizard's steps, so nothing
                // answers on COM1.
                d.Cxx.Dispose();   // nothing answers on COM1
                var seen = m.Wait(() => m.Closed, f =>
                {
                    if (f.Text.Contains("firmware package")) Helpers.ChooseFile(f, pfp);
                    else f.DialogResult = f is dlgSelectComPort ? DialogResult.Cancel : DialogResult.OK;
                });
                Assert.Contains("Select Comport with connected C3 Cxx PowerPLmC|", seen);
            }
        }

        [Fact]
        public void ExxNetTool_ReadRefreshWrite_CancelEnds()
        {
            using (var d = new Devices())
            using (var m = new Manager(5))
            {
                dlgChangeExxNetParams dlg = null;
                // Polls until the dialog exists and shows the gateway read from the device, so
                // reading has finished before the fields are edited.
                m.Wait(() => (dlg = Application.OpenForms.OfType<dlgChangeExxNetParams>().FirstOrDefault()) != null && dlg.edtGatewayE2xx.Text == "192.168.001.003",
                    f => { if (f is frmUpgradeWizard) f.DialogResult = DialogResult.OK; });
                Assert.Equal("exx", dlg.edtHostnameExx.Text);
                Assert.Equal("192.168.001.030", dlg.edtIPExx.Text);
                dlg.edtIPExx.Text = "192.168.001.099";
                // Refresh reads again from the device, which drops the unsaved 099 edit.
                dlg.btnRefresh.PerformClick();
                Assert.Equal("192.168.001.030", dlg.edtIPExx.Text);
                dlg.edtIPExx.Text = "192.168.001.044";
                dlg.edtHostnameExx.Text = "plant7";
                dlg.edtDnsExx.Text = "192.168.001.055";
                // Writing saves, closes the port and hides the dialog.
                dlg.btnWrite.PerformClick();
                Assert.False(m.PortOpen);
                Assert.False(dlg.Visible);
                string env = File.ReadAllText(Path.Combine(d.Dir, "EXX.TXT"));
                Assert.Contains("ipaddr=192.168.1.44", env);
                Assert.Contains("hostname=plant7", env);
                Assert.Contains("dnsip=192.168.1.55", env);
            }
            using (var d = new Devices())
            using (var m = new Manager(5))
            {
                dlgChangeExxNetParams dlg = null;
                m.Wait(() => (dlg = Application.OpenForms.OfType<dlgChangeExxNetParams>().FirstOrDefault()) != null,
                    f => { if (f is frmUpgradeWizard) f.DialogResult = DialogResult.OK; });
                Helpers.WithDialogs(() => dlg.btnCancel.PerformClick(), f => f.DialogResult = DialogResult.No, m.Form);   // no log viewer
                Assert.True(m.Closed);
            }
        }

        [Fact]
        public void SerialListener_LogsUnsolicitedLines()
        {
            string pfp = Package(Helpers.NewDir(), "E20.IMG");
            using (var d = new Devices())
            using (var m = new Manager())
            {
                // Opening the package puts E20.IMG in the folder the TFTP server serves.
                m.Menu("openFirmwarepackageToolStripMenuItem2", f => Helpers.ChooseFile(f, pfp));
                m.Menu("menStartTFTPServer");
                m.Cmd("EXXCOM");
                m.Cmd("COM setenv bootfile E20.IMG");
                m.Cmd("COM setenv serverip 127.0.0.1");
                m.Cmd("COM run update");   // the device loads the image, then reports on its own
                // The flash message comes from the device without a command, so only the serial
                // listener can log it; the wait gives up after 10 s.
                m.Wait(() => m.Log.Contains(">PPCBOOT: E20.IMG written to flash"), Manager.Cancel, 10000);
                Assert.Contains("tftp E20.IMG 3000 bytes", d.Exx.Output);
                m.Menu("menStopTFTPServer");
            }
        }
    }
}
