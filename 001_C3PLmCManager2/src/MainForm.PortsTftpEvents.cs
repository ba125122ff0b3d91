/*
 * Drives the serial, network and TFTP side of the upgrade tool. One shared SerialPort, sport, is
 * reconfigured for either device family: Cxx at 115200 baud or Exx at 19200 baud. Ports are probed
 * automatically, and a manual list is the fallback. Serial text that arrives is checked against
 * the Exx upgrade states, and a matching text schedules the next state on the shared upgradetimer.
 * A built-in TFTP server serves files from TFTP_Sourcepath, records each requested path in order
 * and reports progress on the status strip. IP string helpers feed adapter selection, which
 * derives the device address from the PC's address. The remaining members are menu and button
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace C3PLmC_Manager2
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set by FWP_SelectAndOpenFirmwarePackage; while true, file dialogs start in the extracted
        /// package folder.
        /// </summary>
        bool FWP_FirmwarePackageSelected = false;

        /// <summary>
        /// Sniffed Antworten auf eventuell bestehende upgrade-states
        /// </summary>
        /// <param name="receivedanswer"></param>
        void FWP_Sniffer(String receivedanswer)
        {
            //exx upgrade state machine
            if (FWP_UpgradeMode == FWP_UPGRADEMODE.ExxPowerPLmC)
            {
                //ppcBoot mitbekommen
                if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S06_Wait_PPCBOOT)
                {
                    // Matching ignores case. A match does not switch state at once: it arms
                    // upgradetimer to enter the event state after 2000 ms. Each check runs only in
                    // its own waiting state, so one answer can advance at most the current state.
                    if (receivedanswer.ToUpper().Contains("PPCBOOT"))
                        FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S07_PPCBOOT_EVENT, 2000);
                }
                //webserver not found mitbekommen
                if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S08_Wait_REBOOT_WebServerNotFound)
                {
                    // Only the exact phrase "WEBSERVER: NOT FOUND" counts here. The later state at
                    // S11 looks for "WEB SERVER" with a space.
                    if (receivedanswer.ToUpper().Contains("WEBSERVER: NOT FOUND"))
                        FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S09_WEBSERVER_EVENT, 2000);
                }
                //webserver starting mitbekommen
                if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S11_Wait_REBOOT_STARTINGWEBSERVER )
                {
                    if (receivedanswer.ToUpper().Contains("WEB SERVER"))
                        FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S12_WEBSERVER_STARTED_EVENT, 2000);
                }
            }
        }
        
        /// <summary>
        /// Powerpimac: heruntergeladenes Bootscript ausführen
        /// </summary>
        /// <param name="filepath"></param>
        private bool RS232_PlayPowerPLmcMacroFile(String filepath)
        {
            // A missing file returns false without writing to the log.
            if (!File.Exists(filepath))
                return false;

            GUI_LOG_AddString("Play file: " + filepath);
            StreamReader f = new StreamReader(filepath);
            string nextline;
            while ((nextline = f.ReadLine()) != null)
            {
                // Lines of two characters or fewer, including empty ones, are skipped. Each sent
                // line is followed by a 500 ms pause, so a 20-line macro blocks the calling thread
                // for at least 10 s.
                if (nextline.Length > 2)
                {
                    RS232_SendPowerPLmCCommand(nextline);
                    System.Threading.Thread.Sleep(500);
                }
            }
            f.Close();
            return true;
        }

        bool RS232_IsPowerPLmCxx(string s)
        {
            // The text must contain "C3S" and one of C10, C13, C20 or C23 anywhere, ignoring case;
            // for example "c3s063v2c20" gives true.
            if (s.ToUpper().Contains("C3S") ){
                if (s.ToUpper().Contains("C10"))
                    return true;
                if (s.ToUpper().Contains("C13"))
                    return true;
                if (s.ToUpper().Contains("C20"))
                    return true;
                if (s.ToUpper().Contains("C23"))
                    return true;
            }
            return false;
        }

        bool RS232_IsPowerPLmCxx()
        {
            string resultstring;

            // Object 1.1 is only logged. Objects 1.2 and 1.3 are concatenated and tested, and any
            // failed read returns false at once.
            if (!RS232_RdObject(1, 1, out resultstring, RS232_DefaultTimeoutValue))
                return false;

            GUI_LOG_AddString("Identified C3: " + resultstring);
            string complete;

            if (!RS232_RdObject(1, 2, out resultstring, RS232_DefaultTimeoutValue))
                return false;
            complete = resultstring;
            if (!RS232_RdObject(1, 3, out resultstring, RS232_DefaultTimeoutValue))
                return false;

            complete += resultstring;
            GUI_LOG_AddString("Identified C3: " + complete);
            if (RS232_IsPowerPLmCxx(complete))
            {
                GUI_LOG_AddString("Found " + complete + " = " + sport.PortName);
                return true;
            }
            else return false;
        }

        bool RS232_SelectComPortForCompax3()
        {
            dlgSelectComPort f = new dlgSelectComPort();

            f.Text = "Select Comport with connected C3 Cxx PowerPLmC";
            f.btnCancel.Text = "cancel";
            f.btnOK.Text = "select and close";
            f.btnOK.Enabled = false;
            // Ports are probed in the order GetPortNames returns them, and the first one
            // identified as Cxx wins.
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            String autofindportname = "";
            f.listBox1.Items.Clear();

            foreach (String s in ports)
            {
                    // Each probe reconfigures the shared sport with Cxx settings; a port that
                    // cannot be opened is logged and skipped.
                    if (sport.IsOpen)
                        sport.Close();
                    RS232_InitPortParams(false, s);
                    try
                    {
                        sport.Open();
                    }
                    catch
                    {
                        GUI_LOG_AddErrString("Cant open port " + s);
                        continue;
                    }

                    GUI_LOG_AddString("Searching C3.. " + sport.PortName);
                    if (sport.IsOpen)
                    {
                        if (RS232_IsPowerPLmCxx())
                        {
                            autofindportname = sport.PortName;
                            // The found port is closed here; RS232_SelectComPortForCompax3(string)
                            // reopens it through RS232_OpenComport.
                            sport.Close();
                            break;
                        }
                        sport.Close();
                    }
            }
            // Autodetection counts only if the found name contains "COM"; otherwise the user
            // chooses from the full port list.
            if (autofindportname.Contains("COM"))
            {
                RS232_SelectComPortForCompax3(autofindportname);
                return true;
            }
            else
            {
                f.listBox1.Items.Clear();
                f.listBox1.Items.AddRange(ports);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    RS232_SelectComPortForCompax3(f.listBox1.SelectedItem.ToString());
                    return true;
                }
                else return false;
            }

        }

        /// <summary>
        /// Stores the name and opens it in Cxx mode. The Exx flag is always cleared, so at most one
        /// family is marked as selected.
        /// </summary>
        bool RS232_SelectComPortForCompax3(String s)
        {
            RS232_C3_PortName = s;
            RS232_ComPortForCxxSelected = RS232_OpenComport(false);
            RS232_ComPortForExxSelected = false;
            return this.RS232_ComPortForCxxSelected;
        }

        bool RS232_SelectComPortForExx(String s)
        {
            RS232_Exx_PortName = s;
            RS232_ComPortForExxSelected = RS232_OpenComport(true);
            RS232_ComPortForCxxSelected = false;
            return RS232_ComPortForExxSelected;
        }

        /// <summary>
        /// The port is closed first, because SerialPort throws when PortName is changed on an open
        /// port. Exx mode uses 19200 baud and Cxx mode 115200, both 8N1 without handshake.
        /// </summary>
        void RS232_InitPortParams(bool isE20Mode, String comportname)
        {
            // RS232_Exx_MODE stays set after this call and records which family the port was last
            // configured for.
            RS232_Exx_MODE = isE20Mode;

            if (sport.IsOpen)
                sport.Close();

            sport.PortName = comportname;
            if (RS232_Exx_MODE)
            {
                sport.BaudRate = 19200;
            }
            else
            {
                sport.BaudRate = 115200;
            }
            sport.DataBits = 8;
            sport.WriteTimeout = 500; //500ms
            // -1 is an infinite read timeout; writes give up after 500 ms.
            sport.ReadTimeout = -1;
            sport.StopBits = System.IO.Ports.StopBits.One;
            sport.Parity = System.IO.Ports.Parity.None;
            sport.Handshake = System.IO.Ports.Handshake.None;
            sport.ReadBufferSize = 1024;
            sport.WriteBufferSize = 1024;
            // A threshold of 1 raises DataReceived as soon as any byte arrives.
            sport.ReceivedBytesThreshold = 1;

        }

        bool RS232_SelectComPortForExx()
        {
            GUI_LOG_AddString("RS232: searching for Exx PowerPLmC");
            dlgSelectComPort f = new dlgSelectComPort();

            f.Text = "Select Comport with connected Exx PowerPLmC";
            f.btnCancel.Text = "cancel";
            f.btnOK.Text = "select and close";
            f.btnOK.Enabled = false;
            string[] ports = System.IO.Ports.SerialPort.GetPortNames();
            string answer;
            String autofindportname = "";
            f.listBox1.Items.Clear();

            foreach (String s in ports)
            {
                // Open failures are silently ignored here; the IsOpen check below then skips the
                // port.
                RS232_InitPortParams(true, s);
                try
                {
                    sport.Open();
                }
                catch
                {
                }

                if (sport.IsOpen)
                {
                    // Asks the device for its "baudrate" environment value with a 1000 ms timeout
                    // and accepts the port if the answer contains 19200. A second read is tried
                    // only when the first one succeeded without that text.
                    if (RS232_RdPowerPLmCEnv("baudrate", 1000, out answer))
                    {
                        if (answer.Contains("19200"))
                        {
                            autofindportname = sport.PortName;
                            GUI_LOG_AddString("Found Exx = " + autofindportname);
                            break;
                        }

                        if (RS232_RdPowerPLmCEnv("baudrate", 1000, out answer))
                        {
                            if (answer.Contains("19200"))
                            {
                                autofindportname = sport.PortName;
                                GUI_LOG_AddString("Found Exx = " + autofindportname);
                                break;
                            }
                        }
                    }
                    sport.Close();
                }
            }
            // Closes the last probed port, including a found one, before RS232_SelectComPortForExx
            // reopens it.
            sport.Close();
            if (autofindportname.Contains("COM"))
            {
                RS232_SelectComPortForExx(autofindportname);
                return true;
            }
            else
            {
                f.listBox1.Items.Clear();
                f.listBox1.Items.AddRange(ports);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    RS232_SelectComPortForExx(f.listBox1.SelectedItem.ToString());
                    return true;
                }
                else return false;
            }
        }
        
        void RS232_TimeoutTimer_Tick(object sender, EventArgs e)
        {
            // The timer acts as a one-shot: it stops on its first tick. Only a Tag of 100 marks a
            // serial timeout, so other uses of the timer just stop it.
            timeoutTimer.Stop();

            if( (int)timeoutTimer.Tag == 100)
              RS232_TimeoutOccured = true;
        }

        void TFTP_SetSourceFolder(String newfolderpath)
        {
            // Only the field and the log change. TFTP_GetFileHandler reads TFTP_Sourcepath on
            // every request, so the new folder applies from the next request on.
            TFTP_Sourcepath = newfolderpath;
            GUI_LOG_AddString("TFTP: source path = " + TFTP_Sourcepath);
        }

        #region tftpserver

        void TFTP_StartServer()
        {
            // Does nothing while a server exists, so a second start cannot bind port 69 twice.
            if (TFTP_Server == null)
            {
                if (TFTP_Sourcepath == "")
                    TFTP_Sourcepath = "D:\\_SMX_\\Packages\\LinuxCx";

                TFTP_Server = new Network.Servers.TFTPServer();
                // Port 69 is the standard TFTP port; the log list box is handed to the server.
                TFTP_Server.Start(lbxLog, 69);

                // GetFileHandler supplies the file streams, ReadRequestDone counts finished
                // transfers and ReadBlockSent drives the progress bar.
                TFTP_Server.GetFileHandler = new Network.Servers.TFTPServer.GetFileDelegate(TFTP_GetFileHandler);
                TFTP_Server.ReadRequestDone += new EventHandler(TFTP_ReadRequestDone);
                TFTP_Server.ReadBlockSent += new EventHandler(TFTP_ReadBlockSent);

                TFTP_GUI_SetStatus(TFTP_Sourcepath);
                menStartTFTPServer.Enabled = false;
                menStopTFTPServer.Enabled = true;
                // Restarting clears the request history, so FWP_IsCxxSMXDownload judges only
                // transfers since the latest start.
                TFTP_UploadedFileCounter = 0;
                // Room for five file requests; TFTP_GetFileHandler enlarges it for further ones.
                TFTP_UploadedFiles = new String[5];
            }

        }

        void TFTP_StopServer()
        {
            // The menu states are reset even if no server was running.
            menStartTFTPServer.Enabled = true;
            menStopTFTPServer.Enabled = false;
            
            if (TFTP_Server != null)
            {
                TFTP_Server.Stop();
                TFTP_GUI_SetStatus("");
                // Clearing the reference makes TFTP_ServerIsRunning false and allows a later
                // TFTP_StartServer.
                TFTP_Server = null;
            }
        }

        bool TFTP_ServerIsRunning()
        {
            return (TFTP_Server != null);
        }

        void TFTP_GUI_SetStatus(String s)
        {
            if (s == "")
            {
                tlblTFTP.Text = "";
            }
            else {
                tlblTFTP.Text = ">> TFTP: " + s + " <<";
            }
            // The background turns green even when the label is cleared.
            tlblTFTP.BackColor = Color.LightGreen;
            // Update repaints at once instead of waiting for the message loop.
            this.statusStrip.Update();

        }

        System.IO.Stream TFTP_GetFileHandler(String filename, String mode)
        {
            // Only octet (binary) requests are served; any other mode gets null.
            if (mode == "octet")
            {
                String requestedpath = TFTP_Sourcepath + "\\" + filename;
                // Paths that leave the source folder are refused; for example "..\\x" resolves
                // outside it and returns null.
                if (!TFTP_IsInsideSourceFolder(requestedpath))
                {
                    GUI_LOG_AddErrString("TFTP: rejected request for " + filename);
                    return null;
                }
                // The array grows by five slots when full. The slot index advances only in
                // TFTP_ReadRequestDone, so a request that never completes has its slot reused by
                // the next one.
                if (TFTP_UploadedFileCounter >= TFTP_UploadedFiles.Length) Array.Resize(ref TFTP_UploadedFiles, TFTP_UploadedFileCounter + 5);
                TFTP_UploadedFiles[TFTP_UploadedFileCounter] = requestedpath;
                // File.OpenRead throws if the requested file does not exist.
                System.IO.Stream sfile = File.OpenRead(TFTP_UploadedFiles[TFTP_UploadedFileCounter]);
                // Control.Invoke runs the delegate on the thread that owns statusStrip and waits
                // for it to finish.
                this.statusStrip.Invoke(new EventHandler(delegate
                {
                    tProgressBar.Visible = true;
                    statusStrip.Update();
                }));

                return sfile;
            }
            else
            {
                // no support for transfer modes other than octet(binary) mode
                return null;
            }
        }

        private bool TFTP_IsInsideSourceFolder(String requestedpath)
        {
            // The trailing backslash stops a sibling folder with the same prefix from matching;
            // for example "pkg2\\a" does not start with "pkg\\". GetFullPath resolves ".."
            // segments first. The length check rejects the folder itself, and the comparison
            // ignores case as Windows paths do.
            String basepath = Path.GetFullPath(TFTP_Sourcepath + "\\");
            String fullpath = Path.GetFullPath(requestedpath);
            return fullpath.Length > basepath.Length
                && fullpath.StartsWith(basepath, StringComparison.OrdinalIgnoreCase);
        }

        void TFTP_ReadRequestDone(object sender, EventArgs e)
        {
            this.statusStrip.Invoke(new EventHandler(delegate
            {
                tProgressBar.Visible = false;
                statusStrip.Update();
            }));
            // Counting only after a completed read keeps TFTP_UploadedFiles in finishing order.
            TFTP_UploadedFileCounter++;
        }

        void TFTP_ReadBlockSent(object sender, EventArgs e)
        {
            // The server's EventArgs is cast to ReadBlockSentEventArgs, and its percentage is used
            // directly as the bar value.
            Network.Servers.ReadBlockSentEventArgs readBlockSentEventArgs = (Network.Servers.ReadBlockSentEventArgs)e;

            this.statusStrip.Invoke(new EventHandler( delegate 
            {
                tProgressBar.Value = readBlockSentEventArgs.ProgressPercentage;
                statusStrip.Update();
            }));
        }
        #endregion tftpserver

        bool TFTP_Do_Cmd(string[] cmds)
        {
            // r is never changed, so this method returns false in every case.
            bool r =false;
            GUI_CmdStatus("TFTP cmd", Color.Yellow);
            GUI_SetDefaultTftpMode();

            if (cmds.Length > 1)
            {
                // With at least two tokens, the handlers are tried in turn: COM ON, then COM OFF,
                // then a plain ASCII command. The chain stops at the first one that returns true.
                if (!RS232_COM_ON(cmds))
                    if (!RS232_COM_OFF(cmds))
                        if (!RS232_SendAsciiCommand(cmds))
                        {
                        }
            }

            GUI_CmdStatus();
            return r;
        }

        public bool BufferContains_CR(Byte[] buffer, int buflen)
        {
            // Only the first buflen bytes are scanned for a carriage return.
            for (int i = 0; i < buflen; i++)
            {
                if (buffer[i] == 0x0D) //Cr(13)
                    return true;
            }
            return false;
        }

        public String CONV_BUFFER_TO_HEXSTR(Byte[] buffer, int offset, int buflen)
        {
            string s = "";
            Byte b;
            for (int i = offset; i < (offset + buflen); i++)
            {
                b = buffer[i];
                // Each byte becomes two uppercase hex digits and a space; for example {0x0A, 0xFF}
                // gives "0A FF " with a trailing space.
                s += String.Format("{0:X2} ", b);
            }
            return s;
        }

        public String CONV_BUFFER_TO_STR(Byte[] buffer, int offset, int buflen)
        {
            string s = "";
            Byte b;
            for (int i = offset; i < (offset + buflen); i++)
            {
                b = buffer[i];
                // Control bytes below 0x20, such as CR and LF, are dropped. Other bytes map
                // directly to the char of the same code.
                if (b >= 0x20)
                    s += (char)b;
            }
            return s;
        }

        String CONV_DW_TO_IPSTR(String dws)
        {
            Int64 dw;
            try
            {
                dw = Int64.Parse(dws);
            }
            catch
            {
                return ("ERROR: " + dws);
            }
            return (((dw >> 24) & 0xff).ToString("D3") + '.' + ((dw >> 16) & 0xff).ToString("D3") + '.' + ((dw >> 8) & 0xff).ToString("D3") + '.' + ((dw) & 0xff).ToString("D3"));
        }

        String CONV_IPSTR_TO_IPSTR( String ipstr ){
            ipstr = ipstr.Replace( ',' , '.');
            string[] ms = ipstr.Split( new char[] { '.' } );
            int msb=0, msb2=0, msb3=0,msb4=0;

            try {
                msb = int.Parse(ms[0]);
                msb2 = int.Parse(ms[1]);
                msb3 = int.Parse(ms[2]);
                msb4 = int.Parse(ms[3]);

            } catch {
                return "0.0.0.0";
            }

            return (msb.ToString() +'.'  + msb2.ToString() +'.' + msb3.ToString() +'.' + msb4.ToString());
        }


        String CONV_IPSTR_TO_IPSTR_000(String ipstr)
        {
            if (ipstr == null)
            {
                return "000.000.000.000";
            }

            string[] ms = ipstr.Split(new char[] { '.' });
            int msb = 0, msb2 = 0, msb3 = 0, msb4 = 0;

            try
            {
                msb = int.Parse(ms[0]);
                msb2 = int.Parse(ms[1]);
                msb3 = int.Parse(ms[2]);
                msb4 = int.Parse(ms[3]);

            }
            catch
            {
                return "000.000.000.000";
            }

            return (
                msb.ToString("D3") + '.' + 
                msb2.ToString("D3") + '.' + 
                msb3.ToString("D3") + '.' + 
                msb4.ToString("D3")
                 );
        }


        String CONV_IPSTR_TO_INTSTR(String ipstr)
        {
            ipstr = ipstr.Replace(',', '.');
            string[] ms = ipstr.Split(new char[] { '.' });
            int x = 0;
            try
            {
                x = (int.Parse(ms[0]) << 24) + (int.Parse(ms[1]) << 16) + (int.Parse(ms[2]) << 8) + int.Parse(ms[3]);

            }
            catch
            {
                return "0.0.0.0";
            }
            return (x.ToString());
        }

        bool CONV_IsValidIpStr(String ipstr){
            ipstr = ipstr.Replace(',', '.');
            string[] ms = ipstr.Split(new char[] { '.' });
            // Valid means at least four numeric parts, each from 0 to 255, with commas accepted as
            // dots. Parts after the fourth are ignored.
            int msb = -1, msb2 = -1, msb3 = -1, msb4 = -1;

            try
            {
                msb  = int.Parse(ms[0]);
                msb2 = int.Parse(ms[1]);
                msb3 = int.Parse(ms[2]);
                msb4 = int.Parse(ms[3]);

            }
            catch
            {
                return false;
            }
            
            if (msb < 0 || msb > 255)
                return false;
            else if (msb2 < 0 || msb2 > 255)
                return false;
            else if (msb3 < 0 || msb3 > 255)
                return false;
            else if (msb4 < 0 || msb4 > 255)
                return false;
            
            return true;

        }

        bool CONV_IsValidIpStr(String ipstr, int xgroesser0)
        {
            ipstr = ipstr.Replace(',', '.');
            string[] ms = ipstr.Split(new char[] { '.' });
            int msb = -1, msb2 = -1, msb3 = -1, msb4 = -1;

            try
            {
                msb = int.Parse(ms[0]);
                msb2 = int.Parse(ms[1]);
                msb3 = int.Parse(ms[2]);
                msb4 = int.Parse(ms[3]);

            }
            catch
            {
                return false;
            }

            if (msb < 0 || msb > 255)
                return false;
            else if (msb2 < 0 || msb2 > 255)
                return false;
            else if (msb3 < 0 || msb3 > 255)
                return false;
            else if (msb4 < 0 || msb4 > 255)
                return false;
            else if (xgroesser0 >= 1 && msb < 2)
                return false;
            else if (xgroesser0 >= 2 && msb2 < 2)
                return false;

            return true;

        }


        /// <summary>
        /// Compax RS232-Messages: secure not assigned/not empty objectnames
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        String Check_ObjectStringLenght16(String input)
        {
            // Right-pads with spaces to 16 characters; for example "abc" gains 13 spaces. Longer
            // input is returned unchanged.
            int instr_length = input.Length;
            string outstr = input;

            if (instr_length < 16)
            {
                for (int i = instr_length; i < 16; i++)
                    outstr = outstr + " ";
            }
            return outstr;
        }

        /// <summary>
        /// Compax RS232-Messages: secure object strings like %GET_STATUS% "TRUE\0\0\0" &gt;value
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        String Check_ObjectStringValue(String input)
        {
            // Keeps the leading ASCII letters and digits and stops at the first other character;
            // for example "TRUE\0\0\0" gives "TRUE" and "12.5" gives "12".
            string outstr = "";
            char instr_char;
            string instr = input;
            for (int i = 0; i < instr.Length; i++)
            {
                instr_char = instr[i];
                if ((instr_char >= 'A' && instr_char <= 'Z') ||
                    (instr_char >= 'a' && instr_char <= 'z') ||
                    (instr_char >= '0' && instr_char <= '9'))
                {
                    //ok
                    outstr += instr_char;
                }
                else
                {
                    return outstr;
                }
            }
            return outstr;
        }
        #region Events

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string txtcmd = txtCommand.Text;
                // The box is cleared before the command runs, so text the command writes to it is
                // kept.
                txtCommand.Text = "";

                GUI_DoCmd(txtcmd, true);
            }
        }

        private void menStartTFTPServer_Click(object sender, EventArgs e)
        {
            TFTP_StartServer();
        }

        private void menStopTFTPServer_Click(object sender, EventArgs e)
        {
            TFTP_StopServer();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The serial port closes on every close attempt. While the TFTP server runs, closing
            // is cancelled and the server stopped, so a second close is needed; the log is saved
            // only on the close that goes through.
            sport.Close();
            if (TFTP_ServerIsRunning())
            {
                e.Cancel = true;
                TFTP_StopServer();
            }
            else
            {
                LOG_SaveToTemp();
            }
        }

        private void setServerSourcePathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                TFTP_SetSourceFolder(fbd.SelectedPath);
            }
        }


        private void menCloseprogram_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        String NET_GetIp4Adress(System.Net.NetworkInformation.IPInterfaceProperties ap)
        {
            String retaddr = "0.0.0.0";
        
            foreach (System.Net.NetworkInformation.UnicastIPAddressInformation ip in ap.UnicastAddresses)
            {
                retaddr = ip.Address.ToString();
                if (!ip.Address.IsIPv6LinkLocal)
                    return retaddr;
            }

            return retaddr;
        }

        bool NET_SelectAdapter(bool ExxMode, bool setsettings)
        {
            dlgSelectNetAdapter f = new dlgSelectNetAdapter();
            // Crossover is forced on and locked for both device families.
            f.chkUseCrossover.Checked = true;
            f.chkUseCrossover.Enabled = false;
            String text;
            if (ExxMode)
            {
                text = "Select Netadapter which is connected to E20/E30 PowerPLmC";
            }
            else
            {
                text = "Select Netadapter which is connected to C3 PowerPLmC Cxx";
                f.bmp.Image = Properties.Resources.PC_Cxx;
            }
            f.Text = text;
            f.btnCloseOK.Text = "select and close";

            f.cbxNetcards.Items.Clear();

            
            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

            foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters)
            {
                
                // Adapters without IPv4 support or IPv4 properties are skipped, and only adapters
                // with unicast addresses are listed. NET_UseAdapter later parses the IP back out
                // of this text.
                if (!adapter.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4))
                {
                    continue;
                }

                System.Net.NetworkInformation.IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                System.Net.NetworkInformation.IPv4InterfaceProperties p = adapterProperties.GetIPv4Properties();

                if (p == null)
                {   //selected mode is IPv6 -> this adapter is not available
                    continue;
                }
                if (adapterProperties.UnicastAddresses.Count > 0)
                {
                    text = " IP: " + NET_GetIp4Adress(adapterProperties) + " [" + adapter.Name + "] " + adapter.Description;
                    f.cbxNetcards.Items.Add(text);
                }
            }

            if (f.ShowDialog() == DialogResult.OK)
            {
                // The chosen adapter is applied even when setsettings is false. Only when
                // setsettings is true does a confirmed choice return true.
                NET_UseAdapter(f.cbxNetcards.SelectedItem.ToString(), f.chkUseCrossover.Checked);

                if (setsettings)
                {
                    if (ExxMode)
                    {
                        // In Exx mode the crossover choice is copied over, and the gateway and DNS
                        // fields take the server IP.
                        chkConnectedViaCrossoverE20.Checked = f.chkUseCrossover.Checked;
                        if (chkConnectedViaCrossoverE20.Checked)
                        {
                            edtIPE20.Text = CONV_IPSTR_TO_IPSTR_000(PowerPLmCIP);
                            edtServerE20.Text = CONV_IPSTR_TO_IPSTR_000(ServerIP);
                            edtGatewayE20.Text = CONV_IPSTR_TO_IPSTR_000(ServerIP);
                            edtDnsE20.Text = CONV_IPSTR_TO_IPSTR_000(ServerIP);
                        }

                    }
                    else
                    {
                        // Forcing Checked to true fires chkConnectedViaCrossover_CheckedChanged if
                        // it changes. The branch below then always fills the fields, with the
                        // netmask fixed at 255.255.255.0.
                        chkConnectedViaCrossover.Checked = true;
                        chkConnectedViaCrossover.Enabled = false;
                        if (chkConnectedViaCrossover.Checked)
                        {
                            edtIP.Text = CONV_IPSTR_TO_IPSTR_000(PowerPLmCIP);
                            edtServerIp.Text = CONV_IPSTR_TO_IPSTR_000(ServerIP);
                            edtGatewayIp.Text = CONV_IPSTR_TO_IPSTR_000(ServerIP);
                            edtDnsIp.Text = CONV_IPSTR_TO_IPSTR_000(ServerIP);
                            edtNetMask.Text = CONV_IPSTR_TO_IPSTR_000("255.255.255.0");
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        bool NET_SettingsError(bool E20Mode)
        {
            // Exx settings are not checked. For Cxx, the fields are checked in order; the first
            // invalid one is logged and true is returned.
            if (E20Mode)
            {
                return false;
            }
            else
            {
                String txt = "Check PowerPlmC net settings";
                GUI_LOG_AddString(txt);
                if (!CONV_IsValidIpStr(edtIP.Text, 4)) {
                    GUI_LOG_AddErrStringMsg(txt, "Invalid ip adress");
                    return true;
                } else if (!CONV_IsValidIpStr(edtGatewayIp.Text, 2)) {
                    GUI_LOG_AddErrStringMsg(txt, "Invalid gateway ip");
                    return true;
                } else if (!CONV_IsValidIpStr(edtNetMask.Text, 2)) {
                    GUI_LOG_AddErrStringMsg(txt, "Invalid netmask");
                    return true;
                } else if (!CONV_IsValidIpStr(edtServerIp.Text, 4)) {
                    GUI_LOG_AddErrStringMsg(txt, "Invalid server ip");
                    return true;
                } else
                    return false;
            }
        }

        void NET_UseAdapter(String ipstr, bool useCrossOver)
        {
            string[] msgs = ipstr.Split(new char[] { ' ' });
            foreach (String s in msgs)
            {
               if (CONV_IsValidIpStr(s))
               {
                   ServerIP = s;
                   GUI_LOG_AddString("Set ServerIP to " + s);
                   NET_SetNewPowerPLmCIP(ServerIP);
                   return;
               }
            }
        }

        void NET_SetNewPowerPLmCIP(String ipstr)
        {
            string[] msgs = ipstr.Split(new char[] { '.' });
            int o1=-1, o2=-1, o3=-1, o4=-1;

            try
            {
                o1 = int.Parse(msgs[0]);
                o2 = int.Parse(msgs[1]);
                o3 = int.Parse(msgs[2]);
                o4 = int.Parse(msgs[3]);
            }
            catch
            {
                return;
            }

            // The device gets the server address with its last octet moved by one: 1 to 249 goes
            // up, 250 and above goes down, and 0 stays. For example .10 becomes .11 and .254
            // becomes .253. A parse failure leaves PowerPLmCIP unchanged.
            if (o4 < 250 && o4 > 0)
            {
                o4 = o4 + 1;
            }
            else if( o4 >= 250)
            { 
                o4 = o4 -1;
            }


            PowerPLmCIP = o1.ToString() + "." + o2.ToString() + "." + o3.ToString() + "." + o4.ToString();
            GUI_LOG_AddString("Set PowerPLmCIP to " + PowerPLmCIP);
        }

        /// <summary>
        /// Im Menü
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectNetAdapterforServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NET_SelectAdapter(false, false);
        }

        private void menSelectComPortC3_Click(object sender, EventArgs e)
        {
            RS232_SelectComPortForCompax3();
        }

        private void menSelectComPortE20_Click(object sender, EventArgs e)
        {
            RS232_SelectComPortForExx();
        }

        private void sport_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
        {
        }

        private void menOpenComPortC3_Click(object sender, EventArgs e)
        {
            RS232_OpenComport(false);
        }

        private void menCloseComPort_Click_1(object sender, EventArgs e)
        {
            RS232_CloseComport();
        }

        private void menOpenComPortE20_Click(object sender, EventArgs e)
        {
            RS232_OpenComport(true);
        }

        private void playMakroFileToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            if (FWP_FirmwarePackageSelected)
            {
                ofd.InitialDirectory = TFTP_Sourcepath;
            }
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                RS232_PlayPowerPLmcMacroFile(ofd.FileName);
            }
        }

        private void tbtnCopyClipboard_Click_1(object sender, EventArgs e)
        {
            GUI_LOG_CopyToClipBoard();
        }

        private void connectWithPowerPLmCToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            GUI_DoCmd("TELNET", false);
        }

        private void connectWithPowerPLmCToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            GUI_DoCmd("FTP CONNECT", false);
        }

        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            GUI_DoCmd("FTP CD bin", false);
        }

        private void uploadfileToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            GUI_DoCmd("FTP UPLOAD", false);
        }

        private void closeConnectionToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            GUI_DoCmd("FTP CLOSE", false);
        }
        private void btnRdSettings_Click(object sender, EventArgs e)
        {
            RS232_GetCxxPowerPLmCInfo();
        }

        private void btnWrSettings_Click(object sender, EventArgs e)
        {
            RS232_WrCxxPowerPLmCSettings(false);
        }

        private void chkConnectedViaCrossover_CheckedChanged(object sender, EventArgs e)
        {
            // isOn is true when crossover is unchecked, so the gateway, DNS and hostname fields
            // become editable. In crossover mode the hostname is fixed to "crossover".
            bool isOn = !chkConnectedViaCrossover.Checked;
            edtHostname.Enabled = isOn;
            edtGatewayIp.Enabled = isOn;
            edtDnsIp.Enabled = isOn;

            if (!isOn)
            {
                edtHostname.Text = "crossover";
            }
            else
            {
                edtHostname.Text = "hostname";
            }
        }

        private void selectNetAdapterForFirmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NET_SelectAdapter(false, true);
        }

        private void selectComPortForC3PowerPLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RS232_SelectComPortForCompax3();
        }

        private void btnStartDownload_Click(object sender, EventArgs e)
        {
            // Starts the Cxx upgrade sequence at S01 after 500 ms.
            FWP_StartCxxUpgradeTimer( FWP_CxxSTATEMACHINE.S01_StartUpload, 500);
        }

        void FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE state, int interval)
        {
            // All three starters share upgradetimer. FWP_UpgradeMode tells which state variable is
            // current, so starting one sequence takes over from another that is running.
            FWP_UpgradeMode = FWP_UPGRADEMODE.CxxPowerPLmC;
            FWP_CxxStateMachine = state;
            upgradetimer.Interval = interval;
            upgradetimer.Enabled = true;
        }

        void FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE state, int interval)
        {
            FWP_UpgradeMode = FWP_UPGRADEMODE.ExxPowerPLmC;
            FWP_ExxStateMachine = state;
            upgradetimer.Interval = interval;
            upgradetimer.Enabled = true;
        }

        void TOOL_StartSettingsTimer(TOOL_ExxNET_STATEMACHINE state, int interval)
        {
            FWP_UpgradeMode = FWP_UPGRADEMODE.ExxNetSettings;
            // Uses the same timer in ExxNetSettings mode, with TOOL_NetStatemachine holding the
            // state.
            TOOL_NetStatemachine = state;
            upgradetimer.Interval = interval;
            upgradetimer.Enabled = true;
        }

    }
}
