/*
 * Drives two links to the connected controller from the main form: an FTP session through ftplib,
 * and a serial port (sport) that talks either to a Cxx target using object reads and writes
 * ("o60,1", "o860,3=...") or to an Exx target's monitor using setenv, printenv and saveenv. Typed
 * console commands arrive as word arrays whose element 1 is the keyword, and most handlers return
 * false when the keyword is not theirs so another handler can be tried. Each serial request sets
 * RS232_Mode, resets the answer and timeout flags, starts timeoutTimer and writes text ending in a
 * carriage return. It then pumps Application.DoEvents until RS232_AnswerReceived or
 * RS232_TimeoutOccured turns true. RS232_DataReceived parses incoming bytes according to
 * RS232_Mode and fills RS232_CurrentAnswer or RS232_E20LineLast, which the senders read after
 * their wait loop ends.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

using ICSharpCode.SharpZipLib.Zip;

namespace C3PLmC_Manager2
{
    public partial class MainForm : Form
    {
        #region FTP

        #region FTP Commands
        /// <summary>
        /// Handles CONNECT. Element 1 is read before any length check, so the array needs at least
        /// two words. With exactly two words the target becomes PowerPLmCIP, with user root and an
        /// empty password. With more words, ftpIP, ftplib.user and ftplib.pass keep whatever they
        /// already held. The result is true once ftplib.Connect returns without throwing.
        /// </summary>
        private bool FTP_CMD_Connect(string[] parameter)
        {
            bool done = false;

            if (parameter[1].ToUpper() != "CONNECT") return done;

            if (parameter.Length == 2)
            {
                ftpIP = CONV_IPSTR_TO_IPSTR(PowerPLmCIP);
                ftplib.user = "root";
                ftplib.pass = "";
            }

            if (PowerPLmCIP.Contains("0.0.0.0"))
            {
                GUI_LOG_AddFtpString("Invalid PowerPLmCIP " + PowerPLmCIP.ToString());
                GUI_LOG_AddFtpString("C3IP = ?.?.?.?");
                return true;
            }

            try
            {
                GUI_LOG_AddFtpString("--> Connecting FTP to " + ftpIP.ToString());
                ftplib.Connect(ftpIP, ftplib.user, ftplib.pass);
                done = true;
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }

            // This check runs whether or not Connect threw, and refreshes ftpCurrentDir, which
            // LIST prints in its header.
            if (FTP_IsConnected(true)) FTP_CMD_GetWorkingDirectory();

            return done;
        }
        //------------------------------------------------------------
        private bool FTP_CMD_Close(string[] parameter)
        {
            // Returns false both for a foreign keyword and for a session that is not connected, so
            // an unconnected CLOSE gives the same result as an unmatched one.
            bool done = false;
            if (parameter[1].ToUpper() != "CLOSE") return done;

            try
            {
                if (ftplib.IsConnected)
                {
                    GUI_LOG_AddFtpString("--> Disconnecting.");
                    ftplib.Disconnect();
                    done = true;
                }
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }

            return done;
        }
        //------------------------------------------------------------
        private bool FTP_CMD_GetWorkingDirectory()
        {
            // Reads the server's current directory into the shared ftpCurrentDir field and logs
            // it; it is called after CONNECT and after each successful CD.
            bool done = false;

            try
            {
                ftpCurrentDir = ftplib.GetWorkingDirectory();
                GUI_LOG_AddFtpString("Working directory: ", ftpCurrentDir);
                done = true;
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }

            return done;
        }
        //------------------------------------------------------------
        private bool FTP_CMD_CD(string[] parameter)
        {
            // Handles CD. It needs an open session and a path in element 2; a missing path returns
            // false without any log entry.
            bool done = false;
            if (parameter[1].ToUpper() != "CD") return done;

            try
            {
                if (!FTP_IsConnected()) return done;

                if (parameter.Length < 3)
                {
                    return done;
                }

                // The path goes to the server as typed, and the directory actually reached is read
                // back afterwards instead of being computed locally, so relative paths such as ..
                // are resolved by the server.
                ftplib.ChangeDir(parameter[2].ToString());
                GUI_LOG_AddFtpString(parameter[1], parameter[2]);
                FTP_CMD_GetWorkingDirectory();
                done = true;
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }
            return done;
        }
        //------------------------------------------------------------
        private bool FTP_CMD_Delete(string[] parameter)
        {
            // Accepts DELETE, DEL or REMOVE. Unlike CD and UPLOAD it does not test the connection
            // first, and a RemoveFile failure shows up only as a logged exception message.
            bool done = false;

            if (parameter[1].ToUpper() != "DELETE" &&
                parameter[1].ToUpper() != "DEL" &&
                parameter[1].ToUpper() != "REMOVE")
                return done;

            if (parameter.Length < 3)
            {
                return done;
            }

            try
            {
                ftplib.RemoveFile(parameter[2]);
                GUI_LOG_AddFtpString("DELETE FILE", parameter[2]);
                done = true;
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }
            return done;

        }
        //------------------------------------------------------------
        private bool FTP_CMD_Upload(string[] parameter)
        {
            // Handles UPLOAD. With no path in element 2, a file dialog supplies one and cancelling
            // it returns false. Either way the path is stored in ftpUploadFile before the transfer
            // overload runs.
            bool done = false;
            if (parameter[1].ToUpper() != "UPLOAD") return done;

            try
            {
                if (!FTP_IsConnected()) return done;

                if (parameter.Length < 3)
                {
                    OpenFileDialog ofd = new OpenFileDialog();

                    // When a firmware package is selected, the dialog opens in TFTP_Sourcepath;
                    // otherwise the dialog's default start folder applies.
                    if (FWP_FirmwarePackageSelected)
                    {
                        ofd.InitialDirectory = TFTP_Sourcepath;
                    }

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        ftpUploadFile = ofd.FileName;
                    }
                    else
                    {
                        return done;
                    }

                }
                else
                {
                    ftpUploadFile = parameter[2];
                }

                done = FTP_CMD_Upload(ftpUploadFile);
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }

            return done;
        }
        //------------------------------------------------------------
        private bool FTP_CMD_Upload(string ftpFilepath)
        {
            // Transfers one local file in chunks. The remote name is only the file-name part of
            // the path, so for C:\fw\app.bin the server is given app.bin.
            bool done = false;

            tProgressBar.Visible = true;
            ftpUploadFile = ftpFilepath;
            try
            {
                ftplib.OpenUpload(ftpUploadFile, Path.GetFileName(ftpUploadFile));
                tProgressBar.Minimum = 0;
                // The bar spans 0 to the size ftplib reports after OpenUpload, and each pass sets
                // it to the running byte count, so a 50000-byte file moves it from 0 to 50000.
                tProgressBar.Maximum = (int)ftplib.FileSize;

                // DoUpload is repeated until it returns 0 or less. The loop runs on the UI thread
                // without pumping messages, so the form is not repainted or responsive until the
                // transfer ends.
                while (ftplib.DoUpload() > 0)
                {
                    tProgressBar.Value = (int)ftplib.BytesTotal;
                }
                GUI_LOG_AddFtpString("Upload", ftpUploadFile);
                done = true;
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }

            tProgressBar.Visible = false;
            return done;

        }
        //------------------------------------------------------------
        private bool FTP_CMD_ListFiles(string[] parameter)
        {
            // Accepts LIST, DIR or LS and logs ftplib.ListFiles under a header built from
            // ftpCurrentDir, which is only as current as the last CONNECT or CD.
            bool done = false;
            if (parameter[1].ToUpper() != "LIST" &&
                parameter[1].ToUpper() != "DIR" &&
                parameter[1].ToUpper() != "LS")
                return done;

            try
            {
                GUI_LOG_AddStringAL("FTP list files: " + ftpCurrentDir, ftplib.ListFiles());
                done = true;
            }
            catch (Exception ex)
            {
                GUI_LOG_AddFtpErrString(ex.Message);
            }
            return done;
        }
        #endregion 


        #endregion


        #region RS232
        private bool RS232_PortIsOpen()
        {
            return sport.IsOpen;
        }
        //------------------------------------------------------------
        private bool RS232_OpenComport(bool connectWithE20)
        {
            // An open port is closed first so the mode-specific parameters below apply to a fresh
            // open; that close also logs a status line.
            if (sport.IsOpen) RS232_CloseComport();

            // connectWithE20 selects both the port name and the first argument to
            // RS232_InitPortParams: RS232_Exx_PortName for the Exx monitor, RS232_C3_PortName for
            // the Cxx object protocol.
            if (connectWithE20)
            {
                RS232_InitPortParams(true, RS232_Exx_PortName);
            }
            else
            {
                RS232_InitPortParams(false, RS232_C3_PortName);
            }

            try
            {
                // An open failure is logged but not rethrown; the method's result comes from
                // sport.IsOpen at the end.
                sport.Open();
            }
            catch
            {
                GUI_LOG_AddErrString("Can't open com port " + sport.PortName);
            }


            try
            {
                // Drops stale bytes so the first answer is not mixed with earlier output.
                // SerialPort throws InvalidOperationException for these calls on a closed port,
                // which the empty catch absorbs after a failed open.
                sport.DiscardInBuffer();
                sport.DiscardOutBuffer();
            }
            catch { }

            bool done = sport.IsOpen;

            GUI_RS232_ShowConnectionStatus();

            return done;
        }
        //------------------------------------------------------------
        private void RS232_CloseComport()
        {
            sport.Close();
            GUI_RS232_ShowConnectionStatus();
        }
        //------------------------------------------------------------
        private string GUI_RS232_GetModeStr()
        {
            // The suffix follows RS232_Exx_MODE, not the port name, so the label shows the
            // protocol that the send methods will use.
            if (RS232_Exx_MODE) return "(PowerPLmC Exx)"; else return "(Compax3 Cxx)";
        }
        //------------------------------------------------------------
        private void GUI_RS232_ShowConnectionStatus()
        {
            if (sport.IsOpen)
            {
                tlblCOM.Text = ">> " + sport.PortName + " / " + sport.BaudRate.ToString() + "bd " + GUI_RS232_GetModeStr() + " <<";
                GUI_LOG_AddString("OPEN: " + tlblCOM.Text);
                tlblCOM.BackColor = Color.LightGreen;
                menCloseComPort.Enabled = true;

            }
            else
            {
                tlblCOM.Text = ">> com closed <<";
                tlblCOM.BackColor = this.BackColor;
                // Only the closed branch re-enables the two open commands; the open branch leaves
                // their enabled state as it was.
                menOpenComPortC3.Enabled = true;
                menOpenComPortE20.Enabled = true;
                menCloseComPort.Enabled = false;
                GUI_LOG_AddString("Close COM port");
            }
            statusStrip.Update();
        }
        //------------------------------------------------------------
        private bool RS232_Do_Cmd(string[] cmds)
        {
            // Dispatches an RS232 console command. Element 1 is tried in turn as ON/EXX, OFF and
            // an interpreter keyword, and otherwise the words are sent as raw text; the first
            // handler that returns true ends the chain. A one-word array does nothing, and the
            // method returns false in every case.
            bool done = false;
            GUI_CmdStatus("RS232 cmd", Color.Yellow);
            GUI_SetDefaultComMode();

            if (cmds.Length > 1)
            {
                // Example: for {"rs", "o1,2"} no keyword matches, so RS232_SendAsciiCommand writes
                // "o1,2 " followed by a carriage return.
                if (!RS232_COM_ON(cmds))
                    if (!RS232_COM_OFF(cmds))
                        if (!RS232_Interpreter(cmds))
                            if (!RS232_SendAsciiCommand(cmds)) { }
            }

            GUI_CmdStatus();
            return done;
        }
        //------------------------------------------------------------
        private bool RS232_COM_ON(string[] cmds)
        {
            // ON opens the port for the Cxx protocol and EXX opens it for the Exx monitor. Either
            // way the command counts as handled, even if the open fails.
            string str = cmds[1].ToUpper();

            if (str != "ON" && str != "EXX") return false;

            RS232_OpenComport(str == "EXX");
            return true;
        }
        //------------------------------------------------------------
        private bool RS232_COM_OFF(string[] cmds)
        {
            string str = cmds[1].ToUpper();

            if (str != "OFF") return false;

            // Only OFF calls GUI_SetNoDefaultMode after closing; other paths close the port
            // through RS232_CloseComport alone.
            RS232_CloseComport();
            GUI_SetNoDefaultMode();
            return true;
        }
        //------------------------------------------------------------
        private bool RS232_Interpreter(string[] cmds)
        {
            // Maps keywords to Cxx object writes. HOSTNAME goes to O860.2 as typed, and IPADR,
            // GATEWAY, NETMASK, DNS and SERVERIP go to O860.3 through O860.7 after
            // CONV_IPSTR_TO_INTSTR. A matched keyword returns true whether or not the write
            // succeeded; an unmatched one returns false.
            bool done = false;
            string cmd = cmds[1].ToUpper();
            string param1 = "";

            try
            {
                // A missing element 2 throws IndexOutOfRangeException, which is swallowed and
                // leaves param1 empty.
                param1 = cmds[2];
            }
            catch { }

            #region hostname
            if (cmd == "HOSTNAME")
            {
                // Parameters of two characters or fewer are ignored, so HOSTNAME with no argument
                // writes nothing but still counts as handled. Unlike RS232_WrCxxPowerPLmCSettings,
                // this path sends the hostname without surrounding quotes.
                if (param1.Length > 2)
                {
                    if (!RS232_WrObject(860, 2, param1)) { }
                }

                return true;
            }
            #endregion

            #region ipadr
            if (cmd == "IPADR")
            {
                if (param1.Length > 2)
                {
                    if (!RS232_WrObject(860, 3, CONV_IPSTR_TO_INTSTR(param1))) { }
                }

                return true;
            }
            #endregion

            #region gateway
            if (cmd == "GATEWAY")
            {
                if (param1.Length > 2)
                {
                    if (!RS232_WrObject(860, 4, CONV_IPSTR_TO_INTSTR(param1))) { }
                }

                return true;
            }
            #endregion

            #region netmask
            if (cmd == "NETMASK")
            {
                if (param1.Length > 2)
                {
                    if (!RS232_WrObject(860, 5, CONV_IPSTR_TO_INTSTR(param1))) { }
                }

                return true;
            }
            #endregion

            #region dns
            if (cmd == "DNS")
            {
                if (param1.Length > 2)
                {
                    if (!RS232_WrObject(860, 6, CONV_IPSTR_TO_INTSTR(param1))) { }
                }


                return true;
            }
            #endregion

            #region serverip
            if (cmd == "SERVERIP")
            {
                if (param1.Length > 2)
                {
                    if (!RS232_WrObject(860, 7, CONV_IPSTR_TO_INTSTR(param1))) { }
                }

                return true;
            }
            #endregion

            #region setbootup
            if (cmd == "SETBOOTUP")
            {
                // SETBOOTUP writes 1 to O60.1 and then runs the flash write; WRFLASH below runs
                // only the flash write.
                RS232_BootFlag(true, true);
                return true;
            }
            #endregion

            #region wrflash
            if (cmd == "WRFLASH")
            {
                RS232_WrFlash();
                return true;  
            }
            #endregion

            return done;
        }
        //------------------------------------------------------------
        private void RS232_StartTimeoutTimer(int timeoutinterval)
        {
            // Both flags are cleared before the timer starts, so a wait loop entered afterwards
            // sees only this request's outcome. The interval is given in milliseconds.
            RS232_AnswerReceived = false;
            RS232_TimeoutOccured = false;
            timeoutTimer.Interval = timeoutinterval;
            timeoutTimer.Tag = 100;
            timeoutTimer.Start();
        }
        //------------------------------------------------------------
        private void RS232_StopTimeoutTimer()
        {
            // RS232_DataReceived calls this on the serial port's worker thread; the timer belongs
            // to the UI thread, so the stop is handed to it.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(timeoutTimer.Stop));
                return;
            }
            timeoutTimer.Stop();
        }
        //------------------------------------------------------------
        private bool RS232_SendCR()
        {
            // In Exx mode a bare carriage return is written and the method waits at most 3 s for
            // the monitor prompt. In Cxx mode an empty command goes through RS232_SendToCompax3,
            // and whatever answer arrived is logged even after a timeout.
            if (RS232_Exx_MODE)
            {
                RS232_Mode = COM_MODE.E20_Monitor;
                RS232_StartTimeoutTimer(3000);
                sport.Write("\r");
                // The loop keeps the UI thread pumping messages while RS232_DataReceived, on the
                // port's thread, sets RS232_AnswerReceived. It exits only on that flag or on
                // RS232_TimeoutOccured.
                while (!RS232_AnswerReceived)
                {
                    Application.DoEvents();
                    if (RS232_TimeoutOccured)
                    {
                        GUI_LOG_AddString("** TIMEOUT COM **: ");
                        RS232_StopTimeoutTimer();
                        return false;
                    }
                }

                return true;
            }

            GUI_LOG_AddString("-> Compax3: CR");

            RS232_SendToCompax3("");
            GUI_LOG_AddString("< C3: " + RS232_CurrentAnswer);

            return true;
        }
        //------------------------------------------------------------
        private bool RS232_SendAsciiCommand(string[] cmds)
        {
            string command = "";

            // Rebuilds the text from element 1 onward with a space after each word, so {"x",
            // "o1,2"} yields "o1,2 " with a trailing space before the carriage return.
            for (int i = 1; i < cmds.Length; i++)
            {
                command += cmds[i] + " ";
            }

            // Resets the write pointer so the C3_ASCII branch of RS232_DataReceived starts filling
            // RS232_Inputbuffer at index 0.
            RS232_InputbufferPtr = 0;

            if (RS232_Exx_MODE)
            {
                RS232_Mode = COM_MODE.E20_Monitor;
                RS232_StartTimeoutTimer(3000);
                sport.Write(command + '\r');
                while (!RS232_AnswerReceived)
                {
                    Application.DoEvents();
                    if (RS232_TimeoutOccured)
                    {
                        GUI_LOG_AddString("** TIMEOUT COM **: ");
                        RS232_StopTimeoutTimer();
                        return false;
                    }
                }

                // In Exx mode the reply lines are only logged by RS232_DataReceived; the caller
                // gets nothing but this success result.
                return true;
            }

            GUI_LOG_AddString("-> Compax3: " + command);

            RS232_SendToCompax3(command);
            GUI_LOG_AddString("< C3: " + RS232_CurrentAnswer);

            return true;
        }
        //------------------------------------------------------------
        private bool RS232_SendToCompax3(string command)
        {
            return RS232_SendToCompax3(command, RS232_DefaultTimeoutValue);
        }
        //------------------------------------------------------------
        private bool RS232_SendToCompax3(string command, int Timeoutvalue)
        {

            // The core Cxx request. It switches the receiver to C3_ASCII, clears
            // RS232_CurrentAnswer, starts the timer, writes the command with a carriage return and
            // waits. On success, RS232_CurrentAnswer holds everything received up to and including
            // the chunk that contained the carriage return.
            if (!sport.IsOpen)
            {
                GUI_LOG_AddErrString("No COM-port open: " + command);
                return false;
            }

            RS232_Mode = COM_MODE.C3_ASCII;
            RS232_CurrentAnswer = "";

            // A zero or negative timeout falls back to RS232_DefaultTimeoutValue, so callers can
            // pass 0 to mean the default.
            if (Timeoutvalue <= 0) Timeoutvalue = RS232_DefaultTimeoutValue;

            RS232_StartTimeoutTimer(Timeoutvalue);

            // Encoding.ASCII replaces any character outside ASCII with '?' before the bytes are
            // sent.
            byte[] ByteBuffer = System.Text.Encoding.ASCII.GetBytes(command + '\r');
            sport.Write(ByteBuffer, 0, ByteBuffer.Length);

            while (!RS232_AnswerReceived)
            {
                Application.DoEvents();

                // RS232_RdObject and RS232_WrObject stop the timer after this returns, on both
                // outcomes.
                if (RS232_TimeoutOccured)
                {
                    if (RS232_Log_TimeoutEvent)
                    {
                        GUI_LOG_AddErrString("Timeout -> C3: " + command);
                    }
                    return false;
                }
            }

            return true;

        }
        //------------------------------------------------------------
        private bool RS232_SendToPowerPLmC(string command, int timeout)
        {
            // An Exx request that waits for the monitor prompt. The pointer is reset and the mode
            // is set before the write, so the first reply bytes are parsed as monitor lines.
            RS232_InputbufferPtr = 0;
            RS232_Mode = COM_MODE.E20_Monitor;
            RS232_StartTimeoutTimer(timeout);

            try
            {
                // A write exception, such as on a closed port, is turned into a timeout, so the
                // loop below exits on its first pass and the method returns false.
                sport.Write(command + '\r');
            }
            catch
            {
                RS232_TimeoutOccured = true;
            }

            while (!RS232_AnswerReceived)
            {
                Application.DoEvents();

                if (RS232_TimeoutOccured)
                {
                    if (RS232_POWERPLMC_LOG)
                        GUI_LOG_AddString("** TIMEOUT COM **: ");
                    RS232_StopTimeoutTimer();
                    return false;
                }
            }

            // Stopped here on success because the E20_Monitor branch of RS232_DataReceived sets
            // the answer flag without stopping the timer.
            RS232_StopTimeoutTimer();

            return true;

        }
        //------------------------------------------------------------
        private bool RS232_WrPowerPLmCEnv(string varname, string value)
        {
            // Writes one monitor variable as "setenv name value" and requires an open port in Exx
            // mode. Success means only that the prompt came back; the monitor's reply text is not
            // checked.
            bool done = false;

            if (!sport.IsOpen)
            {
                GUI_LOG_AddErrString("Port not open !");
                return done;
            }

            if (!RS232_Exx_MODE)
            {
                GUI_LOG_AddErrString("No Exx Mode !");
                return done;
            }


            if (RS232_SendToPowerPLmC("setenv " + varname + " " + value, 3000))
            {
                done = true;
            }

            // A fixed 100 ms pause on the calling thread follows every setenv, including one that
            // failed.
            Thread.Sleep(100);

            return done;
        }
        //------------------------------------------------------------
        private bool RS232_RdPowerPLmCEnv(string varname, int timeout, out string answer)
        {
            // Reads a monitor variable with printenv, with RS232_POWERPLMC_LOG cleared so the
            // lines are not logged. The flag is set back to true afterwards, whatever value it had
            // before.
            bool done = false;
            answer = "";

            if (!sport.IsOpen)
            {
                return done;
            }

            if (!RS232_Exx_MODE)
            {
                return done;
            }

            RS232_POWERPLMC_LOG = false;

            if (RS232_SendToPowerPLmC("printenv " + varname, timeout))
            {
                string[] lastlinesplit = RS232_E20LineLast.Split('=');
                if (lastlinesplit.Length >= 2)
                {
                    answer = lastlinesplit[1];
                }
                else
                {
                    answer = RS232_E20LineLast;
                }

                done = true;
            }

            RS232_POWERPLMC_LOG = true;

            return done;
        }
        //------------------------------------------------------------
        private bool RS232_RdObject(int index, int subindex, out string answer, int timeout)
        {
            // A Cxx object read. RdObject(60, 1, ...) sends "o60,1" and returns the raw reply in
            // answer. It fails without sending anything when the port is closed or Exx mode is
            // active.
            bool done = false;
            answer = "";

            if (!sport.IsOpen)
            {
                return done;
            }

            if (RS232_Exx_MODE)
            {
                return done;
            }

            if (RS232_SendToCompax3("o" + index.ToString() + "," + subindex.ToString(), timeout))
            {
                // The reply is passed through unparsed; callers such as RS232_RdBootFlag convert
                // it themselves.
                answer = RS232_CurrentAnswer;
                done = true;
            }

            RS232_StopTimeoutTimer();
            return done;
        }
        //------------------------------------------------------------
        private bool RS232_WrObject(int index, int subindex, string value)
        {
            // Uses a 1000 ms timeout; RS232_WrFlash calls the four-argument form directly with
            // 10000 ms instead.
            return RS232_WrObject(index, subindex, value, 1000);
        }
        //------------------------------------------------------------
        private int RS232_RdBootFlag2()
        {
            // Reads O60.1 the same way as RS232_RdBootFlag, but with a fixed 1000 ms timeout and
            // no log entry when the read fails. It returns the integer value, -1 when the read
            // fails and -2 when the reply does not parse.
            string answer;
            if (!RS232_RdObject(60, 1, out answer, 1000)) return -1;

            int value;
            try
            {
                value = Int32.Parse(answer);
            }
            catch
            {
                GUI_LOG_AddErrString("reading Bootflag2 (2): " + answer);
                return -2;
            }

            return value;
        }
        //------------------------------------------------------------
        private int RS232_RdBootFlag()
        {
            // Returns O60.1 as an integer, -1 when the read fails and -2 when the reply does not
            // parse, logging both errors. RS232_WrCxxPowerPLmCSettings treats any result below 1
            // as "not set".
            string answer;
            if (!RS232_RdObject(60, 1, out answer, RS232_DefaultTimeoutValue))
            {
                GUI_LOG_AddErrString("reading Bootflag: " + answer);
                return -1;
            }

            int value;
            try
            {
                value = Int32.Parse(answer);
            }
            catch
            {
                GUI_LOG_AddErrString("reading Bootflag (2): " + answer);
                return -2;
            }

            return value;

        }
        //------------------------------------------------------------
        private bool RS232_BootFlag(bool set, bool dowrflash)
        {
            // Writes "1" or "0" to O60.1. The log line is written whatever the outcome, and the
            // flash write's result does not affect the returned value.
            string setvalue = "0";
            if (set) setvalue = "1";

            bool done = RS232_WrObject(60, 1, setvalue);

            GUI_LOG_AddString("Set BootFlag to " + setvalue);

            if (dowrflash) RS232_WrFlash();

            return done;
        }
        //------------------------------------------------------------
        private bool RS232_WrFlash()
        {
            GUI_LOG_AddString("WR FLASH");
            // Writes -1 to O20.11 and allows 10 s for the reply, ten times the timeout of the
            // three-argument RS232_WrObject.
            bool done = RS232_WrObject(20, 11, "-1", 10000);
            GUI_LOG_AddString("WR FLASH finished");
            return done;
        }
        //------------------------------------------------------------
        private bool RS232_WrObject(int index, int subindex, string value, int timeout)
        {
            // A Cxx object write, sent as "o<index>,<subindex>=<value>". The value goes out
            // exactly as given, so string values need their own quotes, as
            // RS232_WrCxxPowerPLmCSettings adds for the hostname.
            bool done = false;

            if (!sport.IsOpen)
            {
                return done;
            }

            if (RS232_Exx_MODE)
            {
                return done;
            }

            if (RS232_SendToCompax3("o" + index.ToString() + "," + subindex.ToString() + "=" + value, timeout))
            {
                done = true;
            }

            RS232_StopTimeoutTimer();
            return done;
        }
        //------------------------------------------------------------
        private bool RS232_SendPowerPLmCCommand(string cmd)
        {
            // Sends one raw monitor command and waits up to 4 s for the prompt; it requires an
            // open port in Exx mode. RS232_CurrentAnswer is cleared first, but the E20_Monitor
            // branch of RS232_DataReceived fills RS232_E20LineLast, not that field.
            bool done = false;
            if (!sport.IsOpen)
            {
                return done;
            }

            if (!RS232_Exx_MODE)
            {
                return done;
            }


            RS232_Mode = COM_MODE.E20_Monitor;
            RS232_StartTimeoutTimer(4000);

            RS232_CurrentAnswer = "";

            sport.Write(cmd + '\r');

            while (!RS232_AnswerReceived)
            {
                Application.DoEvents();

                if (RS232_TimeoutOccured)
                {
                    RS232_StopTimeoutTimer();
                    return done;
                }
            }

            RS232_StopTimeoutTimer();

            return true;
        }
        //------------------------------------------------------------
        private bool RS232_WrExxPowerPLmCSettings()
        {

            // When the port is closed, RS232_SelectComPortForExx is tried first. The method gives
            // up only if the port is still closed afterwards or the mode is not Exx.
            if (!sport.IsOpen)
            {
                RS232_SelectComPortForExx();
                if (!sport.IsOpen) return false;
            }

            if (!RS232_Exx_MODE)
            {
                return false;
            }

            // The variables are written in this fixed order, beginning with "dummy" set to an
            // empty value, and each setenv's result is ignored. Nothing is stored permanently
            // until the saveenv at the end, which gets 6 s.
            RS232_WrPowerPLmCEnv("dummy", "");
            RS232_WrPowerPLmCEnv("serverip", CONV_IPSTR_TO_IPSTR(edtServerE20.Text));
            RS232_WrPowerPLmCEnv("ipaddr", CONV_IPSTR_TO_IPSTR(edtIPE20.Text));
            RS232_WrPowerPLmCEnv("netmask", CONV_IPSTR_TO_IPSTR(edtNetmaskE20.Text));
            RS232_WrPowerPLmCEnv("gatewayip", CONV_IPSTR_TO_IPSTR(edtGatewayE20.Text));
            RS232_WrPowerPLmCEnv("dnsip", CONV_IPSTR_TO_IPSTR(edtDnsE20.Text));
            RS232_WrPowerPLmCEnv("hostname", edtHostnameE20.Text);
            RS232_WrPowerPLmCEnv("imageversion", FWP_FirmwareVersion);
            RS232_WrPowerPLmCEnv("PackageName", FWP_PackageName);
            // Seldelio receives the form title followed by the local short date and time of the
            // write.
            RS232_WrPowerPLmCEnv("Seldelio", this.Text + " " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());

            RS232_SendToPowerPLmC("saveenv", 6000);
            // Returns true once saveenv has been sent, whatever the individual writes or the
            // saveenv reported.
            return true;
        }
        //------------------------------------------------------------
        private void RS232_GetExxPowerPLmCInfo()
        {

            // Fills the Exx panel from monitor variables, allowing 3 s per read. A failed read
            // leaves its field unchanged, unlike the Cxx panel, where failed reads blank the
            // field.
            if (!sport.IsOpen)
            {
                RS232_SelectComPortForExx();
                if (!sport.IsOpen) return;
            }

            if (!RS232_Exx_MODE)
            {
                return;
            }

            string answer;

            if (RS232_RdPowerPLmCEnv("serial#", 3000, out answer))
            {
                gbxExxPowerPLmCInfo.Text = "Settings " + answer;
            }

            string hostname;
            if (RS232_RdPowerPLmCEnv("hostname", 3000, out hostname))
            {
                edtHostnameE20.Text = hostname;
            }

            if (RS232_RdPowerPLmCEnv("ethaddr", 3000, out answer))
            {
                lblMacIDE20.Text = "Mac ID (ethaddr): " + answer;
            }

            if (RS232_RdPowerPLmCEnv("ipaddr", 3000, out answer))
            {
                // Addresses pass through CONV_IPSTR_TO_IPSTR_000 before display; the hostname and
                // ethaddr are shown as read.
                edtIPE20.Text = CONV_IPSTR_TO_IPSTR_000(answer);
            }

            if (RS232_RdPowerPLmCEnv("netmask", 3000, out answer))
            {
                edtNetmaskE20.Text = CONV_IPSTR_TO_IPSTR_000(answer);
            }

            if (RS232_RdPowerPLmCEnv("serverip", 3000, out answer))
            {
                edtServerE20.Text = CONV_IPSTR_TO_IPSTR_000(answer);
            }

            if (RS232_RdPowerPLmCEnv("dnsip", 3000, out answer))
            {
                edtDnsE20.Text = CONV_IPSTR_TO_IPSTR_000(answer);
            }

            if (RS232_RdPowerPLmCEnv("gatewayip", 3000, out answer))
            {
                edtGatewayE20.Text = CONV_IPSTR_TO_IPSTR_000(answer);
            }
        }
        //------------------------------------------------------------
        private void RS232_GetCxxPowerPLmCInfo()
        {

            // Fills the Cxx panel from object reads using the default timeout. The port is opened
            // for the Cxx protocol when needed, and Exx mode aborts with a message.
            if (!sport.IsOpen)
            {
                RS232_SelectComPortForCompax3();
                if (!sport.IsOpen)
                {
                    GUI_LOG_AddErrStringMsg("Couldn't open serial port");
                    return;
                }
            }

            if (RS232_Exx_MODE)
            {
                GUI_LOG_AddErrStringMsg("Wrong mode: E20 ?");
                return;
            }

            string answer;
            // The device type is O1.2 followed directly by O1.3. If the O1.2 read fails, the
            // previous CxxPowerPlmCDeviceType value is kept and O1.3 is appended to it.
            if (RS232_RdObject(1, 2, out answer, RS232_DefaultTimeoutValue)) CxxPowerPlmCDeviceType = answer;
            if (RS232_RdObject(1, 3, out answer, RS232_DefaultTimeoutValue)) CxxPowerPlmCDeviceType += answer;

            gbxCxxPowerPLmc.Text = "Settings " + CxxPowerPlmCDeviceType;

            #region bootflag
            if (RS232_RdObject(60, 1, out answer, RS232_DefaultTimeoutValue))
            {
                // O60.1 is expected to be 0 or 1. Any value other than 1 is shown as "not active";
                // a reply that is not an integer is logged and taken as -2, as in RS232_RdBootFlag.
                try { CxxBootupStateO60_1 = Int32.Parse(answer); }
                catch { GUI_LOG_AddErrString("reading Bootflag (2): " + answer); CxxBootupStateO60_1 = -2; }

                if (CxxBootupStateO60_1 == 1)
                {
                    lblBootStatus.Text = "Bootup active O60.1 = 1";
                    lblBootStatus.BackColor = Color.Yellow;
                } 
                else
                {
                    lblBootStatus.Text = "Bootup not active O60.1 = 0";
                    lblBootStatus.BackColor = Color.White;
                }
            }
            #endregion

            #region Mac Id
            // From here on, each failed read blanks its field, so values shown for an earlier
            // device do not remain.
            if (RS232_RdObject(860, 1, out answer, RS232_DefaultTimeoutValue))
            {
                lblMacId.Text = "Mac ID o860.1: " + answer;
            } else
            {
                lblMacId.Text="";
            } 
            #endregion

            #region Hostname
            if (RS232_RdObject(860, 2, out answer, RS232_DefaultTimeoutValue))
            {
                // The displayed hostname passes through Check_ObjectStringValue, while the
                // crossover test uses the raw reply upper-cased, so any letter case of "crossover"
                // ticks the box. A failed read leaves the box unchanged.
                edtHostname.Text = Check_ObjectStringValue(answer);

                chkConnectedViaCrossover.Checked = answer.ToUpper().Contains("CROSSOVER");
            }
            else
            {
                edtHostname.Text = "";
            }
            #endregion

            #region IP
            if (RS232_RdObject(860, 3, out answer, RS232_DefaultTimeoutValue))
            {
                // O860.3 to O860.7 come back as text that CONV_DW_TO_IPSTR formats for display.
                edtIP.Text = CONV_DW_TO_IPSTR(answer);
            }
            else
            {
                edtIP.Text = "";
            }
            #endregion

            #region Gateway
            if (RS232_RdObject(860, 4, out answer, RS232_DefaultTimeoutValue))
            {
                edtGatewayIp.Text = CONV_DW_TO_IPSTR(answer);
            }
            else
            {
                edtGatewayIp.Text = "";
            }
            #endregion

            #region Netmask
            if (RS232_RdObject(860, 5, out answer, RS232_DefaultTimeoutValue))
            {
                edtNetMask.Text = CONV_DW_TO_IPSTR(answer);
            }
            else
            {
                edtNetMask.Text = "";
            }
            #endregion

            #region DNS
            if (RS232_RdObject(860, 6, out answer, RS232_DefaultTimeoutValue))
            {
                edtDnsIp.Text = CONV_DW_TO_IPSTR(answer);
            } 
            else
            {
                edtDnsIp.Text = "";
            }
            #endregion

            #region Server
            if (RS232_RdObject(860, 7, out answer, RS232_DefaultTimeoutValue))
            {
                edtServerIp.Text = CONV_DW_TO_IPSTR(answer);
            } 
            else
            {
                edtServerIp.Text = "";
            }
            #endregion

            #region Fieldbus
            RS232_RdObject(9, 10, out answer, RS232_DefaultTimeoutValue);
            #endregion
        }
        //------------------------------------------------------------
        private bool RS232_WrCxxPowerPLmCSettings(bool setstartflag)
        {
            // Starts with a fixed 3 s pause on the calling thread, then logs the identification
            // objects O1.2, O1.3, O1.17, O5.1, O1.19 and O1.20 before anything is written.
            Thread.Sleep(3000);

            string answer;
            if (RS232_RdObject(1, 2, out answer, RS232_DefaultTimeoutValue)) CxxPowerPlmCDeviceType = answer;
            if (RS232_RdObject(1, 3, out answer, RS232_DefaultTimeoutValue)) CxxPowerPlmCDeviceType += answer;

            string str = "RS232: wr Cxx PowerPLmC settings to " + CxxPowerPlmCDeviceType;
            GUI_LOG_AddString(str);

            if (RS232_RdObject(1, 17, out answer, RS232_DefaultTimeoutValue))
            {
                str = "Target ID O1.17 = " + answer;
                GUI_LOG_AddString(str);
            }

            if (RS232_RdObject(5, 1, out answer, RS232_DefaultTimeoutValue))
            {
                str = "CPU ID O5.1 = " + answer;
                GUI_LOG_AddString(str);
            }

            if (RS232_RdObject(1, 19, out answer, RS232_DefaultTimeoutValue))
            {
                str = "old PLmC Software date O1.19 = " + answer;
                GUI_LOG_AddString(str);
            }

            if (RS232_RdObject(1, 20, out answer, RS232_DefaultTimeoutValue))
            {
                str = "old PLmC Software version O1.20 = " + answer;
                GUI_LOG_AddString(str);
            }

            bool c3Cxx_configured = false;

            if (RS232_RdObject(9, 1, out answer, RS232_DefaultTimeoutValue))
            {
                str = "Configuration date = " + answer;
                GUI_LOG_AddString(str);
                // O9.1 gates the whole write. Only an answer beginning with "20" counts as
                // configured; an empty or different reply aborts before any O860 write.
                if (answer.StartsWith("20"))
                {
                    c3Cxx_configured = true;
                }
            }

            if (!c3Cxx_configured)
            {
                GUI_LOG_AddErrString("Compax3 C3Cxx not configured !");
                return false;
            }

            // The hostname is normalised by the two Check_ helpers, written back to the text box
            // so the form shows what is sent, and wrapped in double quotes for the object write.
            str = Check_ObjectStringLenght16(Check_ObjectStringValue(edtHostname.Text));
            GUI_LOG_AddString( "       Hostname    O860.2 = " + str);
            edtHostname.Text = str;
            if (!RS232_WrObject(860, 2, '"' + str + '"'))
            {
                GUI_LOG_AddErrString("writing O860.2");
                return false;
            }

            GUI_LOG_AddString( "       PLmC IP     O860.3 = " + edtIP.Text);
            PowerPLmCIP = edtIP.Text.Replace(',','.');
            // Each write stops the sequence on failure and returns false; objects written before
            // the failure keep their new values.
            if (!RS232_WrObject(860, 3, CONV_IPSTR_TO_INTSTR(edtIP.Text)))
            {
                GUI_LOG_AddErrString("writing O860.3");
                return false;
            }

            GUI_LOG_AddString( "       Gateway IP  O860.4 = " + edtGatewayIp.Text);
            if (!RS232_WrObject(860, 4, CONV_IPSTR_TO_INTSTR(edtGatewayIp.Text)))
            {
                GUI_LOG_AddErrString("writing O860.4");
                return false;
            }

            GUI_LOG_AddString( "       Netmask     O860.5 = " + edtNetMask.Text);
            if (!RS232_WrObject(860, 5, CONV_IPSTR_TO_INTSTR(edtNetMask.Text)))
            {
                GUI_LOG_AddErrString("writing O860.5");
                return false;
            }

            GUI_LOG_AddString( "       DNS IP      O860.6 = " + edtDnsIp.Text);
            if (!RS232_WrObject(860, 6, CONV_IPSTR_TO_INTSTR(edtDnsIp.Text)))
            {
                GUI_LOG_AddErrString("writing O860.6");
                return false;
            }

            GUI_LOG_AddString( "       Server IP   O860.7 = " + edtServerIp.Text);
            if (!RS232_WrObject(860, 7, CONV_IPSTR_TO_INTSTR(edtServerIp.Text)))
            {
                GUI_LOG_AddErrString("writing O860.7");
                return false;
            }

            #region Set Bootflag
            if (setstartflag)
            {
                Int32 i = 0;

                // Writes 1 to O60.1 and reads it back until the read gives 1 or more. Any lower
                // result, including -1 and -2 from failed reads, triggers another write. Traced: i
                // reaches 21 on the 21st write, so the method gives up after 21 writes and 20
                // pauses of 200 ms.
                while (RS232_RdBootFlag() < 1)
                {
                    RS232_BootFlag(true, false);
                    i++;

                    if (i > 20)
                    {
                        GUI_LOG_AddErrString("Cannot set bootflag");
                        return false;
                    }
                    Thread.Sleep(200);
                }
            }
            #endregion

            // The flash write runs whether or not the boot flag was requested, and its result does
            // not change the true returned here.
            RS232_WrFlash();

            return true;
        }
        //------------------------------------------------------------
        private void RS232_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the serial port's event thread and branches on RS232_Mode, which the sender
            // set before writing. numByte is read once from BytesToRead, and bytes arriving after
            // this read are handled by a later event.
            Int32 numByte = sport.BytesToRead;
            Int32 StartPos = RS232_InputbufferPtr;

            if (RS232_Mode == COM_MODE.C3_ASCII)  // Compax Monitor
            {

                // C3_ASCII: bytes are appended to RS232_Inputbuffer at the write pointer, and the
                // same span (numByte bytes from StartPos) is converted and appended to
                // RS232_CurrentAnswer. The buffer must hold the whole answer, because the pointer
                // is reset only when a carriage return completes it.
                RS232_InputbufferPtr += sport.Read(RS232_Inputbuffer, RS232_InputbufferPtr, numByte);
                RS232_CurrentAnswer += CONV_BUFFER_TO_STR(RS232_Inputbuffer, StartPos, numByte);

                if (BufferContains_CR(RS232_Inputbuffer, RS232_InputbufferPtr))
                {
                    RS232_StopTimeoutTimer();
                    RS232_LastAnswer = RS232_CurrentAnswer;
                    RS232_AnswerReceived = true;
                    // After the answer is published the mode drops to LISTENER, so any further
                    // bytes are only logged line by line.
                    RS232_Mode = COM_MODE.LISTENER;
                    RS232_InputbufferPtr = 0;
                }

            }
            else if (RS232_Mode == COM_MODE.E20_Monitor)    // E20 Monitor
            {
                // E20_Monitor: bytes of 32 and above build RS232_E20Line, a carriage return (13)
                // closes the line, and other control bytes such as line feed are dropped. Each
                // byte is cast straight to char, so values 128 to 255 map to the same code points.
                byte[] recbuf = new byte[numByte + 1];
                sport.Read(recbuf, 0, numByte);
                for (Int32 i = 0; i < numByte; i++)
                {
                    if (recbuf[i] >= 32)
                    {
                        RS232_E20Line += (char)recbuf[i];
                    }
                    else
                    {
                        if (recbuf[i] == 13)
                        {
                            if (RS232_E20Line.Length>0)
                            {
                                if (RS232_POWERPLMC_LOG)
                                {
                                    // Invoke blocks until the UI thread has run the delegate, so
                                    // RS232_E20Line is still the finished line when it is logged
                                    // and passed to FWP_Sniffer, and it is cleared only
                                    // afterwards.
                                    lbxLog.Invoke(new EventHandler(delegate
                                    {
                                        lbxLog.Items.Add(">>" + RS232_E20Line);
                                        lbxLog.SelectedIndex = lbxLog.Items.Count - 1;
                                        lbxLog.Update();
                                        FWP_Sniffer(RS232_E20Line);
                                    }));
                                }

                                // Only non-empty lines replace RS232_E20LineLast, so empty lines
                                // between the value and the prompt do not erase it.
                                RS232_E20LineLast = RS232_E20Line;

                            }

                            RS232_E20Line = "";
                        }
                    }
                }

                if (RS232_E20Line == "=> ")
                {
                    RS232_AnswerReceived = true;
                    RS232_Mode = COM_MODE.LISTENER;
                    RS232_InputbufferPtr = 0;
                    RS232_E20Line = "";
                }

            }
            else       // Listener-Mode (Bootup, PowerPLmC ...) Troubleshooting
            {
                // LISTENER: every closed line is logged with a single '>' and passed to
                // FWP_Sniffer regardless of RS232_POWERPLMC_LOG, including empty lines. No flag is
                // set, so unsolicited output such as bootup messages is only displayed.
                byte[] recbuf = new byte[numByte + 1];
                sport.Read(recbuf, 0, numByte);

                for (Int32 i = 0; i < numByte; i++)
                {
                    if (recbuf[i] >= 32)
                    {
                        RS232_E20Line += (char)recbuf[i];
                    }
                    else
                    {
                        if (recbuf[i] == 13)
                        {
                            lbxLog.Invoke(new EventHandler(delegate
                            {
                                lbxLog.Items.Add(">" + RS232_E20Line);
                                lbxLog.SelectedIndex = lbxLog.Items.Count - 1;
                                lbxLog.Update();
                                FWP_Sniffer(RS232_E20Line);
                            }));

                            RS232_E20Line = "";
                        }
                    }
                }
            }
        }
        #endregion
        
        
    }
}
