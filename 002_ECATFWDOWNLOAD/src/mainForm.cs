/*
 * Runs a firmware download to a device over a serial port, from command-line arguments to the
 * process exit code. The constructor parses arguments into the shared Core object. Load configures
 * and opens the port, reads identification objects, and for a device type containing "I31" arms a
 * one-shot timer whose Tag selects the step: 1 downloads, 2 sends the end command and repeats
 * while the device answers NAK 0xFF23, and 100 closes the form. Every request blocks the UI thread
 * on an AutoResetEvent until the DataReceived handler has assembled the reply in Core's input
 * buffer, or until the timeout ends the wait.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Text;
using System.Drawing;
using System.Diagnostics;

namespace ECAT_FWDOWNLOAD
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Set by COM_DataReceivedFromDevice when a reply is complete, and awaited by COM_RD_OBJ,
        /// COM_SendFrame and COM_SendFlashDownloadEndCommand. Being auto-reset, each Set releases
        /// one wait and then clears itself.
        /// </summary>
        public static AutoResetEvent COM_WarteAufAntwort = new AutoResetEvent(false);

        // Core
        Core TheCore;

        private string[] ProgramArgs;
        private string LogFilepath;
        /// <summary>
        /// Comes from the FIRMWARE= argument and is upper-cased like every argument, so the file
        /// name later written into the init frame is upper case too.
        /// </summary>
        public string FW_FilePath;
        /// <summary>
        /// Filled in by ACTION_DoDownload before COM_ECAT_InitFileDownloadCommand, which encodes it
        /// in the frame; it also sets the byte range of the progress bar.
        /// </summary>
        public int FW_FileSize;
        /// <summary>
        /// Open only while ACTION_DoDownload runs; every return path of that method closes it.
        /// </summary>
        public FileStream FW_FileStream;

        /// <summary>
        /// True when Core.RunMode is eMode.Velvemex. Load switches RunMode to eMode.Profinet only
        /// for .BIN files, and timer1_Tick uses this flag to choose between the local frame
        /// sequence and Core.ACTION_DoPNETDownload.
        /// </summary>
        bool ModeIs_Velvemex { get { return TheCore.RunMode == eMode.Velvemex; } }
        
        /// <summary>
        /// Becomes true only when a NOHALTONERROR argument is given.
        /// </summary>
        private bool NoHaltOnError;

        /// <summary>
        /// Stays null unless a PRC= argument names a positive process id.
        /// </summary>
        Process C3Mgr2Process;

        /// <summary>
        /// The receive handler compares the first reply byte with cACK and cNAK: cACK means
        /// success, and cNAK carries a big-endian error code in bytes 2 and 3. cRSP is written as
        /// the first payload byte of the start and end commands.
        /// </summary>
        const byte cRSP = 5;
        const byte cACK = 6;
        const byte cNAK = 7;

        /// <summary>
        /// startt is set when the download begins and stopt when the end command succeeds; their
        /// difference appears in the green status text.
        /// </summary>
        private DateTime startt;
        private DateTime stopt;


        /*************************************************************/
        public mainForm(string[] args)
        {
            // Must run first, because COM_InitVars attaches its handler to sPort and logging
            // writes into listBox.
            InitializeComponent();

            ProgramArgs = args;
            C3Mgr2Process = null;
            LogFilepath = "";
            NoHaltOnError = false;

            // TheCore has to exist before the argument loop, which stores port number, RS485
            // address and the gateway flag in it.
            TheCore = new Core(this);
            // The title holds product name, version, user, machine and time, and is also the first
            // line of the saved log and of the clipboard text.
            Text = Application.ProductName + " V" + Application.ProductVersion + "  <<" + SystemInformation.UserName + "/" + Environment.MachineName + ">> " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            string ptxt;

            // Params
            TheCore.COM_USE_GATEWAY = false;

            // Each argument is upper-cased and tested with Contains in a fixed order, so the first
            // key that matches wins. The value is cut at a fixed offset, which assumes the key
            // starts the argument: "com=3" becomes "COM=3", and Substring(4) gives "3". byte.Parse
            // and int.Parse throw on non-numeric values, which ends the constructor.
            for (int p = 0; p < ProgramArgs.Length; p++)
            {
                ptxt = ProgramArgs[p].ToUpper();

                if (ptxt.Contains("COM="))
                    TheCore.COM_PORTNO = byte.Parse(ptxt.Substring(4));

                else if (ptxt.Contains("ADR="))
                    TheCore.COM_RS485_ADR = byte.Parse(ptxt.Substring(4));

                else if (ptxt.Contains("USEGATEWAY"))
                    TheCore.COM_USE_GATEWAY = true;

                else if (ptxt.Contains("FIRMWARE="))
                    FW_FilePath = ptxt.Substring(9);

                else if (ptxt.Contains("LOGFILE="))
                    LogFilepath = ptxt.Substring(8);

                else if (ptxt.Contains("NOHALTONERROR"))
                    NoHaltOnError = true;

                else if (ptxt.Contains("PRC="))
                {
                    // An id of 0 or less leaves C3Mgr2Process null; GetProcessById throws when no
                    // running process has the id.
                    int id = int.Parse(ptxt.Substring(4));
                    if (id > 0) C3Mgr2Process = Process.GetProcessById(id);
                }
            }

            // Prepares the CRC table, the receive handler and the input buffer before Load opens
            // the port.
            COM_InitVars();

        } // constructor

        private void mainForm_Load(object sender, EventArgs e)
        {
            // Only configures the port, so the settings are in place even when Load returns early;
            // the port is opened further down.
            COM_InitInterface(TheCore.COM_PORTNO);

            // With no file there is only a red status: no port is opened, no timer starts, and the
            // form stays open until the user closes it.
            if (!File.Exists(FW_FilePath))
            {
                GUI_SetRedStatusText("Firmware file not found");
                return;
            }

            // A .NII file leaves RunMode as Core set it, and .BIN switches it to eMode.Profinet.
            // The comparison is on the upper-cased path, so the case of the extension does not
            // matter.
            if (FW_FilePath.ToUpper().EndsWith(".NII"))
            {
                LOG_AddText("Velvemex - DL Mode");
            }
            else if (FW_FilePath.ToUpper().EndsWith(".BIN"))
            {
                LOG_AddText("Profinet - DL Mode");
                TheCore.RunMode = eMode.Profinet;
            }
            else
            {
                GUI_SetRedStatusText("Wrong firmware file extension");
                Enabled = true;
                return;
            }

            if (COM_OpenInterface())
            {
                GUI_SetYellowStatusText2("Try connecting device");

                // The device gets one second after the port opens before the first object read is
                // sent.
                Thread.Sleep(1000);

                // DISPLAY SOME PARAMS BEFORE DOWNLOAD
                int res1, res2;
                // The device type is the answer to object 1.2 followed by the answer to 1.3.
                // Success needs both results to be 0, but a device error reply ("!FF…") also
                // returns 0, so its text then ends up in C3_DeviceType.
                TheCore.C3_DeviceType = COM_RD_OBJ(1, 2, out res1);
                TheCore.C3_DeviceType += COM_RD_OBJ(1, 3, out res2);
                if ((res1 == 0) && (res2 == 0))
                    LOG_AddText(String.Format("C3 Device = {0} <{1}>", TheCore.C3_DeviceType, TheCore.GUI_C3_Ixx_Option(TheCore.C3_DeviceType)));
                else
                    LOG_AddText("ERROR identifying device : " + TheCore.C3_DeviceType);

                // The results for version and date are not checked, so a timeout text is logged as
                // the version or date.
                TheCore.FirmwareVersion = COM_RD_OBJ(1, 8, out res1);
                TheCore.FirmwareDate = COM_RD_OBJ(1, 9, out res1);
                LOG_AddText("Old Fieldbus firmware = " + TheCore.FirmwareVersion + " " + TheCore.FirmwareDate);
                
                
                TheCore.IFM_Type = COM_RD_OBJ(5, 1, out res1);
                // The serial number is the answer to 5.2 followed directly by the answer to 5.3.
                TheCore.IFM_Serienno = COM_RD_OBJ(5, 2, out res1) + COM_RD_OBJ(5, 3, out res1);
                TheCore.IFM_DateOfProduction = COM_RD_OBJ(5, 4, out res1);
                LOG_AddText("IFM-Hardware = " + TheCore.IFM_Type);
                LOG_AddText("IFM-SerialNo = " + TheCore.IFM_Serienno);
                LOG_AddText("IFM DateOfPr = " + TheCore.IFM_DateOfProduction);
                

                // Only a device type containing "I31" arms step 1, which runs 5000 ms later. Any
                // other answer, including a timeout text, stops at a red status.
                if (TheCore.C3_DeviceType.Contains("I31"))
                {
                    TIMER_Start(1, 5000);
                }
                else
                {
                    GUI_SetRedStatusText("No ETHERCAT device found");
                }

            }

            else
            {
                // COM_OpenInterface swallows the exception, so only the port number can be
                // reported here.
                GUI_SetRedStatusText("Could not open com port " + TheCore.COM_PORTNO.ToString());
            }
        }

        /*************************************************************/
        #region FORM-FUNCTIONS
        /**************************************************************/

        private void TIMER_Start(int id, int interval)
        {
            // The Tag carries the step id that timer1_Tick reads back. Each tick stops the timer
            // first, so every start acts as a single delayed call.
            timer1.Interval = interval;
            timer1.Tag = id;
            timer1.Start();
        }


        /// <summary>
        /// Writes two uppercase hex digits and a space per byte, e.g. {0x05, 0xAB} gives "05 AB ".
        /// The caller must keep offset plus buflen within the buffer.
        /// </summary>
        public string CONV_BUFFER_TO_HEXSTR(byte[] buffer, int offset, int buflen)
        {
            string txt = "";
            uint x;
            for (int i = offset; i < offset + buflen; i++)
            {
                x = System.Convert.ToUInt32(buffer[i].ToString());
                txt += String.Format("{0:X2} ", x);
            }
            return txt;
        }

        /// <summary>
        /// Keeps only bytes above 0x20, each as a char, so spaces, CR and other control bytes
        /// vanish: "12 34\r" becomes "1234".
        /// </summary>
        public string CONV_BUFFER_TO_STR(byte[] buffer, int offset, int buflen)
        {
            string txt = "";
            byte x;
            for (int i = offset; i < offset + buflen; i++)
            {
                x = buffer[i];
                if (x>0x20)
                    txt += ((char)x).ToString();
            }
            return txt;
        }

        /// <summary>
        /// Scans from index 0 to buflen, so a CR anywhere in the answer gathered so far counts, not
        /// only in the newest bytes.
        /// </summary>
        public bool BufferContains_CR(byte[] buffer, int buflen)
        {
            for (int i = 0; i < buflen; i++)
            {
                if (buffer[i] == 0x0d) return true;
            }

            return false;
        }


        /// <summary>
        /// Stores the value least significant byte first, e.g. 0x12345678 becomes 78 56 34 12 at
        /// offset to offset+3. The frame CRC, by contrast, is stored high byte first.
        /// </summary>
        public void BUFFER_Fill(byte[] buffer, int offset, uint dw)
        {
            buffer[offset + 3] = (byte)(dw >> 24);
            buffer[offset + 2] = (byte)(dw >> 16);
            buffer[offset + 1] = (byte)(dw >> 8);
            buffer[offset + 0] = (byte)(dw >> 0);
        }

        /// <summary>
        /// Switches the parsing mode of the receive handler and empties the answer. It must run
        /// before the request is written, or the first reply bytes would be handled under the old
        /// mode or appended after old data. Resetting the pointer makes the next read land at index
        /// 0; only the first 256 of the 2048 buffer bytes are zeroed.
        /// </summary>
        public void COM_ResetAnswerVars(COM_MODE commode)
        {
            TheCore.comMode = commode;
            TheCore.comCurrentAnswer = "";
            TheCore.COM_InputbufferPtr = 0;
            for (int i = 0; i < 256; i++)
                TheCore.COM_Inputbuffer[i] = 0;
        }
        #endregion
        
        /*************************************************************/
        #region COM-FUNCTIONS
        /*************************************************************/

        /*************************************************************/
        private void COM_InitVars()
        {
            // CRC_table
            TheCore.CRC16_table = new uint[] {
		0x0000,0x1021,0x2042,0x3063,0x4084,0x50a5,0x60c6,0x70e7,
		0x8108,0x9129,0xa14a,0xb16b,0xc18c,0xd1ad,0xe1ce,0xf1ef,
		0x1231,0x0210,0x3273,0x2252,0x52b5,0x4294,0x72f7,0x62d6,
		0x9339,0x8318,0xb37b,0xa35a,0xd3bd,0xc39c,0xf3ff,0xe3de,
		0x2462,0x3443,0x0420,0x1401,0x64e6,0x74c7,0x44a4,0x5485,
		0xa56a,0xb54b,0x8528,0x9509,0xe5ee,0xf5cf,0xc5ac,0xd58d,
		0x3653,0x2672,0x1611,0x0630,0x76d7,0x66f6,0x5695,0x46b4,
		0xb75b,0xa77a,0x9719,0x8738,0xf7df,0xe7fe,0xd79d,0xc7bc,
		0x48c4,0x58e5,0x6886,0x78a7,0x0840,0x1861,0x2802,0x3823,
		0xc9cc,0xd9ed,0xe98e,0xf9af,0x8948,0x9969,0xa90a,0xb92b,
		0x5af5,0x4ad4,0x7ab7,0x6a96,0x1a71,0x0a50,0x3a33,0x2a12,
		0xdbfd,0xcbdc,0xfbbf,0xeb9e,0x9b79,0x8b58,0xbb3b,0xab1a,
		0x6ca6,0x7c87,0x4ce4,0x5cc5,0x2c22,0x3c03,0x0c60,0x1c41,
		0xedae,0xfd8f,0xcdec,0xddcd,0xad2a,0xbd0b,0x8d68,0x9d49,
		0x7e97,0x6eb6,0x5ed5,0x4ef4,0x3e13,0x2e32,0x1e51,0x0e70,
		0xff9f,0xefbe,0xdfdd,0xcffc,0xbf1b,0xaf3a,0x9f59,0x8f78,
		0x9188,0x81a9,0xb1ca,0xa1eb,0xd10c,0xc12d,0xf14e,0xe16f,
		0x1080,0x00a1,0x30c2,0x20e3,0x5004,0x4025,0x7046,0x6067,
		0x83b9,0x9398,0xa3fb,0xb3da,0xc33d,0xd31c,0xe37f,0xf35e,
		0x02b1,0x1290,0x22f3,0x32d2,0x4235,0x5214,0x6277,0x7256,
		0xb5ea,0xa5cb,0x95a8,0x8589,0xf56e,0xe54f,0xd52c,0xc50d,
		0x34e2,0x24c3,0x14a0,0x0481,0x7466,0x6447,0x5424,0x4405,
		0xa7db,0xb7fa,0x8799,0x97b8,0xe75f,0xf77e,0xc71d,0xd73c,
		0x26d3,0x36f2,0x0691,0x16b0,0x6657,0x7676,0x4615,0x5634,
		0xd94c,0xc96d,0xf90e,0xe92f,0x99c8,0x89e9,0xb98a,0xa9ab,
		0x5844,0x4865,0x7806,0x6827,0x18c0,0x08e1,0x3882,0x28a3,
		0xcb7d,0xdb5c,0xeb3f,0xfb1e,0x8bf9,0x9bd8,0xabbb,0xbb9a,
		0x4a75,0x5a54,0x6a37,0x7a16,0x0af1,0x1ad0,0x2ab3,0x3a92,
		0xfd2e,0xed0f,0xdd6c,0xcd4d,0xbdaa,0xad8b,0x9de8,0x8dc9,
		0x7c26,0x6c07,0x5c64,0x4c45,0x3ca2,0x2c83,0x1ce0,0x0cc1,
		0xef1f,0xff3e,0xcf5d,0xdf7c,0xaf9b,0xbfba,0x8fd9,0x9ff8,
		0x6e17,0x7e36,0x4e55,0x5e74,0x2e93,0x3eb2,0x0ed1,0x1ef0 
	        };

            // COMMUNICATION
            sPort.DataReceived += COM_DataReceivedFromDevice;
            // The receive handler appends at COM_InputbufferPtr, which COM_ResetAnswerVars sets
            // back to 0 before each request.
            TheCore.COM_Inputbuffer = new byte[2048];
            TheCore.COM_InputbufferPtr = 0;
            // Later sends overwrite comTimeout with their own values, and it keeps the last one
            // set.
            TheCore.comTimeout = TheCore.iComDefaultTimeout;
        }

        /*************************************************************/
        public uint CRC_CalcNewCRC16(uint crc16, uint value)
        {
            // One table step: bits 8–15 of the running value index the 256-entry table, and the
            // entry is XORed with the value shifted left by 8 and with the new byte in the low
            // eight bits. Bits above 16 left by the shift never reach the index, and callers keep
            // only bits 0–15 when they store the checksum.
            return (TheCore.CRC16_table[(int)((crc16 >> 8) & 0xff)]) ^ (crc16 << 8) ^ value;
        }

        /*************************************************************/
        public uint CRC_CalcCRC16(byte[] arrayofbyte, int size)
        {
            // Starts at 0 and feeds bytes 0 to size-1. Callers pass the frame length minus 2, so
            // the checksum covers everything before its own two bytes, including the leading
            // address bytes.
            uint crc16 = 0;
            uint cc16;
            for (int j = 0; j < size; j++)
            {
                cc16 = arrayofbyte[j];
                crc16 = CRC_CalcNewCRC16(crc16, cc16);
            }
            return (crc16);
        }

        /// <summary>
        /// Closes an open port first, since properties such as PortName cannot change while it is
        /// open. Sets 115200 baud, 8 data bits, no parity, one stop bit, no handshake, DTR and RTS
        /// off, and a write that never times out.
        /// </summary>
        public void COM_InitInterface(int comportno)
        {
            if (sPort.IsOpen) sPort.Close();

            sPort.BaudRate = 115200;
            sPort.PortName = "COM" + comportno.ToString();
            sPort.DiscardNull = false;
            sPort.DataBits = 8;
            sPort.StopBits = StopBits.One;
            sPort.Parity = Parity.None;
            sPort.Handshake = Handshake.None;
            sPort.DiscardNull = false;
            sPort.ReadBufferSize = 256;
            sPort.WriteBufferSize = 256;
            sPort.WriteTimeout = -1;
            sPort.DtrEnable = false;
            sPort.RtsEnable = false;
        }

        /// <summary>
        /// Any exception from Open, for example a missing or busy port, is swallowed, and the
        /// result comes from IsOpen alone. Calling it again while the port is open does nothing and
        /// returns true.
        /// </summary>
        public bool COM_OpenInterface()
        {
            try
            {
                if (!sPort.IsOpen)
                {
                    sPort.Open();

                    LOG_AddText("Open Port: " + sPort.PortName + " ADR " + TheCore.COM_RS485_ADR.ToString());
                }
            }
            catch { }

            return sPort.IsOpen;
        }

        /// <summary>
        /// Returns IsOpen after closing, so false means the port is closed.
        /// </summary>
        public bool COM_CloseInterface()
        {
            if (sPort.IsOpen)
            {
                sPort.Close();
                LOG_AddText("Close Port");
            }
            return sPort.IsOpen;
        }

        /// <summary>
        /// Address 0 gives an empty prefix, so a read is sent as "o1.2"; address 3 gives "3o1.2".
        /// </summary>
        private string COM_GetRS485_AdrStr()
        {
            if (TheCore.COM_RS485_ADR < 1)
                return "";
            return TheCore.COM_RS485_ADR.ToString();
        }

        /// <summary>
        /// Turns a code from a NAK frame or from an "!FF…" ASCII reply into text; any unlisted code
        /// gives "unidentified error number". For example 0xFF23 maps to "down/upload activated",
        /// which timer1_Tick treats as a reason to poll again.
        /// </summary>
        public string COM_GetC3NakErrorStr(int errno)
        {
            if (errno == 0xff01) return "invalid object index";
            if (errno == 0xff02) return "invalid object subindex";
            if (errno == 0xff03) return "object couldn't be write";
            if (errno == 0xff04) return "object couldn't be read";
            if (errno == 0xff05) return "object flash data invalid";
            if (errno == 0xff06) return "no process data object: couldn't be mapped";
            if (errno == 0xff07) return "data invalid";
            if (errno == 0xff10) return "syntax error";
            if (errno == 0xff11) return "invalid value";
            if (errno == 0xff12) return "CRC error";
            if (errno == 0xff13) return "timeout error";
            if (errno == 0xff14) return "overflow error";
            if (errno == 0xff15) return "parity error";
            if (errno == 0xff16) return "frame error";
            if (errno == 0xff20) return "erase flash sector failed";
            if (errno == 0xff21) return "program flash sector failed";
            if (errno == 0xff22) return "CRC error flash sector";
            if (errno == 0xff23) return "down/upload activated";
            if (errno == 0xff24) return "down/upload not activated";
            if (errno == 0xff30) return "eeprom delay count error";
            if (errno == 0xff32) return "eeprom ack error";
            if (errno == 0xff40) return "to less memory for osci or iec61131 reserved";
            if (errno == 0xff4a) return "no access to FBI modul";
            if (errno == 0xff50) return "HEDA sysnc error";

            return "unidentified error number";
        }


        /*************************************************************/
        private void COM_DataReceivedFromDevice(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this event on a worker thread. It reads all pending bytes and
            // interprets them by comMode; in any other mode nothing is read, and the bytes stay in
            // the port buffer.
            int lenbytes = sPort.BytesToRead;

            if (TheCore.comMode == COM_MODE.C3_WAIT_RESPONSE)
            {
                // Appends at the pointer, so a reply that arrives over several events is gathered
                // in one place.
                TheCore.COM_InputbufferPtr += sPort.Read(TheCore.COM_Inputbuffer, TheCore.COM_InputbufferPtr, lenbytes);

                // Nothing is judged before six bytes have arrived. After that, byte 0 sets the
                // status and byte 1 gives the frame length, and both are checked again on every
                // later event.
                if (TheCore.COM_InputbufferPtr >= 6)
                {
                    int framelen = TheCore.COM_Inputbuffer[1];

                    if (TheCore.COM_Inputbuffer[0] == cACK)
                        TheCore.comLastC3Error = 0;
                    else
                        if (TheCore.COM_Inputbuffer[0] == cNAK)
                        {
                            // The code is big-endian: bytes FF 23 give 0xFF23.
                            TheCore.comLastC3Error = TheCore.COM_Inputbuffer[2] * 256 + TheCore.COM_Inputbuffer[3];
                            TheCore.comLastC3ErrorStr = "-> NAK: " + TheCore.comLastC3Error.ToString("X4") + " " +
                                COM_GetC3NakErrorStr(TheCore.comLastC3Error)
                                + " [" + TheCore.comLastCommand + "]";
                        }
                        else
                        {
                            // 0x10000 is above the 16-bit NAK range, so it cannot be mistaken for
                            // a device code; COM_TimeoutError uses 0x10001 for the same reason.
                            TheCore.comLastC3Error = 0x10000;
                            TheCore.comLastC3ErrorStr = "-> FRAME ERROR [" + TheCore.comLastCommand + "]";
                        }

                    // The reply is complete at framelen + 5 bytes: if byte 1 is 3, the waiter is
                    // released once 8 bytes are in the buffer.
                    if (TheCore.COM_InputbufferPtr >= framelen + 5)
                        COM_WarteAufAntwort.Set();
                }
            }

            else if (TheCore.comMode == COM_MODE.C3_RD_OBJ_ASCII)
            {
                // Remembers where this event's bytes begin, so only the new bytes are added to the
                // answer text.
                int ptrRcvStart = TheCore.COM_InputbufferPtr;
                TheCore.COM_InputbufferPtr += sPort.Read(TheCore.COM_Inputbuffer, TheCore.COM_InputbufferPtr, lenbytes);

                TheCore.comCurrentAnswer += CONV_BUFFER_TO_STR(TheCore.COM_Inputbuffer, ptrRcvStart, lenbytes);

                // The reply ends at the first CR, which itself is dropped by CONV_BUFFER_TO_STR.
                // comLastAnswer is filled before Set, so the waiting thread reads the finished
                // text.
                if (BufferContains_CR(TheCore.COM_Inputbuffer, TheCore.COM_InputbufferPtr))
                {
                    TheCore.comLastAnswer = TheCore.comCurrentAnswer;
                    COM_WarteAufAntwort.Set();
                }
            }
        }

        /*************************************************************/
        public string COM_RD_OBJ(int index, int subindex, out int result)
        {
            string txt="";
            // Ends as -2 on timeout and as 0 on any reply, including a device error reply.
            result = -1;

            TheCore.comLastCommand = COM_GetRS485_AdrStr() + "o" + index.ToString() + "." + subindex.ToString();
            TheCore.comCurrentAnswer = "";
            // Switches the handler to ASCII mode before the command goes out.
            COM_ResetAnswerVars(COM_MODE.C3_RD_OBJ_ASCII);

            // The command ends with CR, e.g. "o1.8\r".
            sPort.Write(TheCore.comLastCommand + "\r");

            // Waits for the shared comTimeout: the default from COM_InitVars, or whatever the last
            // frame send left there (2000, 3000 or 1000 ms).
            if (!COM_WarteAufAntwort.WaitOne(TheCore.comTimeout, false))
            {
                result = -2;
                txt = "TIMEOUT: " + TheCore.comLastCommand;
                LOG_AddText(txt);
                return txt;
            }

            result = 0;
            txt = TheCore.comLastAnswer;

            // "!FF01" gives Substring(1) = "FF01", read as hex 0xFF01, so the text returned is
            // "!FF01 - invalid object index" and result stays 0. If the rest is not hex, Convert
            // throws.
            if (txt.StartsWith("!FF"))
            {
                int errno = Convert.ToInt32(txt.Substring(1), 16);
                txt = string.Format("{0} - {1}", txt, COM_GetC3NakErrorStr(errno));
                LOG_AddText(string.Format("ERR rd {0} : {1}", TheCore.comLastCommand, txt));
            }

            // When an RS485 address is set, every "*" is removed from the answer.
            if (TheCore.COM_RS485_ADR > 0)
                txt = txt.Replace("*", ""); // unused RS485 answer

            return txt;
        }

        /*********************************************************/
        private byte[] COM_BuildSendFrame(out int poslen)
        {
            // Returns 260 zeroed bytes that begin with poslen address bytes; callers write their
            // payload from index poslen on. The gateway flag is checked first, so it writes the
            // address byte even when the address is 0. An address above 0 without gateway also
            // gives two bytes, and otherwise the frame starts with a single byte.
            byte[] b = new byte[260];
            for (int i = 0; i < b.Length; i++) b[i] = 0;
            poslen = 2;

            if (TheCore.COM_USE_GATEWAY)
            {
                b[0] = 199;
                b[1] = TheCore.COM_RS485_ADR;
            }
            else if (TheCore.COM_RS485_ADR > 0)
            {
                b[0] = 197;
                b[1] = TheCore.COM_RS485_ADR;
            }
            else
            {
                poslen = 1;
                b[0] = 196;
            }

            return b;
        }

        /*********************************************************/
        private byte[] COM_BuildSendFrameDL(out int poslen)
        {
            // Same layout as COM_BuildSendFrame but with its own set of leading bytes; the init,
            // check and block frames all start with it.
            byte[] b = new byte[260];
            for (int i = 0; i < b.Length; i++) b[i] = 0;
            poslen = 2;

            if (TheCore.COM_USE_GATEWAY)
            {
                b[0] = 215;
                b[1] = TheCore.COM_RS485_ADR;
            }
            else if (TheCore.COM_RS485_ADR > 0)
            {
                b[0] = 213;
                b[1] = TheCore.COM_RS485_ADR;
            }
            else
            {
                poslen = 1;
                b[0] = 212;
            }

            return b;
        }

        /*********************************************************/
        private void COM_TimeoutError()
        {
            // Stores code 0x10001 and a text naming the last command, so callers that test
            // comLastC3Error fail, and LOG_AddErrorTextTryAgain can print the reason.
            TheCore.comLastC3ErrorStr = "TIMEOUT: " + TheCore.comLastCommand;
            TheCore.comLastC3Error = 0x10001;
            LOG_AddErrorText(TheCore.comLastC3ErrorStr);
        }


        /*********************************************************/
        private bool COM_SendFrame(string lastcmd, byte[] sframe, int lenframe, int timeoutvalue)
        {
            // The mode is reset before the write, and the timeout is stored in the shared
            // comTimeout, where later object reads also use it.
            COM_ResetAnswerVars(COM_MODE.C3_WAIT_RESPONSE);
            TheCore.comLastCommand = lastcmd;
            TheCore.comTimeout = timeoutvalue;
            sPort.Write(sframe, 0, lenframe);

            // Returns false only on timeout. A NAK or frame error still returns true with
            // comLastC3Error set, so callers must test that field; any nonzero error also logs the
            // sent frame in hex.
            if (!COM_WarteAufAntwort.WaitOne(TheCore.comTimeout, false))
            {
                COM_TimeoutError();
                return false;
            }

            if (TheCore.comLastC3Error!=0)
                LOG_AddText("SendFrame: " + CONV_BUFFER_TO_HEXSTR(sframe, 0, lenframe));
           
            return true;
        }

        #endregion

        #region VELVEMEX COMMUNICATION PRIVATE FUNCTIONS
        /*************************************************************/
        private bool COM_SendFlashDownloadStartCommand()
        {
            int poslen;
            byte[] sframe = COM_BuildSendFrame(out poslen);
            // Frame: poslen address bytes, seven payload bytes, then a 2-byte CRC. With poslen 1
            // the frame is 10 bytes, the CRC covers bytes 0–7, and it is stored high byte first in
            // bytes 8 and 9.
            int lenframe = poslen + 9;      // incl CRC

            sframe[poslen + 0] = cRSP;
            sframe[poslen + 1] = 0;
            sframe[poslen + 2] = 10;      // frame size without CRC
            sframe[poslen + 3] = 2;       // datalen
            sframe[poslen + 4] = 0x11;
            sframe[poslen + 5] = 100; // timeout 100ms
            sframe[poslen + 6] = 1;         // priority

            uint crc16 = CRC_CalcCRC16(sframe, (lenframe - 2));

            sframe[poslen + 7] = (byte)(crc16 >> 8);
            sframe[poslen + 8] = (byte)(crc16 & 0xff);

            if (!COM_SendFrame("SendFlashDownloadStartCmd", sframe, lenframe, 2000))
            {
                COM_TimeoutError();
                return false;
            }

            // True only when the device answered with cACK.
            return (TheCore.comLastC3Error == 0);
        }

        /*************************************************************/
        private bool COM_ECAT_InitFileDownloadCommand()
        {
            int poslen;
            byte[] sframe = COM_BuildSendFrameDL(out poslen);

            // The length fields at poslen+0 and poslen+3 start as 0 and are set further down, once
            // the file name length is known. They must be set before the checksum is computed,
            // because the checksum covers them.
            sframe[poslen + 0] = 0;
            sframe[poslen + 1] = 0;
            sframe[poslen + 2] = 10;
            sframe[poslen + 3] = 0;
            sframe[poslen + 4] = 1;
            sframe[poslen + 5] = 0;
            sframe[poslen + 6] = 0;
            sframe[poslen + 7] = 1;

            sframe[poslen + 8] = 100;
            sframe[poslen + 9] = 0x80;   // position mode

            sframe[poslen + 11] = 0;
            sframe[poslen + 12] = 0xfe;   // ethercat

            // Block size 32, file size and two zero words, each little-endian. FW_FileSize must
            // already hold the value set in ACTION_DoDownload.
            BUFFER_Fill(sframe, poslen + 13, 32);           // File block size for download
            BUFFER_Fill(sframe, poslen + 17, (uint)FW_FileSize);  // Filesize
            BUFFER_Fill(sframe, poslen + 21, 0);            // [Virtual-File-no] only for flash.mod
            BUFFER_Fill(sframe, poslen + 25, 0);            // [com-Address] only for flash.mod

            // Uses the file's creation time, with the year stored as its offset from 2000 in one
            // byte.
            DateTime dt = System.IO.File.GetCreationTime(FW_FilePath);
            sframe[poslen + 29] = (byte)(dt.Hour);        // hour
            sframe[poslen + 30] = (byte)(dt.Minute);        // min
            sframe[poslen + 31] = (byte)(dt.Second);        // sec
            sframe[poslen + 32] = (byte)(dt.Day);        // day
            sframe[poslen + 33] = (byte)(dt.Month);        // month
            sframe[poslen + 34] = (byte)(dt.Year - 2000);        // year

            BUFFER_Fill(sframe, poslen + 35, 0);            //  not used

            string filename = System.IO.Path.GetFileName(FW_FilePath);

            // Each character of the upper-cased file name is cut to its low byte.
            int ct = 0;
            foreach (char s in filename)
            {
                sframe[poslen + 39 + ct] = (byte)s;
                ct++;
            }

            // Example for "FW.NII" with poslen 1: the name fills bytes 40–45, byte 46 stays zero,
            // the CRC goes into bytes 47 and 48, and lenframe is 49. len8 is 33 at byte 11, byte 4
            // is 42 and byte 1 is 44. The last CRC byte must stay below index 260, so a name
            // longer than 218 - poslen characters throws IndexOutOfRangeException.
            int lenframe = poslen + 39 + 3 + ct;  // incl CRC
            byte len8 = (byte)(39 - 12 + ct) ;        // datalen
            sframe[poslen + 10] = len8;
            sframe[poslen + 3] = (byte)(lenframe - poslen - 6);
            sframe[poslen + 0] = (byte)(lenframe - poslen - 4);


            uint crc16 = CRC_CalcCRC16(sframe, (lenframe - 2));

            sframe[lenframe - 2] = (byte)(crc16 >> 8);
            sframe[lenframe - 1] = (byte)(crc16 & 0xff);

            if (!COM_SendFrame("ECAT InitFileDownloadCommand", sframe, lenframe, 2000))
            {
                COM_TimeoutError();
                return false;
            }

            return (TheCore.comLastC3Error == 0);
        }

        /*************************************************************/
        private bool COM_ECAT_CheckFileDownloadCommand()
        {
            int poslen;
            byte[] sframe = COM_BuildSendFrameDL(out poslen);

            sframe[poslen + 0] = 0;
            sframe[poslen + 1] = 0;
            sframe[poslen + 2] = 10;
            sframe[poslen + 3] = 0;
            sframe[poslen + 4] = 1;
            sframe[poslen + 5] = 1;
            sframe[poslen + 6] = 0;
            sframe[poslen + 7] = 1;
            sframe[poslen + 8] = 9;
            sframe[poslen + 9] = 0x80;   // position mode
            sframe[poslen + 10] = 8;
            sframe[poslen + 11] = 0;
            sframe[poslen + 12] = 0xfe;   // ethercat
            sframe[poslen + 13] = 1;   //  check firmware-header = true [1.0.0.0F,1.0.0.0R]
            sframe[poslen + 14] = 0;

            BUFFER_Fill(sframe, poslen + 15, 0);            // fw-version not used, because V1.0.1.0
            BUFFER_Fill(sframe, poslen + 19, 0);            // FBI-E 45= 45switch esi:0x426100-3E in header-ver 006

            // With poslen 1 the frame is 24 bytes: byte 4 becomes 17, byte 1 becomes 19, and the
            // CRC fills bytes 22 and 23.
            int lenframe = poslen + 20 + 3;  // incl CRC
            sframe[poslen + 3] = (byte)(lenframe - poslen - 6);
            sframe[poslen + 0] = (byte)(lenframe - poslen - 4);


            uint crc16 = CRC_CalcCRC16(sframe, (lenframe - 2));

            sframe[lenframe - 2] = (byte)(crc16 >> 8);
            sframe[lenframe - 1] = (byte)(crc16 & 0xff);

            if (!COM_SendFrame("ECAT CheckFileDownloadCommand", sframe, lenframe, 2000))
            {
                COM_TimeoutError();
                return false;
            }

            return (TheCore.comLastC3Error == 0);
        }

        /*************************************************************/
        private bool COM_ECAT_FileBlockDownloadCommand(byte[] block, byte blocklen, bool lastblock, int ncounter, int offset)
        {
            int poslen;
            byte[] sframe = COM_BuildSendFrameDL(out poslen);

            sframe[poslen + 0] = 0;
            sframe[poslen + 1] = 0;
            sframe[poslen + 2] = 10;
            sframe[poslen + 3] = 0;
            sframe[poslen + 4] = 1;
            sframe[poslen + 5] = 1;
            sframe[poslen + 6] = 0;
            sframe[poslen + 7] = 1;
            // Only the final block carries 0x06; every earlier block carries 0x03.
            if (lastblock)
                sframe[poslen + 8] = 0x06;   // LAST BLOCK without flash call
            else
                sframe[poslen + 8] = 0x03; // NOT LAST BLOCK

            sframe[poslen + 9] = 0x00;
            sframe[poslen + 10] = (byte)(blocklen + 4);          // max. 200 bytes per block
            sframe[poslen + 12] = 0xfe;

            // Where the block lies in the file, little-endian in bytes poslen+13 to poslen+16.
            BUFFER_Fill(sframe, poslen + 13, (uint)offset);

            for (int j = 0; j < blocklen; j++)
            {
                sframe[poslen + 17 + j] = block[j];
            }

            // Example with blocklen 200 and poslen 1: data in bytes 18–217, CRC in bytes 218 and
            // 219, and lenframe 220. Byte 11 holds 204, byte 4 holds 213 and byte 1 holds 215.
            int lenframe = poslen + 19 + blocklen; // incl CRC
            sframe[poslen + 3] = (byte)(lenframe - poslen - 6);
            sframe[poslen + 0] = (byte)(lenframe - poslen - 4);

            uint crc16 = CRC_CalcCRC16(sframe, (lenframe - 2));

            sframe[lenframe - 2] = (byte)(crc16 >> 8);
            sframe[lenframe - 1] = (byte)(crc16 & 0xff);

            // Each block gets 3000 ms, and the block counter in the command name shows up in any
            // timeout or NAK text.
            if (!COM_SendFrame("ECAT FileBlockDownloadCommand " + ncounter.ToString(), sframe, lenframe, 3000))
            {
                COM_TimeoutError();
                return false;
            }

            return (TheCore.comLastC3Error == 0);
        }


        /*************************************************************/
        private bool COM_SendFlashDownloadEndCommand()
        {
            int poslen;
            byte[] sframe = COM_BuildSendFrame(out poslen);
            // Same layout as the start command, with 0x12 as its command byte.
            int lenframe = poslen + 9;      // incl CRC

            sframe[poslen + 0] = cRSP;
            sframe[poslen + 1] = 0;
            sframe[poslen + 2] = 10;      // frame size without CRC
            sframe[poslen + 3] = 2;       // datalen
            sframe[poslen + 4] = 0x12;
            sframe[poslen + 5] = 0;       // startflash
            sframe[poslen + 6] = 0;       // EMPTY

            uint crc16 = CRC_CalcCRC16(sframe, (lenframe - 2));

            sframe[poslen + 7] = (byte)(crc16 >> 8);
            sframe[poslen + 8] = (byte)(crc16 & 0xff);

            COM_ResetAnswerVars(COM_MODE.C3_WAIT_RESPONSE);
            TheCore.comLastCommand = "SendFlashDownloadEndCmd";
            // Sent directly rather than through COM_SendFrame, with 1000 ms left in comTimeout
            // afterwards. A NAK such as 0xFF23 gives false with comLastC3Error set, and
            // timer1_Tick polls again on that code.
            TheCore.comTimeout = 1000;   // ProgramFlash can take time 

            sPort.Write(sframe, 0, lenframe);

            if (!COM_WarteAufAntwort.WaitOne(TheCore.comTimeout, false))
            {
                COM_TimeoutError();
                return false;
            }

            return (TheCore.comLastC3Error == 0);
        }

        /*********************************************************/
        #endregion

        /*************************************************************/
        #region VELVEMEX GUI
        /*************************************************************/
        public void GUI_SetStatusText(string statustext, bool log)
        {
            if (log) LOG_AddText(statustext);
            tsStatus1.Text = statustext;
            // Update repaints the strip at once, because the UI thread often sits in a blocking
            // wait right after this.
            statusStrip1.Update();
        }

        /*************************************************************/
        public void GUI_SetYellowStatusText2(string statustext)
        {
            // Sets yellow but does not log; GUI_SetYellowStatusText logs, and keeps whatever color
            // the label has.
            tsStatus1.BackColor = System.Drawing.Color.Yellow;
            GUI_SetStatusText(statustext, false);
        }

        /*************************************************************/
        public void GUI_SetYellowStatusText(string statustext)
        {
            GUI_SetStatusText(statustext, true);
        }

        /*************************************************************/
        public void GUI_SetGreenStatusText(string statustext)
        {
            tsStatus1.BackColor = System.Drawing.Color.LightGreen;
            GUI_SetStatusText(statustext, true);
        }

        /*************************************************************/
        public void GUI_SetRedStatusText(string statustext)
        {
            // Adds the "ERROR: " prefix, turns the label red and logs the text.
            statustext = string.Format("ERROR: {0}", statustext);
            tsStatus1.BackColor = System.Drawing.Color.Red;
            GUI_SetStatusText(statustext, true);
        }

        /*************************************************************/
        public void LOG_AddText(int exitcode, string newtext)
        {
            // Sets the process exit code before logging.
            Environment.ExitCode = exitcode;
            LOG_AddText(newtext);
        }

        /*************************************************************/
        public void LOG_AddText(string newtext)
        {
            // Refresh repaints the form at once, since long steps keep the UI thread busy and no
            // paint messages are handled until they return.
            listBox.Items.Add(newtext);
            Refresh();
        }

        /*************************************************************/
        public void LOG_AddErrorText(string newtext)
        {
            LOG_AddText("ERROR: " + newtext);
        }

        /*************************************************************/
        public void LOG_AddErrorTextTryAgain()
        {
            // Shows the power-cycle hint, then the error text stored by the failing step.
            LOG_AddText("");
            LOG_AddText("Please Power off/on device and try again");
            LOG_AddText("");
            LOG_AddErrorText(TheCore.comLastC3ErrorStr);
        }

        /*************************************************************/
        public void LOG_SaveLog()
        {
            // Nothing is written unless LOGFILE= gave at least two characters. An existing file is
            // replaced, and any I/O exception is swallowed, so closing goes on.
            if (LogFilepath.Length < 2) return;
            try
            {
                File.Delete(LogFilepath);
                StreamWriter sw = new StreamWriter(LogFilepath);
                sw.WriteLine(Text);
                sw.WriteLine(string.Format("Firmware file:  {0}", FW_FilePath));
                sw.WriteLine("");

                foreach (string item in listBox.Items)
                    sw.WriteLine(item);

                sw.Close();
            }
            catch { }
        }

        /*************************************************************/
        public void LOG_CopyClipboard()
        {
            // Builds the same content as the saved log file: title, firmware path, a blank line,
            // then every log line.
            StringBuilder sb = new StringBuilder();

            // log-text
            sb.AppendLine(Text);
            sb.AppendLine(string.Format("Firmware file:  {0}", FW_FilePath));
            sb.AppendLine("");

            foreach (string item in listBox.Items)
                sb.AppendLine(item);

            // clipboard
            Clipboard.SetText(sb.ToString());
        }
        #endregion

        /*************************************************************/


        /*************************************************************/
        #region VELVEMEX ACTIONS
        /*************************************************************/
        private bool ACTION_DoDownload()
        {
            // Runs start, init, check, then all data blocks in this order; any failure closes the
            // file stream and returns false, and timer1_Tick then sets exit code 1.
            startt = DateTime.Now;

            LOG_AddText("FirmwareFilepath=" + FW_FilePath);
            FW_FileStream = File.Open(FW_FilePath, FileMode.Open, FileAccess.Read);
            // The size must be known before the init frame, which carries it.
            FW_FileSize = (int)FW_FileStream.Length;
            LOG_AddText("FileSize=" + FW_FileSize.ToString() + "bytes");

            GUI_SetYellowStatusText("# INIT 1  Ethercat firmware flash download");
            if (!COM_SendFlashDownloadStartCommand())
            {
                LOG_AddErrorTextTryAgain();
                FW_FileStream.Close();
                return false;
            }

            GUI_SetYellowStatusText("# INIT 2  File download command");
            if (!COM_ECAT_InitFileDownloadCommand())
            {
                LOG_AddErrorTextTryAgain();
                FW_FileStream.Close();
                return false;
            }

            GUI_SetYellowStatusText("# INIT 3  Check file download command");
            if (!COM_ECAT_CheckFileDownloadCommand())
            {
                LOG_AddErrorTextTryAgain();
                FW_FileStream.Close();
                return false;
            }

            // Download File
            int offset = 0;

            // The progress bar counts bytes during the transfer.
            tsProgress.Minimum = 0;
            tsProgress.Maximum = FW_FileSize;
            tsProgress.Visible = true;

            int afterdl;
            byte blocklen;
            byte[] block = new byte[201];
            bool lastblock;
            int ct=0;

            GUI_SetYellowStatusText("# download to device ..");
            while (offset < FW_FileSize)
            {
                // Block sizes: a 450-byte file goes as 200, 200 and 50 bytes, the last one
                // flagged. For a 400-byte file the second block has afterdl exactly 200, so it is
                // flagged last.
                afterdl = FW_FileSize - offset;

                if (afterdl >= 200)
                {
                    blocklen = 200;
                    lastblock = (afterdl <= 200);
                }
                else
                {
                    blocklen = (byte)afterdl;
                    lastblock = true;
                }

                // The stream is read in order, so each block starts where the previous one ended,
                // matching offset.
                FW_FileStream.Read(block, 0, blocklen);

                GUI_SetYellowStatusText2("# download block " + ct.ToString() + " to device ..");
                if (!COM_ECAT_FileBlockDownloadCommand(block, blocklen, lastblock, ct, offset))
                {
                    LOG_AddErrorText(TheCore.comLastC3ErrorStr);
                    FW_FileStream.Close();
                    return false;
                }

                offset += blocklen;
                tsProgress.Value = offset;
                Update();
                ct++;
            }


            GUI_SetYellowStatusText("# download finished");

            FW_FileStream.Close();
            // The bar is then reused as a counter from 0 to 60 for the polls of the end command.
            tsProgress.Value = 0;
            tsProgress.Minimum = 0;
            tsProgress.Maximum = 60;
            return true;
        }

        /*************************************************************/
        public bool ACTION_DoWaitingTillEndOfFlashProgramming()
        {
            GUI_SetYellowStatusText2("# Flash programming ..");

            // Each poll moves the bar one step and stops at 60.
            if (tsProgress.Maximum > tsProgress.Value)
                tsProgress.Value++;

            return COM_SendFlashDownloadEndCommand();
        }
        #endregion

        #region Seldelio GUI-FUNCTIONS
        /// <summary>
        /// The clipboard copy and the log file both read listBox, and the port is closed last; step
        /// 100 of the timer also ends here through Close.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            LOG_CopyClipboard();
            LOG_SaveLog();
            COM_CloseInterface();
        }
        #endregion

        #region EtherCat GUI-FUNCTIONS

        /// <summary>
        /// Step state machine driven by the Tag: 1 transfers the file, 2 sends the end command, and
        /// 100 closes the form. Failure in step 1 sets exit code 1 and arms nothing more, so the
        /// form stays open.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            int id = (int)timer1.Tag;


            if (ModeIs_Velvemex)
            {

                if (id == 1)
                {
                    // On success, step 2 follows after 500 ms.
                    if (ACTION_DoDownload())
                    {
                        TIMER_Start(2, 500);
                    }
                    else
                    {
                        GUI_SetRedStatusText("Download new firmware failed");
                        Environment.ExitCode = 1;
                    }
                }

                else if (id == 2)
                {
                    if (ACTION_DoWaitingTillEndOfFlashProgramming())
                    {
                        stopt = DateTime.Now;
                        tsProgress.Visible = false;
                        GUI_SetGreenStatusText("Download succesfully finished: " + (stopt - startt).ToString());
                        Environment.ExitCode = 0;
                    }
                    else
                    {
                        // A 0xFF23 reply runs step 2 again every 500 ms, with no limit on retries.
                        // Any other failure sets exit code 2, and both outcomes then close the
                        // form 2000 ms later.
                        if (TheCore.comLastC3Error == 0xff23)
                        {
                            TIMER_Start(2, 500);
                            return;
                        }

                        GUI_SetRedStatusText("Programming failed");
                        Environment.ExitCode = 2;
                    }

                    LOG_AddText("");
                    LOG_AddText("Closing..");
                    TIMER_Start(100, 2000);
                }


                else if (id == 100)
                    Close();
            }
            else  // PROFINET
            {

                // Step 1 here goes through Core.ACTION_DoPNETDownload, so startt is set directly.
                // Steps 2 and 100 behave as in the branch above.
                if (id == 1)
                {
                    startt = DateTime.Now;
                    if (TheCore.ACTION_DoPNETDownload())
                    {
                        TIMER_Start(2, 500);
                    }
                    else
                    {
                        GUI_SetRedStatusText("Download failed");
                        Environment.ExitCode = 1;
                    }
                }

                else if (id == 2)
                {
                    if (ACTION_DoWaitingTillEndOfFlashProgramming())
                    {
                        stopt = DateTime.Now;
                        tsProgress.Visible = false;
                        GUI_SetGreenStatusText("Download succesfully finished: " + (stopt - startt).ToString());
                        Environment.ExitCode = 0;
                    }
                    else
                    {
                        if (TheCore.comLastC3Error == 0xff23)
                        {
                            TIMER_Start(2, 500);
                            return;
                        }

                        GUI_SetRedStatusText("Programming failed");
                        Environment.ExitCode = 2;
                    }

                    LOG_AddText("");
                    LOG_AddText("Closing..");
                    TIMER_Start(100, 2000);
                }


                else if (id == 100)
                    Close();
            }
        }
        #endregion


    } // end class
} // end namespace
