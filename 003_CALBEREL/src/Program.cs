using System;
using System.Windows.Forms;

namespace CALBEREL
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// Parameter: -P=prcid -L=0|1|2 [-REFRESH] (frmMain liest sie aus der Kommandozeile).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args));
        }
    }
}
