namespace C3PLmC_Manager2
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tTERMINAL = new System.Windows.Forms.TabPage();
            this.lbxLog = new System.Windows.Forms.ListBox();
            this.lblUpgradeStatus2 = new System.Windows.Forms.Label();
            this.lblUpgradeStatus1 = new System.Windows.Forms.Label();
            this.tsMANUAL = new System.Windows.Forms.ToolStrip();
            this.pnlManual = new System.Windows.Forms.Panel();
            this.lblCmdState2 = new System.Windows.Forms.Label();
            this.lblCmdState = new System.Windows.Forms.Label();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.tCxxPowerPLmC = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnStartDownload = new System.Windows.Forms.Button();
            this.gbxCxxPowerPLmc = new System.Windows.Forms.GroupBox();
            this.lblBootStatus = new System.Windows.Forms.Label();
            this.lblMacId = new System.Windows.Forms.Label();
            this.btnWrSettings = new System.Windows.Forms.Button();
            this.btnRdSettings = new System.Windows.Forms.Button();
            this.edtHostname = new System.Windows.Forms.TextBox();
            this.lblHostname = new System.Windows.Forms.Label();
            this.lblDnsIp = new System.Windows.Forms.Label();
            this.edtDnsIp = new System.Windows.Forms.MaskedTextBox();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.edtServerIp = new System.Windows.Forms.MaskedTextBox();
            this.lblGatewayIp = new System.Windows.Forms.Label();
            this.edtGatewayIp = new System.Windows.Forms.MaskedTextBox();
            this.lblNetMask = new System.Windows.Forms.Label();
            this.edtNetMask = new System.Windows.Forms.MaskedTextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.edtIP = new System.Windows.Forms.MaskedTextBox();
            this.chkConnectedViaCrossover = new System.Windows.Forms.CheckBox();
            this.tExxPowerPLmC = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.gbxExxPowerPLmCInfo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMacIDE20 = new System.Windows.Forms.Label();
            this.btnWrE20 = new System.Windows.Forms.Button();
            this.btnRdE20 = new System.Windows.Forms.Button();
            this.edtHostnameE20 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.edtDnsE20 = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.edtServerE20 = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtGatewayE20 = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.edtNetmaskE20 = new System.Windows.Forms.MaskedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.edtIPE20 = new System.Windows.Forms.MaskedTextBox();
            this.chkConnectedViaCrossoverE20 = new System.Windows.Forms.CheckBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tbtnRS232 = new System.Windows.Forms.ToolStripDropDownButton();
            this.menSelectComPortC3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menSelectComPortE20 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menOpenComPortC3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menOpenComPortE20 = new System.Windows.Forms.ToolStripMenuItem();
            this.menCloseComPort = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.playMakroFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtnTELNET = new System.Windows.Forms.ToolStripDropDownButton();
            this.connectWithPowerPLmCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnFTP = new System.Windows.Forms.ToolStripDropDownButton();
            this.connectWithPowerPLmCToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnTFTP = new System.Windows.Forms.ToolStripDropDownButton();
            this.menStartTFTPServer = new System.Windows.Forms.ToolStripMenuItem();
            this.menStopTFTPServer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.setServerSourcePathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFirmwarepackageToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnCopyClipboard = new System.Windows.Forms.ToolStripButton();
            this.sport = new System.IO.Ports.SerialPort(this.components);
            this.timeoutTimer = new System.Windows.Forms.Timer(this.components);
            this.menFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menCloseprogram = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradetimer = new System.Windows.Forms.Timer(this.components);
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.selectNetAdapterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.writeSettingsToExxPowerPLmCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeNetSettingsToCxxPowerPLmCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.selectComPortForC3PowerPLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.resetBootFlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menFirmwarePackage = new System.Windows.Forms.ToolStripDropDownButton();
            this.openFirmwarepackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton5 = new System.Windows.Forms.ToolStripDropDownButton();
            this.selectComportForExxPowerPLmCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton6 = new System.Windows.Forms.ToolStripDropDownButton();
            this.openFirmwarepackageToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tlblCOM = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlblFTP = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlblTELNET = new System.Windows.Forms.ToolStripStatusLabel();
            this.tlblTFTP = new System.Windows.Forms.ToolStripStatusLabel();
            this.tProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tabControl.SuspendLayout();
            this.tTERMINAL.SuspendLayout();
            this.pnlManual.SuspendLayout();
            this.tCxxPowerPLmC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbxCxxPowerPLmc.SuspendLayout();
            this.tExxPowerPLmC.SuspendLayout();
            this.gbxExxPowerPLmCInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tTERMINAL);
            this.tabControl.Controls.Add(this.tCxxPowerPLmC);
            this.tabControl.Controls.Add(this.tExxPowerPLmC);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(732, 494);
            this.tabControl.TabIndex = 1;
            // 
            // tTERMINAL
            // 
            this.tTERMINAL.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tTERMINAL.Controls.Add(this.lbxLog);
            this.tTERMINAL.Controls.Add(this.lblUpgradeStatus2);
            this.tTERMINAL.Controls.Add(this.lblUpgradeStatus1);
            this.tTERMINAL.Controls.Add(this.tsMANUAL);
            this.tTERMINAL.Controls.Add(this.pnlManual);
            this.tTERMINAL.Location = new System.Drawing.Point(4, 22);
            this.tTERMINAL.Name = "tTERMINAL";
            this.tTERMINAL.Padding = new System.Windows.Forms.Padding(3);
            this.tTERMINAL.Size = new System.Drawing.Size(724, 468);
            this.tTERMINAL.TabIndex = 0;
            this.tTERMINAL.Text = "Terminal (FTP/TELNET/TFTP/RS232)";
            // 
            // lbxLog
            // 
            this.lbxLog.BackColor = System.Drawing.Color.Blue;
            this.lbxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxLog.ForeColor = System.Drawing.Color.Yellow;
            this.lbxLog.FormattingEnabled = true;
            this.lbxLog.ItemHeight = 14;
            this.lbxLog.Location = new System.Drawing.Point(3, 51);
            this.lbxLog.Name = "lbxLog";
            this.lbxLog.Size = new System.Drawing.Size(718, 352);
            this.lbxLog.TabIndex = 1;
            this.lbxLog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbxLog_MouseDown);
            // 
            // lblUpgradeStatus2
            // 
            this.lblUpgradeStatus2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUpgradeStatus2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblUpgradeStatus2.Location = new System.Drawing.Point(3, 403);
            this.lblUpgradeStatus2.Name = "lblUpgradeStatus2";
            this.lblUpgradeStatus2.Size = new System.Drawing.Size(718, 24);
            this.lblUpgradeStatus2.TabIndex = 3;
            this.lblUpgradeStatus2.Text = "--";
            this.lblUpgradeStatus2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUpgradeStatus2.Visible = false;
            // 
            // lblUpgradeStatus1
            // 
            this.lblUpgradeStatus1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUpgradeStatus1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUpgradeStatus1.Location = new System.Drawing.Point(3, 28);
            this.lblUpgradeStatus1.Name = "lblUpgradeStatus1";
            this.lblUpgradeStatus1.Size = new System.Drawing.Size(718, 23);
            this.lblUpgradeStatus1.TabIndex = 3;
            this.lblUpgradeStatus1.Text = "--";
            this.lblUpgradeStatus1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblUpgradeStatus1.Visible = false;
            // 
            // tsMANUAL
            // 
            this.tsMANUAL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRS232,
            this.tbtnTELNET,
            this.tbtnFTP,
            this.tbtnTFTP,
            this.tbtnCopyClipboard,
            this.toolStripDropDownButton3,
            this.menFile});
            this.tsMANUAL.Location = new System.Drawing.Point(3, 3);
            this.tsMANUAL.Name = "tsMANUAL";
            this.tsMANUAL.Size = new System.Drawing.Size(718, 25);
            this.tsMANUAL.TabIndex = 2;
            this.tsMANUAL.Text = "toolStrip1";
            // 
            // pnlManual
            // 
            this.pnlManual.Controls.Add(this.lblCmdState2);
            this.pnlManual.Controls.Add(this.lblCmdState);
            this.pnlManual.Controls.Add(this.txtCommand);
            this.pnlManual.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlManual.Location = new System.Drawing.Point(3, 427);
            this.pnlManual.Name = "pnlManual";
            this.pnlManual.Size = new System.Drawing.Size(718, 38);
            this.pnlManual.TabIndex = 0;
            // 
            // lblCmdState2
            // 
            this.lblCmdState2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCmdState2.Location = new System.Drawing.Point(668, 9);
            this.lblCmdState2.Name = "lblCmdState2";
            this.lblCmdState2.Size = new System.Drawing.Size(45, 20);
            this.lblCmdState2.TabIndex = 1;
            this.lblCmdState2.Text = "--";
            this.lblCmdState2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCmdState
            // 
            this.lblCmdState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCmdState.Location = new System.Drawing.Point(5, 9);
            this.lblCmdState.Name = "lblCmdState";
            this.lblCmdState.Size = new System.Drawing.Size(134, 20);
            this.lblCmdState.TabIndex = 1;
            this.lblCmdState.Text = "--";
            this.lblCmdState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCommand
            // 
            this.txtCommand.Location = new System.Drawing.Point(315, 9);
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Size = new System.Drawing.Size(347, 20);
            this.txtCommand.TabIndex = 0;
            this.txtCommand.Enter += new System.EventHandler(this.txtCommand_Enter);
            this.txtCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.txtCommand.Leave += new System.EventHandler(this.txtCommand_Leave);
            // 
            // tCxxPowerPLmC
            // 
            this.tCxxPowerPLmC.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tCxxPowerPLmC.Controls.Add(this.pictureBox1);
            this.tCxxPowerPLmC.Controls.Add(this.btnStartDownload);
            this.tCxxPowerPLmC.Controls.Add(this.gbxCxxPowerPLmc);
            this.tCxxPowerPLmC.Controls.Add(this.toolStrip1);
            this.tCxxPowerPLmC.Location = new System.Drawing.Point(4, 22);
            this.tCxxPowerPLmC.Name = "tCxxPowerPLmC";
            this.tCxxPowerPLmC.Padding = new System.Windows.Forms.Padding(3);
            this.tCxxPowerPLmC.Size = new System.Drawing.Size(724, 468);
            this.tCxxPowerPLmC.TabIndex = 1;
            this.tCxxPowerPLmC.Text = "Cxx PowerPLmC ";
            this.tCxxPowerPLmC.Click += new System.EventHandler(this.tCxxPowerPLmC_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(141, 45);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // btnStartDownload
            // 
            this.btnStartDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStartDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStartDownload.BackgroundImage")));
            this.btnStartDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnStartDownload.Location = new System.Drawing.Point(436, 12);
            this.btnStartDownload.Name = "btnStartDownload";
            this.btnStartDownload.Size = new System.Drawing.Size(281, 87);
            this.btnStartDownload.TabIndex = 3;
            this.btnStartDownload.Text = "Start Cxx upgrade";
            this.btnStartDownload.UseVisualStyleBackColor = true;
            this.btnStartDownload.Click += new System.EventHandler(this.btnStartDownload_Click);
            // 
            // gbxCxxPowerPLmc
            // 
            this.gbxCxxPowerPLmc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbxCxxPowerPLmc.Controls.Add(this.lblBootStatus);
            this.gbxCxxPowerPLmc.Controls.Add(this.lblMacId);
            this.gbxCxxPowerPLmc.Controls.Add(this.btnWrSettings);
            this.gbxCxxPowerPLmc.Controls.Add(this.btnRdSettings);
            this.gbxCxxPowerPLmc.Controls.Add(this.edtHostname);
            this.gbxCxxPowerPLmc.Controls.Add(this.lblHostname);
            this.gbxCxxPowerPLmc.Controls.Add(this.lblDnsIp);
            this.gbxCxxPowerPLmc.Controls.Add(this.edtDnsIp);
            this.gbxCxxPowerPLmc.Controls.Add(this.lblServerIp);
            this.gbxCxxPowerPLmc.Controls.Add(this.edtServerIp);
            this.gbxCxxPowerPLmc.Controls.Add(this.lblGatewayIp);
            this.gbxCxxPowerPLmc.Controls.Add(this.edtGatewayIp);
            this.gbxCxxPowerPLmc.Controls.Add(this.lblNetMask);
            this.gbxCxxPowerPLmc.Controls.Add(this.edtNetMask);
            this.gbxCxxPowerPLmc.Controls.Add(this.lblIP);
            this.gbxCxxPowerPLmc.Controls.Add(this.edtIP);
            this.gbxCxxPowerPLmc.Controls.Add(this.chkConnectedViaCrossover);
            this.gbxCxxPowerPLmc.Location = new System.Drawing.Point(155, 44);
            this.gbxCxxPowerPLmc.Name = "gbxCxxPowerPLmc";
            this.gbxCxxPowerPLmc.Size = new System.Drawing.Size(274, 330);
            this.gbxCxxPowerPLmc.TabIndex = 2;
            this.gbxCxxPowerPLmc.TabStop = false;
            this.gbxCxxPowerPLmc.Text = "Settings";
            // 
            // lblBootStatus
            // 
            this.lblBootStatus.Location = new System.Drawing.Point(15, 249);
            this.lblBootStatus.Name = "lblBootStatus";
            this.lblBootStatus.Size = new System.Drawing.Size(232, 23);
            this.lblBootStatus.TabIndex = 11;
            this.lblBootStatus.Text = "--";
            this.lblBootStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMacId
            // 
            this.lblMacId.Location = new System.Drawing.Point(15, 219);
            this.lblMacId.Name = "lblMacId";
            this.lblMacId.Size = new System.Drawing.Size(232, 23);
            this.lblMacId.TabIndex = 11;
            this.lblMacId.Text = "--";
            this.lblMacId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnWrSettings
            // 
            this.btnWrSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWrSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnWrSettings.Image")));
            this.btnWrSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWrSettings.Location = new System.Drawing.Point(147, 293);
            this.btnWrSettings.Name = "btnWrSettings";
            this.btnWrSettings.Size = new System.Drawing.Size(109, 23);
            this.btnWrSettings.TabIndex = 10;
            this.btnWrSettings.Text = "wr settings..";
            this.btnWrSettings.UseVisualStyleBackColor = true;
            this.btnWrSettings.Click += new System.EventHandler(this.btnWrSettings_Click);
            // 
            // btnRdSettings
            // 
            this.btnRdSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRdSettings.Image = global::C3PLmC_Manager2.Properties.Resources.up18;
            this.btnRdSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRdSettings.Location = new System.Drawing.Point(15, 293);
            this.btnRdSettings.Name = "btnRdSettings";
            this.btnRdSettings.Size = new System.Drawing.Size(109, 23);
            this.btnRdSettings.TabIndex = 10;
            this.btnRdSettings.Text = "rd settings..";
            this.btnRdSettings.UseVisualStyleBackColor = true;
            this.btnRdSettings.Click += new System.EventHandler(this.btnRdSettings_Click);
            // 
            // edtHostname
            // 
            this.edtHostname.Location = new System.Drawing.Point(147, 182);
            this.edtHostname.Name = "edtHostname";
            this.edtHostname.Size = new System.Drawing.Size(100, 20);
            this.edtHostname.TabIndex = 9;
            // 
            // lblHostname
            // 
            this.lblHostname.Location = new System.Drawing.Point(12, 179);
            this.lblHostname.Name = "lblHostname";
            this.lblHostname.Size = new System.Drawing.Size(112, 23);
            this.lblHostname.TabIndex = 8;
            this.lblHostname.Text = "Hostname";
            this.lblHostname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDnsIp
            // 
            this.lblDnsIp.Location = new System.Drawing.Point(12, 138);
            this.lblDnsIp.Name = "lblDnsIp";
            this.lblDnsIp.Size = new System.Drawing.Size(112, 23);
            this.lblDnsIp.TabIndex = 8;
            this.lblDnsIp.Text = "DNS Ip";
            this.lblDnsIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtDnsIp
            // 
            this.edtDnsIp.Location = new System.Drawing.Point(147, 140);
            this.edtDnsIp.Mask = "000.000.000.000";
            this.edtDnsIp.Name = "edtDnsIp";
            this.edtDnsIp.Size = new System.Drawing.Size(100, 20);
            this.edtDnsIp.TabIndex = 7;
            // 
            // lblServerIp
            // 
            this.lblServerIp.Location = new System.Drawing.Point(12, 115);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(112, 23);
            this.lblServerIp.TabIndex = 6;
            this.lblServerIp.Text = "Server Ip";
            this.lblServerIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtServerIp
            // 
            this.edtServerIp.Location = new System.Drawing.Point(147, 117);
            this.edtServerIp.Mask = "000.000.000.000";
            this.edtServerIp.Name = "edtServerIp";
            this.edtServerIp.Size = new System.Drawing.Size(100, 20);
            this.edtServerIp.TabIndex = 5;
            // 
            // lblGatewayIp
            // 
            this.lblGatewayIp.Location = new System.Drawing.Point(12, 92);
            this.lblGatewayIp.Name = "lblGatewayIp";
            this.lblGatewayIp.Size = new System.Drawing.Size(112, 23);
            this.lblGatewayIp.TabIndex = 4;
            this.lblGatewayIp.Text = "Gateway Ip";
            this.lblGatewayIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtGatewayIp
            // 
            this.edtGatewayIp.Location = new System.Drawing.Point(147, 94);
            this.edtGatewayIp.Mask = "000.000.000.000";
            this.edtGatewayIp.Name = "edtGatewayIp";
            this.edtGatewayIp.Size = new System.Drawing.Size(100, 20);
            this.edtGatewayIp.TabIndex = 3;
            // 
            // lblNetMask
            // 
            this.lblNetMask.Location = new System.Drawing.Point(12, 69);
            this.lblNetMask.Name = "lblNetMask";
            this.lblNetMask.Size = new System.Drawing.Size(112, 23);
            this.lblNetMask.TabIndex = 2;
            this.lblNetMask.Text = "Netmask (subnet)";
            this.lblNetMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtNetMask
            // 
            this.edtNetMask.Location = new System.Drawing.Point(147, 71);
            this.edtNetMask.Mask = "000.000.000.000";
            this.edtNetMask.Name = "edtNetMask";
            this.edtNetMask.Size = new System.Drawing.Size(100, 20);
            this.edtNetMask.TabIndex = 1;
            // 
            // lblIP
            // 
            this.lblIP.Location = new System.Drawing.Point(12, 46);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(112, 23);
            this.lblIP.TabIndex = 2;
            this.lblIP.Text = "IP (PowerPLmC)";
            this.lblIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtIP
            // 
            this.edtIP.Location = new System.Drawing.Point(147, 48);
            this.edtIP.Mask = "000.000.000.000";
            this.edtIP.Name = "edtIP";
            this.edtIP.Size = new System.Drawing.Size(100, 20);
            this.edtIP.TabIndex = 1;
            // 
            // chkConnectedViaCrossover
            // 
            this.chkConnectedViaCrossover.AutoSize = true;
            this.chkConnectedViaCrossover.Location = new System.Drawing.Point(15, 19);
            this.chkConnectedViaCrossover.Name = "chkConnectedViaCrossover";
            this.chkConnectedViaCrossover.Size = new System.Drawing.Size(131, 17);
            this.chkConnectedViaCrossover.TabIndex = 0;
            this.chkConnectedViaCrossover.Text = "connect via crossover";
            this.chkConnectedViaCrossover.UseVisualStyleBackColor = true;
            this.chkConnectedViaCrossover.CheckedChanged += new System.EventHandler(this.chkConnectedViaCrossover_CheckedChanged);
            // 
            // tExxPowerPLmC
            // 
            this.tExxPowerPLmC.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tExxPowerPLmC.Controls.Add(this.button1);
            this.tExxPowerPLmC.Controls.Add(this.gbxExxPowerPLmCInfo);
            this.tExxPowerPLmC.Controls.Add(this.toolStrip2);
            this.tExxPowerPLmC.Controls.Add(this.pictureBox2);
            this.tExxPowerPLmC.Location = new System.Drawing.Point(4, 22);
            this.tExxPowerPLmC.Name = "tExxPowerPLmC";
            this.tExxPowerPLmC.Padding = new System.Windows.Forms.Padding(3);
            this.tExxPowerPLmC.Size = new System.Drawing.Size(724, 468);
            this.tExxPowerPLmC.TabIndex = 2;
            this.tExxPowerPLmC.Text = "Exx PowerPLmC";
            // 
            // button1
            // 
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.Location = new System.Drawing.Point(435, 263);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(281, 87);
            this.button1.TabIndex = 9;
            this.button1.Text = "Start Exx upgrade";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // gbxExxPowerPLmCInfo
            // 
            this.gbxExxPowerPLmCInfo.Controls.Add(this.label1);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.lblMacIDE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.btnWrE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.btnRdE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.edtHostnameE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.label3);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.label4);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.edtDnsE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.label5);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.edtServerE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.label6);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.edtGatewayE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.label7);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.edtNetmaskE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.label8);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.edtIPE20);
            this.gbxExxPowerPLmCInfo.Controls.Add(this.chkConnectedViaCrossoverE20);
            this.gbxExxPowerPLmCInfo.Location = new System.Drawing.Point(155, 35);
            this.gbxExxPowerPLmCInfo.Name = "gbxExxPowerPLmCInfo";
            this.gbxExxPowerPLmCInfo.Size = new System.Drawing.Size(274, 315);
            this.gbxExxPowerPLmCInfo.TabIndex = 8;
            this.gbxExxPowerPLmCInfo.TabStop = false;
            this.gbxExxPowerPLmCInfo.Text = "Settings";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(232, 23);
            this.label1.TabIndex = 11;
            this.label1.Text = "--";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMacIDE20
            // 
            this.lblMacIDE20.Location = new System.Drawing.Point(15, 219);
            this.lblMacIDE20.Name = "lblMacIDE20";
            this.lblMacIDE20.Size = new System.Drawing.Size(232, 23);
            this.lblMacIDE20.TabIndex = 11;
            this.lblMacIDE20.Text = "--";
            this.lblMacIDE20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnWrE20
            // 
            this.btnWrE20.Image = global::C3PLmC_Manager2.Properties.Resources.down18;
            this.btnWrE20.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWrE20.Location = new System.Drawing.Point(147, 278);
            this.btnWrE20.Name = "btnWrE20";
            this.btnWrE20.Size = new System.Drawing.Size(109, 23);
            this.btnWrE20.TabIndex = 10;
            this.btnWrE20.Text = "wr settings..";
            this.btnWrE20.UseVisualStyleBackColor = true;
            this.btnWrE20.Click += new System.EventHandler(this.btnWrE20_Click);
            // 
            // btnRdE20
            // 
            this.btnRdE20.Image = global::C3PLmC_Manager2.Properties.Resources.up18;
            this.btnRdE20.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRdE20.Location = new System.Drawing.Point(15, 278);
            this.btnRdE20.Name = "btnRdE20";
            this.btnRdE20.Size = new System.Drawing.Size(109, 23);
            this.btnRdE20.TabIndex = 10;
            this.btnRdE20.Text = "rd settings..";
            this.btnRdE20.UseVisualStyleBackColor = true;
            this.btnRdE20.Click += new System.EventHandler(this.btnRdE20_Click);
            // 
            // edtHostnameE20
            // 
            this.edtHostnameE20.Location = new System.Drawing.Point(147, 182);
            this.edtHostnameE20.Name = "edtHostnameE20";
            this.edtHostnameE20.Size = new System.Drawing.Size(100, 20);
            this.edtHostnameE20.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 179);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 23);
            this.label3.TabIndex = 8;
            this.label3.Text = "Hostname";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 23);
            this.label4.TabIndex = 8;
            this.label4.Text = "DNS Ip";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtDnsE20
            // 
            this.edtDnsE20.Location = new System.Drawing.Point(147, 140);
            this.edtDnsE20.Mask = "000.000.000.000";
            this.edtDnsE20.Name = "edtDnsE20";
            this.edtDnsE20.Size = new System.Drawing.Size(100, 20);
            this.edtDnsE20.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 115);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 23);
            this.label5.TabIndex = 6;
            this.label5.Text = "Server Ip";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtServerE20
            // 
            this.edtServerE20.Location = new System.Drawing.Point(147, 117);
            this.edtServerE20.Mask = "000.000.000.000";
            this.edtServerE20.Name = "edtServerE20";
            this.edtServerE20.Size = new System.Drawing.Size(100, 20);
            this.edtServerE20.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 23);
            this.label6.TabIndex = 4;
            this.label6.Text = "Gateway Ip";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtGatewayE20
            // 
            this.edtGatewayE20.Location = new System.Drawing.Point(147, 94);
            this.edtGatewayE20.Mask = "000.000.000.000";
            this.edtGatewayE20.Name = "edtGatewayE20";
            this.edtGatewayE20.Size = new System.Drawing.Size(100, 20);
            this.edtGatewayE20.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 69);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 23);
            this.label7.TabIndex = 2;
            this.label7.Text = "Netmask (subnet)";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtNetmaskE20
            // 
            this.edtNetmaskE20.Location = new System.Drawing.Point(147, 71);
            this.edtNetmaskE20.Mask = "255.255.255.000";
            this.edtNetmaskE20.Name = "edtNetmaskE20";
            this.edtNetmaskE20.Size = new System.Drawing.Size(100, 20);
            this.edtNetmaskE20.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 23);
            this.label8.TabIndex = 2;
            this.label8.Text = "IP (PowerPLmC)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtIPE20
            // 
            this.edtIPE20.Location = new System.Drawing.Point(147, 48);
            this.edtIPE20.Mask = "000.000.000.000";
            this.edtIPE20.Name = "edtIPE20";
            this.edtIPE20.Size = new System.Drawing.Size(100, 20);
            this.edtIPE20.TabIndex = 1;
            // 
            // chkConnectedViaCrossoverE20
            // 
            this.chkConnectedViaCrossoverE20.AutoSize = true;
            this.chkConnectedViaCrossoverE20.Location = new System.Drawing.Point(15, 19);
            this.chkConnectedViaCrossoverE20.Name = "chkConnectedViaCrossoverE20";
            this.chkConnectedViaCrossoverE20.Size = new System.Drawing.Size(131, 17);
            this.chkConnectedViaCrossoverE20.TabIndex = 0;
            this.chkConnectedViaCrossoverE20.Text = "connect via crossover";
            this.chkConnectedViaCrossoverE20.UseVisualStyleBackColor = true;
            this.chkConnectedViaCrossoverE20.CheckedChanged += new System.EventHandler(this.chkConnectedViaCrossoverE20_CheckedChanged);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton5,
            this.toolStripDropDownButton4,
            this.toolStripDropDownButton6});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(718, 25);
            this.toolStrip2.TabIndex = 6;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2,
            this.menFirmwarePackage});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(718, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // pictureBox2
            // 
            this.pictureBox2.ErrorImage = null;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(8, 45);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(141, 305);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // tbtnRS232
            // 
            this.tbtnRS232.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menSelectComPortC3,
            this.menSelectComPortE20,
            this.toolStripSeparator2,
            this.menOpenComPortC3,
            this.menOpenComPortE20,
            this.menCloseComPort,
            this.toolStripMenuItem4,
            this.playMakroFileToolStripMenuItem,
            this.toolStripMenuItem5});
            this.tbtnRS232.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnRS232.Name = "tbtnRS232";
            this.tbtnRS232.Size = new System.Drawing.Size(51, 22);
            this.tbtnRS232.Text = "RS232";
            // 
            // menSelectComPortC3
            // 
            this.menSelectComPortC3.Image = global::C3PLmC_Manager2.Properties.Resources.Serial;
            this.menSelectComPortC3.Name = "menSelectComPortC3";
            this.menSelectComPortC3.Size = new System.Drawing.Size(277, 22);
            this.menSelectComPortC3.Text = "Select Comport for C3 C1x/C20";
            this.menSelectComPortC3.Click += new System.EventHandler(this.menSelectComPortC3_Click);
            // 
            // menSelectComPortE20
            // 
            this.menSelectComPortE20.Image = global::C3PLmC_Manager2.Properties.Resources.Serial;
            this.menSelectComPortE20.Name = "menSelectComPortE20";
            this.menSelectComPortE20.Size = new System.Drawing.Size(277, 22);
            this.menSelectComPortE20.Text = "Select Comport for E20/E30";
            this.menSelectComPortE20.Click += new System.EventHandler(this.menSelectComPortE20_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(274, 6);
            // 
            // menOpenComPortC3
            // 
            this.menOpenComPortC3.Name = "menOpenComPortC3";
            this.menOpenComPortC3.Size = new System.Drawing.Size(277, 22);
            this.menOpenComPortC3.Text = "Open Com Port (C3 C1x/C20 Mode)";
            this.menOpenComPortC3.Click += new System.EventHandler(this.menOpenComPortC3_Click);
            // 
            // menOpenComPortE20
            // 
            this.menOpenComPortE20.Name = "menOpenComPortE20";
            this.menOpenComPortE20.Size = new System.Drawing.Size(277, 22);
            this.menOpenComPortE20.Text = "Open Com Port (E20/ E30 MonitorMode)";
            this.menOpenComPortE20.Click += new System.EventHandler(this.menOpenComPortE20_Click);
            // 
            // menCloseComPort
            // 
            this.menCloseComPort.Name = "menCloseComPort";
            this.menCloseComPort.Size = new System.Drawing.Size(277, 22);
            this.menCloseComPort.Text = "Close Com Port";
            this.menCloseComPort.Click += new System.EventHandler(this.menCloseComPort_Click_1);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(274, 6);
            // 
            // playMakroFileToolStripMenuItem
            // 
            this.playMakroFileToolStripMenuItem.Name = "playMakroFileToolStripMenuItem";
            this.playMakroFileToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.playMakroFileToolStripMenuItem.Text = "Play makro file..";
            this.playMakroFileToolStripMenuItem.Click += new System.EventHandler(this.playMakroFileToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(274, 6);
            // 
            // tbtnTELNET
            // 
            this.tbtnTELNET.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectWithPowerPLmCToolStripMenuItem});
            this.tbtnTELNET.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnTELNET.Name = "tbtnTELNET";
            this.tbtnTELNET.Size = new System.Drawing.Size(50, 22);
            this.tbtnTELNET.Text = "Telnet";
            // 
            // connectWithPowerPLmCToolStripMenuItem
            // 
            this.connectWithPowerPLmCToolStripMenuItem.Name = "connectWithPowerPLmCToolStripMenuItem";
            this.connectWithPowerPLmCToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.connectWithPowerPLmCToolStripMenuItem.Text = "Connect with powerPLmC";
            this.connectWithPowerPLmCToolStripMenuItem.Click += new System.EventHandler(this.connectWithPowerPLmCToolStripMenuItem_Click_1);
            // 
            // tbtnFTP
            // 
            this.tbtnFTP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectWithPowerPLmCToolStripMenuItem1,
            this.toolStripMenuItem1,
            this.uploadfileToolStripMenuItem,
            this.closeConnectionToolStripMenuItem});
            this.tbtnFTP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnFTP.Name = "tbtnFTP";
            this.tbtnFTP.Size = new System.Drawing.Size(38, 22);
            this.tbtnFTP.Text = "FTP";
            // 
            // connectWithPowerPLmCToolStripMenuItem1
            // 
            this.connectWithPowerPLmCToolStripMenuItem1.Name = "connectWithPowerPLmCToolStripMenuItem1";
            this.connectWithPowerPLmCToolStripMenuItem1.Size = new System.Drawing.Size(207, 22);
            this.connectWithPowerPLmCToolStripMenuItem1.Text = "Connect with powerPLmC";
            this.connectWithPowerPLmCToolStripMenuItem1.Click += new System.EventHandler(this.connectWithPowerPLmCToolStripMenuItem1_Click_1);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(207, 22);
            this.toolStripMenuItem1.Text = "Cd bin";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click_1);
            // 
            // uploadfileToolStripMenuItem
            // 
            this.uploadfileToolStripMenuItem.Name = "uploadfileToolStripMenuItem";
            this.uploadfileToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.uploadfileToolStripMenuItem.Text = "upload <file>";
            this.uploadfileToolStripMenuItem.Click += new System.EventHandler(this.uploadfileToolStripMenuItem_Click_1);
            // 
            // closeConnectionToolStripMenuItem
            // 
            this.closeConnectionToolStripMenuItem.Name = "closeConnectionToolStripMenuItem";
            this.closeConnectionToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.closeConnectionToolStripMenuItem.Text = "Close connection";
            this.closeConnectionToolStripMenuItem.Click += new System.EventHandler(this.closeConnectionToolStripMenuItem_Click_1);
            // 
            // tbtnTFTP
            // 
            this.tbtnTFTP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menStartTFTPServer,
            this.menStopTFTPServer,
            this.toolStripMenuItem2,
            this.setServerSourcePathToolStripMenuItem,
            this.openFirmwarepackageToolStripMenuItem2});
            this.tbtnTFTP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnTFTP.Name = "tbtnTFTP";
            this.tbtnTFTP.Size = new System.Drawing.Size(44, 22);
            this.tbtnTFTP.Text = "TFTP";
            // 
            // menStartTFTPServer
            // 
            this.menStartTFTPServer.Name = "menStartTFTPServer";
            this.menStartTFTPServer.Size = new System.Drawing.Size(206, 22);
            this.menStartTFTPServer.Text = "Start TFTP server";
            this.menStartTFTPServer.Click += new System.EventHandler(this.menStartTFTPServer_Click);
            // 
            // menStopTFTPServer
            // 
            this.menStopTFTPServer.Enabled = false;
            this.menStopTFTPServer.Name = "menStopTFTPServer";
            this.menStopTFTPServer.Size = new System.Drawing.Size(206, 22);
            this.menStopTFTPServer.Text = "Stop TFTP server";
            this.menStopTFTPServer.Click += new System.EventHandler(this.menStopTFTPServer_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(203, 6);
            // 
            // setServerSourcePathToolStripMenuItem
            // 
            this.setServerSourcePathToolStripMenuItem.Name = "setServerSourcePathToolStripMenuItem";
            this.setServerSourcePathToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.setServerSourcePathToolStripMenuItem.Text = "Set server source path";
            this.setServerSourcePathToolStripMenuItem.Click += new System.EventHandler(this.setServerSourcePathToolStripMenuItem_Click);
            // 
            // openFirmwarepackageToolStripMenuItem2
            // 
            this.openFirmwarepackageToolStripMenuItem2.Name = "openFirmwarepackageToolStripMenuItem2";
            this.openFirmwarepackageToolStripMenuItem2.Size = new System.Drawing.Size(206, 22);
            this.openFirmwarepackageToolStripMenuItem2.Text = "Open Firmwarepackage..";
            this.openFirmwarepackageToolStripMenuItem2.Click += new System.EventHandler(this.openFirmwarepackageToolStripMenuItem2_Click);
            // 
            // tbtnCopyClipboard
            // 
            this.tbtnCopyClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbtnCopyClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnCopyClipboard.Name = "tbtnCopyClipboard";
            this.tbtnCopyClipboard.Size = new System.Drawing.Size(23, 22);
            this.tbtnCopyClipboard.Text = "toolStripButton1";
            this.tbtnCopyClipboard.ToolTipText = "Copy trace log to clipboard";
            this.tbtnCopyClipboard.Click += new System.EventHandler(this.tbtnCopyClipboard_Click_1);
            // 
            // sport
            // 
            this.sport.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.sport_ErrorReceived);
            this.sport.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.RS232_DataReceived);
            // 
            // timeoutTimer
            // 
            this.timeoutTimer.Tick += new System.EventHandler(this.RS232_TimeoutTimer_Tick);
            // 
            // menFile
            // 
            this.menFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.menCloseprogram});
            this.menFile.Name = "menFile";
            this.menFile.Size = new System.Drawing.Size(35, 20);
            this.menFile.Text = "File";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(151, 6);
            // 
            // menCloseprogram
            // 
            this.menCloseprogram.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.menCloseprogram.Name = "menCloseprogram";
            this.menCloseprogram.Size = new System.Drawing.Size(154, 22);
            this.menCloseprogram.Text = "Close program";
            this.menCloseprogram.Click += new System.EventHandler(this.menCloseprogram_Click);
            // 
            // upgradetimer
            // 
            this.upgradetimer.Tick += new System.EventHandler(this.upgradetimer_Tick);
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectNetAdapterToolStripMenuItem,
            this.toolStripSeparator1,
            this.writeSettingsToExxPowerPLmCToolStripMenuItem,
            this.writeNetSettingsToCxxPowerPLmCToolStripMenuItem});
            this.toolStripDropDownButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton3.Image")));
            this.toolStripDropDownButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Size = new System.Drawing.Size(39, 22);
            this.toolStripDropDownButton3.Text = "NET";
            // 
            // selectNetAdapterToolStripMenuItem
            // 
            this.selectNetAdapterToolStripMenuItem.Image = global::C3PLmC_Manager2.Properties.Resources.connect_to_network;
            this.selectNetAdapterToolStripMenuItem.Name = "selectNetAdapterToolStripMenuItem";
            this.selectNetAdapterToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.selectNetAdapterToolStripMenuItem.Text = "Select Net-Adapter";
            this.selectNetAdapterToolStripMenuItem.Click += new System.EventHandler(this.selectNetAdapterToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(262, 6);
            // 
            // writeSettingsToExxPowerPLmCToolStripMenuItem
            // 
            this.writeSettingsToExxPowerPLmCToolStripMenuItem.Name = "writeSettingsToExxPowerPLmCToolStripMenuItem";
            this.writeSettingsToExxPowerPLmCToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.writeSettingsToExxPowerPLmCToolStripMenuItem.Text = "Write net settings to Exx PowerPLmC";
            this.writeSettingsToExxPowerPLmCToolStripMenuItem.Click += new System.EventHandler(this.writeSettingsToExxPowerPLmCToolStripMenuItem_Click);
            // 
            // writeNetSettingsToCxxPowerPLmCToolStripMenuItem
            // 
            this.writeNetSettingsToCxxPowerPLmCToolStripMenuItem.Name = "writeNetSettingsToCxxPowerPLmCToolStripMenuItem";
            this.writeNetSettingsToCxxPowerPLmCToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.writeNetSettingsToCxxPowerPLmCToolStripMenuItem.Text = "Write net settings to Cxx PowerPLmC";
            this.writeNetSettingsToCxxPowerPLmCToolStripMenuItem.Click += new System.EventHandler(this.writeNetSettingsToCxxPowerPLmCToolStripMenuItem_Click);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem});
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(39, 22);
            this.toolStripDropDownButton2.Text = "NET";
            // 
            // selectNetAdapterForFirmwareDownloadToolStripMenuItem
            // 
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem.Image = global::C3PLmC_Manager2.Properties.Resources.connect_to_network;
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem.Name = "selectNetAdapterForFirmwareDownloadToolStripMenuItem";
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem.Size = new System.Drawing.Size(288, 22);
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem.Text = "Select Net-Adapter for FirmwareDownload";
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem.Click += new System.EventHandler(this.selectNetAdapterForFirmwareDownloadToolStripMenuItem_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectComPortForC3PowerPLToolStripMenuItem,
            this.toolStripMenuItem7,
            this.resetBootFlagToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(51, 22);
            this.toolStripDropDownButton1.Text = "RS232";
            // 
            // selectComPortForC3PowerPLToolStripMenuItem
            // 
            this.selectComPortForC3PowerPLToolStripMenuItem.Image = global::C3PLmC_Manager2.Properties.Resources.Serial;
            this.selectComPortForC3PowerPLToolStripMenuItem.Name = "selectComPortForC3PowerPLToolStripMenuItem";
            this.selectComPortForC3PowerPLToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.selectComPortForC3PowerPLToolStripMenuItem.Text = "select comport for C3 C20 PowerPLmC";
            this.selectComPortForC3PowerPLToolStripMenuItem.Click += new System.EventHandler(this.selectComPortForC3PowerPLToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(266, 6);
            // 
            // resetBootFlagToolStripMenuItem
            // 
            this.resetBootFlagToolStripMenuItem.Name = "resetBootFlagToolStripMenuItem";
            this.resetBootFlagToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.resetBootFlagToolStripMenuItem.Text = "Reset BootFlag";
            this.resetBootFlagToolStripMenuItem.Click += new System.EventHandler(this.resetBootFlagToolStripMenuItem_Click);
            // 
            // menFirmwarePackage
            // 
            this.menFirmwarePackage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menFirmwarePackage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFirmwarepackageToolStripMenuItem,
            this.toolStripMenuItem6});
            this.menFirmwarePackage.Image = ((System.Drawing.Image)(resources.GetObject("menFirmwarePackage.Image")));
            this.menFirmwarePackage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menFirmwarePackage.Name = "menFirmwarePackage";
            this.menFirmwarePackage.Size = new System.Drawing.Size(104, 22);
            this.menFirmwarePackage.Text = "FirmwarePackage";
            // 
            // openFirmwarepackageToolStripMenuItem
            // 
            this.openFirmwarepackageToolStripMenuItem.Name = "openFirmwarepackageToolStripMenuItem";
            this.openFirmwarepackageToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.openFirmwarepackageToolStripMenuItem.Text = "Open Firmwarepackage..";
            this.openFirmwarepackageToolStripMenuItem.Click += new System.EventHandler(this.openFirmwarepackageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(203, 6);
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1});
            this.toolStripDropDownButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton4.Image")));
            this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.Size = new System.Drawing.Size(39, 22);
            this.toolStripDropDownButton4.Text = "NET";
            // 
            // selectNetAdapterForFirmwareDownloadToolStripMenuItem1
            // 
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1.Image = global::C3PLmC_Manager2.Properties.Resources.connect_to_network;
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1.Name = "selectNetAdapterForFirmwareDownloadToolStripMenuItem1";
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1.Size = new System.Drawing.Size(288, 22);
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1.Text = "Select Net-Adapter for FirmwareDownload";
            this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1.Click += new System.EventHandler(this.selectNetAdapterForFirmwareDownloadToolStripMenuItem1_Click);
            // 
            // toolStripDropDownButton5
            // 
            this.toolStripDropDownButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectComportForExxPowerPLmCToolStripMenuItem,
            this.toolStripMenuItem9});
            this.toolStripDropDownButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton5.Image")));
            this.toolStripDropDownButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton5.Name = "toolStripDropDownButton5";
            this.toolStripDropDownButton5.Size = new System.Drawing.Size(51, 22);
            this.toolStripDropDownButton5.Text = "RS232";
            // 
            // selectComportForExxPowerPLmCToolStripMenuItem
            // 
            this.selectComportForExxPowerPLmCToolStripMenuItem.Image = global::C3PLmC_Manager2.Properties.Resources.Serial;
            this.selectComportForExxPowerPLmCToolStripMenuItem.Name = "selectComportForExxPowerPLmCToolStripMenuItem";
            this.selectComportForExxPowerPLmCToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.selectComportForExxPowerPLmCToolStripMenuItem.Text = "select comport for Exx PowerPLmC";
            this.selectComportForExxPowerPLmCToolStripMenuItem.Click += new System.EventHandler(this.selectComportForExxPowerPLmCToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(249, 6);
            // 
            // toolStripDropDownButton6
            // 
            this.toolStripDropDownButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFirmwarepackageToolStripMenuItem1});
            this.toolStripDropDownButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton6.Image")));
            this.toolStripDropDownButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton6.Name = "toolStripDropDownButton6";
            this.toolStripDropDownButton6.Size = new System.Drawing.Size(104, 22);
            this.toolStripDropDownButton6.Text = "FirmwarePackage";
            // 
            // openFirmwarepackageToolStripMenuItem1
            // 
            this.openFirmwarepackageToolStripMenuItem1.Name = "openFirmwarepackageToolStripMenuItem1";
            this.openFirmwarepackageToolStripMenuItem1.Size = new System.Drawing.Size(206, 22);
            this.openFirmwarepackageToolStripMenuItem1.Text = "Open Firmwarepackage..";
            this.openFirmwarepackageToolStripMenuItem1.Click += new System.EventHandler(this.openFirmwarepackageToolStripMenuItem1_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlblCOM,
            this.tlblFTP,
            this.tlblTELNET,
            this.tlblTFTP,
            this.tProgressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 494);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(732, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip2";
            // 
            // tlblCOM
            // 
            this.tlblCOM.Name = "tlblCOM";
            this.tlblCOM.Size = new System.Drawing.Size(15, 17);
            this.tlblCOM.Text = "--";
            // 
            // tlblFTP
            // 
            this.tlblFTP.Name = "tlblFTP";
            this.tlblFTP.Size = new System.Drawing.Size(15, 17);
            this.tlblFTP.Text = "--";
            // 
            // tlblTELNET
            // 
            this.tlblTELNET.Name = "tlblTELNET";
            this.tlblTELNET.Size = new System.Drawing.Size(15, 17);
            this.tlblTELNET.Text = "--";
            // 
            // tlblTFTP
            // 
            this.tlblTFTP.Name = "tlblTFTP";
            this.tlblTFTP.Size = new System.Drawing.Size(15, 17);
            this.tlblTFTP.Text = "--";
            // 
            // tProgressBar
            // 
            this.tProgressBar.Name = "tProgressBar";
            this.tProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 516);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.statusStrip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(740, 543);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl.ResumeLayout(false);
            this.tTERMINAL.ResumeLayout(false);
            this.tTERMINAL.PerformLayout();
            this.pnlManual.ResumeLayout(false);
            this.pnlManual.PerformLayout();
            this.tCxxPowerPLmC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbxCxxPowerPLmc.ResumeLayout(false);
            this.gbxCxxPowerPLmc.PerformLayout();
            this.tExxPowerPLmC.ResumeLayout(false);
            this.tExxPowerPLmC.PerformLayout();
            this.gbxExxPowerPLmCInfo.ResumeLayout(false);
            this.gbxExxPowerPLmCInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
