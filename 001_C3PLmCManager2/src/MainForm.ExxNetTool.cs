/*
 * Moves a device's network settings between the network dialog's text boxes and named values on
 * the device over the serial port. Writing sends each address field and the hostname as a named
 * value, then asks the device to save. Reading opens a port if none is open, requires Exx mode,
 * and fills the dialog only with values the device answered. Right-clicks on the log list can also
 * reveal the manual controls.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.ServiceProcess;
using ICSharpCode.SharpZipLib.Core;

namespace C3PLmC_Manager2
{
    public partial class MainForm : Form
    {
        #region ### SerialPort ###

        void RS232_WriteExxNetSettings()
        {
            GUI_SetYellowStatus1Text2("Write Exx Net settings..");
            GUI_LOG_AddString("Write Exx Net settings..");

            RS232_WrPowerPLmCEnv("dummy", "");
            RS232_WrPowerPLmCEnv("serverip", CONV_IPSTR_TO_IPSTR(dlgNET.edtServerExx.Text));
            RS232_WrPowerPLmCEnv("ipaddr", CONV_IPSTR_TO_IPSTR(dlgNET.edtIPExx.Text));
            RS232_WrPowerPLmCEnv("netmask", CONV_IPSTR_TO_IPSTR(dlgNET.edtNetmaskExx.Text));
            RS232_WrPowerPLmCEnv("gatewayip", CONV_IPSTR_TO_IPSTR(dlgNET.edtGatewayE2xx.Text));
            RS232_WrPowerPLmCEnv("dnsip", CONV_IPSTR_TO_IPSTR(dlgNET.edtDnsExx.Text));
            RS232_WrPowerPLmCEnv("hostname", dlgNET.edtHostnameExx.Text);
            // The save command goes last, after every value has been sent, and waits up to 6000
            // compared with 3000 for each read.
            RS232_SendToPowerPLmC("saveenv", 6000);
        }
        private void RS232_ReadExxNetSettings()
        {
            if (!sport.IsOpen)
            {
                // If no port is open yet, the user gets one chance to pick one; if it is still
                // closed, the method returns without reading.
                RS232_SelectComPortForExx();
                if (!(sport.IsOpen)) return;
            }
            // Without Exx mode nothing is read and the dialog stays unchanged.
            if (!RS232_Exx_MODE)
            {
                return;
            }

            GUI_SetYellowStatus1Text2("Read Exx Net settings..");
            GUI_LOG_AddString("Read Exx Net settings..");


            string pVal;

            // Each read stands alone: a failed read leaves its field as it was and later reads
            // still run. The serial number and MAC address are only logged, never shown in the
            // dialog.
            if (RS232_RdPowerPLmCEnv("serial#", 3000, out pVal))
            {
                GUI_LOG_AddString("serial# = " + pVal);
            }

            if (RS232_RdPowerPLmCEnv("hostname", 3000, out pVal))
            {
                GUI_LOG_AddString("hostname = " + pVal);
                dlgNET.edtHostnameExx.Text = pVal;
            }

            if (RS232_RdPowerPLmCEnv("ethaddr", 3000, out pVal))
            {
                GUI_LOG_AddString("Mac ID (ethaddr) = " + pVal);
            }

	    if (RS232_RdPowerPLmCEnv("ipaddr", 3000, out pVal))
	    {
		GUI_LOG_AddString("ipaddr = " + pVal);
		// Read addresses go through CONV_IPSTR_TO_IPSTR_000 before display, not the
		// CONV_IPSTR_TO_IPSTR used when writing.
		dlgNET.edtIPExx.Text = CONV_IPSTR_TO_IPSTR_000(pVal);
	    }
	    if (RS232_RdPowerPLmCEnv("netmask", 3000, out pVal))
	    {
		GUI_LOG_AddString("netmask = " + pVal);
		dlgNET.edtNetmaskExx.Text = CONV_IPSTR_TO_IPSTR_000(pVal);
	    }
            if (RS232_RdPowerPLmCEnv("serverip", 3000, out pVal))
            {
                GUI_LOG_AddString("serverip  = " + pVal);
                dlgNET.edtServerExx.Text = CONV_IPSTR_TO_IPSTR_000(pVal);
            }
            if (RS232_RdPowerPLmCEnv("dnsip", 3000, out pVal))
            {
                GUI_LOG_AddString("dnsip  = " + pVal);
                dlgNET.edtDnsExx.Text = CONV_IPSTR_TO_IPSTR_000(pVal);
            }
            if (RS232_RdPowerPLmCEnv("gatewayip", 3000, out pVal))
            {
                GUI_LOG_AddString("gatewayip  = " + pVal);
                dlgNET.edtGatewayE2xx.Text = CONV_IPSTR_TO_IPSTR_000(pVal);
            }
        }

        #endregion
        private void lbxLog_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The count is never reset here, so from the third right-click onward the manual
                // panel shows and the upgrade status labels stay hidden.
                CntMouseBtnRight += 1;
                if (CntMouseBtnRight >= 3)
                {
                    lblUpgradeStatus1.Visible = false;
                    lblUpgradeStatus2.Visible = false;
                    tsMANUAL.Visible = true;
                    pnlManual.Visible = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
