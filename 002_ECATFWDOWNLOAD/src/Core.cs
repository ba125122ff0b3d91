/*
 * Core runs a firmware flash download to a device over the serial port held by mainForm.
 * ACTION_DoPNETDownload opens the firmware file and sends a start frame, retrying once. It then
 * streams the file in blocks of at most 220 bytes, each in a CRC16-protected frame, and advances
 * the form's progress bar. Every send writes to mf.sPort, then blocks on
 * mainForm.COM_WarteAufAntwort until it is signalled or the timeout ends, and judges success by
 * comLastC3Error being 0. Frame headers depend on COM_USE_GATEWAY and COM_RS485_ADR, and the class
 * also has small byte-buffer and order-code helpers.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace ECAT_FWDOWNLOAD
{
    /// <summary>
    /// COM_ResetAnswerVars stores one of these in comMode, and every send sets C3_WAIT_RESPONSE
    /// before writing the frame.
    /// </summary>
    public enum COM_MODE { C3_WAIT_RESPONSE = 0, C3_RD_OBJ_ASCII = 1, C3_IDLE = 2 };
    public enum eMode { Velvemex, Profinet, Profinet22, Ethercat };
    public enum eWhichDevice { NoDevice = 0, MiniDrive1Axis = 1, MiniDrive2Axis = 2, MiniDrive3Axis = 3, MiniDrive4Axis = 4, MiniPlusDrive1Axis = 5, DVS_1Axis = 100 };

	/// <summary>
	/// Core class for the C3 configurator.
	/// </summary>
	public class Core
    {
        public eMode RunMode;

        private mainForm mf;
        private String[] ProgramArgs;
        private Boolean NoHaltOnError;

        // current C3 information
        public byte cRSP = 0x05;
        public byte cACK = 0x06;
        public byte cNAK = 0x07;
        public string C3_DeviceType;
        public string C3_FirmwareVersion;
        /// <summary>
        /// Zero selects the one-byte PC link header; a nonzero value is written as the second
        /// header byte of RS485 and gateway frames.
        /// </summary>
        public byte COM_RS485_ADR = 0;
        public byte COM_PORTNO = 0;
        /// <summary>
        /// When set, this wins over the RS485 address check, so gateway framing is used even if
        /// COM_RS485_ADR is 0.
        /// </summary>
        public Boolean COM_USE_GATEWAY;

        // communication state variables
        public string comCurrentAnswer;
        public string comLastAnswer;
        public string comLastCommand;
        public string comLastC3ErrorStr;
        public int comLastC3Error = 0;
        public int comTimeout = 0;
        public int iComDefaultTimeout = 2000;
        public COM_MODE comMode = COM_MODE.C3_IDLE;
        /// <summary>
        /// COM_ResetAnswerVars clears indexes 0 to 255, so once allocated this must hold at least
        /// 256 bytes.
        /// </summary>
        public byte[] COM_Inputbuffer;
        public int COM_InputbufferPtr = 0;
        public uint[] CRC16_table;

        public DateTime startt = new DateTime(), stopt = new DateTime();

        /// <summary>
        /// Set to 220 at the start of each download, which keeps every block length small enough to
        /// fit in a byte along with the two CRC bytes.
        /// </summary>
        private byte byDlBlockLen = 0;

        private int ACK_EndCounter = 0;
        private int NACK_EndCounter = 0;
        public String FirmwareVersion;
        public String FirmwareDate;
        public String IFM_Type;
        public String IFM_Serienno;
        public String IFM_DateOfProduction;

        public Core(mainForm frmMain)
		{
			mf = frmMain;

            RunMode = eMode.Velvemex;
        }


        /// c3 commands
		public Boolean ACTION_DoPNETDownload()
		{
            // Returns true only if the start command and every block are acknowledged; on any
            // failure it logs, closes the file and returns false.
            int filepos = 0;

            startt = DateTime.Now;
            mf.LOG_AddText("FirmwareFilepath=" + mf.FW_FilePath);

            // Each of the three return paths below closes this stream.
            mf.FW_FileStream = File.Open(mf.FW_FilePath, FileMode.Open, FileAccess.Read);
            mf.FW_FileSize = (int)mf.FW_FileStream.Length;
            mf.LOG_AddText("FileSize=" + mf.FW_FileSize.ToString() + "bytes");

            mf.GUI_SetYellowStatusText("# INIT 1  EtherCAT firmware flash download (Velvemex)");

	        // CAN/DeviceNET/EtherCAT/PowerLink Downloaders need starter signal
            if (!COM_SendFlashDownloadStartCommand())
            {
                // After a failed start command it waits five seconds and tries once more; a second
                // failure ends the download.
                Thread.Sleep(5000);
                if (!COM_SendFlashDownloadStartCommand())
                {
                    mf.LOG_AddErrorTextTryAgain();
                    mf.FW_FileStream.Close();
                    return false;
                }
            }

            filepos = 0;
			// The bar's range is the file size in bytes, so filepos can be assigned to Value
			// directly.
			mf.tsProgress.Minimum = 0;
			mf.tsProgress.Maximum = mf.FW_FileSize;
			mf.tsProgress.Visible = true;

            // For example, a 500-byte file is sent as blocks of 220, 220 and 60 bytes, with
            // nCounter 0, 1, 2 and filepos 0, 220, 440.
            byDlBlockLen = 220;
            int iBlockLen;
            byte byLen;
            byte[] pbyData = new byte[256 + 4];
            int nCounter = 0;
            mf.GUI_SetYellowStatusText("# download to device ..");
            while (filepos < mf.FW_FileSize)
            {
                iBlockLen = mf.FW_FileSize - filepos;
                // The byte cast in the else branch holds because iBlockLen is below 220 there.
                if (iBlockLen >= byDlBlockLen)
                    byLen = byDlBlockLen;
                else
                    byLen = (byte)iBlockLen;

                // aktueller Block einlesen
                mf.FW_FileStream.Read(pbyData, 0, byLen);

                mf.GUI_SetYellowStatusText2("# download block " + nCounter.ToString() + " to device ..");
                // send
                if (!COM_PNET_FileBlockDownloadCommand(pbyData, byLen, nCounter, filepos))
                {
                    mf.LOG_AddErrorText(comLastC3ErrorStr);
                    mf.FW_FileStream.Close();
                    return false;
                }
                filepos += byLen;
                mf.tsProgress.Value = filepos;
				mf.Update();
                nCounter++;
                // Lets the form process pending messages between blocks, because the wait for each
                // reply blocks this thread.
                Application.DoEvents();
            }  // while

            mf.GUI_SetYellowStatusText("# download finished");
            mf.FW_FileStream.Close();
            // Afterwards the bar is reset to a 0 to 60 range.
            mf.tsProgress.Value = 0;

            mf.tsProgress.Minimum = 0;
            mf.tsProgress.Maximum = 60;
            return true;
        }

        /// data conversions
		public string CONV_BUFFER_TO_HEXSTR(byte[] buffer, int offset, int buflen)
		{
			// Each byte becomes two uppercase hex digits plus a space, so {0x0A, 0xFF} gives "0A
			// FF ". The decimal string round trip yields the same value, and buflen 0 gives "".
			string result = "";

			unsafe
			{
				byte mem;
				for (int n = offset; n < offset + buflen; n++)
				{
					mem = buffer[n];
					result += string.Format("{0:X2} ", Convert.ToUInt32(mem.ToString()));
				}
			}

			return result;
		}


		public string CONV_BUFFER_TO_STR(byte[] buffer, int offset, int buflen)
		{
			// Only bytes above 0x20 are kept, so spaces and control bytes are dropped, and each
			// kept byte maps directly to a char.
			string result = "";

			unsafe
			{
				byte mem;
				for (int n = offset; n < offset + buflen; n++)
				{
					mem = buffer[n];
					if (mem > 0x20)
						result += ((char)mem).ToString();
				}
			}
			return result;
		}
		

		public bool BufferContains_CR(byte[] buffer, int buflen)
		{
			// Scans only the first buflen bytes for a carriage return (0x0D).
			int n;
			for (n=0; n<buflen; n++)
			{
				if (buffer[n] == '\x0d')
					return true;
			}
			return false;
		}


		public void BUFFER_Fill(byte[] buffer, int offset, uint dw)
		{
			// Stores dw little-endian: 0x12345678 puts 78, 56, 34, 12 at offset to offset+3.
			buffer[offset + 3] = (byte)(dw >> 24);
			buffer[offset + 2] = (byte)(dw >> 16);
			buffer[offset + 1] = (byte)(dw >> 8);
			buffer[offset] = (byte)dw;
		}

        /// serial communication routines
        /// clear variables
		public void COM_ResetAnswerVars(COM_MODE commode)
		{
            // Prepares for a new reply by setting the mode and clearing the answer text, pointer
            // and buffer; comLastC3Error is left as it is.
            comMode = commode;

			comCurrentAnswer = "";

			COM_InputbufferPtr = 0;

			if (COM_Inputbuffer != null)
			{
				for (int n=0; n<256; n++)
					COM_Inputbuffer[n] = 0x00;
			}
        }


        private byte[] COM_BuildSendFrame(out int poslen)
        {
            // Returns a zeroed 260-byte frame with its header filled in, and poslen gives the
            // index where the body starts. Gateway uses 0xC7 plus the address, RS485 uses 0xC5
            // plus the address, and PC link uses 0xC4 alone with poslen 1.
            byte[] sframe = new byte[256+4];

            for (int i = 0; i < sframe.Length; i++)
                sframe[i] = 0;

            poslen = 2;

            if (COM_USE_GATEWAY)
            {
                sframe[0] = 0xC7;
                sframe[1] = COM_RS485_ADR;   // slave address
            }
            else
            {
                // RS485
                if (COM_RS485_ADR > 0)
                {
                    sframe[0] = 0xC5;
                    sframe[1] = COM_RS485_ADR;   // slave address
                }
                else
                {
                    // PC_LINK
                    poslen = 1;
                    sframe[0] = 0xC4;
                }
            }

            return sframe;
        }


        private byte[] COM_BuildSendFrameDL(out int poslen)
        {
            // Same layout as COM_BuildSendFrame, but with the 0xD7, 0xD5 and 0xD4 header bytes
            // used for download block frames.
            byte[] sframe = new byte[256+4];

            for (int i = 0; i < sframe.Length; i++)
                sframe[i] = 0;

            poslen = 2;

            if (COM_USE_GATEWAY)
            {
                sframe[0] = 0xD7;
                sframe[1] = COM_RS485_ADR;   // slave address
            }
            else
            {
                // RS485
                if (COM_RS485_ADR > 0)
                {
                    sframe[0] = 0xD5;
                    sframe[1] = COM_RS485_ADR;   // slave address
                }
                else
                {
                    // PC_LINK
                    poslen = 1;
                    sframe[0] = 0xD4;
                }
            }

            return sframe;
        }


		private void COM_TimeoutError()
		{
			// Builds the error text from the command recorded by the last send, so comLastCommand
			// must be set before the wait.
			comLastC3ErrorStr = "TIMEOUT: " + comLastCommand;
			comLastC3Error = 0x00010001;
            mf.LOG_AddErrorText(comLastC3ErrorStr);
		}


        /// <summary>
        /// Helper Routine. Send Framebytes out to COM Port and wait for Answer
        /// </summary>
        private Boolean COM_SendFrame(string lastcmd, byte[] sframe, int lenframe, int timeoutvalue)
        {
            // Returns false only when the wait times out. A signalled reply returns true even if
            // comLastC3Error is nonzero, so callers must also check that field, and in that case
            // the sent frame is logged in hex.
            COM_ResetAnswerVars(COM_MODE.C3_WAIT_RESPONSE);

            comLastCommand = lastcmd;
			comTimeout = timeoutvalue;

            mf.sPort.Write(sframe, 0, lenframe);
            if (!mainForm.COM_WarteAufAntwort.WaitOne(comTimeout, false))
            {
                COM_TimeoutError();
                return false;
            }

			// fehler in der übertragung - anzeigen
			if (comLastC3Error != 0)
			{
				mf.LOG_AddText("SendFrame: " + CONV_BUFFER_TO_HEXSTR(sframe, 0, lenframe));
			}
            return true;
        }



        private Boolean COM_SendFlashDownloadStartCommand()
        {
            uint crc;
            byte[] sframe;
            int lenframe;
            int poslen;

            sframe = COM_BuildSendFrame(out poslen);
            // The frame is header, seven body bytes and two CRC bytes; for PC link (poslen 1) that
            // is 10 bytes.
            lenframe = poslen + 7 + 2;

            sframe[poslen + 0] = cRSP;
            sframe[poslen + 1] = 0x00;
            sframe[poslen + 2] = 0x0A;
            sframe[poslen + 3] = 0x02;
            sframe[poslen + 4] = 0x11;
            sframe[poslen + 5] = 101; // magic number
            sframe[poslen + 6] = 0x01;
            // The CRC covers the header and body, everything before the last two bytes, and is
            // stored high byte first.
            crc = mf.CRC_CalcCRC16(sframe, lenframe - 2);
            sframe[poslen + 7] = (byte)(crc >> 8);
            sframe[poslen + 8] = (byte)(crc & 255);

            if (!COM_SendFrame("SendFlashDownloadStartCmd", sframe, lenframe, 2000))
            {
                COM_TimeoutError();
                return false;
            }
            return (comLastC3Error == 0);
        }


        private Boolean COM_PNET_FileBlockDownloadCommand(byte[] block, byte blocklen, int ncounter, int offset)
        {
            uint crc;
            byte[] sframe;
            int lenframe;
            int poslen;

            // Layout: header, length (blocklen+2), 0x00, 0x0A, blocklen, data, CRC high, CRC low.
            // With poslen 1 and 220 data bytes, lenframe is 227 and the CRC covers bytes 0 to 224.
            sframe = COM_BuildSendFrameDL(out poslen);

            sframe[poslen + 1] = 0x00;
            sframe[poslen + 2] = 0x0A;
            sframe[poslen + 3] = blocklen; // Len Data Block

            for (int i = 0; i < blocklen; i++)
                sframe[poslen + 4 + i] = block[i];

            lenframe = poslen + 4 + 2 + blocklen;

            // The length byte counts the data plus the two CRC bytes, for example 222 for a
            // 220-byte block, and it must be written before the CRC is computed.
            sframe[poslen] = (byte)(blocklen + 2); // Len 2 Byte CRC
            crc = mf.CRC_CalcCRC16(sframe, lenframe - 2);
            sframe[lenframe - 2] = (byte)(crc >> 8);
            sframe[lenframe - 1] = (byte)(crc);

            // Each block gets three seconds to be answered, against two for the start command.
            if (!COM_SendFrame("PNET FileBlockDownloadCommand " + ncounter.ToString(), sframe, lenframe, 3000))
            {
                COM_TimeoutError();
                return false;
            }
            return comLastC3Error == 0;
        }


        private Boolean COM_SendFlashDownloadEndCommand()
        {
            // Uses the same layout as the start command with body bytes 18, 0, 0. The wait is done
            // inline with a one-second timeout, so unlike COM_SendFrame it does not log the frame
            // when an error is signalled.
            uint crc;
            byte[] sframe;
            int lenframe;
            int poslen;

            sframe = COM_BuildSendFrame(out poslen);
            lenframe = poslen + 7 + 2;

            sframe[poslen + 0] = cRSP;
            sframe[poslen + 1] = 0x00;
            sframe[poslen + 2] = 0x0A;
            sframe[poslen + 3] = 0x02;
            sframe[poslen + 4] = 18;
            sframe[poslen + 5] = 0x00;
            sframe[poslen + 6] = 0x00;
            crc = mf.CRC_CalcCRC16(sframe, lenframe - 2);
            sframe[poslen + 7] = (byte)(crc >> 8);
            sframe[poslen + 8] = (byte)(crc & 255);

            COM_ResetAnswerVars(COM_MODE.C3_WAIT_RESPONSE);

            comLastCommand = "SendFlashDownloadEndCmd";
            comTimeout = 1000; // 1 sec
            mf.sPort.Write(sframe, 0, lenframe);

            if (!mainForm.COM_WarteAufAntwort.WaitOne(comTimeout, false))
            {
                COM_TimeoutError();
                return false;
            }
            return (comLastC3Error == 0);
        }


		public string GUI_C3_Ixx(string c3ordercode)
		{
			// Returns the three characters at indexes 11 to 13, so the order code needs at least
			// 14 characters or Substring throws ArgumentOutOfRangeException.
			return c3ordercode.Substring(11, 3);
		}


        // return Ixx option as description string
        public string GUI_C3_Ixx_Option(string c3ordercode)
        {
            // Matches the extracted code exactly, case included; any code not listed yields
            // "invalid Ixx option".
            string ixxoption = GUI_C3_Ixx(c3ordercode);

            if (ixxoption == "I10")
                return "I10 Analog & Step/Direction input";
            else if (ixxoption == "I12")
                return "I12 Digital inputs / outputs";
            else if (ixxoption == "I11")
                return "I11 Digital inputs / outputs";
            else if (ixxoption == "I20")
                return "I20 Profibus DP 12mb";
            else if (ixxoption == "I21")
                return "I21 CANopen";
            else if (ixxoption == "I22")
                return "I22 DeviceNet";
            else if (ixxoption == "I30")
                return "I30 Ethernet Powerlink";
            else if (ixxoption == "I31")
                return "I31 EtherCAT";
            else if (ixxoption == "I32")
                return "I32 Profinet";

            return "invalid Ixx option";
        }
    }
}
