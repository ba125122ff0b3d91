// STAND-IN (stubs/): the host configuration program that starts the MibeVia wizard and talks to it
// through C3ipc. The host is not rebuilt: its values come from a plain text file named by the
// environment variable C3IPC_DATAFILE, one entry a line ('#' starts a comment):
//   LANGUAGE=1                  language id of the host (0 German, 1..3 English)
//   DBFOLDER=DB                 system info 11: the folder of the host's databases (a relative
//                               folder is taken from the working directory)
//   CFG <id>=<value>            CFG values (int or string)
//   STR <table> <id>=<text>     the host's string tables (e.g. table 9)
//   DW <cfg id>=<text>          the DW string (caption) of a CFG value
// CFG writes are saved back to the file. Window enable/disable/refresh are logged on stdout.
// Without the setting, or when the file is missing, there is no host (pC3Mgr2 == null).
using System;
using System.Collections.Generic;
using System.IO;

namespace MibeVia
{
    public class C3ipc
    {
        public object pC3Mgr2;
        private readonly string dataFile;
        private readonly List<string> lines = new List<string>();

        public C3ipc(IntPtr hwnd)
        {
            dataFile = Environment.GetEnvironmentVariable("C3IPC_DATAFILE");
            if (string.IsNullOrEmpty(dataFile) || !File.Exists(dataFile)) return;
            lines.AddRange(File.ReadAllLines(dataFile));
            pC3Mgr2 = dataFile;
        }

        /// <summary>Index of the line "key=value"; -1 when there is none.</summary>
        private int Find(string key)
        {
            return lines.FindIndex(l => !l.StartsWith("#") && l.IndexOf('=') > 0 && l.Substring(0, l.IndexOf('=')).Trim() == key);
        }

        private string Get(string key)
        {
            int i = Find(key);
            return i < 0 ? null : lines[i].Substring(lines[i].IndexOf('=') + 1);
        }

        private void Log(string what)
        {
            Console.WriteLine("C3ipc: " + what);
        }

        public bool C3Mgr_ConnectionOK() { return pC3Mgr2 != null; }

        public void C3MGR_DisableMainWindow() { Log("main window disabled"); }
        public void C3MGR_EnableMainWindow() { Log("main window enabled"); }
        public void IPC_GUI_RefreshOverviewGrid() { Log("overview grid refreshed"); }

        public int C3MGR_LanguageID
        {
            get
            {
                int id;
                return int.TryParse(Get("LANGUAGE"), out id) ? id : 0;
            }
        }

        public string IPC_GetSystemInfoStr(int id)
        {
            return id == 11 ? Path.GetFullPath(Get("DBFOLDER") ?? "") : "";
        }

        public bool IPC_RdCFGIntValue(int id, ref int value, int defaultValue)
        {
            int v;
            if (int.TryParse(Get("CFG " + id), out v))
            {
                value = v;
                return true;
            }
            value = defaultValue;
            return false;
        }

        public string IPC_RdCFGStrValue(int id)
        {
            return Get("CFG " + id) ?? "";
        }

        public bool IPC_WrCFGIntValue(int id, int value)
        {
            if (pC3Mgr2 == null) return false;
            string key = "CFG " + id, line = key + "=" + value;
            int i = Find(key);
            if (i >= 0) lines[i] = line;
            else lines.Add(line);
            try
            {
                File.WriteAllLines(dataFile, lines);
            }
            catch (IOException)
            {
                return false;
            }
            return true;
        }

        public string IPC_DB_getstr(int table, int id)
        {
            return Get("STR " + table + " " + id) ?? "";
        }

        public string IPC_DB_DW_getstr(int cfgId)
        {
            return Get("DW " + cfgId) ?? "";
        }
    }
}
