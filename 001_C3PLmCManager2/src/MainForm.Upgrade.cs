/*
 * Runs timer-paced firmware upgrade wizards for Cxx and Exx PowerPLmC devices and an Exx
 * network-settings tool on the main form. upgradetimer_Tick switches the timer off and calls one
 * of three state routines based on FWP_UpgradeMode. Each state shows a modal UpgradeWizard step,
 * polls serial boot flags or TFTP upload counts, or does FTP uploads and telnet commands. It then
 * asks FWP_StartCxxUpgradeTimer, FWP_StartExxUpgradeTimer or TOOL_StartSettingsTimer for the next
 * state and a delay in milliseconds. The routines share the state fields,
 * TFTP_UploadedFileCounter, FWP_StartTime, UpgradeWizard and UserHint, and cancelling any wizard
 * step closes the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    public partial class MainForm : Form
    {
        #region StateMachine Cxx PowerPLmC
        /// <summary>
        /// One step of the Cxx upgrade, chosen by FWP_CxxStateMachine. Every branch ends by
        /// re-arming the timer for a state, by finishing, or by returning with no timer armed,
        /// which stops the sequence where it is.
        /// </summary>
        void FWP_DoCxxStatemachine()
            {
            // S01 runs the interactive preparation in a single tick: three modal wizard pages,
            // package selection, COM port and network checks, a settings write, then the TFTP
            // server start.
            if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S01_StartUpload)
                {
                UpgradeWizard.Text = GUI_Cxx_WizardCaption((int)FWP_CxxStateMachine,"");
                UpgradeWizard.bmpTop.Image = Properties.Resources.C3powerPLmCC1x;
                UpgradeWizard.GUI_BTN_SetText("","Select firmware ..","Cancel");
                UpgradeWizard.lblTxt.Text = "Please select firmware package file for Cxx PowerPLmC upgrade";
                // ShowDialog blocks until the user answers. Cancel closes the main form, so no
                // later state runs.
                DialogResult dr = UpgradeWizard.ShowDialog(); 
                if (dr == DialogResult.Cancel)
                    {
                    // Closing here also ends the sequence, because no timer is armed.
                    Close();
                    return;
                    }

                //C10,C11,C12
                if (!FWP_SelectAndOpenFirmwarePackage())
                    {
                    Close();
                    return;
                    }
                // Controls stay hidden for the rest of the upgrade. The error returns below and
                // FWP_FinishCxxUpgrade pass false to bring them back.
                GUI_HideControlForFWP(true);
            
                GUI_LOG_AddDateTimeStr();


                UpgradeWizard.bmpTop.Image = Properties.Resources.PC_Cxx;
                UpgradeWizard.GUI_BTN_SetText("","Connected..","Cancel");
                UpgradeWizard.lblTxt.Text = "Connect PC (Comxx) with X10 (RS232) Cxx PowerPLmC ";
                dr = UpgradeWizard.ShowDialog();
                if (dr == DialogResult.Cancel)
                    {
                        Close();
                        return;
                    }

            
                // The user is asked for a COM port only when none was chosen earlier for the Cxx
                // device.
                if (!RS232_ComPortForCxxSelected)
                    {
                    if (!RS232_SelectComPortForCompax3())
                        {
                        Close();
                        return;
                        }
                    }

                //C13
                NET_SelectAdapter(false,true);
                // When the network settings are in error, controls are restored and the routine
                // returns without arming the timer, so the upgrade stops in S01.
                if(NET_SettingsError(false))
                    {
                    GUI_HideControlForFWP(false);
                    return;
                    }

                // The true argument is used on this upgrade path. The network-settings menu item
                // calls the same method with false.
                if (!RS232_WrCxxPowerPLmCSettings(true))
                    {
                    GUI_LOG_AddErrStringMsg("ERROR Writing Cxx settings","see log");
                    GUI_HideControlForFWP(false);
                    return;
                    }
            

                //C14
                UpgradeWizard.bmpTop.Image = Properties.Resources.PC_Cxx;
                UpgradeWizard.GUI_BTN_SetText("","Start upgrade.. ","Cancel");
                UpgradeWizard.lblTxt.Text = "ATTENTION: Please don't interrupt the firmware upgrade function\rDon't plug out any connection to the device";
                dr = UpgradeWizard.ShowDialog();
                if (dr == DialogResult.Cancel)
                    {
                    Close();
                    return;
                    }

            
                //C20
                //start TFTP Server
                TFTP_StartServer();
                // TFTP serving starts before the user power-cycles the device. FWP_StartTime is
                // the base for the elapsed time reported by FWP_FinishCxxUpgrade.
                FWP_StartTime = System.DateTime.Now;

                GUI_SetYellowStatus1Text("STATE 2: Waiting PowerOff C20 PowerPLmC..");
                // Opacity is reset to full because S02 fades the hint on every tick while it
                // waits.
                UserHint.Opacity = 1;
                UserHint.lblFirmwareVersion.Text = FWP_RdStr("PackageInfo", "PackageName");
                UserHint.lbl.Text = "Power OFF Cxx PowerPLMC !";
                UserHint.lbl.BackColor = Color.Yellow;
                UserHint.Show();

                // Polling begins one second later in S02.
                FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S02_PowerOFF, 1000);
                } //select firmware package first

            else if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S02_PowerOFF)
                {
                // RdBootFlag2 returning -1 is treated as the device being off. Any other value
                // keeps S02 polling once a second, with the timeout-log flag set to true.
                RS232_Log_TimeoutEvent = false;
                if (RS232_RdBootFlag2()==-1)
                    {
 
                    GUI_SetYellowStatus1Text("STATE 3: Waiting PowerON Cxx PowerPLmC..");
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S03_PowerON, 1000);
                    UserHint.Opacity = 1;
                    UserHint.lbl.Text = "Power ON Cxx PowerPLMC !";
                    UserHint.lbl.BackColor = Color.LightGreen;
                    }
                else
                    {
                    RS232_Log_TimeoutEvent = true;
                    // While waiting, the hint loses 0.1 opacity per second. Once it falls below
                    // 0.2 it jumps back to 1, so it blinks slowly until power-off is seen.
                    if (UserHint.Opacity<0.2)
                        UserHint.Opacity = 1;
                    else
                        UserHint.Opacity-=0.1;

                    GUI_SetYellowStatus1Text();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S02_PowerOFF, 1000);
                    }
                }

            else if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S03_PowerON)
                {
                // The test is the reverse of S02: -1 means the device is still silent, so it is
                // polled every 100 ms. Any other value means it answers again after power-on.
                if (RS232_RdBootFlag2()==-1)
                    {
                    GUI_SetYellowStatus1Text();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S03_PowerON, 100);
                    }
                else
                    {
                    //ok device reboot detected
                    UserHint.Hide();
                    GUI_SetYellowStatus1Text("STATE 4: Wait uploading file via TFTP..");
                    GUI_LOG_AddDateTimeStr();
                    // The timer is armed with a 1 s delay, and S04 then re-checks every 2 s.
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S04_WaitUploadFile1, 1000);
                    }
                }

            else if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S04_WaitUploadFile1)
                {
                // S04 waits until the device has fetched at least one file from the TFTP server.
                if (TFTP_UploadedFileCounter < 1)
                    {
                    GUI_SetYellowStatus1Text();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S04_WaitUploadFile1, 2000);
                    }
                else
                    {
                    GUI_SetYellowStatus1Text("STATE 5: Wait uploading file via TFTP..");
                    GUI_LOG_AddDateTimeStr();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S05_WaitUploadFile2, 2000);
                    }

                }

            else if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S05_WaitUploadFile2)
                {
                // The SMX check runs before the file count. An SMX package stops TFTP after the
                // first file and goes straight to S06. Other packages wait until the counter
                // reaches 2.
                if (FWP_IsCxxSMXDownload())
                    {
                    TFTP_StopServer();
                    GUI_LOG_AddString(">> SMX - UPLOAD SEQUENCE <<");

                    GUI_SetYellowStatus1Text("STATE 6: Waiting Reset of bootflag..");
                    GUI_LOG_AddDateTimeStr();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S06_WaitBootFlag, 2000);
                    }
                else if (TFTP_UploadedFileCounter < 2)
                    {
                    GUI_SetYellowStatus1Text();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S05_WaitUploadFile2, 2000);
                    }
                else
                    {
                    GUI_SetYellowStatus1Text("STATE 6: Waiting Reset of bootflag..");
                    GUI_LOG_AddDateTimeStr();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S06_WaitBootFlag, 2000);
                    }
                }

            else if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S06_WaitBootFlag)
                {
                // A boot flag of 0 ends the wait. SMX packages finish here with no FTP or telnet
                // step, and the rest continue to S07.
                if (RS232_RdBootFlag()==0)
                    {
                    if (FWP_IsCxxSMXDownload())
                        {
                        FWP_FinishCxxUpgrade(true);
                        }
                    else
                        {
                        GUI_SetYellowStatus1Text("STATE 7: Starting FTP - transfer..");
                        GUI_LOG_AddDateTimeStr();

                        FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S07_FTP_Transfer, 2000);
                        }

                    }

                else
                    {
                    GUI_SetYellowStatus1Text();
                    FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S06_WaitBootFlag, 2000);
                    }
                }

            else if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S07_FTP_Transfer)
                {
                // TFTP is no longer needed. The webserver binary is uploaded to bin and its
                // configuration to etc, using the same FTP commands a user could type.
                TFTP_StopServer();
            
                // ftpIP is derived from PowerPLmCIP before FTP CONNECT, which connects to the
                // address held in ftpIP.
                ftpIP = CONV_IPSTR_TO_IPSTR(PowerPLmCIP);
                GUI_DoCmd("FTP CONNECT",false);
                GUI_DoCmd("FTP CD bin",false);

                FTP_CMD_Upload(FWP_webserver);
                GUI_DoCmd("FTP CD ..",false);
                GUI_DoCmd("FTP CD etc",false);
                FTP_CMD_Upload(FWP_webserverconf);

                GUI_DoCmd("FTP CLOSE",false);

                GUI_SetYellowStatus1Text("STATE 8: doing TELNET modifications..");

                // S08 runs five seconds after the uploads.
                FWP_StartCxxUpgradeTimer(FWP_CxxSTATEMACHINE.S08_TELNET_Modifications, 5000);

                }
            
            else if (FWP_CxxStateMachine == FWP_CxxSTATEMACHINE.S08_TELNET_Modifications)
                {
                //new PPLMC Send: telnet root, set permissions for file, and reboot
                if (TELNET_Login(PowerPLmCIP))
                    {
                    // chmod 740 makes the uploaded webserver executable by its owner and readable
                    // by its group. The reboot then restarts the device, and the two exits close
                    // the shell sessions.
                    TELNET_WrLn("cd bin",2000);
                    TELNET_WrLn("chmod 740 webserver",2000);
                    TELNET_WrLn("reboot",2000);
                    TELNET_WrLn("exit",2000);
                    TELNET_WrLn("exit",1000);
                    }

                // Finishing runs even when the telnet login fails, so the success dialog is shown
                // in both cases.
                FWP_FinishCxxUpgrade(false);
                }
            }

        /// <summary>
        /// Ends a Cxx upgrade. It restores the UI, logs and displays the elapsed time, closes the
        /// COM port, copies the log to the clipboard, shows a final wizard page and closes the
        /// form.
        /// </summary>
        private void FWP_FinishCxxUpgrade(Boolean smx)
            {
            //finished
            GUI_HideControlForFWP(false);
            GUI_LOG_AddDateTimeStr();
            // Elapsed time comes from the tick difference. Parts are printed without zero padding,
            // so 3725 s shows as "1:2:5". Whole days are not included in Hours.
            TimeSpan ts = new TimeSpan(System.DateTime.Now.Ticks - FWP_StartTime.Ticks);
            string logtext =  "C2x Firmware download finished - elapsed time = " + ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds;
            // smx selects the C1x label in place of the C2x one.
            if (smx == true)
                {
                logtext = "C1x Firmware download finished - elapsed time = " + ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds;
                }

            GUI_LOG_AddString(logtext);


            lblUpgradeStatus2.Visible = true;
            lblUpgradeStatus2.BackColor = Color.LightGreen;
            lblUpgradeStatus2.Text = logtext;

            // The serial port is released once the upgrade is done.
            RS232_CloseComport();

            GUI_LOG_CopyToClipBoard();
            
            // The caption step number is the state value in effect at finish time.
            UpgradeWizard.Text = GUI_Cxx_WizardCaption((int)FWP_CxxStateMachine,"");
            UpgradeWizard.bmpTop.Image = Properties.Resources.C3powerPLmCC1x;
            UpgradeWizard.GUI_BTN_SetText("","","Cancel");

            // The summary reports the TFTP file count and package name. It ends with "SMX Update"
            // for SMX packages and with the firmware version otherwise.
            logtext = "Update Successful\r\r Updated firmware files: " + TFTP_UploadedFileCounter.ToString() + "\r\r" + FWP_PackageName+ "\r";
            if (smx == true)
                {
                logtext += "SMX Update";
                }
            else
                logtext += FWP_FirmwareVersion; 
            
            UpgradeWizard.lblTxt.Text = logtext;
            UpgradeWizard.ShowDialog();
            // The form closes after the user dismisses the final page.
            Close();
            }


        #endregion

        /// <summary>
        /// All three state machines are driven by this one timer, and FWP_UpgradeMode picks which
        /// one runs.
        /// </summary>
        private void upgradetimer_Tick(object sender, EventArgs e)
            {
            // The timer is disabled before the state code runs, so modal dialogs and slow serial,
            // FTP or telnet work cannot be re-entered by further ticks. Each state re-arms the
            // timer itself.
            upgradetimer.Enabled = false;

            if (FWP_UpgradeMode == FWP_UPGRADEMODE.CxxPowerPLmC)
                {
                FWP_DoCxxStatemachine();
                }
            else if (FWP_UpgradeMode == FWP_UPGRADEMODE.ExxPowerPLmC)
                {
                FWP_DoExxStatemachine();
                }
            else if (FWP_UpgradeMode == FWP_UPGRADEMODE.ExxNetSettings)
                {
                TOOL_ExxNetSettings();
                }
            }

        private void resetBootFlagToolStripMenuItem_Click(object sender, EventArgs e)
            {
            RS232_BootFlag(false,true);

            }

        private void selectNetAdapterToolStripMenuItem_Click(object sender, EventArgs e)
            {
            // The Exx COM-port selection flag is passed as the first argument. The
            // firmware-download menu item passes true.
            NET_SelectAdapter(RS232_ComPortForExxSelected,true);
            }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
            {
            }

 

        private void selectNetAdapterForFirmwareDownloadToolStripMenuItem1_Click(object sender, EventArgs e)
            {
               NET_SelectAdapter(true, true);
            }

        private void btnRdE20_Click(object sender, EventArgs e)
            {
            // The yellow box marks a serial read in progress. After the synchronous call it
            // returns to the form's background colour.
            pictureBox2.BackColor = Color.Yellow;
            RS232_GetExxPowerPLmCInfo();
            this.pictureBox2.BackColor = this.BackColor;
            }

        private void btnWrE20_Click(object sender, EventArgs e)
            {
            pictureBox2.BackColor = Color.Yellow;
            RS232_WrExxPowerPLmCSettings();
            this.pictureBox2.BackColor = this.BackColor;
            }

        private void chkConnectedViaCrossoverE20_CheckedChanged(object sender, EventArgs e)
            {
            // With a crossover cable, the gateway and DNS fields are disabled. Every toggle also
            // resets the hostname field to the fixed default.
            Boolean b = !chkConnectedViaCrossoverE20.Checked;
            edtGatewayE20.Enabled = b;
            edtDnsE20.Enabled = b;
            edtHostnameE20.Text = "C3PowerPLmC-E20";
            }

        private void selectComportForExxPowerPLmCToolStripMenuItem_Click(object sender, EventArgs e)
            {
            RS232_SelectComPortForExx();
            }

        private void openFirmwarepackageToolStripMenuItem1_Click(object sender, EventArgs e)
            {
            FWP_SelectAndOpenFirmwarePackage();
            }

        private void openFirmwarepackageToolStripMenuItem_Click(object sender, EventArgs e)
            {
            FWP_SelectAndOpenFirmwarePackage();

            }

        private void openFirmwarepackageToolStripMenuItem2_Click(object sender, EventArgs e)
            {
            FWP_SelectAndOpenFirmwarePackage();

            }

        private void tcComCmdEdt_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key sends a command.
            if (e.KeyCode != Keys.Return) return;

            String cmdText = txtCommand.Text;
            // The text is split on single spaces, so repeated spaces give empty arguments. For
            // example, "FTP  CD" becomes "FTP", "" and "CD".
            String[] cmdArgs = cmdText.Split(' ');
            RS232_Do_Cmd(cmdArgs);
        }

        private void txtCommand_Enter(object sender, EventArgs e)
        {

            txtCommand.BackColor = Color.Yellow;

        }

        private void txtCommand_Leave(object sender, EventArgs e)
        {
            txtCommand.BackColor = Color.White;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Starts the Exx upgrade at S01 after 500 ms.
            FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S01_Connect, 500);
        }

        private void tCxxPowerPLmC_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Step numbers are the enum values, which start at 1, so S04_StartFirmwareUpgrade shows as
        /// "STEP 4". The package name and the extra text are appended only when they are longer than two
        /// characters.
        /// </summary>
        public string GUI_Exx_WizardCaption(int step, String text)
            {
            String s = "STEP " + step.ToString() + " Exx PowerPLmC firmware upgrade";
            if (FWP_PackageName.Length > 2)
                {
                s = s + " [" + FWP_PackageName + "]";
                }

            if (text.Length > 2)
                s = s + " " + text;
            return s;
            }

        /// <summary>
        /// The same caption rules apply here: the state index starts at 1, and a package name or
        /// text of two characters or fewer is left out.
        /// </summary>
        public string GUI_Cxx_WizardCaption(int step,String text)
            {
            String s = "STEP " + step.ToString() + " Cxx PowerPLmC firmware upgrade";
            if (FWP_PackageName.Length > 2)
                {
                s = s + " [" + FWP_PackageName+"]";
                }
            
            if(text.Length>2)
                s = s+ " "+text;
            return s;
            }

        //*******************************************************************************
        //* LOG_SaveToTemp
        //*******************************************************************************
        private void LOG_SaveToTemp()
        {
            // Logs with fewer than ten entries are not saved.
            if (lbxLog.Items.Count < 10)
                return;

            // The file name is built from a four-digit year and two-digit month, day, hour, minute
            // and second. Saves made in different seconds get different files, and a save made in
            // the same second overwrites the earlier file.
            String tempfolder = Path.GetTempPath() + "\\PowerPLmC_LOG" + DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00") + ".TXT";
            TextWriter tw = new StreamWriter(tempfolder);
            // Every log item must be a string, because the loop casts each one and a non-string
            // item would throw.
            foreach (String s in lbxLog.Items)
            {
                tw.WriteLine(s);
            }

            tw.Close();
            // Pending UI messages are processed before the confirmation dialog appears.
            Application.DoEvents();

            if (DialogResult.Yes ==GUI_Confirmation("Confirmation", "Do you want to show the update log ?"))
            {
                // Process.Start opens the text file with the program Windows associates with it.
                System.Diagnostics.Process.Start(tempfolder);

            }

        }

        private void writeSettingsToExxPowerPLmCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RS232_WrExxPowerPLmCSettings();
        }

        private void writeNetSettingsToCxxPowerPLmCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The false argument is used on this menu path. The Cxx upgrade flow calls the same
            // method with true.
            RS232_WrCxxPowerPLmCSettings(false);

        }

        #region StateMachine Exx PowerPLmC
        /// <summary>
        /// One step of the Exx upgrade, chosen by FWP_ExxStateMachine. Some states
        /// (S06_Wait_PPCBOOT, S08, S11) are set without arming the timer and have no branch here,
        /// so a tick while in one of them does nothing.
        /// </summary>
        void FWP_DoExxStatemachine()
        {

            if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S01_Connect)
            {
            //show upgrade Wizard: connect PowerPLmc with PC via RS232


                GUI_HideControlForFWP(true);


                UpgradeWizard.Text = GUI_Exx_WizardCaption((int)FWP_ExxStateMachine,"");
                UpgradeWizard.bmpTop.Image = Properties.Resources.ExxPC;
                UpgradeWizard.GUI_BTN_SetText("","Connected ..","Cancel");
                UpgradeWizard.lblTxt.Text = "Please connect powerPLmC with your PC\r\rRS232 (COMx) and Ethernet (using CrossOver)";
                // Cancel closes the form. Any other answer moves to S02 after 100 ms.
                DialogResult dr = UpgradeWizard.ShowDialog(); 

                if (dr == DialogResult.Cancel)
                    {
                    Close();
                    return;
                    }
            else FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S02_SetSwitchesFF_PowerOFF, 100);
            }

            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S02_SetSwitchesFF_PowerOFF)
                {
                //SetSwitches to STEP C1
                UpgradeWizard.Text = GUI_Exx_WizardCaption((int)FWP_ExxStateMachine,"");
                UpgradeWizard.bmpTop.Image = Properties.Resources.SWITCH_FF;
                UpgradeWizard.GUI_BTN_SetText("","Select firmware ..","Cancel");
                // The user sets the hardware switches and power-cycles the device before the
                // package is chosen.
                UpgradeWizard.lblTxt.Text = "1. PowerOFF Exx PowerPLmC\r\r2. Set switches SW-H and SW-L to FF\r\r 3. PowerON Exx PowerPLmC\r\r and click to select firmware package file";
                DialogResult dr = UpgradeWizard.ShowDialog(); 

                if (dr == DialogResult.Cancel)
                    {
                    Close();
                    return;
                    }

                //select firmware package .. OK END
                if (!FWP_SelectAndOpenFirmwarePackage())
                    {
                    Close();
                    return;
                    }


                FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S03_PowerOn_SelectNetwork, 100);
                }
            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S03_PowerOn_SelectNetwork)
                {
                UpgradeWizard.Text = GUI_Exx_WizardCaption((int)FWP_ExxStateMachine,"");
                UpgradeWizard.bmpTop.Image = Properties.Resources.C3powerPLmCE30;
                UpgradeWizard.GUI_BTN_SetText("", "select network connection ..", "Cancel");
                UpgradeWizard.lblTxt.Text = "Select ethernet network connection";
                DialogResult dr = UpgradeWizard.ShowDialog();

                if (dr == DialogResult.Cancel)
                {
                    Close();
                    return;
                }
    
                //next select network interface card
                if (!NET_SelectAdapter(true,true))
                    {
                    Close();
                    return;
                    }

                FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S04_StartFirmwareUpgrade, 100);
                }

            //select RS232
            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S04_StartFirmwareUpgrade)
                    {
                    // b becomes false if no COM port can be selected, or if a selected port fails
                    // the settings write.
                    GUI_SetYellowStatus1Text2("Check RS232 connection..");
                Boolean b = RS232_SelectComPortForExx();
                if (RS232_ComPortForExxSelected)
                    {
                    if(!RS232_WrExxPowerPLmCSettings())
                        {
                        b = false;
                        }

                    }
                if(!b)
                    {
                    String s = "No valid RS232 connection to PowerPLmC found";
                    GUI_LOG_AddErrStringMsg("ERROR",s);
                    GUI_SetRedStatus1Text2("ERROR: " + s);
                    //restart Run mode
                    if (DialogResult.Yes == GUI_Confirmation("Confirmation", "Do you want to restart the firmware upgrade"))
                        {
                            GUI_SelectRunMode();
                        }
                    return;     //exit status machine - display error
                    }

                UpgradeWizard.Text = GUI_Exx_WizardCaption((int)FWP_ExxStateMachine,"");
                UpgradeWizard.bmpTop.Image = Properties.Resources.C3powerPLmCE30;
                UpgradeWizard.GUI_BTN_SetText("", "Start firmware upgrade ..", "Cancel");
                // The confirmation page shows the chosen port, hostname, IP address and package
                // name before anything is sent to the device.
                UpgradeWizard.lblTxt.Text = "All settings ok\r\r using " + sport.PortName + "\r" + edtHostnameE20.Text + " " + CONV_IPSTR_TO_IPSTR(edtIPE20.Text) + "\r\rPlease click to start the firmware upgrade to\r" + FWP_PackageName;
                DialogResult dr = UpgradeWizard.ShowDialog();
                if (dr == DialogResult.Cancel)
                    {
                    Close();
                    return;
                    }

                FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S05_StartFirmwareUpgrade2, 100);
                    }

            //send commands to powerplm
            //start TFTP
            //send command to start firmware upgrade
            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S05_StartFirmwareUpgrade2)
                    {

                GUI_SetYellowStatus1Text2("Prepare PowerPLmC for upgrading..");

                //create new PPLMC Predownload Macro
                FWP_MacroFilePath = TFTP_Sourcepath + "\\" + FWP_RdStr("EXX", "MakroFile");

                    // FWP_UpdateCmd is set only in these two modes. In any other mode it keeps
                    // whatever value it already had.
                    if (SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_EXX_CMD)
                    {
                        FWP_MacroFilePath = TFTP_Sourcepath + "\\" + FWP_RdStr("E2X", "MakroFile");
                        FWP_UpdateCmd = FWP_RdStr("E2X", "UpdateCmd");
                        //if E2X in PackageInfo not defined use the default E2XPreDownloadMakro.txt
                        if (!File.Exists(FWP_MacroFilePath))
                        {
                            FWP_MacroFilePath = TFTP_Sourcepath + "\\" + "E2XPreDownloadMakro.txt";
                        }
                    }

                    if (SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_EXX_SERVICE)
                    {
                        FWP_MacroFilePath = TFTP_Sourcepath + "\\" + FWP_RdStr("E3X", "MakroFile");
                        FWP_UpdateCmd = FWP_RdStr("E3X", "UpdateCmd");
                        //if E3X in PackageInfo not defined use the default E3XPreDownloadMakro.txt
                        if (!File.Exists(FWP_MacroFilePath))
                        {
                            FWP_MacroFilePath = TFTP_Sourcepath + "\\" + "E3XPreDownloadMakro.txt";
                        }
                    }

                // The pre-download macro is played over RS232 first. The TFTP server then starts,
                // so it is already running when the update command, sent as a COM command, makes
                // the device fetch files.
                RS232_PlayPowerPLmcMacroFile(FWP_MacroFilePath);
                TFTP_StartServer();
                GUI_SetYellowStatus1Text2("Upgrading PowerPLmC firmware..");

                //start firmware udate process
                GUI_DoCmd("COM " + FWP_UpdateCmd, true);
                // The state is set directly with no timer, so the routine waits in
                // S06_Wait_PPCBOOT until the state is changed to S07_PPCBOOT_EVENT and the routine
                // runs again.
                FWP_ExxStateMachine = FWP_ExxSTATEMACHINE.S06_Wait_PPCBOOT;
                }

            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S07_PPCBOOT_EVENT)
                {
                TFTP_StopServer();
            
                // The name of the first uploaded file decides the path, compared without regard to
                // case. An E20 image ends the upgrade here. This check needs at least one entry in
                // TFTP_UploadedFiles.
                if (TFTP_UploadedFiles[0].ToUpper().Contains("E20.IMG"))
                    {
                    UpgradeWizard.Text = "";
                    UpgradeWizard.bmpTop.Image = Properties.Resources.C3powerPLmCE30;
                    UpgradeWizard.GUI_BTN_SetText("","","Cancel");
                    UpgradeWizard.lblTxt.Text = "E20 Update Successful\rPlease reset switches to 00\r\r Updated firmware files: " + TFTP_UploadedFileCounter.ToString() + "\r\r" + FWP_PackageName + "\r" + FWP_FirmwareVersion;
                    UpgradeWizard.ShowDialog();
                    Close();
                    }
                else
                    {

                    UpgradeWizard.Text = GUI_Exx_WizardCaption((int)FWP_ExxStateMachine,"");
                    UpgradeWizard.bmpTop.Image = Properties.Resources.SWITCH_00;
                    UpgradeWizard.GUI_BTN_SetText("","Start webserver upgrade ..","Cancel");
                    UpgradeWizard.lblTxt.Text = "1. PowerOFF the PowerPLmC\r\r2. Reset switches SW-H and SW-L to 00\r\r3. PowerON the PowerPLmC again";
                    // The wait state is set before the modal dialog opens. The state has already
                    // moved on by the time the user confirms the switch reset.
                    FWP_ExxStateMachine = FWP_ExxSTATEMACHINE.S08_Wait_REBOOT_WebServerNotFound;
                    DialogResult dr = UpgradeWizard.ShowDialog();
                    if (dr == DialogResult.Cancel)
                        {
                        Close();
                        return;
                        }

                    GUI_SetYellowStatus1Text2("Upgrading webserver..");
            

                    }
                }


            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S09_WEBSERVER_EVENT)
                {
                    // When the webserver file exists, it and its configuration are uploaded by
                    // FTP, and telnet follows two seconds later. Otherwise controls are restored
                    // and the sequence stops.
                    if (File.Exists(FWP_webserver))
                    {
                        GUI_SetYellowStatus1Text2("Make webserver bootable..");

                        GUI_DoCmd("FTP CONNECT", false);
                        GUI_DoCmd("FTP CD bin", false);

                        FTP_CMD_Upload(FWP_webserver);
                        GUI_DoCmd("FTP CD ..", false);
                        GUI_DoCmd("FTP CD etc", false);
                        FTP_CMD_Upload(FWP_webserverconf);
                        GUI_DoCmd("FTP CLOSE", false);
                        FWP_StartExxUpgradeTimer(FWP_ExxSTATEMACHINE.S10_TELNET_MODIFICATIONS, 2000);
                        return;
                    }

                    GUI_HideControlForFWP(false);
            }

            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S10_TELNET_MODIFICATIONS)
                {
                //new PPLMC Send: telnet root, set permissions for file, and reboot
                if (TELNET_Login(PowerPLmCIP))
                    {
                    TELNET_WrLn("cd bin",2000);
                    TELNET_WrLn("chmod 740 webserver",2000);
                    TELNET_WrLn("reboot",2000);
                    // The state moves to S11 only after a successful login and the reboot command.
                    // If the login fails, the state stays as it is and no timer is armed.
                    FWP_ExxStateMachine = FWP_ExxSTATEMACHINE.S11_Wait_REBOOT_STARTINGWEBSERVER;

                    TELNET_WrLn("exit", 2000);
                    TELNET_WrLn("exit", 1000);
                    GUI_SetYellowStatus1Text2("Waiting for REBOOT and webserver launch");

                    }
                }

                
            else if (FWP_ExxStateMachine == FWP_ExxSTATEMACHINE.S12_WEBSERVER_STARTED_EVENT)
                {
                // The success page appears only if at least one file was uploaded. The log is
                // copied to the clipboard in both cases.
                if(TFTP_UploadedFileCounter>0)
                    {
                    UpgradeWizard.Text = GUI_Exx_WizardCaption((int)FWP_ExxStateMachine,"");
                    UpgradeWizard.bmpTop.Image = Properties.Resources.C3powerPLmCE30;
                    UpgradeWizard.GUI_BTN_SetText("","","Cancel");
                    UpgradeWizard.lblTxt.Text = "Update Successful\r\r Updated firmware files: " + TFTP_UploadedFileCounter.ToString() + "\r\r" + FWP_PackageName + "\r" + FWP_FirmwareVersion;
                    UpgradeWizard.ShowDialog();
                    Close();
                    }
         
                GUI_LOG_CopyToClipBoard();
                }
        }

      

        #endregion

        /// <summary>
        /// Exx network connection dialog
        /// </summary>
        #region StateMachine E20 / E30 PowerPLmC network

        void TOOL_ExxNetSettings()
            {
            // Network-settings tool. Its state numbers reuse the Exx wizard caption, so the steps
            // are labelled like the upgrade wizard.
            if (TOOL_NetStatemachine == TOOL_ExxNET_STATEMACHINE.S01_ConnectRS232)
                {
                GUI_HideControlForFWP(true);
                tTERMINAL.Text = "Exx network settings";
                UpgradeWizard.Text = GUI_Exx_WizardCaption((int)TOOL_NetStatemachine, "");
                UpgradeWizard.bmpTop.Image = Properties.Resources.ExxPC;
                UpgradeWizard.GUI_BTN_SetText("", "Connected ..", "Cancel");
                UpgradeWizard.lblTxt.Text = "Please connect powerPLmC with your PC\r\rRS232 (COMx)";
                DialogResult dr = UpgradeWizard.ShowDialog();

                if (dr == DialogResult.Cancel)
                {
                    Close();
                    return;
                }
               else TOOL_StartSettingsTimer(TOOL_ExxNET_STATEMACHINE.S02_SetSwitchesFF_PowerOFF, 100);
               }

            else if (TOOL_NetStatemachine == TOOL_ExxNET_STATEMACHINE.S02_SetSwitchesFF_PowerOFF)
                {
                //SetSwitches to STEP C1
                UpgradeWizard.Text = GUI_Exx_WizardCaption((int)TOOL_NetStatemachine, "");
                UpgradeWizard.bmpTop.Image = Properties.Resources.SWITCH_FF;
                UpgradeWizard.GUI_BTN_SetText("", "Next.. ", "Cancel");
                UpgradeWizard.lblTxt.Text = "1. PowerOFF Exx PowerPLmC\r\r2. Set switches SW-H and SW-L to FF\r\r 3. PowerON Exx PowerPLmC\r\r and click to try to connect the PowerPLmC";
                DialogResult dr = UpgradeWizard.ShowDialog();

                if (dr == DialogResult.Cancel)
                {
                    Close();
                    return;
                }
                else TOOL_StartSettingsTimer(TOOL_ExxNET_STATEMACHINE.S03_PowerOn_SelectOK, 100);

                }

            else if (TOOL_NetStatemachine == TOOL_ExxNET_STATEMACHINE.S03_PowerOn_SelectOK)
                {
                GUI_SetYellowStatus1Text2("Check RS232 connection..");
                Boolean b = RS232_SelectComPortForExx();
                //show connect dialog
                dlgNET = new dlgChangeExxNetParams();
                dlgNET.btnCancel.Click += new EventHandler(this.NET_CancelClicked);
                dlgNET.btnRefresh.Click += new EventHandler(this.NET_RefreshClicked);
                dlgNET.btnWrite.Click += new EventHandler(this.NET_WriteClicked);

                dlgNET.Show();


                      
                //start to read settings
                RS232_ReadExxNetSettings();
   
               
                }
            }
        /// <summary>
        /// Cancel hides the dialog and closes the main form.
        /// </summary>
        void NET_CancelClicked(Object sender, EventArgs e)
            {
            dlgNET.Hide();
            Close();
            }

        void NET_RefreshClicked(Object sender, EventArgs e)
            {
            RS232_ReadExxNetSettings();
            }

        /// <summary>
        /// Writes the edited settings over RS232, then closes the dialog and the COM port and
        /// clears the status text.
        /// </summary>
        void NET_WriteClicked(Object sender,EventArgs e)
            {
            RS232_WriteExxNetSettings();
            dlgNET.Close();
            RS232_CloseComport();
            GUI_SetYellowStatus1Text2("");
            }

        #endregion
    }
}
