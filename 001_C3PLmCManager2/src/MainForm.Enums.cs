/*
 * Declares, inside the main form, the communication modes, the upgrade and tool modes, and the
 * numbered step sequences for the Cxx firmware upgrade, the Exx firmware upgrade and the Exx
 * network-settings tool, along with one FTP client shared by the whole form class.
 */
using System.IO.Ports;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace C3PLmC_Manager2
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Because the field is static, every MainForm instance shares this one FTP client.
        /// </summary>
        public static FTPLib.FTP ftplib = new FTPLib.FTP();

		#region PRIVATE BEREICH
		#region PRIVATE BEREICH 1 (.CTOR CxPLmC)
		#region enum COM_MODE
		
		public enum COM_MODE
		{
			/// <summary>
			/// The members are unnumbered, so LISTENER is 0 and is the default value of a COM_MODE
			/// field.
			/// </summary>
			LISTENER,
			C3_ASCII,
			C3_BINARY,
			E20_Monitor
		}
		#endregion
		#region enum FWP_CxxSTATEMACHINE
		//==========================================
		// Firmware Update C3PowerPLmC
		//==========================================
		public enum FWP_CxxSTATEMACHINE
		{
			/// <summary>
			/// The steps are numbered from 1, so S09_FirmwarePackageDownloadFinished is 9 and the
			/// default value 0 matches no step.
			/// </summary>
			S01_StartUpload = 1,
			S02_PowerOFF,
			S03_PowerON,
			S04_WaitUploadFile1,
			S05_WaitUploadFile2,
			S06_WaitBootFlag,
			S07_FTP_Transfer,
			S08_TELNET_Modifications,
			S09_FirmwarePackageDownloadFinished
		}
		#endregion
		#region enum FWP_UPGRADEMODE
		public enum FWP_UPGRADEMODE
		{
			CxxPowerPLmC = 0,
			ExxPowerPLmC,
			ExxNetSettings,

			// Betriebsarten des Startdialogs (SelectedUpgradeMode); 1 und 2 sind die Exx-Modi
			FWP_CXX_CMD = 0,
			FWP_EXX_CMD = 1,
			FWP_EXX_SERVICE = 2,
			FWP_CXX_CMD_CFU = 3,
			FWP_WIZARD = 4,
			TOOL_EXX_NETTOOL = 5
		}
		#endregion
		#region enum FWP_ExxSTATEMACHINE
		//==========================================
		// FIRMWARE (Firmware Update ExxPowerPLmC)
		//==========================================
		public enum FWP_ExxSTATEMACHINE
		{
			/// <summary>
			/// These steps are also numbered from 1, so S12_WEBSERVER_STARTED_EVENT is 12.
			/// </summary>
			S01_Connect = 1,
			S02_SetSwitchesFF_PowerOFF,
			S03_PowerOn_SelectNetwork,
			S04_StartFirmwareUpgrade,
			S05_StartFirmwareUpgrade2,
			S06_Wait_PPCBOOT,
			S07_PPCBOOT_EVENT,
			S08_Wait_REBOOT_WebServerNotFound,
			S09_WEBSERVER_EVENT,
			S10_TELNET_MODIFICATIONS,
			S11_Wait_REBOOT_STARTINGWEBSERVER,
			S12_WEBSERVER_STARTED_EVENT
		}// end_of enum 

		#endregion
		#region enum TOOL_ExxNET_STATEMACHINE
		//=====================================
		// TOOLS - ExxPowerPLmC NetSettingChg
		//=====================================
		public enum TOOL_ExxNET_STATEMACHINE
		{
			/// <summary>
			/// There are four steps, numbered 1 through 4, ending at S04_EDIT_Settings.
			/// </summary>
			S01_ConnectRS232 = 1,
			S02_SetSwitchesFF_PowerOFF,
			S03_PowerOn_SelectOK,
			S04_EDIT_Settings
		}
		#endregion

		#endregion // PRIVATE BEREICH 1 (.CTOR CxPLmC)
		#endregion // PRIVATE BEREICH
	}
}
