/*
 * Static helpers shared by the rest of the program: reading and writing a profile (INI) file
 * through the Win32 profile API, opening and querying Jet OLE DB database files whose folder comes
 * from c3, looking up text by ID in the language chosen through c3, importing object descriptions
 * into a mapping table, and small message box and list box utilities. InitializeCore must run
 * first. It stores the main form, creates c3 from the form handle and, when c3.pC3Mgr2 is not
 * null, opens the two connections that the readers and lookups use. All state lives in static
 * fields, so every caller shares one c3 instance and one set of connections. ShutdownCore closes
 * those connections again.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MibeVia
{


	/// <summary>
	/// State is held only in static fields, so every part of the program shares the same c3
	/// instance and the same open connections.
	/// </summary>
	public static class Core
    {
        public static C3ipc c3;
        /// <summary>
        /// Connection to the FBWIZ file. It is opened by DB_OpenFBWIZdb and used by DB_GetReader,
        /// DB_FBWIZ_DoSQLCommand, DB_InsertChangeLog and DB_DeleteTable.
        /// </summary>
        private static OleDbConnection mdbFBWIZ;
        /// <summary>
        /// Connection to the C3MGR file. DB_C3_GetReader is the only method that queries it.
        /// </summary>
        private static OleDbConnection mdbC3MGR;
        /// <summary>
        /// Connection to the import source database. Each DB_OpenDokudb call replaces it, and the
        /// import closes it when its loop ends.
        /// </summary>
        private static OleDbConnection mdbDokuSource;
        /// <summary>
        /// Set by InitializeCore.
        /// </summary>
        public static frmMain fmain;
        /// <summary>
        /// Backing field for INI_FilePath. Every profile read and write in this class passes it as
        /// the file name.
        /// </summary>
        private static string _INI_FilePath;

        #region DLL Import

        /// <summary>
        /// Win32 profile write. It returns nonzero on success, and the INI_Wr methods pass that
        /// value back unchanged.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);

        /// <summary>
        /// Copies the value into result, or defaultValue when the key is missing. It returns the
        /// number of characters copied, without the terminating null.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue,
            StringBuilder result, int size, string fileName);

        #endregion

        public static string INI_FilePath
        {
            get { return _INI_FilePath; }
        }

        public static string INI_RdSystemStr(string key, string defaultvalue)
        {
            // Shortcut that fixes the section to SYSTEM.
            return INI_RdStr("SYSTEM", key, defaultvalue);
        }

        public static string INI_RdStr(string section, string key, string defaultvalue)
        {
            // The buffer holds 250 characters including the terminator, so longer values are cut
            // to 249.
            var sb = new StringBuilder(250);
            var retVal = GetPrivateProfileString(section, key, defaultvalue, sb, 250, INI_FilePath);
            // A count below 1 means the copied text is empty. That happens for a missing key with
            // an empty default, or for a key present with no text. Both cases give defaultvalue.
            if (retVal < 1)
                return defaultvalue;
            return sb.ToString();
        }

        public static int INI_RdSystemInt(string key, int defaultvalue)
        {
            return INI_RdInt("SYSTEM", key, defaultvalue);
        }

        public static int INI_RdInt(string section, string key, int defaultvalue)
        {
            var sb = new StringBuilder(250);
            // The default is passed as text, so a missing key returns its string form and
            // int.Parse turns it back. For example, default 5 with no key gives "5", then 5.
            var retVal = GetPrivateProfileString(section, key, defaultvalue.ToString(), sb, 250, INI_FilePath);
            if (retVal < 1)
                return defaultvalue;
            // A value that is present but not numeric makes int.Parse throw FormatException.
            return int.Parse(sb.ToString());
        }

        public static bool INI_RdBool(string section, string key, bool defaultvalue)
        {
            var sb = new StringBuilder(250);
            // "??" is the sentinel for a missing key. The text is tested against it rather than
            // the count returned, so an empty value still reaches int.Parse. Any value other than
            // "1" gives false, and non-numeric text throws.
            GetPrivateProfileString(section, key, "??", sb, 250, INI_FilePath);
            if (sb.ToString() == "??")
                return defaultvalue;
            return int.Parse(sb.ToString()) == 1;
        }

        public static int INI_WrSystemStr(string key, string value)
        {
            return WritePrivateProfileString("SYSTEM", key, value, INI_FilePath);
        }

        public static int INI_WrStr(string section, string key, string value)
        {
                     return WritePrivateProfileString(section, key, value, INI_FilePath);
        }

         public static int INI_WrBool(string section, string key, bool value)
        {
            // Writes "1" or "0", which INI_RdBool reads back as true only for "1".
            string buffer="0";
            if (value)
                buffer = "1";
         return WritePrivateProfileString(section, key, buffer, INI_FilePath);
        }

        public static int INI_WrInt(string section, string key, int value)
        {
            return WritePrivateProfileString(section, key, value.ToString(), INI_FilePath);
        }

        /// <summary>
        /// Fixed RGB colour (255, 185, 29). Color is a struct, so each access returns a fresh
        /// value.
        /// </summary>
        public static Color colSeldelioGold => Color.FromArgb(255, 185, 29);

        //--------------------------------------------------------
        public static void InitializeCore(frmMain frm)
        {
            // Must run before any database or c3 member is used, because those members read the
            // fields set here.
            Debug.WriteLine(">> InitializeCore");
            fmain = frm;
			c3 = new C3ipc(frm.Handle);
            // The databases are opened only when c3.pC3Mgr2 is not null. Otherwise both
            // connections stay null and DB_FBWIZ_IsOpen and DB_C3_IsOpen report false.
            if (c3.pC3Mgr2 != null)
            {
                c3.C3MGR_DisableMainWindow();
                // Both open methods return false without opening anything when their file is
                // missing, and that result is not checked here.
                DB_OpenFBWIZdb();
                DB_OpenC3db();
            }
        }

        public static void ShutdownCore()
        {
            // Reverses InitializeCore. c3 must already exist, since it is used before any null
            // check.
            Debug.WriteLine(">> ShutdownCore");
            // The two c3 calls run only when C3Mgr_ConnectionOK returns true.
            if (c3.C3Mgr_ConnectionOK())
            {
                c3.IPC_GUI_RefreshOverviewGrid();
                c3.C3MGR_EnableMainWindow();
            }
            // Each connection is closed only if it is open, so a database that never opened is
            // skipped.
            if (DB_FBWIZ_IsOpen)
            {
                Debug.WriteLine(">> Close FBWIZDB");
                mdbFBWIZ.Close();
                mdbFBWIZ.Dispose();
            }
            if (DB_C3_IsOpen)
            {
                Debug.WriteLine(">> Close C3MGR DB");
                mdbC3MGR.Close();
                mdbC3MGR.Dispose();
            }
        }

        public static string DB_GetLanguageIdStr
        {
            get
            {
                // A null c3 is treated as language 0.
                var languid = 0;
                if (c3 != null)
                    languid = c3.C3MGR_LanguageID;
                // Picks the column that holds text in this language in the string tables. 1, 2 and
                // 3 give "ENG"; 0 and any other value give "GER". For example, 3 gives ENG and 7
                // gives GER.
                if (languid == 0) return "GER";

                if (languid == 1) return "ENG";
                if (languid == 2) return "ENG";
                if (languid == 3) return "ENG";

                return "GER";
            }
        }

        public static string DB_GetFBWIZpath()
        {
            // The folder is the string returned by c3.IPC_GetSystemInfoStr(11). The three path
            // methods differ only in the file name.
            return $"{c3.IPC_GetSystemInfoStr(11)}\\CPX3_FBWIZ.MDB";
        }

        public static string DB_GetC3path()
        {
            return $"{c3.IPC_GetSystemInfoStr(11)}\\CPX3_C3MGR.MDB";
        }

        public static string DB_GetDCPpath()
        {
            return $"{c3.IPC_GetSystemInfoStr(11)}\\CPX3_DCP.MDB";
        }

        public static bool DB_OpenFBWIZdb()
        {
            var s = DB_GetFBWIZpath();
            // A missing file returns false and leaves the current connection as it was.
            if (File.Exists(s))
            {
                // Any earlier connection is disposed before it is replaced, so calling this again
                // releases the previous one. Errors from Open are not caught.
                if (mdbFBWIZ != null)
                    mdbFBWIZ.Dispose();
                mdbFBWIZ = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + s + ";");
                mdbFBWIZ.Open();
                Debug.WriteLine("OPEN MDB:          " + s);
                Debug.WriteLine(" DB ServerVersion: " + mdbFBWIZ.ServerVersion);
                return true;
            }
            return false;
        }

        public static bool DB_OpenC3db()
        {
            var s = DB_GetC3path();
            // Same pattern as DB_OpenFBWIZdb, applied to the C3MGR file.
            if (File.Exists(s))
            {
                if (mdbC3MGR != null)
                    mdbC3MGR.Dispose();
                mdbC3MGR = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + s + ";");
                mdbC3MGR.Open();
                Debug.WriteLine("OPEN MDB:          " + s);
                Debug.WriteLine(" DB ServerVersion: " + mdbC3MGR.ServerVersion);
                return true;
            }
            return false;
        }

        public static bool DB_OpenDokudb(string dbpath)
        {
            // Same pattern as the other open methods, but the caller supplies the path.
            if (File.Exists(dbpath))
            {
                if (mdbDokuSource != null)
                    mdbDokuSource.Dispose();
                mdbDokuSource = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + dbpath + ";");
                mdbDokuSource.Open();
                Debug.WriteLine("OPEN MDB:          " + dbpath);
                Debug.WriteLine(" DB ServerVersion: " + mdbDokuSource.ServerVersion);
                return true;
            }
            return false;
        }

        public static bool DB_FBWIZ_IsOpen
        {
            get
            {
                // Reports false both before any open and after Close.
                if (mdbFBWIZ == null) return false;
                return mdbFBWIZ.State == System.Data.ConnectionState.Open;
            }
        }

        public static bool DB_C3_IsOpen
        {
            get
            {
                if (mdbC3MGR == null) return false;
                return mdbC3MGR.State == System.Data.ConnectionState.Open;
            }
        }

        public static OleDbDataReader DB_GetReader(string sqlcmd)
        {
            // Returns null when the FBWIZ connection is not open, so callers must test for null or
            // rely on a catch. The caller owns the returned reader and must close it.
            if (!DB_FBWIZ_IsOpen) return null;
            var cmd = mdbFBWIZ.CreateCommand();
            cmd.CommandText = sqlcmd;
            Debug.WriteLine("SQL: " + sqlcmd);
            return cmd.ExecuteReader();
        }

        public static OleDbDataReader DB_C3_GetReader(string sqlcmd)
        {
            // Same contract as DB_GetReader, but for the C3MGR connection.
            if (!DB_C3_IsOpen) return null;
            var cmd = mdbC3MGR.CreateCommand();
            cmd.CommandText = sqlcmd;
            Debug.WriteLine("SQL: " + sqlcmd);
            return cmd.ExecuteReader();
        }


        public static string DB_GetErrorStr(int id)
        {
            var sout = "";
            try
            {
                // When the connection is closed, rd is null and rd.Read() throws. The catch below
                // then returns the error text.
                var rd = DB_GetReader($"SELECT * FROM ERRORSTR WHERE ID = {id}");
                // A missing row leaves sout empty, so an unknown id returns "" rather than the
                // error text. For example, id 7 with language 1 returns the ENG column of row 7.
                if (rd.Read())
                {
                    sout = rd[DB_GetLanguageIdStr].ToString();
                }
                rd.Close();
                rd.Dispose();
            }
            catch
            {
                // Also reached when the language column does not exist in the table.
                sout = $"ERROR: DCPERRORSTR id == {id} {DB_GetLanguageIdStr} not found !";
            }
            return sout;
        }

        public static string DB_GetGuiStr(int id)
        {
            var sout = "";
            try
            {
                // Same lookup as DB_GetErrorStr, but against GUISTR.
                var rd = DB_GetReader($"SELECT * FROM GUISTR WHERE ID = {id}");
                if (rd.Read())
                {
                    sout = rd[DB_GetLanguageIdStr].ToString();
                }
                rd.Close();
                rd.Dispose();
            }
            catch
            {
                sout = $"ERROR: GUISTR id == {id} {DB_GetLanguageIdStr} not found !";
            }
            return sout;
        }

        //GET_STATUSMSG
        public static string DB_DCP_GetRunModeStr()
        {
            // Reads configuration value 3800 into fbConfig.DCP_RunMode by reference. The branch
            // runs only when that call returns true.
            if (c3.IPC_RdCFGIntValue(3800, ref fbConfig.DCP_RunMode, 0))
            {
                // The text is fetched at 60000 plus the mode, so mode 2 looks up 60002. The result
                // is stored in fbConfig.DCP_RunModeStr before GUI string 200 is prefixed to it.
                fbConfig.DCP_RunModeStr = c3.IPC_DB_getstr(9, 60000 + fbConfig.DCP_RunMode);
                return $"{DB_GetGuiStr(200)}: {fbConfig.DCP_RunModeStr}";
            }
            return "DCP : n/a";
        }

        //-->Display Text
        public static string DB_DCP_GetGuiStr(int id)
        {
            // Unlike the other lookups, this one opens its own connection to the DCP file on every
            // call. Nothing is kept between calls.
            var dbpath = DB_GetDCPpath();
            if (File.Exists(dbpath))
            {
                var mDB = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + dbpath + ";");
                mDB.Open();
                Debug.WriteLine("OPEN MDB:          " + dbpath);
                Debug.WriteLine(" DB ServerVersion: " + mDB.ServerVersion);
                var s = "";
                try
                {
                    var cmd = mDB.CreateCommand();
                    cmd.CommandText = $"SELECT * FROM DCPGUISTR WHERE ID = {id}";
                    Debug.WriteLine("SQL: " + cmd.CommandText);
                    var rd = cmd.ExecuteReader();
                    // As in the other lookups, a missing row returns an empty string, and any
                    // query error returns the error text.
                    if (rd.Read())
                    {
                        s = rd[DB_GetLanguageIdStr].ToString();
                    }
                    rd.Close();
                }
                catch
                {
                    s = $"ERROR: DCPGUISTR id == {id} {DB_GetLanguageIdStr} not found !";
                }
                // Runs after both the try and the catch paths, so the connection is closed even
                // when the query fails.
                mDB.Close();
                return s;
            }
            return "DCP - Database not found";
        }

        public static void DB_ImportfromDKFolder()
        {
            var frm = new frmImport();
            // Shown modally, so the call returns only after the import form is closed.
            frm.ShowDialog();
        }

        private static void DB_FBWIZ_DoSQLCommand(string sqlstr)
        {
            //Insert -->FBWIZ_DB
            var cmd = mdbFBWIZ.CreateCommand();
            cmd.CommandText = sqlstr;
            // ExecuteReader is used for non-query statements as well, and the returned reader is
            // closed at once.
            cmd.ExecuteReader().Close();
        }

        //-->MDB
        #region

        public static OleDbDataReader MDB_DokuGetReader(string sql)
        {
            // DB_OpenDokudb must have succeeded first. The returned reader belongs to the caller.
            var cmds = mdbDokuSource.CreateCommand();
            cmds.CommandText = sql;
            return cmds.ExecuteReader();
        }

        public static int INT_Parse(object o, int defvalue)
        {
            // The value is converted through ToString, so a boxed int and a numeric string both
            // work. A DBNull gives "" and therefore defvalue. For example, "12" gives 12 and
            // "12.5" gives defvalue.
            if (o == null) return defvalue;
            if (!int.TryParse(o.ToString(), out var i))
                i = defvalue;
            return i;
        }

        private static bool BOOL_Parse(string s)
        {
            // Matches "True" anywhere in the text, case-sensitively. A boolean column's text
            // "True" gives true, while "true", "1" or "False" give false.
            if (s.Contains("True"))
                return true;
            return false;
        }

        private static PDobjInterface MOBJ_GetDescription(int objID, int flags)
        {
            // Builds a new PDobjInterface from the description row of objID. When no row exists,
            // the object keeps its initial values, and the import detects this by comparing
            // ObjektID with the requested id.
            var pdo = new PDobjInterface();
            var cmds = "select * from [Objektbeschreibung] where [Objekt_id] = " + objID.ToString();
            var rd = MDB_DokuGetReader(cmds);
            if (rd.Read())
            {
                var s = rd["Profibus-Nr"].ToString();
                // Profibus-Nr can hold several numbers separated by '/', and only the first is
                // used. "12/13" gives 12, while non-numeric text and values outside 0 to 255 end
                // up as 0.
                var pn = s.Split('/');
                pdo.PDSIGNO = INT_Parse(pn[0], 0);
                Debug.WriteLine(s + "  PDSIGNO: " + pdo.PDSIGNO.ToString());
                if (pdo.PDSIGNO < 0 || pdo.PDSIGNO > 255)
                    pdo.PDSIGNO = 0;
                pdo.CANBusNo = rd["CAN-Bus-Nr"].ToString();
                // An empty CAN bus number, including a DBNull, is stored as a single space.
                if (pdo.CANBusNo.Length < 1)
                    pdo.CANBusNo = " ";
                pdo.Flags = flags;
                if (pdo.PDSIGNO > 0 || pdo.CANBusNo.Length > 0)
                {
                    pdo.Key = INT_Parse(rd["Key"], 0);
                    pdo.Description = rd["Beschreibung"].ToString();
                    pdo.Minimalwert = INT_Parse(rd["Minimalwert"], 0);
                    pdo.Maximalwert = INT_Parse(rd["Maximalwert"], 0);
                    pdo.ID = INT_Parse(rd["ID"], 0);
                    pdo.ObjNameGerman = rd["Objektname deutsch"].ToString();
                    // Cast directly instead of going through INT_Parse, so a DBNull here throws
                    // InvalidCastException.
                    pdo.ObjektID = (int) rd["Objekt_Id"];
                    pdo.IxxTxx = MOBJ_GetIxxTxx(rd);
                }
            }
            rd.Close();
            return pdo;
        }

        /// <summary>
        /// Maps a bus format ID to its short name. An ID with no mapping returns "undefined: "
        /// followed by the ID, so 2 gives "undefined: 2".
        /// </summary>
        private static string MOBJ_GetBusFormatName(int busFormatId)
        {
            //---------------------------------------
            //Typ unsigned integer
            //type    Boolean unsigned
            if (busFormatId == 1) return "BOOL";
            //type    Signed 16 bit
            if (busFormatId == 3) return "I16";
            //type    Signed 32 bit
            if (busFormatId == 4) return "I32";
            //type    Unsigned 16 bit
            if (busFormatId == 6) return "U16";
            //type    Unsigned 32 bit
            if (busFormatId == 7) return "U32";
            //type    sign./var.Bit-pos.
            if (busFormatId == 9) return "VS";
            //type    15 bit o. sign/var.Bp.
            if (busFormatId == 10) return "OS";
            //---------------------------------------
            //Typ normalized float 2 Worte
            //type    normalized float 2W
            if (busFormatId == 33) return "N2";
            //type    normalized float 4W
            if (busFormatId == 34) return "N4";
            //type    integer und float
            if (busFormatId == 35) return "V2";
            //type    expon. float 4 Worte
            if (busFormatId == 41) return "E2";
            //type    compound 4 words
            if (busFormatId == 42) return "C4";
            //type    float 2 Worte !?
            if (busFormatId == 43) return "X2";
            //type    float 2 Worte !?
            if (busFormatId == 44) return "X4";
            //---------------------------------------
            //type    signed und 6-Kanal
            if (busFormatId == 100) return "C4_3";
            //type    signed und 6-Kanal
            if (busFormatId == 101) return "C4_6";

            //Typ unsigned integer 6chan
            //type    6chan.  unsigned
            if (busFormatId == 102) return "Y2";
            //type    6chan.  unsigned
            if (busFormatId == 103) return "Y4";
            //--------------------------------------
            //type    6 channel expon. float VL
            if (busFormatId == 104) return "E2_6";

            return $"undefined: {busFormatId}";
        }

        /// <summary>
        /// Word count by bus format ID. The listed IDs give 2 or 1, and every other ID gives 0; for
        /// example, 1 and 9 give 0.
        /// </summary>
        private static int MOBJ_GetWords(int id)
        {
            //MDB    V32    32 signed
            //MDB    V16    16 signed
            //MDB    V32UP   32 unsigned
            //MDB    V16UP   16 unsigned
            if ((id == 4) || (id == 7) || (id == 34) || (id == 42) || (id == 44) || (id == 100) || (id == 101) ||
                (id == 103)) return 2;
            if ((id == 3) || (id == 6) || (id == 33) || (id == 35) || (id == 41) || (id == 43) || (id == 102) ||
                (id == 104)) return 1;
            return 0;
        }

        /// <summary>
        /// Keyed by DSP type rather than by bus format. The listed types give 2 or 3, and any other
        /// type gives 0.
        /// </summary>
        private static int MOBJ_GetDSPWords(int id)
        {
            //MDB    V32    32 signed
            //MDB    V16    16 signed
            //MDB    V32UP   32 unsigned
            //MDB    V16UP   16 unsigned
            if ((id == 1) || (id == 2) || (id == 14) || (id == 15) || (id == 16) || (id == 17) || (id == 18) ||
                (id == 20) || (id == 21) || (id == 22)) return 2;
            if ((id == 6) || (id == 7) || (id == 8) || (id == 11) || (id == 12) || (id == 13) || (id == 39) || (id == 40) || (id == 41) ||
                (id == 44) || (id == 45) || (id == 46)) return 3;
            return 0;
        }

        private static string MOBJ_GetIxxTxx(OleDbDataReader r, string ixxtxx)
        {
            string s;
            // When the column's text contains "True", returns the column name with spaces removed
            // plus ';'. A set "I20 T11" gives "I20T11;". A false value, an empty value, or a
            // missing column (whose indexer exception is caught) gives "".
            try
            {
                if (BOOL_Parse(r[ixxtxx].ToString()))
                    s = ixxtxx.Replace(" ", "") + ";";
                else
                    s = "";
            }
            catch
            {
                s = "";
            }
            return s;
        }

        private static string MOBJ_GetIxxTxx(OleDbDataReader r)
        {
            // Joins the ten flag columns in this fixed order, so a row with "I20 T20" and "I21
            // T30" set gives "I20T20;I21T30;".
            return MOBJ_GetIxxTxx(r, "I20 T11")
                 + MOBJ_GetIxxTxx(r, "I21 T11")
                 + MOBJ_GetIxxTxx(r, "I20 T20")
                 + MOBJ_GetIxxTxx(r, "I21 T20")
                 + MOBJ_GetIxxTxx(r, "I20 T30")
                 + MOBJ_GetIxxTxx(r, "I21 T30")
                 + MOBJ_GetIxxTxx(r, "I20 T40")
                 + MOBJ_GetIxxTxx(r, "I21 T40")
                 + MOBJ_GetIxxTxx(r, "I20 T70")
                 + MOBJ_GetIxxTxx(r, "I21 T70");
        }

        public static void DB_Do_ImportPDOBJfromDKFolder(ListBox lb)
        {
            // Logs each step into lb, and returns at once when lb is null, before anything is
            // deleted.
            if (lb == null) return;
            // --> Import <--
            var sDoku = @"l:\PUBLIC\Compax3\objektDB\c3_beschreibung_3.mdb";
            lb.BackColor = Color.Yellow;
            lb.Items.Add("Create new PD_OBJ - Tabellen: " + DateTime.Now.ToShortDateString() + " " +
                         DateTime.Now.ToShortTimeString());
            lb.Items.Add("Source DB: " + sDoku);
            lb.Items.Add("Target DB: " + DB_GetFBWIZpath());
            lb.Items.Add("");
            lb.Items.Add("Lösche  Mapping Tabelle in Target-Datenbank");
            // Every mapping row is deleted before the source database is opened. If the source
            // file is missing, the method returns after this step with the table empty and lb
            // still yellow.
            DB_FBWIZ_DoSQLCommand("delete from MAPPINGOBJS");
            lb.Items.Add("");
            var objectCount = 0;
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            if (!DB_OpenDokudb(sDoku)) return;
            var rd = MDB_DokuGetReader("select * from Objektliste order by Objekt_id");
            while (rd.Read())
            {
                var flags = (int) rd["FLAGS"];
                // Only rows whose FLAGS has the bit with value 8 set are imported. FLAGS 12 passes
                // and 7 does not.
                if ((flags & 8) >= 8)
                {
                    var id = (int) rd["Objekt_Id"];
                    var pdo = MOBJ_GetDescription(id, flags);
                    // A mismatch means MOBJ_GetDescription found no description row for this id,
                    // so the object is neither inserted nor counted.
                    if (id == pdo.ObjektID)
                    {
                        pdo.ObjName = (string) rd["Objekt_Name"];
                        pdo.DSP_TYPE = INT_Parse(rd["DSP_TYPE"], 0);
                        pdo.BusType1 = INT_Parse(rd["BUS_TYPE1"], 0);
                        // BusFormatName and WORDS both come from BUS_TYPE1, while DSP_WORDS comes
                        // from DSP_TYPE.
                        pdo.BusFormatName = MOBJ_GetBusFormatName(pdo.BusType1);
                        pdo.DSP_WORDS = MOBJ_GetDSPWords(pdo.DSP_TYPE);
                        pdo.Index = INT_Parse(rd["INDEX"], 0);
                        pdo.SubIndex = INT_Parse(rd["SUBINDEX"], 0);
                        pdo.WORDS = MOBJ_GetWords(pdo.BusType1);
                        // Each object is written with its own statement, taken from
                        // pdo.SQL_InsertStr.
                        DB_FBWIZ_DoSQLCommand(pdo.SQL_InsertStr);
                        objectCount = objectCount + 1;
                        lb.Items.Add(pdo.Logstr);
                    }
                }
            }

            rd.Close();
            // Only the source connection is closed; the FBWIZ connection stays open for later use.
            mdbDokuSource.Close();
            lb.BackColor = Color.White;
            stopwatch.Stop();
            lb.Items.Add("");
            lb.Items.Add("Anzahl Objekte: " + objectCount.ToString() + " " + stopwatch.Elapsed.ToString());
            lb.SelectedIndex = lb.Items.Count - 1;
            // Records the run and the object count in CHANGELOG.
            DB_InsertChangeLog("Import PDobj from object description database",
                $"Count objects: {objectCount}", " ");
        }

        //Insert -->FBWIZ ChangeLog
        public static void DB_InsertChangeLog(string rem1, string rem2 = " ", string rem3 = " ")
        {
            //Insert -->FBWIZ_DB
            var cmd = mdbFBWIZ.CreateCommand();
            // OLE DB binds '?' placeholders by position, so the parameters below must be added in
            // column order. Their '@' names are not used for matching.
            cmd.CommandText = "INSERT INTO CHANGELOG ([USER],[REM1],[REM2],[REM3]) values (?,?,?,?)";
            // The user column combines the login name with the machine name in parentheses.
            cmd.Parameters.AddWithValue("@USER", Environment.UserName + "  (" + Environment.MachineName + ")");
            // A null remark is stored as an empty string. The defaults of " " store a single
            // space.
            cmd.Parameters.AddWithValue("@REM1", rem1 ?? "");
            cmd.Parameters.AddWithValue("@REM2", rem2 ?? "");
            cmd.Parameters.AddWithValue("@REM3", rem3 ?? "");
            cmd.ExecuteNonQuery();
        }

        public static bool DB_DeleteTable(string tablename)
        {
            var r = true;
            try
            {
                // Returns false when the database rejects the statement with an OleDbException,
                // for example for a table that does not exist. Other exception types are not
                // caught.
                using (var command = new OleDbCommand($"DROP TABLE {tablename}", mdbFBWIZ))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (OleDbException ex)
            {
                Debug.WriteLine(ex.Message);
                r = false;
            }
            return r;
        }

        #endregion

        //GUI Only
        public static void GUI_ShowConfigurationError(int id)
        {

            // Both the message and the caption (error text 1) go through DB_GetErrorStr. A failed
            // lookup therefore shows its fallback text, and an unknown id shows an empty string.
            var s = DB_GetErrorStr(id);
            MessageBox.Show(s, DB_GetErrorStr(1), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void GUI_ShowError(int errno, string msg1, string msg2 = null, string msg3 = null,
            string msg4 = null)
        {
            var s = msg1;
            // Only null skips a line. An empty string still adds a blank line.
            if (msg2 != null) s = s + Environment.NewLine + msg2;
            if (msg3 != null) s = s + Environment.NewLine + msg3;
            if (msg4 != null) s = s + Environment.NewLine + msg4;
            MessageBox.Show(s, $"ERROR {errno}", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        //Copy Listbox content to Clipboard
        public static int GUI_CopyListBoxToClipboard(ListBox lbx)
        {
            // Returns -1 for a null list box and the item count otherwise.
            if (lbx == null) return -1;
            var sb = new StringBuilder();
            for (var i = 0; i < lbx.Items.Count; i++)
            {
                sb.Append(lbx.Items[i].ToString());
                // Each item ends with "\n" rather than Environment.NewLine.
                sb.Append("\n");
            }
            // An empty list box leaves the clipboard unchanged.
            if (sb.Length > 0)
                Clipboard.SetText(sb.ToString());
            return lbx.Items.Count;
        }

        //return FB_WIZARD Version as string
        public static string FB_GetAssemblyVersion()
        {
            return $"FB WIZARD: v{Application.ProductVersion}";
        }

        //Display Mapping Object
        public static string MOBJ_GetMappingObjectInfo(MappingObj m)
        {
            var CPIN = "PAD";
            // PAD is used when PlcToC3 is true and PED when it is false.
            if (!m.PlcToC3) CPIN = "PED";

            // IdxSidx packs the index times 1000 plus the subindex. 8250005 splits into 8250 and 5
            // and prints as "8250.5   PD  12 PAD name": the index is right-aligned in 4 columns
            // and the subindex left-aligned in 3.
            var index = m.IdxSidx / 1000;
            var subindex = m.IdxSidx - index * 1000;
            var fmtStr = "{0,4}.{1,-3} PD{2,4} {3} {4}";
            return string.Format(fmtStr, index, subindex, m.PdSigNo, CPIN, m.Name);
        }

        //Display Mapping Object - 2
        public static string MOBJ_GetMappingObjectInfo2(MappingObj m)
        {
            var CPIN = "PAD";
            if (!m.PlcToC3) CPIN = "PED";

            var index = m.IdxSidx / 1000;
            var subindex = m.IdxSidx - index * 1000;
            // Same layout as MOBJ_GetMappingObjectInfo, with IxxTxx and then REM1 after "//".
            const string fmtStr = "{0,4}.{1,-3} PD{2,4} {3} {4} {5} // {6}";
            return string.Format(fmtStr, index, subindex, m.PdSigNo, CPIN, m.Name, m.IxxTxx, m.REM1);
        }

        public static void DB_Do_GetListOfI20T20_MappingObjects(ListBox lb)
        {
            // Needs the FBWIZ connection open, because r is used without a null check.
            lb.Items.Clear();
            lb.Items.Add("List of all I20T20 mapping objects " + DateTime.Now.ToShortDateString() + " " +
                         DateTime.Now.ToShortTimeString());
            lb.Items.Add("");
            var r = DB_GetReader($"SELECT * FROM MAPPINGOBJS WHERE PDSIGNO > 0 ORDER BY IDXSIDX");
            while (r.Read())
            {
                var m = fbConfig.DB_GetMappingObj(r);
                // Keeps only objects whose IxxTxx text contains "I20T20". They arrive in IDXSIDX
                // order, and only those with PDSIGNO above 0.
                if (m.IxxTxx.Contains("I20T20"))
                {
                    lb.Items.Add(MOBJ_GetMappingObjectInfo(m));
                }
            }
            r.Close();
            r.Dispose();
        }

        public static void DB_Do_GetListOfAllMappingObjects(ListBox lb)
        {
            // Same query as the I20T20 listing, but without the IxxTxx filter and using the longer
            // line format.
            lb.Items.Clear();
            lb.Items.Add("List of all mapping objects (pdsigno > 0)" + DateTime.Now.ToShortDateString() + " " +
                         DateTime.Now.ToShortTimeString());
            lb.Items.Add("");
            var r = DB_GetReader($"SELECT * FROM MAPPINGOBJS WHERE PDSIGNO > 0 ORDER BY IDXSIDX");
            while (r.Read())
            {
                var m = fbConfig.DB_GetMappingObj(r);
                lb.Items.Add(MOBJ_GetMappingObjectInfo2(m));
            }
            r.Close();
            r.Dispose();
        }
    }
}
