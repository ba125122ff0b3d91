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

        void ZIP_OpenZipContainer(String filepath)
        {
            // retval is set but never changes what this method does.
            bool retval = false;
            ICSharpCode.SharpZipLib.Zip.FastZip fz = new ICSharpCode.SharpZipLib.Zip.FastZip();

            try
            {
                // Directory.Delete without recursion only removes an empty folder. For a folder
                // with files it throws, and the error is ignored, so new files are extracted over
                // any old ones.
                Directory.Delete(TFTP_Sourcepath);
            }
            catch { }


            try
            {
                // A failed extraction is ignored, and the package name, version and paths keep
                // their previous values.
                fz.ExtractZip(filepath, TFTP_Sourcepath, null);
                retval = true;

                TFTP_SetSourceFolder(TFTP_Sourcepath);

                FWP_info_txt = TFTP_Sourcepath + "\\info.txt";
                FWP_webserver = TFTP_Sourcepath + "\\webserver";
                FWP_webserverconf = TFTP_Sourcepath + "\\webserver_conf.xml";
                FWP_PackageName = FWP_RdStr("PackageInfo", "PackageName");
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
            catch { }


            if (retval)
            {
            }

        }

        #region Version-Numbers
        /// <summary>
        /// Reads a key from the package's info.txt. A missing key gives an empty string, and values
        /// are cut at 249 characters.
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
                keyHKCR= Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Seldelio Fennotor GmbH\C3PLMC");          
                ofd.InitialDirectory = keyHKCR.GetValue("InitDir").ToString();
                keyHKCR.Close();
            }
            catch {
                if (FWP_FirmwarePackageSelected)
                {
                    ofd.InitialDirectory = TFTP_Sourcepath;
                }
            }
                // The package counts as selected once a file is chosen, even if extraction failed.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    ZIP_OpenZipContainer(ofd.FileName);
                    FWP_FirmwarePackageSelected = true;

                    try{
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

        private bool FWP_IsExxMode()
        {
            return ((SelectedUpgradeMode == 2)||(SelectedUpgradeMode == 1));
        }
        
        /// <summary>
        /// True only when the first file served over TFTP in this session had "APP.IMG" in its
        /// path.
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
