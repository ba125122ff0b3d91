using System;
using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// Ohne Parameter: Dialog der Betriebsart; mit einem beliebigen Parameter: Cxx-Upgrade (CFU).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
