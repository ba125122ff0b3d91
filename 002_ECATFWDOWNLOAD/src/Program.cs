using System;
using System.Windows.Forms;

namespace ECAT_FWDOWNLOAD
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// Der Exitcode des Prozesses ist Environment.ExitCode, wie ihn mainForm setzt.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new mainForm(args));
        }
    }
}
