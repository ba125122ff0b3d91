/*
 * Runs a wizard that builds an actuator order code from cascading combo boxes, lets the user pick
 * a gear, and hands the result to a calling process through a per-process registry key. Load opens
 * the Jet database, reads the command line, builds the page controls and starts a timer. The first
 * tick reads stored values from the registry and replays them into the combo boxes. Each combo
 * selection moves ETHstate one step on through ETH_DoStatemachine, which refills the next list.
 * The check methods filter each list by slicing ETH_OrderCode at fixed positions. On close,
 * FormClosing writes either the full values or a cancel marker, depending on ValuesAreValid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlTypes;
using System.Reflection;

namespace CALBEREL
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Prefix of the stroke list entry that stands for a stroke typed in by the user. Selecting
        /// it opens the stroke dialog. It is also the fallback selection when a stored stroke has
        /// no matching list entry.
        /// </summary>
        private const string cUSERHUB = "XXXX";
        /// <summary>
        /// Column name used both in SQL text and in GetOrdinal on GUISTR, GEARTYPE and the option
        /// tables. Those tables therefore need columns named DE, EN and FR.
        /// </summary>
        private string GUILanguage;
        /// <summary>
        /// Order code rebuilt from the visible combos by ETH_BuildOrderCode. Every ETH_Get*
        /// property and check method reads fixed character positions of it, so its layout must stay
        /// in step with ETH_GetOrderPart.
        /// </summary>
        private string ETH_OrderCode;
        /// <summary>
        /// Code that the DB_Select methods use to preselect items. It starts as the registry value
        /// and is replaced by the rebuilt code once that code reaches 22 characters.
        /// </summary>
        private string ETH_OrderCodeInput;
        /// <summary>
        /// Raw ETHCode registry value. It is only used as a length target that ends GUI_Initialize.
        /// </summary>
        private string ETH_OrderCodeFromInterface;
        /// <summary>
        /// Stroke in mm. It comes from the ETHHub registry value, from a numeric stroke list entry,
        /// or from the stroke dialog, and it is written back as ETHHub.
        /// </summary>
        private int ETH_Hublaenge;
        /// <summary>
        /// Stroke bounds for the dialog. DB_Chk10_Hub sets them per size as a side effect while the
        /// stroke list is filled.
        /// </summary>
        private int ETH_MinHublaenge;
        private int ETH_MaxHublaenge;
        /// <summary>
        /// True while stored values are being replayed. It stops cbx9 from opening the stroke
        /// dialog during that replay.
        /// </summary>
        private bool GUI_Initialize;
        private string GEAR_Type;
        private int GEAR_TypeID;
        /// <summary>
        /// Gear ratio as an integer. GEAR_GetRatioValues sets it to -1 first and to 0 when the text
        /// is not numeric.
        /// </summary>
        private int GEAR_Ratio;
        /// <summary>
        /// Semicolon-separated list of allowed ratios, read from the GEAR_I column of GEARTYPE
        /// together with the type id.
        /// </summary>
        private string GEAR_RatioRange;
        /// <summary>
        /// Single connection shared by every query in the form. It is opened in Load and closed in
        /// FormClosed, so the query methods depend on DB_OpenSystemMdb having found a file.
        /// </summary>
        private OleDbConnection mdbETH;
        /// <summary>
        /// Step whose combo is being filled. Each DB_Select method does its work only when this
        /// equals its own step.
        /// </summary>
        private enEthSelectorState ETHstate;
        /// <summary>
        /// Page shown in the right panel. The combo handlers act only while this is SelectETH.
        /// </summary>
        private enWizardState WIZARDstate;
        private ucETH wizETH;
        private ucGEAR wizGEAR;
        private ucMOTOR wizMOTOR;
        /// <summary>
        /// Process id taken from -P=. It picks the registry subkey that both the database search
        /// and the value exchange use.
        /// </summary>
        private int c3mgrPRCID;
        private int languageID;
        /// <summary>
        /// Registry subkey for this process id, set in ITF_GetValuesFromRegistry. Both write
        /// methods use it, so that read has to happen first.
        /// </summary>
        private string RK_Seldelio;
        private bool RefreshValues;
        /// <summary>
        /// Re-entry guard for GEAR_DoStatemachine. Setting the gear combo's SelectedItem raises
        /// GEAR_TypeSelected, which calls the state machine again.
        /// </summary>
        private bool IsInGearStateMachine;
        /// <summary>
        /// Set only by GUI_CloseWizard. FormClosing uses it to choose between writing the full
        /// values and writing the cancel marker.
        /// </summary>
        private bool ValuesAreValid;

        /// <summary>
        /// Steps of the order-code wizard. Values 1 to 10 match combos cbx1 to cbx10 and order
        /// parts 1 to 10. Each combo's handler moves the state to the value one higher.
        /// </summary>
        private enum enEthSelectorState
        {
            /// <summary>
            /// No step has been started. GUI_SelectWizard uses this to decide whether the stored
            /// code still has to be replayed.
            /// </summary>
            Empty = 0,
            ETH_Baugroesse = 1,
            ETH_Spindelsteigung = 2,
            ETH_MotoranbauPosition = 3,
            ETH_Nachschmierung = 4,
            ETH_Motorflansch = 5,
            ETH_Montageart = 6,
            ETH_Kolbenstange = 7,
            ETH_NOption = 8,
            ETH_HubinMM = 9,
            ETH_Schutzart = 10,
            /// <summary>
            /// Reached after the protection-class selection. It enables Next and turns the status
            /// label green.
            /// </summary>
            ETH_Configurated = 11,
        };

        /// <summary>
        /// Selects which user control GUI_SelectWizard docks into the right split panel.
        /// </summary>
        private enum enWizardState
        {
            SelectETH,
            SelectGEAR,
            SelectMotor
        }

        /// <summary>
        /// Builds the controls only. Database access, argument parsing and registry reading wait
        /// until Load and the first timer tick.
        /// </summary>
        public frmMain(string[] args)
        {
            InitializeComponent();

            // Cleared before any gear event can fire, so the first GEAR_DoStatemachine call is not
            // skipped.
            IsInGearStateMachine = false;
        }


        /// <summary>
        /// The order of steps matters here. The database is opened first because
        /// GUI_SetDefaultControlText reads captions from it. All combo handlers are attached before
        /// the timer starts, so the registry replay on the first tick runs through them.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The return value is ignored. If no database file exists, mdbETH stays null and the
            // later query methods fail on it.
            DB_OpenSystemMdb();

            // get PARAMETERS:
            //      -P=00         PRCID dedicates the prc to be connected
            //      -L=00         Language ID: 0=DE, 1=EN, 2=FR
            //      -REFRESH      Refreshes Values without userinput

            string[] sysargs = System.Environment.GetCommandLineArgs();
            
            // Defaults used when no argument overrides them: process id 0, English, and values not
            // yet valid.
            c3mgrPRCID = 0;
            languageID = 1; // EN
            ValuesAreValid = false;
            RefreshValues = false;
            // Delay before the first tick, in ms. Refresh mode lowers it to 100.
            int timerinterval = 500;
            try
            {
                // GetCommandLineArgs also returns the program path, which matches none of the
                // switches. Example: "-p=3" upper-cases to "-P=3", Substring(3) gives "3", so the
                // process id is 3. A failed TryParse writes 0, so "-L=x" selects German.
                foreach (string sa in sysargs)
                {
                    if (sa.ToUpper().StartsWith("-P="))
                    {
                        int.TryParse(sa.Substring(3, sa.Length - 3), out c3mgrPRCID);
                    }
                    if (sa.ToUpper().StartsWith("-L="))
                    {
                        int.TryParse(sa.Substring(3, sa.Length - 3), out languageID);
                    }
                    // Refresh mode later disables the form and closes it with valid values on its
                    // own, without user input.
                    if (sa.ToUpper().StartsWith("-REFRESH"))
                    {
                        RefreshValues = true;
                        timerinterval = 100;
                    }
                }
            }
            catch
            { }
            // Any language id other than 0 or 2 keeps English.
            GUILanguage = "EN";

            if (languageID == 0) GUILanguage = "DE";
            if (languageID == 2) GUILanguage = "FR";

            // Each combo is wired to the handler that moves the state to the next step. The replay
            // depends on these subscriptions.
            wizETH = new ucETH();
            wizETH.cbx1.SelectedIndexChanged += new EventHandler(cbxETH_SelectedIndexChanged);
            wizETH.cbx2.SelectedIndexChanged += new EventHandler(this.cbx2_SelectedIndexChanged);
            wizETH.cbx3.SelectedIndexChanged += new EventHandler(this.cbx3_SelectedIndexChanged);
            wizETH.cbx4.SelectedIndexChanged += new EventHandler(this.cbx4_SelectedIndexChanged);
            wizETH.cbx5.SelectedIndexChanged += new EventHandler(this.cbx5_SelectedIndexChanged);
            wizETH.cbx6.SelectedIndexChanged += new EventHandler(this.cbx6_SelectedIndexChanged);
            wizETH.cbx7.SelectedIndexChanged += new EventHandler(this.cbx7_SelectedIndexChanged);
            wizETH.cbx8.SelectedIndexChanged += new EventHandler(this.cbx8_SelectedIndexChanged);
            wizETH.cbx9.SelectedIndexChanged += new EventHandler(this.cbx9_SelectedIndexChanged);
            wizETH.cbx10.SelectedIndexChanged += new EventHandler(this.cbx10_SelectedIndexChanged);
            wizETH.cbx11.SelectedIndexChanged += new EventHandler(this.cbx11_SelectedIndexChanged);


            wizGEAR = new ucGEAR();
            // Leaving either edit box, or editing the inertia box, only refreshes the button state
            // and the status text.
            wizGEAR.edtInertia.Leave += new EventHandler(this.GEAR_UserInput);
            wizGEAR.edtMaxSpeed.Leave += new EventHandler(this.GEAR_UserInput);
            wizGEAR.edtInertia.ModifiedChanged += new EventHandler(this.GEAR_UserInput);


            wizMOTOR = new ucMOTOR();
            GUI_SetDefaultControlText();

            // Mode 1 runs the registry read and shows the first page on the first tick, after Load
            // has returned.
            TimerStart(1, timerinterval);
        }

        /// <summary>
        /// Tag carries the mode that timer1_Tick branches on. The tick disables the timer, so each
        /// start gives exactly one tick.
        /// </summary>
        private void TimerStart(int mode, int interval)
        {
            this.timer1.Interval = interval;
            timer1.Enabled = true;
            timer1.Tag = mode;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so that each TimerStart call gives a single tick.
            timer1.Enabled = false;
            // Mode 1 reads the stored values, shows the ETH page (which replays the stored code
            // through the combo handlers) and then sets up the gear panel. In refresh mode it
            // schedules mode 2 100 ms later.
            if ((int)timer1.Tag == 1)
            {
                ITF_GetValuesFromRegistry();
                GUI_SelectWizard(enWizardState.SelectETH);
                GUI_InitGearPanel();
                if (RefreshValues) 
                {
                    TimerStart(2, 100);
                }
                return;
            }
            // Mode 2 closes with ValuesAreValid set, so FormClosing writes everything that the
            // replay rebuilt.
            if ((int)timer1.Tag == 2)
            {
                GUI_CloseWizard();
            }
        }
        /// <summary>
        /// FormClosing runs before FormClosed, so the registry write can still query the database
        /// before the connection is closed here.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            mdbETH.Close();
        }


        /// <summary>
        /// Search order: fixed drive path, DB subfolder, program folder, per-PRCID registry path,
        /// common registry path. If none exists, the last candidate is returned anyway, so callers
        /// must check File.Exists. A missing Cpx3DBPath value gives "\SYNOVEL.mdb".
        /// </summary>
        public string DB_GetDBFilePath()
        {
            // search in DataBase folder:
            string dbfilename = @"D:\C3MGR\DB\SYNOVEL.mdb";
            // The first existing candidate wins. The two folders under the program directory are
            // tried before any registry lookup.
            if (File.Exists(dbfilename)) return dbfilename;
            dbfilename = Application.StartupPath + @"\DB\SYNOVEL.mdb";
            if (File.Exists(dbfilename)) return dbfilename;
            dbfilename = Application.StartupPath + @"\SYNOVEL.mdb";
            if (File.Exists(dbfilename)) return dbfilename;

            // Both lookups go under HKEY_CURRENT_USER. The per-process key is tried before the
            // shared key, and each key is closed before its candidate is tested.
            string skey = @"Software\Seldelio Fennotor GmbH\EMD COMMON\PrcID\" + c3mgrPRCID.ToString();
            RegistryKey rkShareData = Registry.CurrentUser.OpenSubKey(skey);
            if (rkShareData != null)
            {
                dbfilename = rkShareData.GetValue("Cpx3DBPath") + @"\SYNOVEL.mdb";
                rkShareData.Close();
                if (File.Exists(dbfilename)) return dbfilename;
            }
            // otherwise search key
            skey = @"Software\Seldelio Fennotor GmbH\EMD COMMON";
            rkShareData = Registry.CurrentUser.OpenSubKey(skey);
            if (rkShareData != null)
            {
                dbfilename = rkShareData.GetValue("Cpx3DBPath") + @"\SYNOVEL.mdb";
                rkShareData.Close();
                if (File.Exists(dbfilename)) return dbfilename;
            }

            return dbfilename;
        }

        /// <summary>
        /// Returns false and leaves mdbETH unchanged when the file is missing. Otherwise it
        /// disposes any earlier connection, opens a new one through the Jet 4.0 OLE DB provider,
        /// and shows the path as the logo's tooltip.
        /// </summary>
        public bool DB_OpenSystemMdb()
        {
            string dbfilename = DB_GetDBFilePath();
            if (File.Exists(dbfilename))
            {
                if (mdbETH != null) mdbETH.Dispose();
                mdbETH = new OleDbConnection(
                    "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + dbfilename + ";");
                mdbETH.Open();
                toolTip1.SetToolTip(pictureBox1, dbfilename);
                return true;
            }
            return false;
        }

        #region Funktionen

        /// <summary>
        /// Reads the current row's column for the GUI language and falls back to the EN column when
        /// that is null. GetOrdinal throws if a column is missing, and the callers' catch blocks
        /// absorb that.
        /// </summary>
        private string DB_GetGuiStr(OleDbDataReader r)
        {
            int n = r.GetOrdinal(GUILanguage);
            if (!r.IsDBNull(n))
                return r.GetString(n);
            n = r.GetOrdinal("EN");
            if (!r.IsDBNull(n))
                return r.GetString(n);
            return "String not found";
        }
        

        /// <summary>
        /// Looks up the text with REF equal to id in GUISTR, falling back to EN as the overload
        /// above does. Any exception is swallowed, and an empty result, including a stored empty
        /// string, becomes for example "No string for id 110 found !".
        /// </summary>
        private string DB_GetGuiStr(int id)
        {
            OleDbCommand MyCommand = mdbETH.CreateCommand();
            StringBuilder stbtmp = new StringBuilder();
            // The id is an int, so only a number can end up in the SQL text.
            stbtmp.AppendFormat("select * from GUISTR WHERE REF = {0}",
                id);
            MyCommand.CommandText = stbtmp.ToString();

            string s = string.Empty;
            try
            {


                OleDbDataReader r = MyCommand.ExecuteReader();

                if (r.Read())
                {
                    int n1 = r.GetOrdinal(GUILanguage);
                    if (!r.IsDBNull(n1))
                        s = r.GetString(n1);
                    else
                    {
                        n1 = r.GetOrdinal("EN");
                        if (!r.IsDBNull(n1))
                            s = r.GetString(n1);
                        else
                            s = string.Empty;
                    }
                }
                r.Close();



            }
            catch
            { }
            MyCommand.Dispose();
            if (s == string.Empty) s = "No string for id " + id.ToString() + " found !";
            return s;
        }





        /// <summary>
        /// Selects the first item whose text starts with itemtext. Example: "M10" matches "M10 -
        /// &lt;meter text&gt;". Setting SelectedIndex raises SelectedIndexChanged, which moves the
        /// wizard on. A null or empty part returns false, and the replay stops at that step.
        /// </summary>
        private bool GUI_SelectItem(ComboBox cbx, string itemtext)
        {
            if (itemtext == null) return false;
            if (itemtext == string.Empty) return false;
            for (int i = 0; i < cbx.Items.Count; i++)
            {
                if (cbx.Items[i].ToString().StartsWith(itemtext))
                {

                    cbx.SelectedIndex = i;
                    return true;
                }

            }

            return false;

        }
        #endregion

        #region ETH Datenbankzugriff
        /// <summary>
        /// Does its work only in step 1. It shows only cbx1 and marks it with an error icon whose
        /// text is the prompt. The size list is filled only when it is empty, so it is never
        /// rebuilt. Its preselection starts a nested chain of handler calls that replays the
        /// following stored parts.
        /// </summary>
        private void DB_Select01_ETH_Baugröße()
        {
            if (this.ETHstate == enEthSelectorState.ETH_Baugroesse)
            {
                // Character i set to '1' shows combo i+1. Hidden combos add nothing to the order
                // code, so later parts drop out whenever an earlier step is redone.
                GUI_HideSelector("10000000000");
                string actual = DB_GetGuiStr(110);
                toolTip1.SetToolTip(wizETH.cbx1, actual);
                errorProvider1.SetError(wizETH.cbx1, actual);
                // Rebuilds ETH_OrderCode from the selections up to the previous step. The check
                // methods rely on this refreshed code while the current list is filled.
                GUI_ShowEthOrderStr(actual);

                int nItems = wizETH.cbx1.Items.Count;
                if (nItems < 1)
                {
                    wizETH.cbx1.Items.Clear();
                    wizETH.cbx1.Items.Add("ETH032");
                    wizETH.cbx1.Items.Add("ETH050");
                    wizETH.cbx1.Items.Add("ETH080");
                    wizETH.cbx1.Items.Add("ETH100");
                    wizETH.cbx1.Items.Add("ETH125");
                }
                GUI_SelectItem(wizETH.cbx1, ETH_GetOrderPart(ETH_OrderCodeInput, 1));
            }
        }

        /// <summary>
        /// Lead options depend on the size read from characters 3 to 5 of the code. Example: size
        /// 80 gives M05, M10 and M32, while 100 or 125 give M10 and M20. A size that cannot be
        /// parsed gives -1 and only M05 and M10.
        /// </summary>
        private void DB_Select02_ETH_SpindelsteigungMxx()
        {
            if (this.ETHstate == enEthSelectorState.ETH_Spindelsteigung)
            {
                GUI_HideSelector("11000000000");
                string actual = DB_GetGuiStr(120);
                toolTip1.SetToolTip(wizETH.cbx2, actual);
                errorProvider1.SetError(wizETH.cbx2, actual);
                // Each step clears the previous combo's error icon, so only the current step stays
                // marked.
                errorProvider1.SetError(wizETH.cbx1, "");

                GUI_ShowEthOrderStr(actual);

                string sMeter = " - " + DB_GetGuiStr(121);
                int etheight = ETH_GetSizeETHxxx;
                wizETH.cbx2.Items.Clear();
                if (etheight == 100 || etheight == 125)
                {
                    wizETH.cbx2.Items.Add("M10" + sMeter);
                    wizETH.cbx2.Items.Add("M20" + sMeter);
                }
                else
                {
                    wizETH.cbx2.Items.Add("M05" + sMeter);
                    wizETH.cbx2.Items.Add("M10" + sMeter);

                    if (etheight == 32) wizETH.cbx2.Items.Add("M16" + sMeter);
                    if (etheight == 50) wizETH.cbx2.Items.Add("M20" + sMeter);
                    if (etheight == 80) wizETH.cbx2.Items.Add("M32" + sMeter);
                }

                // Part 2 is the three characters at index 6, such as "M10", and it prefix-matches
                // the item "M10 - ...".
                GUI_SelectItem(wizETH.cbx2, ETH_GetOrderPart(ETH_OrderCodeInput, 2));
            }

        }

        /// <summary>
        /// Lists the rows of ETHORDERA in ID order and keeps each REF that DB_Chk04_A_Option
        /// allows. Items read "REF - localized text". An exception ends the list at the row reached
        /// and is swallowed.
        /// </summary>
        private void DB_Select03_ETH_MotorAnbauPosition()
        {
            if (this.ETHstate == enEthSelectorState.ETH_MotoranbauPosition)
            {
                GUI_HideSelector("11100000000");
                string actual = DB_GetGuiStr(130);
                toolTip1.SetToolTip(wizETH.cbx3, actual);
                errorProvider1.SetError(wizETH.cbx3, actual);
                errorProvider1.SetError(wizETH.cbx2, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx3.Items.Clear();

                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDERA ORDER BY ID";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {
                            string map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk04_A_Option(map))
                            {

                                wizETH.cbx3.Items.Add(map + " - " + DB_GetGuiStr(r));
                            }
                        }
                        r.Close();
                    }
                    catch
                    { }
                    MyCommand.Dispose();
                }

                // Part 3 is the single character at index 9, the motor position.
                GUI_SelectItem(wizETH.cbx3, ETH_GetOrderPart(ETH_OrderCodeInput, 3));
            }
        }

        /// <summary>
        /// Relubrication options depend on both size and motor position. Both come from the code
        /// rebuilt by GUI_ShowEthOrderStr just before the list is filled.
        /// </summary>
        private void DB_Select04_ETH_Optionnachschmierung()
        {
            if (this.ETHstate == enEthSelectorState.ETH_Nachschmierung)
            {
                GUI_HideSelector("1111000000");
                string actual = DB_GetGuiStr(140);
                toolTip1.SetToolTip(wizETH.cbx4, actual);
                errorProvider1.SetError(wizETH.cbx4, actual);
                errorProvider1.SetError(wizETH.cbx3, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx4.Items.Clear();

                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDER1 ORDER BY ID";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {
                            string map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk05_Nachschmierung(map))
                            {
                                wizETH.cbx4.Items.Add(map + " - " + DB_GetGuiStr(r));
                            }
                        }
                        r.Close();
                    }
                    catch
                    { }
                    MyCommand.Dispose();
                }

                GUI_SelectItem(wizETH.cbx4, ETH_GetOrderPart(ETH_OrderCodeInput, 4));
            }
        }

        /// <summary>
        /// Flange options come from ETHORDERK1A, filtered by size and, for size 50, by inline or
        /// parallel layout.
        /// </summary>
        private void DB_Select05_ETH_MotorFlansch()
        {
            if (this.ETHstate == enEthSelectorState.ETH_Motorflansch)
            {
                GUI_HideSelector("1111100000");
                string actual = DB_GetGuiStr(150);
                toolTip1.SetToolTip(wizETH.cbx5, actual);
                errorProvider1.SetError(wizETH.cbx5, actual);
                errorProvider1.SetError(wizETH.cbx4, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx5.Items.Clear();

                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDERK1A ORDER BY ID";

                    string map = "";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {

                            int n = r.GetInt32(r.GetOrdinal("ID"));
                            map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk06_MotorFlansch(map)) wizETH.cbx5.Items.Add(map + " - " + DB_GetGuiStr(r));
                        }
                        r.Close();
                    }
                    catch
                    {
                    }
                    MyCommand.Dispose();
                }


                // Part 5 is the three characters at index 11. GUI_InitGearTypeList and
                // DB_GetGearfromETH read the same part later.
                GUI_SelectItem(wizETH.cbx5, ETH_GetOrderPart(ETH_OrderCodeInput, 5));
            }
        }

        /// <summary>
        /// Mounting types come from ETHORDERF and are filtered only by motor position.
        /// </summary>
        private void DB_Select06_ETH_Montageart()
        {
            if (this.ETHstate == enEthSelectorState.ETH_Montageart)
            {
                GUI_HideSelector("1111110000");
                string actual = DB_GetGuiStr(160);
                toolTip1.SetToolTip(wizETH.cbx6, actual);
                errorProvider1.SetError(wizETH.cbx6, actual);
                errorProvider1.SetError(wizETH.cbx5, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx6.Items.Clear();


                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDERF ORDER BY ID";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {
                            string map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk07_MontageArt(map))
                            {
                                string s = map + " - " + DB_GetGuiStr(r);
                                wizETH.cbx6.Items.Add(s);
                            }
                        }
                        r.Close();
                    }
                    catch
                    {
                    }
                    MyCommand.Dispose();
                }

                GUI_SelectItem(wizETH.cbx6, ETH_GetOrderPart(ETH_OrderCodeInput, 6));
            }
        }

        /// <summary>
        /// Piston rod options come from ETHORDERM and are filtered by size and motor position.
        /// </summary>
        private void DB_Select07_ETH_Kolbenstange()
        {
            if (this.ETHstate == enEthSelectorState.ETH_Kolbenstange)
            {
                GUI_HideSelector("1111111000");
                string actual = DB_GetGuiStr(170);
                toolTip1.SetToolTip(wizETH.cbx7, actual);
                errorProvider1.SetError(wizETH.cbx7, actual);
                errorProvider1.SetError(wizETH.cbx6, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx7.Items.Clear();

                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDERM ORDER BY ID";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {
                            string map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk08_Kolbenstange(map))
                            {
                                string s = map + " - " + DB_GetGuiStr(r);
                                wizETH.cbx7.Items.Add(s);
                            }
                        }
                        r.Close();
                    }
                    catch
                    {
                    }
                    MyCommand.Dispose();
                }
                GUI_SelectItem(wizETH.cbx7, ETH_GetOrderPart(ETH_OrderCodeInput, 7));
            }
        }

        /// <summary>
        /// N options come from ETHORDERN. DB_Chk09_NAoption always lets "N" through, so the list is
        /// never left empty by the filter.
        /// </summary>
        private void DB_Select08_ETH_NOption()
        {
            if (this.ETHstate == enEthSelectorState.ETH_NOption)
            {
                GUI_HideSelector("1111111100");
                string actual = DB_GetGuiStr(180);
                toolTip1.SetToolTip(wizETH.cbx8, actual);
                errorProvider1.SetError(wizETH.cbx8, actual);
                errorProvider1.SetError(wizETH.cbx7, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx8.Items.Clear();


                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDERN ORDER BY ID";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {
                            string map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk09_NAoption(map))
                            {
                                string s = map + " - " + DB_GetGuiStr(r);
                                wizETH.cbx8.Items.Add(s);
                            }

                        }
                        r.Close();
                    }
                    catch
                    {
                    }
                    MyCommand.Dispose();
                }

                // When the stored part matches nothing and only one item is left, that item is
                // selected anyway. The selection moves straight on to the stroke step without user
                // input.
                if (!GUI_SelectItem(wizETH.cbx8, ETH_GetOrderPart(ETH_OrderCodeInput, 8))
                    && wizETH.cbx8.Items.Count == 1) wizETH.cbx8.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// REF is converted with default 0, so an entry that is not numeric, such as the
        /// user-stroke entry, is accepted for every known size. Each check call also sets
        /// ETH_MinHublaenge and ETH_MaxHublaenge for the current size.
        /// </summary>
        private void DB_Select09_ETH_HubInMM()
        {
            if (this.ETHstate == enEthSelectorState.ETH_HubinMM)
            {
                GUI_HideSelector("1111111110");
                string actual = DB_GetGuiStr(190);
                toolTip1.SetToolTip(wizETH.cbx9, actual);
                errorProvider1.SetError(wizETH.cbx9, actual);
                errorProvider1.SetError(wizETH.cbx8, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx9.Items.Clear();

                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDERHUB ORDER BY ID";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {
                            string map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk10_Hub(CVT_Str2Int(map, 0)))
                            {
                                string s = map + " - " + DB_GetGuiStr(r);
                                wizETH.cbx9.Items.Add(s);
                            }
                        }
                        r.Close();
                    }
                    catch { }
                    MyCommand.Dispose();
                }


                // Part 9 is the four characters at index 17, for example "0150". When it matches
                // nothing and the stored stroke is above 55, the user-stroke entry is chosen
                // instead. During GUI_Initialize the dialog stays closed, so the stored
                // ETH_Hublaenge is kept.
                if (!GUI_SelectItem(wizETH.cbx9, ETH_GetOrderPart(ETH_OrderCodeInput, 9))
                    && (ETH_Hublaenge > 55))
                {
                    // Notfallfunktion - wenn die eingegebene Hublänge nicht in der Datenbank ist
                    GUI_SelectItem(wizETH.cbx9, cUSERHUB);

                }

            } // if (ETHstate == enEthSelectorState.ETH_HubinMM)
        }

        /// <summary>
        /// Last selection step. Its combo's handler moves the state to ETH_Configurated.
        /// </summary>
        private void DB_Select10_ETH_SchutzartIP()
        {
            if (this.ETHstate == enEthSelectorState.ETH_Schutzart)
            {
                GUI_HideSelector("1111111111");
                string actual = DB_GetGuiStr(200);
                toolTip1.SetToolTip(wizETH.cbx10, actual);
                errorProvider1.SetError(wizETH.cbx10, actual);
                errorProvider1.SetError(wizETH.cbx9, "");

                GUI_ShowEthOrderStr(actual);

                wizETH.cbx10.Items.Clear();


                using (OleDbCommand MyCommand = mdbETH.CreateCommand())
                {
                    MyCommand.CommandText = "select * from ETHORDERIP ORDER BY ID";
                    try
                    {
                        OleDbDataReader r = MyCommand.ExecuteReader();
                        while (r.Read())
                        {
                            string map = r.GetString(r.GetOrdinal("REF"));
                            if (DB_Chk11_IPOption(map))
                            {
                                string s = map + " - " + DB_GetGuiStr(r);
                                wizETH.cbx10.Items.Add(s);
                            }
                        }
                        r.Close();
                    }
                    catch
                    { }
                    MyCommand.Dispose();
                }

                GUI_SelectItem(wizETH.cbx10, ETH_GetOrderPart(ETH_OrderCodeInput, 10));
            }
        }

        #endregion
        #region ETH Check
        /// <summary>
        /// Sizes 32, 50 and any size that cannot be parsed allow every motor position. Sizes 80,
        /// 100 and 125 allow only A, C, E, G and J.
        /// </summary>
        private bool DB_Chk04_A_Option(string map)
        {
            int etheight = ETH_GetSizeETHxxx;


            if (etheight == 32)
            {
                return true; // all options
            }

            if (etheight == 50)
            {
                return true; // all options
            }

            if (etheight == 80)
            {
                if (map == "A") return true;
                if (map == "C") return true;
                if (map == "E") return true;
                if (map == "G") return true;
                if (map == "J") return true;
                return false;
            }

            if (etheight == 100)
            {
                if (map == "A") return true;
                if (map == "C") return true;
                if (map == "E") return true;
                if (map == "G") return true;
                if (map == "J") return true;
                return false;
            }

            if (etheight == 125)
            {
                if (map == "A") return true;
                if (map == "C") return true;
                if (map == "E") return true;
                if (map == "G") return true;
                if (map == "J") return true;
                return false;
            }

            return true; // all options
        }

        /// <summary>
        /// Decides by size, option and motor position. Example: size 32 with position "B" allows
        /// options 1, 3 and 5. Size 50 swaps the sides of options 2/4 and 3/5 compared with size
        /// 32. A size 50 option with no match falls through to the final false. A position of "?"
        /// rejects every option.
        /// </summary>
        private bool DB_Chk05_Nachschmierung(string _option)
        {
            int etheight = ETH_GetSizeETHxxx;
            string motoranbauposition = ETH_Get_MotorAnbauPosition;

            if (etheight == 32)
            {
                if (_option == "1") // 2 Stk. M3 hinten 
                {
                    if (motoranbauposition == "A") return true;
                    if (motoranbauposition == "B") return true;
                    if (motoranbauposition == "C") return true;
                    if (motoranbauposition == "D") return true;
                    if (motoranbauposition == "G") return true;
                    if (motoranbauposition == "H") return true;
                    if (motoranbauposition == "J") return true;
                    if (motoranbauposition == "K") return true;
                    return false;
                }
                if (_option == "2" || _option == "4") // 2 Stk. M3 oben + seitlich links M5
                {
                    if (motoranbauposition == "A") return true;
                    if (motoranbauposition == "C") return true;
                    if (motoranbauposition == "E") return true;
                    if (motoranbauposition == "G") return true;
                    if (motoranbauposition == "J") return true;
                    return false;
                }
                if (_option == "3" || _option == "5") // 2 Stk. M3 oben + seitlich rechts M5
                {
                    if (motoranbauposition == "B") return true;
                    if (motoranbauposition == "D") return true;
                    if (motoranbauposition == "F") return true;
                    if (motoranbauposition == "H") return true;
                    if (motoranbauposition == "K") return true;

                    return false;
                }

                return false;
            }

            // Sonderregeln für Inlineausführung
            if (etheight == 50)
            {
                if (_option == "1") // 2 Stk. M3 hinten 
                {
                    if (motoranbauposition == "A") return true;
                    if (motoranbauposition == "B") return true;
                    if (motoranbauposition == "C") return true;
                    if (motoranbauposition == "D") return true;
                    if (motoranbauposition == "G") return true;
                    if (motoranbauposition == "H") return true;
                    if (motoranbauposition == "J") return true;
                    if (motoranbauposition == "K") return true;
                }
                if (_option == "2" || _option == "4") // 2 Stk. M3 oben + seitlich links M5
                {
                    if (motoranbauposition == "B") return true;
                    if (motoranbauposition == "D") return true;
                    if (motoranbauposition == "F") return true;
                    if (motoranbauposition == "H") return true;
                    if (motoranbauposition == "K") return true;
                }
                if (_option == "3" || _option == "5") // 2 Stk. M3 oben + seitlich rechts M5
                {
                    if (motoranbauposition == "A") return true;
                    if (motoranbauposition == "C") return true;
                    if (motoranbauposition == "E") return true;
                    if (motoranbauposition == "G") return true;
                    if (motoranbauposition == "J") return true;
                }
            }

            // Normale Regeln für Kugelgewinde + Motor Parallel
            if (etheight == 80 || etheight == 100 || etheight == 125)
            {
                // For sizes 80 to 125, option 1 is limited to A, C, G and J, while options 2 to 5
                // share one list. Options not named here are rejected.
                if (_option == "1") // 2 Stk. M3 hinten 
                {
                    if (motoranbauposition == "A") return true;
                    if (motoranbauposition == "C") return true;
                    if (motoranbauposition == "G") return true;
                    if (motoranbauposition == "J") return true;
                }
                if (_option == "2" || _option == "4") // 2 Stk. M3 oben + seitlich links M5
                {
                    if (motoranbauposition == "A") return true;
                    if (motoranbauposition == "C") return true;
                    if (motoranbauposition == "E") return true;
                    if (motoranbauposition == "G") return true;
                    if (motoranbauposition == "J") return true;
                }
                if (_option == "3" || _option == "5") // 2 Stk. M3 oben + seitlich rechts M5
                {
                    if (motoranbauposition == "A") return true;
                    if (motoranbauposition == "C") return true;
                    if (motoranbauposition == "E") return true;
                    if (motoranbauposition == "G") return true;
                    if (motoranbauposition == "J") return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists the allowed flange REFs per size, with "XXX" allowed for every known size.
        /// Example: size 50 with position A (inline) gives K1B, K1C, K1F, P1A, P1G, XXX, K1E and
        /// K1D. An unknown size allows nothing.
        /// </summary>
        private bool DB_Chk06_MotorFlansch(string option)
        {
            int etheight = ETH_GetSizeETHxxx;

            // BAUGRÖSSE 32:
            if (etheight == 32)
            {
                if (option == "K1A") return true;
                if (option == "K1B") return true;
                if (option == "K1C") return true;

                if (option == "P1A") return true;
                if (option == "P1G") return true;
                if (option == "XXX") return true;

                return false;
            }
            // BAUGRÖSSE 50:
            if (etheight == 50)
            {
                if (option == "K1B") return true;
                if (option == "K1C") return true;
                if (option == "K1F") return true;

                if (option == "P1A") return true;
                if (option == "P1G") return true;
                if (option == "XXX") return true;


                if (this.ETH_isInline)
                {
                    if (option == "K1E") return true;
                    if (option == "K1D") return true;
                }
                else if (option == "K1F") return true;

                return false;
            }
            // BAUGRÖSSE 80:
            if (etheight == 80)
            {
                if (option == "K1E") return true;
                if (option == "K1D") return true;
                if (option == "K1K") return true;
                if (option == "K1J") return true;

                if (option == "P1B") return true;
                if (option == "P1H") return true;
                if (option == "XXX") return true;

                return false;
            }


            // BAUGRÖSSE 100:
            if (etheight == 100)
            {
                if (option == "K1H") return true;
                if (option == "K1J") return true;
                if (option == "K1K") return true;
                if (option == "K1L") return true;
                
                if (option == "P1C") return true;
                if (option == "P1D") return true;
                if (option == "P1J") return true;
                if (option == "XXX") return true;

                return false;
            }


            // BAUGRÖSSE 125:
            if (etheight == 125)
            {
                if (option == "K1L") return true;
                if (option == "K1M") return true;

                if (option == "P1C") return true;
                if (option == "P1D") return true;
                if (option == "P1K") return true;
                if (option == "XXX") return true;

                return false;
            }
            return false;
        }

        /// <summary>
        /// Positions A and B exclude mountings B, C, E, H and N. Mounting D is barred for positions
        /// E, F, J and K, and G is allowed only for A to D. Everything else passes. Example:
        /// position E allows neither D nor G.
        /// </summary>
        private bool DB_Chk07_MontageArt(string option)
        {

            string motoranbauposition = ETH_Get_MotorAnbauPosition;

            if (motoranbauposition == "A" || motoranbauposition == "B")
            {
                if (option == "B") return false;
                if (option == "C") return false;
                if (option == "E") return false;
                if (option == "H") return false;
                if (option == "N") return false;
            }

            if (option == "D")
            {
                if (motoranbauposition == "E") return false;
                if (motoranbauposition == "F") return false;
                if (motoranbauposition == "J") return false;
                if (motoranbauposition == "K") return false;
            }

            if (option == "G")
            {
                if (motoranbauposition == "A") return true;
                if (motoranbauposition == "B") return true;
                if (motoranbauposition == "C") return true;
                if (motoranbauposition == "D") return true;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rod K is allowed only for sizes 100 and 125, where C, R and T are barred. R and T are
        /// also barred for motor positions E, F, J and K. Any other option passes.
        /// </summary>
        private bool DB_Chk08_Kolbenstange(string option)
        {
            int etheight = ETH_GetSizeETHxxx;
            string motoranbauposition = ETH_Get_MotorAnbauPosition;

            if (option == "K")
            {
                if (etheight == 100) return true;
                if (etheight == 125) return true;
                return false;
            }

            if (option == "C")
            {
                if (etheight == 100) return false;
                if (etheight == 125) return false;

            }

            if (option == "R") {
                if (etheight == 100) return false;
                if( etheight == 125) return false;

            }
            if (option == "T")
            {
                if (etheight == 100) return false;
                if (etheight == 125) return false;

            }

            if (option == "R" || option == "T")
            {
                if (motoranbauposition == "E") return false;
                if (motoranbauposition == "F") return false;
                if (motoranbauposition == "J") return false;
                if (motoranbauposition == "K") return false;
            }

            return true;
        }

        /// <summary>
        /// "N" always passes. Every other option is barred for lead 16 or 32, allowed for sizes 100
        /// and up, and barred for lead 20 or rod T below that. Example: size 80, M10, rod C allows
        /// it; size 50, M20 does not.
        /// </summary>
        private bool DB_Chk09_NAoption(string option)
        {
            if (option == "N") return true;

            int etheight = ETH_GetSizeETHxxx;
            int screwtyp = ETH_GetScrewType;
            string kolbenstange = ETH_GetKolbenstange;

            if (screwtyp == 16) return false; // M16 siehe Spindelsteigung 32 !
            if (screwtyp == 32) return false;

            if (etheight >= 100) return true;
            if (screwtyp == 20) return false;

            if (kolbenstange == "T") return false;

            return true;
        }

        /// <summary>
        /// Sets the dialog bounds for the size before checking the list, so the bounds change even
        /// when the stroke is rejected. Example: size 80 sets 50..1600 and accepts 400 but rejects
        /// 50. The value 0 passes for every known size, and an unknown size rejects everything.
        /// </summary>
        private bool DB_Chk10_Hub(int HUBmm)
        {

            int etheight = ETH_GetSizeETHxxx;

            // HUBLÄNGE Baugröße 32:
            // 50 100 150 200 300
            if (etheight == 32)
            {
                ETH_MinHublaenge = 50;
                ETH_MaxHublaenge = 1000;
                switch (HUBmm)
                {
                    case 0: return true;
                    case 50: return true;
                    case 100: return true;
                    case 150: return true;
                    case 200: return true;
                    case 300: return true;
                    case 1000: return true;
                }
            }
            // HUBLÄNGE Baugröße 50:
            // 50 100 150 200 300
            if (etheight == 50)
            {
                ETH_MinHublaenge = 50;
                ETH_MaxHublaenge = 1200;
                switch (HUBmm)
                {
                    case 0: return true;
                    case 50: return true;
                    case 100: return true;
                    case 150: return true;
                    case 200: return true;
                    case 300: return true;
                    case 1200: return true;
                }
            }

            // HUBLÄNGE Baugröße 80:
            // 100 150 200 300 400 600
            if (etheight == 80)
            {
                ETH_MinHublaenge = 50;
                ETH_MaxHublaenge = 1600;
                switch (HUBmm)
                {
                    case 0: return true;
                    case 100: return true;
                    case 150: return true;
                    case 200: return true;
                    case 300: return true;
                    case 400: return true;
                    case 600: return true;
                    case 1600: return true;
                }
            }

            // HUBLÄNGE Baugröße 100:
            // 150 200 300 400 600 1000
            // HUBLÄNGE Baugröße 125:
            // 150 200 300 400 600 1000
            if (etheight == 100 || etheight == 125)
            {
                ETH_MinHublaenge = 100;
                ETH_MaxHublaenge = 2000;
                switch (HUBmm)
                {
                    case 0: return true;
                    case 100: return true;
                    case 150: return true;
                    case 200: return true;
                    case 300: return true;
                    case 400: return true;
                    case 600: return true;
                    case 1000: return true;
                    case 1600: return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A passes always. Rods L and R bar every other option. Size 100 bars mountings B and G,
        /// and size 125 also bars H, J, N and rod S. Mounting and rod come from characters 14 and
        /// 15.
        /// </summary>
        private bool DB_Chk11_IPOption(string option)
        {

            int etheight = ETH_GetSizeETHxxx;
            string kolbenstange = ETH_GetKolbenstange;
            string mountingPos = ETH_Get_MountingType;

            if (option == "A") return true; // IP40
            if (kolbenstange == "L") return false; // Abstreifer vorne
            if (kolbenstange == "R") return false; // Abstreifer hinten

            if (etheight == 100)
            {
                if (mountingPos == "B") return false; // IP54+IP55MUSeinbauposition
                if (mountingPos == "G") return false; // IP54+IP55
            }

            if (etheight == 125) // IP65
            {
                if (mountingPos == "B") return false; // IP54+IP55MUSeinbauposition
                if (mountingPos == "G") return false; // IP54+IP55MUSeinbauposition
                if (mountingPos == "H") return false; // IP65
                if (mountingPos == "J") return false; // IP65+IP67MU
                if (mountingPos == "N") return false; // IP54+IP65+IP67MU
                if (kolbenstange == "S") return false; // Abstreifer in IP65 nicht erlaubt

            }

            return true;

        }

        #endregion
        #region GEAR DB
        /// <summary>
        /// Maps the selected localized gear name back to its REF and reads its ratio list. OleDb
        /// binds "?" by position, so the parameter name does not matter. With no matching row or on
        /// an exception, GEAR_TypeID keeps its previous value, and a null selection gives -1.
        /// </summary>
        private int DB_GetGearTypeID()
        {
            if (wizGEAR.cbxGEARTYPE.SelectedItem == null)
            {
                this.GEAR_TypeID = -1;
                return this.GEAR_TypeID;
            }
            this.GEAR_Type = wizGEAR.cbxGEARTYPE.SelectedItem.ToString();
            using (OleDbCommand MyCommand = mdbETH.CreateCommand())
            {
                MyCommand.CommandText = "select * from GEARTYPE WHERE " + GUILanguage + "=?";
                MyCommand.Parameters.AddWithValue("@geartype", GEAR_Type);
                try
                {
                    OleDbDataReader r = MyCommand.ExecuteReader();
                    if (r.Read())
                    {
                        this.GEAR_TypeID = r.GetInt32(r.GetOrdinal("REF"));
                        this.GEAR_RatioRange = r.GetString(r.GetOrdinal("GEAR_I"));
                    }
                    r.Close();
                }
                catch
                { }
                MyCommand.Dispose();
            }
            return this.GEAR_TypeID;
        }

        /// <summary>
        /// Reverse lookup from REF to the localized name. It gives an empty string when there is no
        /// row or on any error.
        /// </summary>
        private string DB_GetGearType(int gearTypeID)
        {
            string gearType = string.Empty;
            using (OleDbCommand MyCommand = mdbETH.CreateCommand())
            {
                MyCommand.CommandText = "select * from GEARTYPE WHERE REF = " + gearTypeID.ToString();
                try
                {
                    OleDbDataReader r = MyCommand.ExecuteReader();
                    if (r.Read())
                    {
                        gearType = r.GetString(r.GetOrdinal(GUILanguage));
                    }
                    r.Close();
                }
                catch
                { }
                MyCommand.Dispose();
            }
            return gearType;
        }



        /// <summary>
        /// Looks up in ETH_GEAR the gear type text linked to the flange part of the current code.
        /// GEAR_DoStatemachine uses the result to preselect a gear when no gear id is stored. An
        /// empty result selects nothing.
        /// </summary>
        private string DB_GetGearfromETH()
        {
            using (OleDbCommand MyCommand = mdbETH.CreateCommand())
            {
                MyCommand.CommandText = "select * from ETH_GEAR WHERE ETH_OPT5 = ?";
                MyCommand.Parameters.AddWithValue("@opt5", ETH_GetOrderPart(ETH_OrderCode, 5));
                string gearTypeText = string.Empty;
                try
                {
                    OleDbDataReader r = MyCommand.ExecuteReader();
                    if (r.Read())
                    {
                        gearTypeText = r.GetString(r.GetOrdinal("GEAR_TYPE"));
                    }
                    r.Close();
                }
                catch
                { }
                MyCommand.Dispose();

                return gearTypeText;
            }
        }


        #endregion
        #region ITF Functions

        /// <summary>
        /// When the key is missing, the first GetValue call on the null key throws and the catch
        /// blocks set the defaults: empty code, stroke 0, no gear id, ratio 1.
        /// </summary>
        private void ITF_GetValuesFromRegistry()
        {
            

            // Set before the replay so that the stroke dialog does not pop up while stored steps
            // are being selected.
            GUI_Initialize = true;

            RK_Seldelio = @"Software\Seldelio Fennotor GmbH\EMD COMMON\PrcID\" + c3mgrPRCID.ToString() + @"\ETH";

            this.ETHstate = enEthSelectorState.Empty;
            ETH_OrderCodeFromInterface = string.Empty;

            RegistryKey rkShareData = Registry.CurrentUser.OpenSubKey(RK_Seldelio);
            try
            {
                // A missing ETHCode value gives null, and ToString then throws into the catch,
                // which leaves an empty input code and nothing to replay.
                ETH_OrderCodeFromInterface = rkShareData.GetValue("ETHCode").ToString();
                ETH_OrderCodeInput = ETH_OrderCodeFromInterface;
                ETH_Hublaenge = int.Parse(rkShareData.GetValue("ETHHub", "0").ToString());
                this.ETHstate = enEthSelectorState.Empty;
            }
            catch { ETH_OrderCodeInput = ""; ETH_Hublaenge = 0;  }

            
            try
            {
                GEAR_Ratio = int.Parse(rkShareData.GetValue("GearRatio", "1").ToString());
                GEAR_Type = rkShareData.GetValue("GearType", "").ToString();
                GEAR_TypeID = int.Parse(rkShareData.GetValue("GearTypeID", "-1").ToString());
                // For a user-defined gear, the stored speed and inertia go into the edit boxes
                // through the property setters, which is where they are read back later.
                if (this.GEAR_IsCustomer())
                {
                    try
                    {
                        GEAR_UserMaxSpeed = int.Parse(rkShareData.GetValue("GearMaxSpeed", "0").ToString());
                        GEAR_UserInertia = int.Parse(rkShareData.GetValue("GearInertia", "0").ToString());
                    }
                    catch
                    { }
                }
            }
            catch 
            { GEAR_Type = ""; GEAR_TypeID = -1; GEAR_Ratio = 1; }                     
            if (rkShareData != null) rkShareData.Close();
            // Gives ETH_OrderCode a non-null value before any property reads its Length. The first
            // rebuild in DB_Select01 overwrites it.
            ETH_OrderCode = ETH_OrderCodeInput;
            
        }

        /// <summary>
        /// CreateSubKey opens or creates the key, and only the Values marker is changed. Any
        /// exception is ignored.
        /// </summary>
        private void ITF_CancelValuesToRegistry()
        {
            try
            {
                RegistryKey rkShareData = Registry.CurrentUser.CreateSubKey(RK_Seldelio);
                if (rkShareData != null)
                {
                    rkShareData.SetValue("Values", "cancelled");
                    rkShareData.Close();
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Writes the code, the stroke, a type id and the full item text of combos 3 to 10. It then
        /// adds ETHParallel (0 inline, 1 otherwise), data from ETHTYP and the gear data. An
        /// exception stops the writes at that point without any message.
        /// </summary>
        private void ITF_SetValuesToRegistry()
        {
            try
            {
                RegistryKey rkShareData = Registry.CurrentUser.CreateSubKey(RK_Seldelio);
                if (rkShareData != null)
                {
                    rkShareData.SetValue("Caption", this.Text);
                    rkShareData.SetValue("Values", "VALID");
                    rkShareData.SetValue("VERSIONID", "1");
                    rkShareData.SetValue("ETHCode", ETH_OrderCode.ToString());
                    rkShareData.SetValue("ETHHub", ETH_Hublaenge.ToString());
                    // ETH_TypeID is derived from the size and lead characters. It is the ID that
                    // INT_DB_SetETHData looks up in ETHTYP.
                    rkShareData.SetValue("ETHTypID", ETH_TypeID.ToString());

                    rkShareData.SetValue("ETH_INFO1", GUI_GetOrderCode(wizETH.cbx3));
                    rkShareData.SetValue("ETH_INFO2", GUI_GetOrderCode(wizETH.cbx4));
                    rkShareData.SetValue("ETH_INFO3", GUI_GetOrderCode(wizETH.cbx5));
                    rkShareData.SetValue("ETH_INFO4", GUI_GetOrderCode(wizETH.cbx6));
                    rkShareData.SetValue("ETH_INFO5", GUI_GetOrderCode(wizETH.cbx7));
                    rkShareData.SetValue("ETH_INFO6", GUI_GetOrderCode(wizETH.cbx8));
                    rkShareData.SetValue("ETH_INFO7", GUI_GetOrderCode(wizETH.cbx9));
                    rkShareData.SetValue("ETH_INFO8", GUI_GetOrderCode(wizETH.cbx10));
                    if (this.ETH_isInline) rkShareData.SetValue("ETHParallel", "0");
                    else rkShareData.SetValue("ETHParallel", "1");

                    INT_DB_SetETHData(rkShareData);

                    rkShareData.SetValue("GearTypeID", GEAR_TypeID.ToString());
                    rkShareData.SetValue("GearType", GEAR_Type.ToString());
                    rkShareData.SetValue("GearRatio", GEAR_Ratio.ToString());

                    // A user-defined gear writes the typed values. Every other gear reads its
                    // values from the GEAR table.
                    if (this.GEAR_IsCustomer())
                    {
                        rkShareData.SetValue("GearMaxSpeed", GEAR_UserMaxSpeed.ToString());
                        rkShareData.SetValue("GearInertia", GEAR_UserInertia.ToString());
                    }
                    else
                    {
                        INT_DB_SetGEARData(rkShareData);
                    }
                    rkShareData.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns an integer column as text, or defaultvalue on any exception, such as a missing
        /// column, a null value or a column that is not Int32.
        /// </summary>
        private string INT_DB_Read(OleDbDataReader r, string columname, string defaultvalue)
        {
            string ret;
            try
            {
                ret = r.GetInt32(r.GetOrdinal(columname)).ToString();
            }
            catch
            {
                ret = defaultvalue;
            }
            return ret;
        }
        /// <summary>
        /// Reads the ETHTYP row for ETH_TypeID. Inline codes take the INL columns and write 0 for
        /// the three torque values, while parallel codes take the PAR columns. With no row, none of
        /// these values is written.
        /// </summary>
        private void INT_DB_SetETHData(RegistryKey key)
        {
            OleDbCommand MyCommand = mdbETH.CreateCommand();
            StringBuilder stbsql = new StringBuilder();
            stbsql.AppendFormat("select * from ETHTYP WHERE ID = {0}", ETH_TypeID);
            MyCommand.CommandText = stbsql.ToString();
            bool isinline = this.ETH_isInline;

            try
            {
                OleDbDataReader r = MyCommand.ExecuteReader();

                if (r.Read())
                {
                    key.SetValue("ETHLeadScrew", INT_DB_Read(r, "LEADSCREW", "0"));
                    key.SetValue("ETHMaxSpeed", INT_DB_Read(r, "MAXSPEED", "0"));
                    key.SetValue("ETHMaxAcc", INT_DB_Read(r, "MAXACC", "0"));
                    key.SetValue("ETHSpindleDia", INT_DB_Read(r, "SPINDLEDIA", "0"));
                    key.SetValue("ETHThreadDia", INT_DB_Read(r, "THREADDIA", "0"));
                    key.SetValue("ETHLX", INT_DB_Read(r, "LX", "0"));
                    key.SetValue("ETHWeight", INT_DB_Read(r, "WEIGHT", "0"));
                    key.SetValue("ETHFK", INT_DB_Read(r, "FK", "0"));
                    if (isinline)
                    {
                        key.SetValue("ETHAccuracy", INT_DB_Read(r, "ACCURACYINL", "0"));
                        key.SetValue("ETHEfficiency", INT_DB_Read(r, "EFFICIENCYINL", "0"));
                        key.SetValue("ETHINERTIA0", INT_DB_Read(r, "INERTIA0INL", "0"));
                        key.SetValue("ETHFORCEFACTOR", INT_DB_Read(r, "FORCEFACTORINL", "0"));
                        key.SetValue("ETHTORQUE100", "0");
                        key.SetValue("ETHTORQUE300", "0");
                        key.SetValue("ETHTORQUE3XX", "0");
                    }
                    else
                    {
                        key.SetValue("ETHAccuracy", INT_DB_Read(r, "ACCURACYPAR", "0"));
                        key.SetValue("ETHEfficiency", INT_DB_Read(r, "EFFICIENCYPAR", "0"));
                        key.SetValue("ETHINERTIA0", INT_DB_Read(r, "INERTIA0PAR", "0"));
                        key.SetValue("ETHFORCEFACTOR", INT_DB_Read(r, "FORCEFACTORPAR", "0"));
                        key.SetValue("ETHTORQUE100", INT_DB_Read(r, "TORQUE100PAR", "0"));
                        key.SetValue("ETHTORQUE300", INT_DB_Read(r, "TORQUE300PAR", "0"));
                        key.SetValue("ETHTORQUE3XX", INT_DB_Read(r, "TORQUE3XXPAR", "0"));
                    }
                    key.SetValue("ETHINERTIAPERMETER", INT_DB_Read(r, "INERTIAPERMETER", "0"));
                    key.SetValue("ETHEQUIDYNTRUSTFORCE", INT_DB_Read(r, "EQUIDYNTRUSTFORCE", "0"));
                    key.SetValue("ETHSTROKEMIN", INT_DB_Read(r, "STROKEMIN", "0"));
                    key.SetValue("ETHSTROKEMAX", INT_DB_Read(r, "STROKEMAX", "0"));
                }
                r.Close();
            }
            catch { }
            MyCommand.Dispose();

        }
        /// <summary>
        /// Ids below 1 (no gear, or unknown) write zeros. Otherwise the GEAR row is matched on REF
        /// and on a GEARRATIO text equal to the ratio wrapped in semicolons. Example: type 1003,
        /// ratio 5 gives GEARRATIO = ';5;'. With no row, nothing is written.
        /// </summary>
        private void INT_DB_SetGEARData(RegistryKey key)
        {
            if (GEAR_TypeID < 1)
            {
                key.SetValue("GearMaxSpeed", "0");
                key.SetValue("GearInertia", "0");
                return;
            }
            OleDbCommand MyCommand = mdbETH.CreateCommand();
            StringBuilder stbsql = new StringBuilder();
            // The ratio is compared with =, so the stored column has to equal the wrapped ratio
            // exactly, not just contain it.
            stbsql.AppendFormat("select * from GEAR WHERE REF = {0} AND GEARRATIO = ';{1};'", GEAR_TypeID, GEAR_Ratio.ToString());
            MyCommand.CommandText = stbsql.ToString();

            try
            {
                OleDbDataReader r = MyCommand.ExecuteReader();

                if (r.Read())
                {
                    key.SetValue("GearMaxSpeed", INT_DB_Read(r, "MAXSPEED", "1000"));
                    key.SetValue("GearInertia", INT_DB_Read(r, "INERTIA", "1"));
                }
                r.Close();
            }
            catch { }
            MyCommand.Dispose();
        }

        #endregion
        #region GUI functions

        /// <summary>
        /// The caption is string 10 plus the assembly version. Refresh mode marks the caption and
        /// disables the whole form until GUI_CloseWizard enables it again.
        /// </summary>
        private void GUI_SetDefaultControlText()
        {
            this.Text = DB_GetGuiStr(10) + " v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if ( RefreshValues )
            {
                this.Text = this.Text + "  >>REFRESH VALUES<<";
                this.Enabled = false;
            }
            btnCancel.Text = DB_GetGuiStr(1);
            btnBack.Text = DB_GetGuiStr(2);
            btnNext.Text = DB_GetGuiStr(3);

            wizGEAR.gbxRatio.Text = DB_GetGuiStr(310);
            wizGEAR.gbxInertia.Text = DB_GetGuiStr(330);
            wizGEAR.gbxMaxSpeed.Text = DB_GetGuiStr(340);
            
        }

        /// <summary>
        /// A hidden combo adds nothing. A visible one adds the text before " - " of its selected
        /// item, or nothing when no item is selected.
        /// </summary>
        private string GUI_GetOrderCodepart(ComboBox cbx)
        {
            if (cbx == null) return "";
            if (cbx.Visible)
                return ETH_GetOption(cbx.SelectedItem);
            else return "";
        }
        /// <summary>
        /// Returns the full item text, description included. That is what the ETH_INFO registry
        /// values receive.
        /// </summary>
        private string GUI_GetOrderCode(ComboBox cbx)
        {
            if (cbx == null) return "";
            if (cbx.SelectedItem == null) return "";
            return cbx.SelectedItem.ToString();
           
        }

        /// <summary>
        /// Concatenates parts 1 to 8, the stroke and part 10. Example: ETH080 + M10 + A + 1 + K1E +
        /// B + C + N + 0150 + A has 6+3+1+1+3+1+1+1+4+1 = 22 characters, with parts at indexes 0,
        /// 6, 9, 10, 11, 14, 15, 16, 17 and 21, as ETH_GetOrderPart expects. cbx11 is never
        /// included.
        /// </summary>
        private string ETH_BuildOrderCode()
        {
            ETH_OrderCode = GUI_GetOrderCodepart(wizETH.cbx1);
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx2);
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx3);
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx4);
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx5);
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx6);
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx7);
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx8);
            ETH_OrderCode += ETH_GetHublaengeSTR();
            ETH_OrderCode += GUI_GetOrderCodepart(wizETH.cbx10);

            int l = ETH_OrderCode.Length;

            // GUI_Initialize stays true until the rebuilt code is as long as the one read from the
            // registry without its three ATEX characters (at most 22). Until then cbx9 does not
            // open the stroke dialog while stored steps are replayed.
            if (l >= Math.Min(ETH_OrderCodeFromInterface.Length, 22) && GUI_Initialize)
            {
                GUI_Initialize = false;
            }

            // wenn die Bestellnummer komplett ist, übernimm sie in den Ausgabestring
            if (l >= 22)
            {
                // With character 16 equal to 'A' and exactly 22 characters, three characters are
                // appended: "XXX" when the code already contains "XXX", otherwise "000". That
                // gives 25 characters.
                if (ETH_IsATEXType && (l < 23))
                {
                    //Keine Auswahl für EXDownload, in diesem Fall, setzte XXX oder 000
                    if (ETH_OrderCode.Contains("XXX"))
                        ETH_OrderCode += "XXX";
                    else
                        ETH_OrderCode += "000";
                }
                // Once complete, the built code replaces the input. Going back to an earlier step
                // then preselects from the current choices, not from the registry.
                ETH_OrderCodeInput = ETH_OrderCode;
            }
            return ETH_OrderCode;
        }

        /// <summary>
        /// Besides the label, the call refreshes ETH_OrderCode, which the check methods read right
        /// after it.
        /// </summary>
        private void GUI_ShowEthOrderStr(string s)
        {
            lblStatus.Text = ETH_BuildOrderCode() + " <" + s + ">";
            lblStatus.BackColor = SeldelioOrange;
        }

        /// <summary>
        /// Only in ETH_Configurated does it turn the status green and clear the last error icon.
        /// The return value reports whether that happened.
        /// </summary>
        private bool GUI_ETH_isConfigured()
        {
            if ((ETHstate == enEthSelectorState.ETH_Configurated))
            {
                lblStatus.Text = ETH_BuildOrderCode();
                lblStatus.BackColor = Color.LightGreen;
                errorProvider1.SetError(wizETH.cbx10,"");
                return true;
            }
            else return false;
        }

        private void GUI_ShowGearOrderStr(string s)
        {
            lblStatus.Text = ETH_BuildOrderCode() + " <" + s + ">";
            lblStatus.BackColor = SeldelioOrange;
        }

        /// <summary>
        /// Character i of x controls combo i+1. With a mask shorter than 11 characters, indexing
        /// throws at the first missing position, and the catch leaves the remaining combos as they
        /// were.
        /// </summary>
        private void GUI_HideSelector(string x)
        {
            try
            {
                wizETH.cbx1.Visible = (x[0] == '1');
                wizETH.cbx2.Visible = (x[1] == '1');
                wizETH.cbx3.Visible = (x[2] == '1');
                wizETH.cbx4.Visible = (x[3] == '1');
                wizETH.cbx5.Visible = (x[4] == '1');
                wizETH.cbx6.Visible = (x[5] == '1');
                wizETH.cbx7.Visible = (x[6] == '1');
                wizETH.cbx8.Visible = (x[7] == '1');
                wizETH.cbx9.Visible = (x[8] == '1');
                wizETH.cbx10.Visible = (x[9] == '1');
                wizETH.cbx11.Visible = (x[10] == '1');
            }
            catch { }
        }

        /// <summary>
        /// Passes the current stroke in as the default, so cancelling the dialog keeps it.
        /// </summary>
        private void GUI_InputHub()
        {
            this.ETH_Hublaenge = GUI_SelectHubFromUser(ETH_Hublaenge);
        }
        #endregion

        #region GEAR Functions
        /// <summary>
        /// Lists gear types in REF order, filtered by the flange part of the current code. Types up
        /// to 1000 are always listed. K1 flanges exclude every type above 1000, and each P1 flange
        /// allows one type above 1000. Example: flange P1A lists the types up to 1000 plus 2060.
        /// </summary>
        private void GUI_InitGearTypeList()
        {
            string motorFlanschFromOrder = ETH_GetOrderPart(5);

            wizGEAR.cbxGEARTYPE.Items.Clear();
            using (OleDbCommand MyCommand = mdbETH.CreateCommand())
            {
                MyCommand.CommandText = "select * from GEARTYPE ORDER BY REF";
                try
                {
                    OleDbDataReader r = MyCommand.ExecuteReader();
                    while (r.Read())
                    {
                        int gearTypeID = r.GetInt32(r.GetOrdinal("REF"));
                        bool enable = true;
                        if (motorFlanschFromOrder.StartsWith("K1")&& gearTypeID > 1000) enable = false;
                        if (motorFlanschFromOrder.StartsWith("P1A") && gearTypeID > 1000 && gearTypeID != 2060) enable = false;
                        if (motorFlanschFromOrder.StartsWith("P1B") && gearTypeID > 1000 && gearTypeID != 2090) enable = false;
                        if (motorFlanschFromOrder.StartsWith("P1G") && gearTypeID > 1000 && gearTypeID != 1003) enable = false;
                        if (motorFlanschFromOrder.StartsWith("P1H") && gearTypeID > 1000 && gearTypeID != 1004) enable = false;
                        if (motorFlanschFromOrder.StartsWith("P1C") && gearTypeID > 1000 && gearTypeID != 2115) enable = false;
                        if (motorFlanschFromOrder.StartsWith("P1D") && gearTypeID > 1000 && gearTypeID != 2142) enable = false;

                        if (enable)
                        {
                            int n = wizGEAR.cbxGEARTYPE.Items.Add(DB_GetGuiStr(r));
                            // Reselects the stored gear type. Once GUI_InitGearPanel has attached
                            // its handlers, this raises GEAR_TypeSelected.
                            if (this.GEAR_TypeID == gearTypeID) wizGEAR.cbxGEARTYPE.SelectedItem = wizGEAR.cbxGEARTYPE.Items[n];
                        }
                    }
                    r.Close();
                }
                catch
                { }
                MyCommand.Dispose();
            }

            // Returns at once while the ETH page is active, so on the first tick it changes
            // nothing.
            GEAR_DoStatemachine();
        }

        /// <summary>
        /// Handlers are attached after the first list fill, so that fill raises no gear events. The
        /// only caller is the mode-1 tick, so each handler is attached once.
        /// </summary>
        private void GUI_InitGearPanel()
        {
            GUI_InitGearTypeList();
            wizGEAR.cbxGEARTYPE.SelectedIndexChanged += new EventHandler(this.GEAR_TypeSelected);
            wizGEAR.cbxRatio.SelectedIndexChanged += new EventHandler(this.GEAR_RatioSelected);

            wizGEAR.edtRatio.TextChanged += new EventHandler(this.GEAR_UserSelected);
            wizGEAR.edtInertia.TextChanged += new EventHandler(this.GEAR_UserSelected);
            wizGEAR.edtMaxSpeed.TextChanged += new EventHandler(this.GEAR_UserSelected);
        }



        /// <summary>
        /// A value that is not numeric reads as 0. The setter writes text, which raises TextChanged
        /// and so GEAR_UserSelected.
        /// </summary>
        private int GEAR_UserMaxSpeed
        {
            get { return this.CVT_Str2Int(wizGEAR.edtMaxSpeed.Text, 0); }
            set { wizGEAR.edtMaxSpeed.Text = value.ToString(); }
        }

        private int GEAR_UserInertia
        {
            get { return this.CVT_Str2Int(wizGEAR.edtInertia.Text, 0); }
            set { wizGEAR.edtInertia.Text = value.ToString(); }
        }

        /// <summary>
        /// Type 0 forces ratio 1 and is valid. Type 1 reads the typed ratio and needs it to be at
        /// least 1, with speed and inertia not negative. Types above 1000 need a ratio of at least
        /// 3. Any other id is invalid. Example: type 2060 with ratio 5 is valid, with ratio 1 it is
        /// not.
        /// </summary>
        private bool GEAR_ConfigurationOK()
        {

            if (wizGEAR.cbxGEARTYPE.SelectedItem == null) return false;
            if (GEAR_TypeID == 0) // No Gear
            {
                GEAR_Ratio = 1;
                return true;
            }
            if (GEAR_TypeID == 1) // Userdefined Gear
            {
                GEAR_GetRatioValues();
                if (this.GEAR_Ratio < 1) return false;
                // Values that are not numeric read as 0 and pass these checks.
                if (this.GEAR_UserMaxSpeed < 0) return false;
                if (this.GEAR_UserInertia < 0) return false;
                return true;
            }
            if ( GEAR_TypeID > 1000 )
            { // Registered Gear
                if (this.GEAR_Ratio < 3) return false;
                return true;
            }
            return false;
        }

        private bool GEAR_IsCustomer()
        {
            return (GEAR_TypeID == 1);
        }
        /// <summary>
        /// Resolves the new selection to its id and ratio list before the state machine rebuilds
        /// the ratio controls.
        /// </summary>
        private void GEAR_TypeSelected(object sender, EventArgs e)
        {
            GEAR_TypeID = DB_GetGearTypeID();
            GEAR_DoStatemachine();
        }

        /// <summary>
        /// Starts from -1 so that an id with neither edit nor list leaves an invalid ratio. A
        /// TryParse failure gives 0, which GEAR_ConfigurationOK rejects.
        /// </summary>
        private void GEAR_GetRatioValues()
        {
            this.GEAR_Ratio = -1;
            if ( GEAR_TypeID == 1)
                int.TryParse(wizGEAR.edtRatio.Text, out this.GEAR_Ratio);
            if (GEAR_TypeID > 1000)
                int.TryParse(wizGEAR.cbxRatio.Text, out this.GEAR_Ratio);

        }
        private void GEAR_UserSelected(object sender, EventArgs e)
        {
            GEAR_GetRatioValues();
            GUI_SelectWizardButtons();
        }
        private void GEAR_RatioSelected(object sender, EventArgs e)
        {
            GEAR_GetRatioValues();
            GEAR_DoStatemachine();
        }

        private void GEAR_UserInput(object sender, EventArgs e)
        {
            GUI_SelectWizardButtons();
        }

        /// <summary>
        /// Skipped while already running and on the ETH page. It hides the option groups and then
        /// shows only those that the selected gear type needs, updating the buttons before it
        /// releases the guard.
        /// </summary>
        private void GEAR_DoStatemachine()
        {
            if (IsInGearStateMachine) return;
            if (WIZ_IS_ETH) return;
            IsInGearStateMachine = true;

            wizGEAR.cbxGEARTYPE.Visible = true;
            wizGEAR.gbxRatio.Visible = false;
            wizGEAR.gbxInertia.Visible = false;
            wizGEAR.gbxMaxSpeed.Visible = false;

            // With no selection, type 0 selects the first listed type, the lowest REF. Type 1
            // fills the edits and selects the second item. Any other stored id leaves the combo
            // empty.
            if (wizGEAR.cbxGEARTYPE.SelectedItem == null)
            {
                if (GEAR_TypeID == 0)   // no gear used
                {
                    wizGEAR.cbxGEARTYPE.SelectedItem = wizGEAR.cbxGEARTYPE.Items[0];
                    IsInGearStateMachine = false;
                    return;
                }

                if (GEAR_IsCustomer())
                {
                    wizGEAR.edtRatio.Text = GEAR_Ratio.ToString();
                    wizGEAR.edtRatio.Enabled = true;
                    wizGEAR.edtInertia.Text = GEAR_UserInertia.ToString();
                    wizGEAR.edtMaxSpeed.Text = GEAR_UserMaxSpeed.ToString();
                    wizGEAR.cbxGEARTYPE.SelectedItem = wizGEAR.cbxGEARTYPE.Items[1];
                    GUI_SelectWizardButtons();
                    IsInGearStateMachine = false;
                    return;
                }
                IsInGearStateMachine = false;
                return;
            }
           

            // With an item selected but no id resolved, the gear linked to the flange is
            // preselected and its id read back.
            if (this.GEAR_TypeID < 0)
            {
                GUI_SelectItem(wizGEAR.cbxGEARTYPE, DB_GetGearfromETH());
                GEAR_TypeID = DB_GetGearTypeID();
            }

            // No gear needs no ratio, inertia or speed input.
            if (GEAR_TypeID == 0)
            {
                GUI_SelectWizardButtons();
                IsInGearStateMachine = false;
                return;
            }
            wizGEAR.gbxRatio.Visible = true;


            // A user-defined gear takes a typed ratio together with typed inertia and maximum
            // speed.
            if (GEAR_IsCustomer())
            {
                wizGEAR.edtRatio.Visible = true;
                wizGEAR.cbxRatio.Visible = false;
                wizGEAR.gbxInertia.Visible = true;
                wizGEAR.gbxMaxSpeed.Visible = true;

                if (wizGEAR.edtRatio.Text.Length < 1)
                {
                    wizGEAR.edtRatio.Text = GEAR_Ratio.ToString();
                }
            }
            else
            {
                // A listed gear offers only the ratios from GEAR_I. Example: "3;5;10;" loses its
                // final ';' and becomes the items 3, 5 and 10, and the stored ratio is then
                // preselected by prefix.
                wizGEAR.edtRatio.Visible = false;
                wizGEAR.cbxRatio.Visible = true;
                if (GEAR_RatioRange != null)
                {
                    if (GEAR_RatioRange.EndsWith(";")) GEAR_RatioRange = GEAR_RatioRange.Remove(GEAR_RatioRange.Length - 1);

                    wizGEAR.cbxRatio.Items.Clear();
                    wizGEAR.cbxRatio.Items.AddRange(GEAR_RatioRange.Split(';'));
                    GUI_SelectItem(wizGEAR.cbxRatio, GEAR_Ratio.ToString());
                }
            }

            // The status text is the same as in GUI_SelectWizardButtons, so the button update
            // keeps it green.
            if (GEAR_ConfigurationOK())
            {
                lblStatus.BackColor = Color.LightGreen;
                lblStatus.Text = DB_GetGuiStr(320);
                GUI_SelectWizardButtons();
                IsInGearStateMachine = false;
                return;
            }

            GUI_SelectWizardButtons();
            IsInGearStateMachine = false;

        }
        #endregion

        /// <summary>
        /// Sets the step and calls all ten fill methods, of which only the matching one acts. A
        /// preselection inside one of them calls this method again, nested. When that nested chain
        /// returns, the remaining calls check the state again, so the step where the chain stopped
        /// can be filled a second time with the same result.
        /// </summary>
        private void ETH_DoStatemachine(enEthSelectorState newState)
        {
            this.ETHstate = newState;

            DB_Select01_ETH_Baugröße();
            DB_Select02_ETH_SpindelsteigungMxx();
            DB_Select03_ETH_MotorAnbauPosition();
            DB_Select04_ETH_Optionnachschmierung();
            DB_Select05_ETH_MotorFlansch();
            DB_Select06_ETH_Montageart();
            DB_Select07_ETH_Kolbenstange();
            DB_Select08_ETH_NOption();
            DB_Select09_ETH_HubInMM();
            DB_Select10_ETH_SchutzartIP();

            GUI_ETH_isConfigured();
            GUI_SelectWizardButtons();
        }

        #region SelectBoxes
        /// <summary>
        /// FormClosing also writes the cancel marker, because ValuesAreValid is still false.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ITF_CancelValuesToRegistry();
            this.Close();
        }

        /// <summary>
        /// Each combo handler starts the step after its own. A choice on an earlier combo therefore
        /// hides and refills everything after it, and those parts leave the code.
        /// </summary>
        private void cbxETH_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_Spindelsteigung);

        }

        private void cbx2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_MotoranbauPosition);
        }

        private void cbx3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_Nachschmierung);
        }

        private void cbx4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_Motorflansch);
        }

        private void cbx5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_Montageart);
        }

        private void cbx6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_Kolbenstange);
        }

        private void cbx7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_NOption);
        }

        private void cbx8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_HubinMM);
        }
        /// <summary>
        /// The user-stroke entry opens the dialog, except during replay. Any other entry is parsed
        /// by ETH_GetHublaengeSTR, which stores its number. Example: "0150 - ..." sets the stroke
        /// to 150.
        /// </summary>
        private void cbx9_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH)
            {
                if (GUI_GetOrderCodepart(wizETH.cbx9) == cUSERHUB)
                {
                    if (!GUI_Initialize) GUI_InputHub();
                }
                else ETH_GetHublaengeSTR(); // prüft die Benutzereingabe wie 100 oder A
                ETH_DoStatemachine(enEthSelectorState.ETH_Schutzart);
            }
        }
        private void cbx10_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH) ETH_DoStatemachine(enEthSelectorState.ETH_Configurated);
        }
        private void cbx11_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// From the ETH page, the gear list is rebuilt for the current flange before switching
        /// pages. From the gear page, Next closes with valid values only when the gear
        /// configuration passes.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.WIZ_IS_ETH)
            {
                GUI_InitGearTypeList();
                GUI_SelectWizard(enWizardState.SelectGEAR);
                return;
            }
            if (this.WIZ_IS_GEAR && GEAR_ConfigurationOK())
            {
                GUI_CloseWizard();
                return;
            }
        }

        /// <summary>
        /// ETHstate is kept, so the ETH page comes back in its configured state without a replay.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (this.WIZ_IS_GEAR) GUI_SelectWizard(enWizardState.SelectETH);

        }
        #endregion

        /// <summary>
        /// Returns defaultvalue for null, empty or text that is not numeric.
        /// </summary>
        private int CVT_Str2Int(string instr, int defaultvalue)
        {
            int ret;
            if (int.TryParse(instr, out ret)) return ret;
            else return defaultvalue;
        }



        /// <summary>
        /// Inline when the motor position at index 9 is A or B. The code needs more than 10
        /// characters, so relubrication must already be chosen. Example: "ETH080M10A1..." is
        /// inline.
        /// </summary>
        private bool ETH_isInline
        {
            get
            {
                if ( (ETH_OrderCode.Length > 10))
                {
                    char ch = ETH_OrderCode[9];
                    if ( ch == 'A') return true;
                    if ( ch == 'B') return true;
                }
                return false;

            }
        }

        /// <summary>
        /// Joins the size digits and the lead digits. Example: "ETH080M10..." gives "080" + "10" =
        /// "08010", which is 8010. A code of 10 characters or fewer gives 0.
        /// </summary>
        private int ETH_TypeID
        {
            get
            {
                if (ETH_OrderCode.Length > 10)
                {
                    return CVT_Str2Int(ETH_OrderCode.Substring(3, 3) + ETH_OrderCode.Substring(7, 2), 0);
                }
                else return 0;
            }
        }



        private string ETH_GetOrderPart(int n)
        {
            return ETH_GetOrderPart(ETH_OrderCode, n);
        }
        /// <summary>
        /// Returns the part from the fixed layout, or an empty string when the code is too short to
        /// hold it or when n is not between 1 and 10. Example: part 9 needs 21 characters and is
        /// the four characters at index 17.
        /// </summary>
        private string ETH_GetOrderPart(string s, int n)
        {
            if (s == null) return "";
            int l = s.Length;
            if (n== 1) 
            {
                if (l < 6) return string.Empty;
                else return s.Substring(0, 6);

            }
            if (n == 2)
            {
                if (l < 9) return string.Empty;
                else return s.Substring(6, 3);

            }
            if (n == 3) 
            {
                if (l < 10) return string.Empty;
                else return s.Substring(9, 1);

            }
            if (n == 4)
            {
                if (l < 11) return string.Empty;
                else return s.Substring(10, 1);

            }
            if (n == 5)
            {
                if (l < 14) return string.Empty;
                else return s.Substring(11, 3);

            }
            if (n == 6)
            {
                if (l < 15) return string.Empty;
                else return s.Substring(14, 1);

            }
            if (n == 7)
            {
                if (l < 16) return string.Empty;
                else return s.Substring(15, 1);

            }
            if (n == 8)
            {
                if (l < 17) return string.Empty;
                else return s.Substring(16, 1);

            }
            if (n == 9)
            {
                if (l < 21) return string.Empty;
                else return s.Substring(17, 4);

            }
            if (n == 10)
            {
                if (l < 22) return string.Empty;
                else return s.Substring(21, 1);
            }

            return string.Empty;

        }
        /// <summary>
        /// Returns the text before " - ". Items without that separator, such as the fixed size
        /// entries, come back whole. Example: "K1E - text" gives "K1E".
        /// </summary>
        private string ETH_GetOption(object selitem)
        {
            if (selitem == null) return "";
            string s = selitem.ToString();
            int separator = s.IndexOf(" - ");
            if (separator < 1) return s;
            else return s.Substring(0, separator);
        }


        /// <summary>
        /// Gives "?" when the code is shorter than 10 characters. "?" matches no letter in the
        /// check methods.
        /// </summary>
        private string ETH_Get_MotorAnbauPosition
        {
            get
            {
                try
                {
                    return ETH_OrderCode.Substring(9, 1);

                }
                catch
                {
                    return "?";
                }
            }
        }

        /// <summary>
        /// Size digits at indexes 3 to 5. Example: "080" parses to 80. A code too short for them
        /// gives -1.
        /// </summary>
        private int ETH_GetSizeETHxxx
        {
            get
            {
                int n = 0; string s = "";
                try
                {
                    s = ETH_OrderCode.Substring(3, 3);
                }
                catch
                {
                }
                if (int.TryParse(s, out n)) return n;
                else return -1;

            }
        }



        /// <summary>
        /// Lead digits at indexes 7 and 8, after the "M". Example: "M05" gives 5 and "M16" gives
        /// 16. A code too short for them gives -1.
        /// </summary>
        private int ETH_GetScrewType
        {
            get
            {
                int n = 0; string s = "";
                try
                {
                    s = ETH_OrderCode.Substring(7, 2);
                }
                catch
                {
                }
                if (int.TryParse(s, out n)) return n;
                else return -1;
            }
        }
        /// <summary>
        /// Mounting type at index 14, read by DB_Chk11_IPOption. It gives "?" when the code is too
        /// short.
        /// </summary>
        private string ETH_Get_MountingType
        {
            get
            {
                try
                {
                    return ETH_OrderCode.Substring(14, 1);

                }
                catch
                { }
                return "?";
            }
        }
        /// <summary>
        /// Piston rod letter at index 15, read by the N and IP checks. It gives "?" when the code
        /// is too short.
        /// </summary>
        private string ETH_GetKolbenstange
        {
            get
            {
                try
                {
                    return ETH_OrderCode.Substring(15, 1);

                }
                catch
                { }
                return "?";
            }
        }

        /// <summary>
        /// Reads index 16, the N option part. 'A' there marks the code for the three extra
        /// characters in ETH_BuildOrderCode.
        /// </summary>
        private bool ETH_IsATEXType
        {
            get
            {
                if (ETH_OrderCode.Length >= 16)
                {
                    char ch = ETH_OrderCode[16];
                    if (ch == 'A') return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A numeric list part is stored as the stroke and returned unchanged. A part that is not
        /// numeric or is zero, such as the user-stroke entry, returns the current stroke padded to
        /// four digits. Example: 75 gives "0075". A hidden or empty combo gives "".
        /// </summary>
        private string ETH_GetHublaengeSTR()
        {

            string s1 = GUI_GetOrderCodepart(wizETH.cbx9);

            if (s1 == string.Empty) return "";

            int n = CVT_Str2Int(s1, 0);
            if (n < 1)
            {
                n = this.ETH_Hublaenge;
            }
            else
            {
                this.ETH_Hublaenge = n;
                return s1;
            }

            string s = n.ToString();
            while (s.Length < 4) s = "0" + s;
            return s;
        }

        /// <summary>
        /// Hint 501 appears for size 80 with a stroke of 400 or more, or for any other size with
        /// 200 or more. Hint 502 is added for parallel codes. Example: size 50, stroke 250,
        /// parallel shows both.
        /// </summary>
        private void ETH_ShowHint()
        {
            wizGEAR.lblHint.Visible = false;
            string hint = "";
            if (
                (ETH_GetSizeETHxxx == 80 && ETH_Hublaenge >= 400)
                || (ETH_GetSizeETHxxx != 80 && ETH_Hublaenge >= 200)
                )
                hint = DB_GetGuiStr(501) + "\r";

            if (!this.ETH_isInline)
                hint += DB_GetGuiStr(502);

            if (hint.Length > 0)
            {
                wizGEAR.lblHint.Text = hint;
                wizGEAR.lblHint.BackColor = SeldelioOrange;
                wizGEAR.lblHint.Visible = hint.Length > 0;

            }

        }
        #region GUI-Wizard
        /// <summary>
        /// These three flags are the page tests used by the handlers and the button logic.
        /// </summary>
        private bool WIZ_IS_ETH { get { return WIZARDstate == enWizardState.SelectETH;  } }
        private bool WIZ_IS_GEAR { get { return WIZARDstate == enWizardState.SelectGEAR; } }
        private bool WIZ_IS_MOTOR { get { return WIZARDstate == enWizardState.SelectMotor; } }

        /// <summary>
        /// Hides all pages, then docks the chosen one into the right panel and sets the side image.
        /// On the first visit to the ETH page it starts the replay at step 1 and returns early,
        /// because the nested state machine already updates the buttons.
        /// </summary>
        private void GUI_SelectWizard(enWizardState wizstate)
        {
            WIZARDstate = wizstate;
            wizETH.Visible = false;
            wizMOTOR.Visible = false;
            wizGEAR.Visible = false;

            if (this.WIZ_IS_ETH)
            {
                bmp.BackgroundImage = CALBEREL.Properties.Resources.ETH;
                wizETH.Parent = spcWiz.Panel2;
                wizETH.Dock = DockStyle.Fill;
                wizETH.Visible = true;
                if (ETHstate == enEthSelectorState.Empty)
                {
                    ETH_DoStatemachine(enEthSelectorState.ETH_Baugroesse);
                    return;
                }
                else
                {
                    GUI_ETH_isConfigured();
                }
            }
            if (this.WIZ_IS_GEAR)
            {
                bmp.BackgroundImage = CALBEREL.Properties.Resources.GEAR;
                wizGEAR.Parent = spcWiz.Panel2;
                wizGEAR.Dock = DockStyle.Fill;
                wizGEAR.Visible = true;
                ETH_ShowHint();
                GEAR_DoStatemachine();
            }
            if (this.WIZ_IS_MOTOR)
            {
                bmp.BackgroundImage = CALBEREL.Properties.Resources.Seldelio;
                wizMOTOR.Parent = spcWiz.Panel2;
                wizMOTOR.Dock = DockStyle.Fill;
                wizMOTOR.Visible = true;
            }

            GUI_SelectWizardButtons();

        }

        /// <summary>
        /// Both buttons start disabled. ETH enables Next only once configured. Gear always enables
        /// Back, enables Next only for a valid gear, and sets the status text to match.
        /// </summary>
        private void GUI_SelectWizardButtons()
        {
            this.btnBack.Enabled = false;
            this.btnNext.Enabled = false;

            if (this.WIZ_IS_ETH)
                if (this.ETHstate == enEthSelectorState.ETH_Configurated)
                    this.btnNext.Enabled = true;

            if (this.WIZ_IS_GEAR)
            {
                this.btnBack.Enabled = true;
                this.btnNext.Enabled = GEAR_ConfigurationOK();
                if (this.btnNext.Enabled)
                {
                    lblStatus.BackColor = Color.LightGreen;
                    lblStatus.Text = DB_GetGuiStr(320);
                }
                else
                {
                    lblStatus.Text = DB_GetGuiStr(300);
                    lblStatus.BackColor = SeldelioOrange;
                }
            }
        }
        /// <summary>
        /// Shows the stroke dialog with the current size's bounds. Cancel or text that is not
        /// numeric keeps the previous value. An out-of-range value is clamped: answering Yes
        /// reopens the dialog with the clamped value, answering No accepts it. Example: bounds
        /// 50..1600 and input 2000 give 1600.
        /// </summary>
        private int GUI_SelectHubFromUser(int defaultHub)
        {
            int hub = defaultHub;
            dlgInput dlg = new dlgInput();

            dlg.Text = DB_GetGuiStr(191);
            dlg.btnOK.Text = DB_GetGuiStr(3);
            dlg.btnCancel.Text = DB_GetGuiStr(1);

            dlg.textBox1.Text = defaultHub.ToString();
            dlg.label1.Text = ETH_MinHublaenge.ToString() + " ... " + ETH_MaxHublaenge.ToString() + " mm";
            bool loop;
            do
            {
                loop = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    hub = CVT_Str2Int(dlg.textBox1.Text, hub);
                }
                if (hub < ETH_MinHublaenge) { hub = ETH_MinHublaenge; loop = true; }
                if (hub > ETH_MaxHublaenge) { hub = ETH_MaxHublaenge; loop = true; }

                if (loop)
                {
                    dlg.textBox1.Text = hub.ToString();
                    string caption = DB_GetGuiStr(192) + "  " + dlg.label1.Text;
                    string text = DB_GetGuiStr(193) + "  " + hub.ToString() + " ?";

                    if (MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        loop = false;

                }

            } while (loop);

            dlg.Dispose();
            return hub;
        }

        /// <summary>
        /// Enables the form again, since refresh mode disabled it, and closes it, so FormClosing
        /// writes the full values.
        /// </summary>
        private void GUI_CloseWizard()
        {
            ValuesAreValid = true;
            this.Enabled = true;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Every way of closing passes through here, including the window's close box. Only a close
        /// through GUI_CloseWizard writes the values.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ValuesAreValid) ITF_SetValuesToRegistry();
            else
            ITF_CancelValuesToRegistry();
        }

        /// <summary>
        /// The form starts TopMost (set in the designer). Clicking the status label switches that
        /// on and off.
        /// </summary>
        private void lblStatus_Click(object sender, EventArgs e)
        {
            TopMost = !TopMost;
        }
    }
}
