/*
 * Lets the user pick a firmware package archive, unpacks it into the folder the TFTP server
 * serves, and reads the package name and firmware version from its info.txt. The file dialog
 * starts in a folder remembered under the current user's registry key, or falls back to the
 * extracted folder when a package is already open. After a successful open, that folder is written
 * back. Which info.txt section supplies the version depends on the upgrade mode selected at the
 * time of opening. FWP_IsCxxSMXDownload looks at the files the TFTP server has handed out since it
 * started.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace C3PLmC_Manager2
{
    public partial class MainForm : Form
    {
        //ZIP-Archives
        //--------------

        #region Firmware Package Uncompression

        bool ZIP_OpenZipContainer(String filepath)
        {
            // retval tells the caller whether the package was extracted and read.
            bool retval = false;
            // FastZip unpacks the whole archive in one call into TFTP_Sourcepath.
            ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();

            try
            {
                // The folder of an earlier package is removed with its files, so only the new
                // package's files are served. A missing folder throws, and that error is ignored.
                Directory.Delete(TFTP_Sourcepath, true);
            }
            catch { }


            try
            {
                // A failed extraction is logged, and the caller takes the package as not selected.
                fz.ExtractZip(filepath, TFTP_Sourcepath, null);
                retval = true;

                // Points the TFTP server's requests at the freshly extracted files.
                TFTP_SetSourceFolder(TFTP_Sourcepath);

                // FWP_RdStr reads from FWP_info_txt, so this path must be set before the reads
                // below.
                FWP_info_txt = TFTP_Sourcepath + "\\info.txt";
                FWP_webserver = TFTP_Sourcepath + "\\webserver";
                FWP_webserverconf = TFTP_Sourcepath + "\\webserver_conf.xml";
                // A missing key yields an empty string, because FWP_RdStr passes "" as the
                // default.
                FWP_PackageName = FWP_RdStr("PackageInfo", "PackageName");
                // The section is chosen once, here; changing the upgrade mode later does not
                // re-read the version.
                if (FWP_IsExxMode())
                {
                    FWP_FirmwareVersion = FWP_RdStr("EXX", "FirmwareVersion");
                }
                else
                {
                    FWP_FirmwareVersion = FWP_RdStr("CXX", "FirmwareVersion");
                }
                GUI_LOG_AddString("Opening Firmwarepackage: " + FWP_PackageName + " - " + FWP_FirmwareVersion);
            }
            catch (Exception ex) { GUI_LOG_AddErrString("Opening Firmwarepackage: " + ex.Message); }


            if (retval)
            {
            }
            return retval;
        }

        #region Version-Numbers
        /// <summary>
        /// Reads an INI-style key from info.txt through GetPrivateProfileString with a
        /// 250-character buffer, so longer values come back cut short; a missing file or key gives
        /// "".
        /// </summary>
        String FWP_RdStr(String section, String keyname)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(250);
            GetPrivateProfileString(section, keyname, "", temp,
                                    250, FWP_info_txt);
            return temp.ToString();
        }
        #endregion

        bool FWP_SelectAndOpenFirmwarePackage()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Select and open firmware package file";
            ofd.Filter = "PFP files (*.pfp)|*.pfp|All files (*.*)|*.*";
            Microsoft.Win32.RegistryKey keyHKCR;
            try{
                // If the key or the InitDir value is absent, OpenSubKey or GetValue returns null
                // and the following call throws, which sends control to the fallback below.
                keyHKCR= Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Seldelio Fennotor GmbH\C3PLMC");          
                ofd.InitialDirectory = keyHKCR.GetValue("InitDir").ToString();
                keyHKCR.Close();
            }
            catch {
                // The extracted folder is used as the start folder only if an earlier package
                // opened successfully.
                if (FWP_FirmwarePackageSelected)
                {
                    ofd.InitialDirectory = TFTP_Sourcepath;
                }
            }
                // The package counts as selected once a chosen file is extracted.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // A failed open also clears the selected flag, since the previous package's
                    // folder was already deleted.
                    FWP_FirmwarePackageSelected = ZIP_OpenZipContainer(ofd.FileName);
                    if (!FWP_FirmwarePackageSelected) return false;

                    try{
                        // Remembers the package's folder for the next dialog; registry errors are
                        // ignored and the package still counts as opened.
                        keyHKCR = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Seldelio Fennotor GmbH\C3PLMC");
                        keyHKCR.SetValue("InitDir", Path.GetDirectoryName(ofd.FileName));
                        keyHKCR.Close();
                    }
                    catch{}
                    return true;
                }
            return false;
        }
        #endregion

        #region Versioning_Checks

        /// <summary>
        /// True for either of the two EXX upgrade modes, service or command.
        /// </summary>
        private bool FWP_IsExxMode()
        {
            return ((SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_EXX_SERVICE)||(SelectedUpgradeMode == (int)FWP_UPGRADEMODE.FWP_EXX_CMD));
        }
        
        /// <summary>
        /// Only the first file requested since the server was last started is checked,
        /// case-insensitively, for "APP.IMG".
        /// </summary>
        bool FWP_IsCxxSMXDownload()
        {
            if (TFTP_UploadedFileCounter >= 1) 
            {
                if (TFTP_UploadedFiles[0].ToUpper().Contains("APP.IMG"))
                    return true;
            }
            return false;
        }


        #endregion
    }
}
