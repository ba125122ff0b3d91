using System;

namespace ECAT_FWDOWNLOAD
{
    public enum COM_MODE { C3_WAIT_RESPONSE = 0, C3_RD_OBJ_ASCII = 1 };
    public enum eMode { Velvemex, Profinet, Profinet22, Ethercat };
    public enum eWhichDevice { NoDevice = 0, MiniDrive1Axis = 1, MiniDrive2Axis = 2, MiniDrive3Axis = 3, MiniDrive4Axis = 4, MiniPlusDrive1Axis = 5, DVS_1Axis = 100 };

    class Core
    {
        public mainForm myForm;

        public eMode RunMode;

        public uint[] CRC16_table;

        // COM
        public bool COM_USE_GATEWAY;
        public int COM_PORTNO;
        public int COM_RS485_ADR;
        public COM_MODE comMode;
        public byte[] COM_Inputbuffer;
        public int COM_InputbufferPtr;
        public int comLastC3Error;
        public string comLastC3ErrorStr;
        public string comLastCommand;
        public string comLastAnswer;
        public string comCurrentAnswer;

        const int INT_COM_DEFAULTTIMEOUT = 1000;
        public int comTimeout;
        public int iComDefaultTimeout { get { return INT_COM_DEFAULTTIMEOUT; } }

        public string C3_DeviceType;
        public string FirmwareVersion;
        public string FirmwareDate;
        public string IFM_Type;
        public string IFM_Serienno;
        public string IFM_DateOfProduction;

        // ==================================================
        public Core(mainForm theform)
        {
            myForm = theform;
            RunMode = eMode.Velvemex;
        }


        public string GUI_C3_Ixx_Option(string index)
        {
            string result = "";

            if (index.CompareTo("I13") == 0) result = "MINI-DRIVE 1-axis";
            if (index.CompareTo("I23") == 0) result = "MINI-DRIVE 2-axes";
            if (index.CompareTo("I33") == 0) result = "MINI-DRIVE 3-axes";
            if (index.CompareTo("I43") == 0) result = "MINI-DRIVE 4-axes";
            if (index.CompareTo("I53") == 0) result = "MINIPlus-DRIVE 1-axis";
            if (index.CompareTo("I15") == 0) result = "DVS+ 1axis";

            return result;
        }

        // ==================================================

        public bool ACTION_DoPNETDownload()
        {
            myForm.tsProgress.Value = 0;

            myForm.LOG_AddText("FirmwareFilepath=" + myForm.FW_FilePath);
            myForm.FW_FileStream = System.IO.File.Open(myForm.FW_FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            myForm.FW_FileSize = (int)myForm.FW_FileStream.Length;
            myForm.LOG_AddText("FileSize=" + myForm.FW_FileSize.ToString() + "bytes");

            myForm.tsProgress.Minimum = 0;
            myForm.tsProgress.Maximum = myForm.FW_FileSize;
            myForm.tsProgress.Visible = true;

            byte[] block = new byte[1500];
            int ct, w;
            for (ct = 0; ct < myForm.FW_FileSize; ct++)
            {
                myForm.FW_FileStream.Read(block, ct, 1);
                w = 10000000 + ct;

                myForm.sPort.Write(System.Convert.ToString(w));
                System.Threading.Thread.Sleep(5);

                for (int v = 0; v < block[ct]; v++)
                {
                    myForm.sPort.Write(System.Convert.ToString(0));
                    System.Threading.Thread.Sleep(5);
                }

                myForm.tsProgress.Value = ct;

                myForm.Update();
            }

            myForm.GUI_SetYellowStatusText("# download finished");

            myForm.FW_FileStream.Close();
            myForm.tsProgress.Value = 0;
            myForm.tsProgress.Minimum = 0;
            myForm.tsProgress.Maximum = 60;
            return true;

        }
    }
}
