/*
 * Main window of a Windows Forms tool that talks to Cxx and Exx PowerPLmC devices over a serial
 * port, TELNET, FTP and a TFTP server, and that drives their firmware upgrade and network setting
 * state machines. On load it fills in the defaults. It then either starts the Cxx upgrade at once,
 * when command line arguments are present, or asks the user for a run mode and starts the matching
 * state machine or tool. Lines typed in the terminal go through GUI_DoCmd, which blocks the form
 * and hands each command to a TELNET, FTP, COM or TFTP handler by its first word. All of these
 * write their progress into the lbxLog list box, and they share the target IP, the TELNET
 * connection and the default command mode held in the fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;

using Network;
using Network.Servers;
using FTPLib;
using TNServer;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace C3PLmC_Manager2
	{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null until a TELNET login builds a connection, and set back to null when building it
		/// throws. TELNET_IsConnected checks it for null before asking IsConnected.
		/// </summary>
		cTelnetConnection	telnet;
		string PowerPLmCIP;
		string ServerIP;
		string telnetIP;
		string ftpIP;
		string ftpCurrentDir;
		string ftpUploadFile;
		string CxxPowerPlmCDeviceType;
		int		CxxBootupStateO60_1;
		/// <summary>
		/// Holds "", "COM" or "TFTP". A command the parser does not know is retried once with this
		/// word in front of it, unless the value is empty.
		/// </summary>
		string	defaultcommandmode;

		int		RS232_InputbufferPtr;
		COM_MODE		    RS232_Mode;
		/// <summary>
		/// Receive buffer for serial input, given 2048 bytes on load. RS232_InputbufferPtr is the
		/// write position inside it.
		/// </summary>
		byte[]  RS232_Inputbuffer;
		string	RS232_CurrentAnswer;
		string  RS232_LastAnswer;
		string  RS232_E20Line;
		string  RS232_E20LineLast;
		/// <summary>
		/// Both port names start as "COM1" until a port is chosen for the Exx or the Cxx device.
		/// </summary>
		string	RS232_Exx_PortName = "COM1";
		string	RS232_C3_PortName = "COM1";
		bool	RS232_Exx_MODE;
		bool	RS232_AnswerReceived;
		bool	RS232_TimeoutOccured;
		bool	RS232_Log_TimeoutEvent;
		bool	RS232_POWERPLMC_LOG;
		/// <summary>
		/// Set to 2000 on load and used as the default wait for serial answers.
		/// </summary>
		int			RS232_DefaultTimeoutValue;
		string	NET_Hostname;
		bool		RS232_ComPortForCxxSelected;
		bool		RS232_ComPortForExxSelected;

		/// <summary>
		/// Win32 INI file access from kernel32. SetLastError lets the caller read the Win32 error
		/// code after a failed call.
		/// </summary>
		[DllImport("kernel32", SetLastError=true)]
		private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);
		[DllImport("kernel32", SetLastError=true)]
		private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);

		
		int			TFTP_UploadedFileCounter;
		string[]	TFTP_UploadedFiles;
		// NET
		IPHostEntry NET_Hostinfo;
		/// <summary>
		/// Both helper windows are created once in Form1_Load and kept for the life of the form.
		/// </summary>
		frmUserHint  UserHint;
		frmUpgradeWizard  UpgradeWizard;
		string[] ProgramArgs;

		int		SelectedUpgradeMode;
		int     CntMouseBtnRight;

		dlgChangeExxNetParams dlgNET;
		/// <summary>
		/// Null until the TFTP server is started.
		/// </summary>
		Network.Servers.TFTPServer	TFTP_Server = null;
		/// <summary>
		/// Start time of the running firmware upgrade. GUI_SetYellowStatus1Text shows the time
		/// elapsed since this moment.
		/// </summary>
		DateTime	FWP_StartTime;
		string		FWP_PackageName;
		string		FWP_FirmwareVersion;
		string		FWP_MacroFilePath;
		string		FWP_info_txt;
		string		FWP_webserver;
		string		FWP_webserverconf;
		string		FWP_UpdateCmd;
		string      TFTP_Sourcepath = "";

		/// <summary>
		/// Current steps of the Cxx and Exx upgrade state machines, the chosen upgrade mode and the
		/// Exx network tool state machine. The timer start methods set them, and the timer ticks
		/// advance them.
		/// </summary>
		FWP_CxxSTATEMACHINE	   FWP_CxxStateMachine;
		FWP_ExxSTATEMACHINE	   FWP_ExxStateMachine;
		FWP_UPGRADEMODE	       FWP_UpgradeMode;
		TOOL_ExxNET_STATEMACHINE  TOOL_NetStatemachine;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStrip toolStrip1;

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tTERMINAL;
		private System.Windows.Forms.Panel pnlManual;
		private System.Windows.Forms.TextBox txtCommand;
		private System.Windows.Forms.ListBox lbxLog;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.Label lblCmdState;
		private System.IO.Ports.SerialPort sport;
		private System.Windows.Forms.Label lblCmdState2;
		private System.Windows.Forms.Timer timeoutTimer;
		private System.Windows.Forms.ToolStripMenuItem menFile;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem menCloseprogram;
		private System.Windows.Forms.ToolStripStatusLabel tlblCOM;
		private System.Windows.Forms.ToolStripStatusLabel tlblFTP;
		private System.Windows.Forms.ToolStripStatusLabel tlblTELNET;
		private System.Windows.Forms.ToolStripStatusLabel tlblTFTP;
		private System.Windows.Forms.TabPage tCxxPowerPLmC;
		private System.Windows.Forms.ToolStrip tsMANUAL;
		private System.Windows.Forms.ToolStripButton tbtnCopyClipboard;
		private System.Windows.Forms.ToolStripDropDownButton tbtnTELNET;
		private System.Windows.Forms.ToolStripMenuItem connectWithPowerPLmCToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton tbtnFTP;
		private System.Windows.Forms.ToolStripMenuItem connectWithPowerPLmCToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem uploadfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeConnectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton tbtnRS232;
		private System.Windows.Forms.ToolStripMenuItem menSelectComPortC3;
		private System.Windows.Forms.ToolStripMenuItem menSelectComPortE20;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menOpenComPortC3;
		private System.Windows.Forms.ToolStripMenuItem menOpenComPortE20;
		private System.Windows.Forms.ToolStripMenuItem menCloseComPort;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem playMakroFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripDropDownButton tbtnTFTP;
		private System.Windows.Forms.ToolStripMenuItem menStartTFTPServer;
		private System.Windows.Forms.ToolStripMenuItem menStopTFTPServer;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem setServerSourcePathToolStripMenuItem;
		private System.Windows.Forms.GroupBox gbxCxxPowerPLmc;
		private System.Windows.Forms.MaskedTextBox edtIP;
		private System.Windows.Forms.CheckBox chkConnectedViaCrossover;
		private System.Windows.Forms.Button btnRdSettings;
		private System.Windows.Forms.TextBox edtHostname;
		private System.Windows.Forms.Label lblHostname;
		private System.Windows.Forms.Label lblDnsIp;
		private System.Windows.Forms.MaskedTextBox edtDnsIp;
		private System.Windows.Forms.Label lblServerIp;
		private System.Windows.Forms.MaskedTextBox edtServerIp;
		private System.Windows.Forms.Label lblGatewayIp;
		private System.Windows.Forms.MaskedTextBox edtGatewayIp;
		private System.Windows.Forms.Label lblNetMask;
		private System.Windows.Forms.MaskedTextBox edtNetMask;
		private System.Windows.Forms.Label lblIP;
		private System.Windows.Forms.Button btnWrSettings;
		private System.Windows.Forms.Label lblBootStatus;
		private System.Windows.Forms.Label lblMacId;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
		private System.Windows.Forms.ToolStripMenuItem selectNetAdapterForFirmwareDownloadToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem selectComPortForC3PowerPLToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton menFirmwarePackage;
		private System.Windows.Forms.ToolStripMenuItem openFirmwarepackageToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.Button btnStartDownload;
		private System.Windows.Forms.ToolStripProgressBar tProgressBar;
		private System.Windows.Forms.TabPage tExxPowerPLmC;
		private System.Windows.Forms.Label lblUpgradeStatus2;
		private System.Windows.Forms.Label lblUpgradeStatus1;
		private System.Windows.Forms.Timer upgradetimer;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem resetBootFlagToolStripMenuItem;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
		private System.Windows.Forms.ToolStripMenuItem selectNetAdapterToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.GroupBox gbxExxPowerPLmCInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMacIDE20;
		private System.Windows.Forms.Button btnWrE20;
		private System.Windows.Forms.Button btnRdE20;
		private System.Windows.Forms.TextBox edtHostnameE20;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.MaskedTextBox edtDnsE20;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.MaskedTextBox edtServerE20;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.MaskedTextBox edtGatewayE20;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.MaskedTextBox edtNetmaskE20;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.MaskedTextBox edtIPE20;
		private System.Windows.Forms.CheckBox chkConnectedViaCrossoverE20;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
		private System.Windows.Forms.ToolStripMenuItem selectNetAdapterForFirmwareDownloadToolStripMenuItem1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton5;
		private System.Windows.Forms.ToolStripMenuItem selectComportForExxPowerPLmCToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton6;
		private System.Windows.Forms.ToolStripMenuItem openFirmwarepackageToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem openFirmwarepackageToolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem writeSettingsToExxPowerPLmCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem writeNetSettingsToCxxPowerPLmCToolStripMenuItem;
		private System.ComponentModel.IContainer components = null;

		bool	TOOL_IPTEST_CompleteIPMatch;

		#region Constructor
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// Constructor, initialization, Close program
		//
		///////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>Construktor der Klasse 
		/// Constructor of the class
		/// </summary>
		public MainForm(string[] args)
			{
			// Controls must exist before anything else in the form touches them. The arguments are
			// only kept here and read later in Form1_Load.
			InitializeComponent();
			ProgramArgs = args;
			}

		private void Form1_Load(object sender, System.EventArgs e)
			{
			PowerPLmCIP = "0.0.0.0";

			// Network Info
			NET_Hostname    = Dns.GetHostName();
			// Resolves this machine's own name through DNS. The name also appears in the window
			// title.
			NET_Hostinfo    = Dns.GetHostEntry(NET_Hostname);

			// The title needs NET_Hostname, so it has to be shown after the lookup above.
			GUI_ShowProgramTitle();

			// RS232
			RS232_Inputbuffer = new Byte[2048];
			RS232_Mode		  = COM_MODE.LISTENER;
			defaultcommandmode= "";
			RS232_E20Line     ="";
			TFTP_Sourcepath   ="";
			// The temp path returned by Path.GetTempPath ends in a separator, so the result is a
			// folder named FirmwarePackage inside the user's temp folder.
			TFTP_Sourcepath    = Path.GetTempPath() + "FirmwarePackage";
			FWP_FirmwarePackageSelected = false;
			RS232_ComPortForCxxSelected = false;
			RS232_ComPortForExxSelected = false;

            // Serial traffic from the device is logged by default.
            RS232_POWERPLMC_LOG = true;

			RS232_DefaultTimeoutValue = 2000;
			RS232_Log_TimeoutEvent    = true;

			CntMouseBtnRight = 0;

			UserHint = new frmUserHint();
			UpgradeWizard = new frmUpgradeWizard();

			// Any command line argument at all, whatever its value, skips the run mode dialog. The
			// Cxx upgrade with CFU then starts 500 ms later with an empty package name.
			if (ProgramArgs.Length > 0) 
				{
				FWP_PackageName = string.Empty;
				SelectedUpgradeMode = (int)FWP_UPGRADEMODE.FWP_CXX_CMD_CFU;
				FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S01_StartUpload, 500);
				} 
			else 
				{
				// Interactive start: the dialog decides what runs, and cancelling it closes the
				// form.
				GUI_SelectRunMode();
				}
			}

		/// <summary>
		/// Returns the chosen mode as an int once its action has started. It returns 0 when the
		/// dialog is cancelled, after Close, or when the mode matches none of the branches.
		/// </summary>
		private int GUI_SelectRunMode() 
			{
			dlgSelectRunMode dlg = new dlgSelectRunMode();
			dlg.Text = this.Text;
			DialogResult result = dlg.ShowDialog();
			// Anything other than OK, including closing the dialog, ends the program.
			if (result != DialogResult.OK) 
				{
				Close(); 
				return 0;
				} 
			else 
				{
				FWP_PackageName = string.Empty;
				SelectedUpgradeMode = dlg.SelectedMode;
				// Both Cxx modes use the same state machine and start at the upload step after 500
				// ms. The difference between them is carried only by SelectedUpgradeMode.
				if ((SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_CXX_CMD)	 ||
					(SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_CXX_CMD_CFU))
					{
					FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S01_StartUpload, 500);
					return SelectedUpgradeMode;
					};
				// Both Exx modes start at the connect step after 500 ms.
				if ((SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_EXX_CMD)     ||
					(SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_EXX_SERVICE))
					{
					FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S01_Connect, 500);
					return SelectedUpgradeMode;
					};
				if (SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_WIZARD)
					{
					// Wizard mode starts no state machine. It only shows the manual terminal
					// toolbar and panel, and leaves both device tabs in place.
					GUI_HideControlForFWP(false);
					return SelectedUpgradeMode;
					};

				if (SelectedUpgradeMode == (int)FWP_UPGRADEMODE.TOOL_EXX_NETTOOL)
					{
					// The network tool opens with its serial connect step and uses a shorter 100
					// ms start delay.
					TOOL_StartSettingsTimer(TOOL_ExxNET_STATEMACHINE.S01_ConnectRS232, 100);
					return SelectedUpgradeMode;
					};
				};
			return 0;
			}

		/// <summary>
		/// Prints a report to the console and nothing to the GUI log. It covers each adapter that
		/// supports IPv4: its description underlined with '=' of the same length, then its IPv4
		/// flags, and then any DHCP, anycast, DNS and unicast addresses.
		/// </summary>
		private void NET_GetAdapterInfo()
            {
            /*
             *  http://msdn.microsoft.com/en-us/library/system.net.networkinformation.aspx
             */
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
                {
                // Adapters without IPv4 support are skipped entirely, with no output for them.
                if( !adapter.Supports(NetworkInterfaceComponent.IPv4) ) continue;
                Console.WriteLine(adapter.Description);
                Console.WriteLine(String.Empty.PadLeft(adapter.Description.Length, '='));
                IPInterfaceProperties properties = adapter.GetIPProperties();
                IPv4InterfaceProperties ipv4 = properties.GetIPv4Properties();
                // An adapter can report IPv4 support and still return no IPv4 properties. In that
                // case a note is printed and the address lists are skipped.
                if (ipv4 == null)
                    {
                    Console.WriteLine("No IPv4 information is available for this interface.");
                    Console.WriteLine();
                    continue;
                    }
                    Console.WriteLine("  Index ............................. : {0}", ipv4.Index);
                    Console.WriteLine("  MTU ............................... : {0}", ipv4.Mtu);
                    Console.WriteLine("  APIPA active....................... : {0}", ipv4.IsAutomaticPrivateAddressingActive);
                    Console.WriteLine("  APIPA enabled...................... : {0}", ipv4.IsAutomaticPrivateAddressingEnabled);
                    Console.WriteLine("  Forwarding enabled................. : {0}", ipv4.IsForwardingEnabled);
                    Console.WriteLine("  Uses WINS ......................... : {0}", ipv4.UsesWins);
                    Console.WriteLine();

                    IPAddressCollection dhcpServers = properties.DhcpServerAddresses;
                    if (dhcpServers.Count > 0)
                        {
                        Console.WriteLine("  DhcpServerAddresses: ");
                        foreach( System.Net.IPAddress dhcpAddress in dhcpServers )
                            {
                            Console.WriteLine( dhcpAddress.ToString() );
                            }
                        }

                    IPAddressInformationCollection anycast = properties.AnycastAddresses;
                    if (anycast.Count > 0)
                        {
                        Console.WriteLine("  AnycastAddresses: ");
                        foreach (IPAddressInformation any in anycast)
                            {
                            Console.WriteLine(any.Address.ToString());
                            }
                        }
                    IPAddressCollection dnsAddresses = properties.DnsAddresses;
                    if (dnsAddresses.Count > 0)
                        {
                        Console.WriteLine("  DnsAddresses: ");
                        foreach (System.Net.IPAddress dns in dnsAddresses)
                            {
                            Console.WriteLine("   " + dns.ToString());
                            }
                        }
                    UnicastIPAddressInformationCollection unicast = properties.UnicastAddresses;
                    if (unicast.Count > 0)
                        {
                        Console.WriteLine("  UnicastAddresses: ");
                        foreach (UnicastIPAddressInformation address in unicast)
                            {
                            Console.WriteLine("   " + address.Address.ToString());
                            }
                        }
                }
            }

		#endregion

		#region GUI
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// GUI functions
		//
		///////////////////////////////////////////////////////////////////////////////////////////////////
		private void GUI_ShowProgramTitle() 
			{
			string Version = Application.ProductName + " V" + Application.ProductVersion;
			this.Text = Version + "  [Host = " + NET_Hostname + "]  <User = " + SystemInformation.UserName + "]";
			// The title is also the first line in the log.
			GUI_LOG_AddString( this.Text );
			}

		/// <summary>
		/// With hideit false, the status labels are hidden and the terminal toolbar and panel are
		/// shown. Tabs removed by an earlier true call are not added back.
		/// </summary>
		private void GUI_HideControlForFWP(bool hideit) 
			{
			// With hideit true both device tabs are removed, so after this only the terminal tab
			// can be selected.
			tabControl.SelectedIndex = 0;

			// The upgrade status labels are shown only while the terminal controls are hidden, so
			// the two sets always swap visibility.
			lblUpgradeStatus1.Visible = hideit;
			lblUpgradeStatus2.Visible = hideit;

			if (hideit)
				{
				tabControl.TabPages.Remove(tCxxPowerPLmC);
				tabControl.TabPages.Remove(tExxPowerPLmC);
				}
			tsMANUAL.Visible  = !hideit;
			pnlManual.Visible = !hideit;
			if (hideit) 
				{
				tTERMINAL.Text = "FWP upgrade log";
				}
			}

		/// <summary>
		/// Sets the final red state and re-centres the text, which stops the alignment cycle of the
		/// yellow progress display.
		/// </summary>
		private void GUI_SetRedStatus1Text2(string s) 
			{
			lblUpgradeStatus1.Text = s;
			lblUpgradeStatus1.BackColor = Color.Red;
			lblUpgradeStatus1.TextAlign = ContentAlignment.MiddleCenter;
			}

		private void GUI_SetYellowStatus1Text2(string s) 
			{
			lblUpgradeStatus1.Text = s;
			lblUpgradeStatus1.BackColor = Color.Yellow;
			lblUpgradeStatus1.TextAlign = ContentAlignment.MiddleCenter;
			}

		/// <summary>
		/// Stores the base text in Tag so that later calls without an argument can redraw it with a
		/// fresh elapsed time.
		/// </summary>
		private void GUI_SetYellowStatus1Text(string s) 
			{
			lblUpgradeStatus1.Tag = s;
			GUI_SetYellowStatus1Text();
			}

		/// <summary>
		/// Each call moves the text from centre to right to left and back to centre, so repeated
		/// calls make the label visibly move while an upgrade runs. The alignment set by the red
		/// and yellow Text2 methods is centre, so the next call moves on to right.
		/// </summary>
		private void GUI_SetYellowStatus1Text() 
			{
			if (lblUpgradeStatus1.TextAlign == ContentAlignment.MiddleCenter) 
				{
				lblUpgradeStatus1.TextAlign = ContentAlignment.MiddleRight;
				} 
			else 
				{
				if (lblUpgradeStatus1.TextAlign == ContentAlignment.MiddleRight) 
					{
					lblUpgradeStatus1.TextAlign = ContentAlignment.MiddleLeft;
					} 
				else 
					{
					if (lblUpgradeStatus1.TextAlign == ContentAlignment.MiddleLeft) 
						{
						lblUpgradeStatus1.TextAlign = ContentAlignment.MiddleCenter;
						}
					}
				}
			// Elapsed time since FWP_StartTime, written without zero padding. For example, 1 h 5
			// min 7 s gives "1:5:7". Hours is the TimeSpan hour part, so it goes back to 0 after
			// 24 hours.
			TimeSpan	FWP_TimeDiff = new TimeSpan(DateTime.Now.Ticks - FWP_StartTime.Ticks);
			string      str_DiffTime = FWP_TimeDiff.Hours.ToString() + ":" + 
									   FWP_TimeDiff.Minutes.ToString() + ":" + 
									   FWP_TimeDiff.Seconds.ToString();

			lblUpgradeStatus1.Text = lblUpgradeStatus1.Tag + " [" + str_DiffTime + "]";
			lblUpgradeStatus1.BackColor = Color.Yellow;
			}

		private void GUI_SetYellowStatus2Text(string s) 
			{
			lblUpgradeStatus2.Text = s;
			lblUpgradeStatus2.BackColor = Color.Yellow;
			}
		
		/// <summary>
		/// The three mode setters keep defaultcommandmode and its status label in step. Green marks
		/// an active default, and the form colour marks none.
		/// </summary>
		private void GUI_SetDefaultComMode() 
			{
			defaultcommandmode = "COM";
			lblCmdState2.Text = defaultcommandmode;
			lblCmdState2.BackColor = Color.LightGreen;
			}

		private void GUI_SetDefaultTftpMode() 
			{
			defaultcommandmode = "TFTP";
			lblCmdState2.Text = defaultcommandmode;
			lblCmdState2.BackColor = Color.LightGreen;
			}

		private void GUI_SetNoDefaultMode() 
			{
			defaultcommandmode = "";
			lblCmdState2.Text = defaultcommandmode;
			lblCmdState2.BackColor = BackColor;
			}
		
		#endregion
		
		#region GUI LOG
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// Log functions
		//
		///////////////////////////////////////////////////////////////////////////////////////////////////
		private void GUI_LOG_CopyToClipBoard() 
			{
			// Joins all log lines, each ending in a carriage return only.
			string s = "";
			foreach (string ss in lbxLog.Items) s = s + ss + '\r';
			// Clipboard.SetText throws on an empty string, so an empty log clears the clipboard
			// instead.
			if (s == "") Clipboard.Clear(); else Clipboard.SetText(s);
			}

		private void GUI_LOG_SetToLastLine() 
			{
			// Selecting the last item scrolls the list to it; on an empty list this sets -1,
			// meaning no selection. Update repaints at once, so new lines appear even while a
			// blocking command holds the UI thread.
			lbxLog.SelectedIndex=lbxLog.Items.Count-1;
			lbxLog.Update();
			}

		private void GUI_LOG_AddFtpString(string s1, string s2) 
			{
			GUI_LOG_AddFtpString(s1 + " " + s2);
			}

		private void GUI_LOG_AddFtpString(string s) 
			{
			if (s == null) return;
			lbxLog.Items.Add("FTP: " + s);
			GUI_LOG_SetToLastLine();
			}

		private void GUI_LOG_AddFtpErrString(string s) 
			{
			if (s == null) return;
			lbxLog.Items.Add("FTP: ERROR " + s);
			GUI_LOG_SetToLastLine();
			}

		private void GUI_LOG_AddTelnetString(string s) 
			{
			if (s == null) return;
			// CR becomes a space, and the text is split at LF. Pieces of one character or less are
			// dropped. For example, "ok\r\n\r\n" splits into "ok ", " " and "", and only "TELNET:
			// ok " is added.
			s = s.Replace('\r',' ');
			string [] sList = s.Split('\n');
			foreach(string str in sList) if (str.Length>1) lbxLog.Items.Add("TELNET: " + str);
			GUI_LOG_SetToLastLine();
			}
		
		private void GUI_LOG_AddDateTimeStr() 
			{
			DateTime tm = DateTime.Now;
			lbxLog.Items.Add(tm.ToShortDateString() + "  " + tm.ToShortTimeString());
			}
		
		private void GUI_LOG_AddString(string s) 
			{
			if (s == null) return;
			lbxLog.Items.Add(s);
			GUI_LOG_SetToLastLine();
			}

		private void GUI_LOG_AddStringAL(string s, ArrayList sa) 
			{
			if (s == null) return;
			lbxLog.Items.Add(s);
			// Same filter as the TELNET log: entries of length 0 or 1 in the list are not shown,
			// but the heading s is always added.
			foreach( string str in sa ) if (str.Length>1) lbxLog.Items.Add(str);
			GUI_LOG_SetToLastLine();
			}

		private void GUI_LOG_AddString(string s, string[] sa) 
			{
			if (s == null) return;
			lbxLog.Items.Add(s);
			foreach (string str in sa) if (str.Length > 1) lbxLog.Items.Add(str);
			GUI_LOG_SetToLastLine();
			}

		private void GUI_LOG_AddErrStringMsg(string s) 
			{
			GUI_LOG_AddErrStringMsg("Error",s);
			}
		
		/// <summary>
		/// Writes the error to the log first and then shows a modal box. The log entry is therefore
		/// in place before the user dismisses the box.
		/// </summary>
		private void GUI_LOG_AddErrStringMsg(string caption,string s) 
			{
			GUI_LOG_AddErrString(s);
			MessageBox.Show(s,caption,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		
		private void GUI_LOG_AddErrString(string s) 
			{
			if (s == null) return;
			lbxLog.Items.Add("ERR: " + s);
			// A blank line after each error separates it from the lines that follow.
			lbxLog.Items.Add("");
			GUI_LOG_SetToLastLine();
			}

		#endregion

		#region GUI_STATUS
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// GUI :status 
		//
		///////////////////////////////////////////////////////////////////////////////////////////////////
		private void GUI_TELNETSTATUS_GREEN(string s) 
			{
			// A non-empty text is framed as ">> text <<". An empty text blanks the label, but it
			// stays green either way.
			if (s != "") {tlblTELNET.Text = ">> " + s + " <<";} else {tlblTELNET.Text = s;} 
			tlblTELNET.BackColor = Color.LightGreen;
			statusStrip.Update();
			}
		
		private void GUI_CmdStatus(string s, Color col) 
			{
			lblCmdState.Text = s;
			lblCmdState.BackColor = col;
			// Update repaints the label before the blocking work of the caller starts.
			lblCmdState.Update();
			}
		private void GUI_CmdStatus() 
			{
			GUI_CmdStatus("",BackColor);
			}

        private void GUI_FTPSTATUS_GREEN(string s)
            {
            if (s != "")
                {
                tlblFTP.Text = ">> " + s + " <<";
                }
            else
                {
                tlblFTP.Text = s;
                }
            tlblFTP.BackColor = Color.LightGreen;
            statusStrip.Update();
            }
		#endregion
		
		#region GUI Cmd
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// Kommandointepreter und Helpfunktion
		//
		///////////////////////////////////////////////////////////////////////////////////////////////////
		private bool GUI_DoCmd(string cmd, bool usedefaultcmd) 
			{
			// The form stays disabled while the command runs, so no second command or click can
			// come in during blocking serial, TELNET or FTP calls. It is enabled again only when
			// GUI_DoCmd_ returns normally.
			Enabled = false;
			bool ok = GUI_DoCmd_(cmd, usedefaultcmd);
			Enabled = true;
			return ok;
			}

		private void GUI_ShowHelp() 
			{
			GUI_LOG_AddString("Terminal commands:");
			GUI_LOG_AddString("----------------");
			GUI_LOG_AddString("CLS  - clear this list");
			GUI_LOG_AddString("C3IP xxx.xxx.xxx.xxx - set default PowerPLmC ip");
			GUI_LOG_AddString(" ");
			GUI_LOG_AddString("TELNET commands:");
			GUI_LOG_AddString("----------------");
			GUI_LOG_AddString(" TELNET - Login with default PowerPLmC ip");
			GUI_LOG_AddString(" TELNET xxx.xxx.xxx.xxx - Login with special ip");
			GUI_LOG_AddString(" TNC command - execute TELNET command");
			GUI_LOG_AddString(" ");
			GUI_LOG_AddString("FTP commands:");
			GUI_LOG_AddString("----------------");
			GUI_LOG_AddString(" FTP CONNECT - connect FTP session with default PowerPLmC ip");
			GUI_LOG_AddString(" FTP CLOSE   - disconnect current FTP session");
			GUI_LOG_AddString(" FTP LS   - list current directory");
			GUI_LOG_AddString(" FTP UPLOAD filename - upload filename");
			GUI_LOG_AddString(" FTP CD directory - change directory");
			GUI_LOG_AddString(" FTP DEL filename - delete filename");
			GUI_LOG_AddString(" ");
			GUI_LOG_AddString("COM commands:");
			GUI_LOG_AddString("----------------");
			GUI_LOG_AddString("COM command - execute COM command");
			GUI_LOG_AddString("");
			GUI_LOG_AddString("EXXCOM      - Search or select and open comport for Exx (19200bd)");
			GUI_LOG_AddString("CXXCOM      - Search or select and open comport for Cxx (115200bd)");
			GUI_LOG_AddString("COM OFF     - Close open comport");
			GUI_LOG_AddString("");
			}
		
		private DialogResult GUI_Confirmation(string caption, string text) 
			{
			return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}
		
		#endregion
		
		#region Kommandointepreter
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// Kommandointepreter und Helpfunktion
		//
		///////////////////////////////////////////////////////////////////////////////////////////////////
		private bool GUI_DoCmd_(string cmd, bool usedefaultcmd) 
			{
			// An empty line does nothing and counts as failed.
			if (cmd.Length<1) return false;

			if (cmd == "?") 
				{
				GUI_ShowHelp();
				return true;
				}


			// Tokens are split on single spaces, so two spaces in a row produce an empty token.
			// Only the first token is matched, without regard to case.
			string [] commandlines = cmd.Split(' ');
			if (commandlines.Length < 1) 
				{
				if (sport.IsOpen) 
					{
					RS232_SendCR();
					return true;
					}
				return false;
				}

			string s = commandlines[0].ToUpper();
			if (s == "TELNET") 
				{
				// "TELNET ip" logs in to that address. Any other number of tokens uses the default
				// PowerPLmCIP.
				if (commandlines.Length==2) 
					{
					return TELNET_Login(commandlines[1]);
					}
				else
					{
					return TELNET_Login(PowerPLmCIP);
					}
				}
			if (s == "TNC") 
				{
				GUI_CmdStatus("TELNET cmd",Color.Yellow);
				// Up to three arguments are joined back with spaces and sent with a 1000 ms read.
				// With more than three arguments nothing is sent, but the result is still true.
				if (commandlines.Length==2) TELNET_WrLn(commandlines[1],1000);
				if (commandlines.Length==3) TELNET_WrLn(commandlines[1] + " " + commandlines[2],1000);
				if (commandlines.Length==4) TELNET_WrLn(commandlines[1] + " " + commandlines[2] + " " + commandlines[3],1000);
				GUI_CmdStatus();
				return true;
				} 
			if (s == "FTP") 
				{
				return FTP_Do_Cmd(commandlines);
				}
			if (s == "COM") 
				{
				return RS232_Do_Cmd(commandlines);
				}
			if (s == "TFTP") 
				{
				return TFTP_Do_Cmd(commandlines);
				}
			if (s == "C3IP") 
				{
				// With no argument the current address is only logged.
				if (commandlines.Length<2) 
					{
					GUI_LOG_AddString("C3 powerPLmC IP = " + PowerPLmCIP);
					return true;
					}
				PowerPLmCIP = commandlines[1];
				GUI_LOG_AddString("C3 powerPLmC IP = " + PowerPLmCIP);
				return true;
				}

			if (s == "CLS") 
				{
				lbxLog.Items.Clear();
				return true;
				}
			
			if (s == "EXXCOM") 
				{
				RS232_SelectComPortForExx();
				return true;
				}
			
			if (s == "CXXCOM") 
				{
				RS232_SelectComPortForCompax3();
				return true;
				}

			// Example: with the default mode "COM", typing "ver" runs "COM ver". The retry passes
			// false, so a line that still matches nothing is logged as invalid instead of being
			// prefixed again.
			if ((defaultcommandmode!="")&&(usedefaultcmd)) 
				{
				return GUI_DoCmd(defaultcommandmode + " " + cmd,false);	// disables exec default cmd
				}
			GUI_LOG_AddErrString("Invalid cmd: " + cmd);
			return false;
			}
		#endregion

		#region TELNET
		///////////////////////////////////////////////////////////////////////////////////////////////////
		//
		// TELNET: connect, cmd, IsConnected 
		//
		///////////////////////////////////////////////////////////////////////////////////////////////////
		private bool TELNET_Login(string ip) 
			{
			// The stored telnetIP is what the status label and the log show later.
			telnetIP = CONV_IPSTR_TO_IPSTR(ip);
			bool ok = false;
			// An existing live session blocks a new login. A dead or null one is replaced.
			if (telnet != null) 
				{
				if (telnet.IsConnected)
					{
					GUI_LOG_AddErrString("TELNET already active");
					return ok;
					}
				}
			GUI_CmdStatus("TELNET login",Color.Yellow);
			try 
				{
				// Standard TELNET port 23. If the constructor throws, the connection is dropped to
				// null and the status is cleared before returning false.
				telnet = new cTelnetConnection(telnetIP,23);
				} catch {GUI_LOG_AddErrString("Can't connect TELNET to " + telnetIP);telnet = null;GUI_CmdStatus();return ok;}
			if (TELNET_IsConnected(true)) 
				{
				// The greeting is read for 500 ms before the login name is sent, so the answer to
				// the login lands in the log after the banner.
				GUI_LOG_AddTelnetString(telnet.RdTelnet(500));
				TELNET_WrLn("root",500);
				ok=true;
				}
			GUI_CmdStatus();
			return ok;
			}

		/// <summary>
		/// Sends one line, logs it, and logs whatever arrives within rdtimeout ms. The last check
		/// blanks the TELNET label if the connection dropped during the exchange.
		/// </summary>
		private void TELNET_WrLn(string cmd, int rdtimeout) 
			{
			if (!TELNET_IsConnected(false)) 
                {
                GUI_LOG_AddErrString("no TELNET connection");
                return;
                }
			telnet.WrLnTelnet(cmd);
			GUI_LOG_AddString("-> TELNET: " + cmd);
			GUI_LOG_AddTelnetString(telnet.RdTelnet(rdtimeout));
			TELNET_IsConnected(false);
			}

		/// <summary>
		/// Sets the label and logs the connection only when asked. A missing or closed connection
		/// always blanks the label, whatever the argument.
		/// </summary>
		private bool TELNET_IsConnected(bool setconnectedstatus) 
			{
			if ((telnet != null) && telnet.IsConnected) 
				{
				if (setconnectedstatus) 
					{
					GUI_TELNETSTATUS_GREEN("TELNET: " + telnetIP);
					GUI_LOG_AddString("TELNET: connected to " + telnetIP);
					}
				return true;
				} 
			else 
				{
				GUI_TELNETSTATUS_GREEN("");
				return false;
				}
			}
		#endregion

		#region FTP
        /********************************************************************/
        /// <summary>
        /// TEST is ftp connected
        /// </summary>
        /********************************************************************/
        private bool FTP_IsConnected()
            {
            // Same check as the overload, plus an error line in the log for callers that need a
            // connection.
            if (!FTP_IsConnected(false))
                {
                GUI_LOG_AddFtpErrString("must be connected to a ftp server");
                return false;
                }
            return true;
            }
		
        /********************************************************************/
        /// <summary>
        /// GET ftp connected state and print message to log window
        /// </summary>
        /********************************************************************/
        private bool FTP_IsConnected(bool setconnectedstatus)
            {
            // Reads the ftplib connection state. The host address and user name are logged only
            // when setconnectedstatus is true.
            if(ftplib.IsConnected)
                {
                if(setconnectedstatus)
                    {
                    GUI_FTPSTATUS_GREEN("FTP: " + ftpIP);
                    GUI_LOG_AddFtpString("connected to " + ftpIP + " user=" + ftplib.user);
                    }
                return true;
                }
            GUI_FTPSTATUS_GREEN("");
            return false;
            }

        /********************************************************************/
        /// <summary>
        /// FTP Command Parser
        /// </summary>
        /********************************************************************/
        private bool FTP_Do_Cmd(string[] cmds)
            {
            bool ret=false;
            GUI_CmdStatus("FTP cmd", Color.Yellow);
            // All six handlers get the same token array in this order. The value returned is the
            // one from FTP_CMD_ListFiles, the last call. A bare "FTP" runs none of them and
            // returns false.
            if (cmds.Length > 1)
                {
                ret = FTP_CMD_Connect(cmds);
                ret = FTP_CMD_Close(cmds);
                ret = FTP_CMD_CD(cmds);
                ret = FTP_CMD_Upload(cmds);
                ret = FTP_CMD_Delete(cmds);
                ret = FTP_CMD_ListFiles(cmds);
                }

            // Refreshes the FTP status label after the command, so it shows whether a session is
            // still open.
            FTP_IsConnected(false);
            GUI_CmdStatus();
            return ret;
            }
		#endregion
		}
	}
