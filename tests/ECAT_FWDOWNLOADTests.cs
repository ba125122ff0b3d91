/*
 * Runs the firmware download program against Device.exe, which listens on a loopback port that the
 * SERIALPORTS variable maps to COM1. Setup builds a temp folder holding the device's object list,
 * with the type code swapped in, and an optional random firmware file. Download runs the exe as
 * its own process and returns the exit code, the log and the device's trace, and ShowAndClose
 * creates mainForm in this process and pumps until a condition holds before closing it. Tests
 * compare the received file, the block trace and the log lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ECAT_FWDOWNLOAD;
using Xunit;

namespace Suite.Tests
{
    /// <summary>Part 002: ECAT_FWDOWNLOAD.exe against the device stand-in.</summary>
    public class ECAT_FWDOWNLOADTests
    {
        /// <summary>
        /// Setup replaces I31 in the object list with whichever of the two is passed, so passing
        /// I20 gives a device that is not identified as EtherCAT.
        /// </summary>
        const string I31 = "I31T30M00", I20 = "I20T20M00";

        static string Setup(string type13, string firmware, int size)
        {
            string dir = Helpers.NewDir();
            File.WriteAllText(Path.Combine(dir, "OBJ.TXT"), File.ReadAllText(Path.Combine(Helpers.BinDir, "Device-drive.txt")).Replace(I31, type13));
            var data = new byte[size];
            // Seeding Random with the size makes the firmware contents repeatable for each size.
            new Random(size).NextBytes(data);
            // A null name leaves the folder without a firmware file.
            if (firmware != null) File.WriteAllBytes(Path.Combine(dir, firmware), data);
            return dir;
        }

        /// <summary>Runs the exe to its end; returns the exit code, the log file and the device's output.</summary>
        static int Download(string dir, string firmware, string deviceOptions, out string log, out string device)
        {
            Dictionary<string, string> env;
            // The device is started first and has printed "listening" before the exe opens COM1;
            // env carries the SERIALPORTS mapping into the exe's process.
            using (var dev = Helpers.StartDevice(dir, out env, "--objects OBJ.TXT --out RX.BIN " + deviceOptions))
            using (var prog = new Helpers.Proc("ECAT_FWDOWNLOAD.exe", "COM=1 FIRMWARE=" + firmware + " LOGFILE=LOG.TXT", dir, env))
            {
                // Exit waits up to 60 seconds and fails the test otherwise; the log and device
                // trace are read only after the exit.
                int rc = prog.Exit(60000);
                log = File.ReadAllText(Path.Combine(dir, "LOG.TXT"));
                device = dev.Output;
                return rc;
            }
        }

        /// <summary>Starts mainForm in this process as Program does, waits until the condition holds and
        /// closes it as a user does: the log, the exit code and the device's output (null: no device).</summary>
        static string ShowAndClose(string dir, string firmware, string deviceOptions, out int exitCode, out string device, Func<bool> until = null)
        {
            // Without device options no device runs and env stays null, so SERIALPORTS is set
            // empty, which removes the variable, and COM1 cannot be opened.
            Dictionary<string, string> env = null;
            var dev = deviceOptions != null ? Helpers.StartDevice(dir, out env, "--objects OBJ.TXT " + deviceOptions) : null;
            string cwd = Environment.CurrentDirectory;
            // Environment.ExitCode is shared by the whole test process; the form sets it on
            // failure, so it is cleared before and read and reset in finally.
            Environment.ExitCode = 0;
            try
            {
                Environment.SetEnvironmentVariable("SERIALPORTS", env == null ? "" : env["SERIALPORTS"]);
                // The program opens the firmware, the object list and the log by relative names,
                // so the current directory is switched to the test folder and restored in finally.
                Environment.CurrentDirectory = dir;
                using (var form = new mainForm(new[] { "COM=1", "FIRMWARE=" + firmware, "LOGFILE=LOG.TXT" }))
                {
                    form.Show();
                    if (until != null) Helpers.Pump(until, 30000);
                    // Closing the form as a user would is what writes the log file read next.
                    form.Close();
                }
                return File.ReadAllText(Path.Combine(dir, "LOG.TXT"));
            }
            finally
            {
                exitCode = Environment.ExitCode;
                Environment.ExitCode = 0;
                Environment.CurrentDirectory = cwd;
                device = dev == null ? null : dev.Output;
                if (dev != null) dev.Dispose();
            }
        }

        [Fact]
        public void CommandLine_IdentifiesEtherCATDevice()
        {
            string log = ShowAndClose(Setup(I31, "FW.NII", 10), "FW.NII", "", out _, out _);
            Assert.Contains("Velvemex - DL Mode", log);
            Assert.Contains("Open Port: COM1 ADR 0", log);
            Assert.Contains("C3 Device = C3S025V2F12I31T30M00 <I31 EtherCAT>", log);
            Assert.Contains("Old Fieldbus firmware = V1.0.0 2020-01-01", log);
            Assert.Contains("IFM-SerialNo = 12345678", log);
            Assert.DoesNotContain("ERROR", log);
        }

        [Fact]
        public void DeviceWithoutI31_IsRefused()
        {
            string log = ShowAndClose(Setup(I20, "FW.NII", 10), "FW.NII", "", out _, out _);
            Assert.Contains("<I20 Profibus DP 12mb>", log);
            Assert.Contains("ERROR: No ETHERCAT device found", log);
        }

        [Theory]
        [InlineData(1000)]   // multiple of 200: the fifth block is the last one
        [InlineData(1001)]
        public void EtherCATDownload_SendsTheWholeFile(int size)
        {
            string dir = Setup(I31, "FW.NII", size), log, device;
            Assert.Equal(0, Download(dir, "FW.NII", "", out log, out device));
            Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "FW.NII")), File.ReadAllBytes(Path.Combine(dir, "RX.BIN")));
            Assert.Contains("rx init size=" + size + " name=FW.NII", device);
            Assert.Contains("rx check", device);
            Assert.Equal(1, Regex.Matches(device, " last").Count);
            // The last block starts at the last multiple of 200 below size: 1001 gives offset 1000
            // with length 1, and 1000 gives offset 800 with length 200.
            Assert.Contains("offset=" + (size - 1) / 200 * 200 + " len=" + (size - (size - 1) / 200 * 200) + " last", device);
            Assert.Contains("Download succesfully finished", log);
        }

        [Fact]
        public void ProfinetModeDownload_SendsBlocksOf220()
        {
            string dir = Setup(I31, "FW.BIN", 1000), log, device;
            Assert.Equal(0, Download(dir, "FW.BIN", "", out log, out device));
            Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "FW.BIN")), File.ReadAllBytes(Path.Combine(dir, "RX.BIN")));
            Assert.Contains("Profinet - DL Mode", log);
            // A .BIN file is sent in blocks of 220: 1000 bytes make four full blocks (880) and one
            // of 120.
            Assert.Equal(4, Regex.Matches(device, "rx block len=220").Count);
            Assert.Contains("rx block len=120", device);
            Assert.Matches("Download succesfully finished: 00:00:", log);
        }

        [Fact]
        public void FlashProgramming_WaitsWhileDeviceAnswersFF23()
        {
            string dir = Setup(I31, "FW.NII", 300), log, device;
            // With --ff23 3 the device answers FF23 three times, so the end command is sent four
            // times before programming completes.
            Assert.Equal(0, Download(dir, "FW.NII", "--ff23 3", out log, out device));
            Assert.Equal(4, Regex.Matches(device, "rx end").Count);
            Assert.Contains("Download succesfully finished", log);
        }

        [Fact]
        public void NakOnStart_HaltsWithExitCode1()
        {
            string device;
            int rc;
            // The form is kept open until it sets a nonzero exit code; after the refused start no
            // init command reaches the device.
            string log = ShowAndClose(Setup(I31, "FW.NII", 300), "FW.NII", "--nak-start", out rc, out device, () => Environment.ExitCode != 0);
            Assert.Equal(1, rc);
            Assert.Contains("NAK: FF24 down/upload not activated", log);
            Assert.Contains("ERROR: Download new firmware failed", log);
            Assert.DoesNotContain("rx init", device);

            string dir = Setup(I31, "FW.BIN", 300);   // Profinet: the start command is tried twice
            log = ShowAndClose(dir, "FW.BIN", "--nak-start", out rc, out device, () => Environment.ExitCode != 0);
            Assert.Equal(1, rc);
            Assert.Contains("ERROR: Download failed", log);
            File.WriteAllBytes(Path.Combine(dir, "FW.BIN"), new byte[300]);   // the firmware file is closed again
        }

        [Fact]
        public void OtherNakAtEnd_EndsWithExitCode2()
        {
            string dir = Setup(I31, "FW.BIN", 300), log, device;
            // A NAK at the end gives exit code 2, distinct from the 1 of a refused start.
            Assert.Equal(2, Download(dir, "FW.BIN", "--nak-end", out log, out device));
            Assert.Contains("ERROR: Programming failed", log);
        }

        [Fact]
        public void Close_WritesLogAndClipboard_AndShowsStartErrors()
        {
            string dir = Setup(I31, "FW.TXT", 10);
            // No device runs here; the missing file is logged, and the log is also put on the
            // clipboard.
            string log = ShowAndClose(dir, "MISSING.NII", null, out _, out _);
            Assert.Contains("Firmware file:  MISSING.NII", log);
            Assert.Contains("ERROR: Firmware file not found", log);
            Assert.Contains("Firmware file:  MISSING.NII", Clipboard.GetText());

            // A .TXT firmware is refused by its extension, and a .NII file without a device fails
            // at opening COM1.
            Assert.Contains("ERROR: Wrong firmware file extension", ShowAndClose(dir, "FW.TXT", null, out _, out _));
            File.WriteAllBytes(Path.Combine(dir, "FW.NII"), new byte[10]);
            Assert.Contains("ERROR: Could not open com port 1", ShowAndClose(dir, "FW.NII", null, out _, out _));
        }
    }
}
