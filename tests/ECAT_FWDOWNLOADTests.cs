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
        const string I31 = "I31T30M00", I20 = "I20T20M00";

        static string Setup(string type13, string firmware, int size)
        {
            string dir = Helpers.NewDir();
            File.WriteAllText(Path.Combine(dir, "OBJ.TXT"),
                "1.2=C3S025V2F12\n1.3=" + type13 + "\n1.8=V1.0.0\n1.9=2020-01-01\n5.1=IFM-E\n5.2=1234\n5.3=5678\n5.4=2019\n");
            var data = new byte[size];
            new Random(size).NextBytes(data);
            if (firmware != null) File.WriteAllBytes(Path.Combine(dir, firmware), data);
            return dir;
        }

        /// <summary>Runs the exe to its end; returns the exit code, the log file and the device's output.</summary>
        static int Download(string dir, string firmware, string deviceOptions, out string log, out string device)
        {
            Dictionary<string, string> env;
            using (var dev = Helpers.StartDevice(dir, out env, "--objects OBJ.TXT --out RX.BIN " + deviceOptions))
            using (var prog = new Helpers.Proc("ECAT_FWDOWNLOAD.exe", "COM=1 FIRMWARE=" + firmware + " LOGFILE=LOG.TXT", dir, env))
            {
                int rc = prog.Exit(60000);
                log = File.ReadAllText(Path.Combine(dir, "LOG.TXT"));
                device = dev.Output;
                return rc;
            }
        }

        /// <summary>Starts mainForm in this process as Program does, then closes it: the early jobs and the log.</summary>
        static string ShowAndClose(string dir, string firmware, bool withDevice)
        {
            Dictionary<string, string> env = null;
            var dev = withDevice ? Helpers.StartDevice(dir, out env, "--objects OBJ.TXT") : null;
            string cwd = Environment.CurrentDirectory;
            try
            {
                Environment.SetEnvironmentVariable("SERIALPORTS", env == null ? "" : env["SERIALPORTS"]);
                Environment.CurrentDirectory = dir;
                using (var form = new mainForm(new[] { "COM=1", "FIRMWARE=" + firmware, "LOGFILE=LOG.TXT" }))
                {
                    form.Show();
                    form.Close();
                }
                return File.ReadAllText(Path.Combine(dir, "LOG.TXT"));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                if (dev != null) dev.Dispose();
            }
        }

        [Fact]
        public void CommandLine_IdentifiesEtherCATDevice()
        {
            string log = ShowAndClose(Setup(I31, "FW.NII", 10), "FW.NII", true);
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
            string log = ShowAndClose(Setup(I20, "FW.NII", 10), "FW.NII", true);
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
            Assert.Equal(4, Regex.Matches(device, "rx block len=220").Count);
            Assert.Contains("rx block len=120", device);
            Assert.Matches("Download succesfully finished: 00:00:", log);
        }

        [Fact]
        public void FlashProgramming_WaitsWhileDeviceAnswersFF23()
        {
            string dir = Setup(I31, "FW.NII", 300), log, device;
            Assert.Equal(0, Download(dir, "FW.NII", "--ff23 3", out log, out device));
            Assert.Equal(4, Regex.Matches(device, "rx end").Count);
            Assert.Contains("Download succesfully finished", log);
        }

        [Fact]
        public void NakOnStart_EndsWithExitCode1()
        {
            string dir = Setup(I31, "FW.NII", 300), log, device;
            Assert.Equal(1, Download(dir, "FW.NII", "--nak-start", out log, out device));
            Assert.Contains("NAK: FF24 down/upload not activated", log);
            Assert.Contains("ERROR: Download new firmware failed", log);
            Assert.DoesNotContain("rx init", device);
        }

        [Fact]
        public void OtherNakAtEnd_EndsWithExitCode2()
        {
            string dir = Setup(I31, "FW.BIN", 300), log, device;
            Assert.Equal(2, Download(dir, "FW.BIN", "--nak-end", out log, out device));
            Assert.Contains("ERROR: Programming failed", log);
        }

        [Fact]
        public void Close_WritesLogAndClipboard_AndShowsStartErrors()
        {
            string dir = Setup(I31, "FW.TXT", 10);
            string log = ShowAndClose(dir, "MISSING.NII", false);
            Assert.Contains("Firmware file:  MISSING.NII", log);
            Assert.Contains("ERROR: Firmware file not found", log);
            Assert.Contains("Firmware file:  MISSING.NII", Clipboard.GetText());

            Assert.Contains("ERROR: Wrong firmware file extension", ShowAndClose(dir, "FW.TXT", false));
            File.WriteAllBytes(Path.Combine(dir, "FW.NII"), new byte[10]);
            Assert.Contains("ERROR: Could not open com port 1", ShowAndClose(dir, "FW.NII", false));
        }
    }
}
