using System;
using System.Windows.Forms;

namespace MibeVia
{
    /// <summary>
    /// Hauptfenster des Feldbus-Assistenten: Seite 0 Busparameter, Seite 1 PAD (SPS -> C3),
    /// Seite 2 PED (C3 -> SPS). Die Logik liegt in den statischen Klassen Core und fbConfig.
    /// </summary>
    public partial class frmMain : Form
    {
        // Der Host startet den Assistenten mit -RUNMODECHANGED, wenn die DCP-Betriebsart geändert
        // wurde: die Einstellungen werden zurückgesetzt, gespeichert und das Fenster geschlossen.
        internal bool bRUNMODECHANGED;

        public frmMain(string[] args)
        {
            InitializeComponent();

            foreach (string sa in args)
            {
                if (sa.ToUpper() == "-RUNMODECHANGED") bRUNMODECHANGED = true;
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            Core.InitializeCore(this);
            if (!fbConfig.InitFbConfig())
            {
                // Feldbus nicht unterstützt oder kein Host
                Core.GUI_ShowConfigurationError(2);
                Close();
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Core.ShutdownCore();
        }

        private void btnNext_Click(object sender, EventArgs e) { fbConfig.USER_NextClicked(); }
        private void btnBack_Click(object sender, EventArgs e) { fbConfig.USER_BackClicked(); }
        private void btnCancel_Click(object sender, EventArgs e) { fbConfig.USER_CancelClicked(); }
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) { fbConfig.GUI_TabPageChanged(); }
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e) { fbConfig.USER_SettingsCanged(); }
        private void lvP2_MouseDoubleClick(object sender, MouseEventArgs e) { fbConfig.GUI_PLC2C3_DoubleClicked(e); }
        private void lvP3_MouseDoubleClick(object sender, MouseEventArgs e) { fbConfig.GUI_C32PLC_DoubleClicked(e); }
        private void pnlP2_Paint(object sender, PaintEventArgs e) { fbConfig.GUI_DrawPLC2C3(e); }
        private void pnlP3_Paint(object sender, PaintEventArgs e) { fbConfig.GUI_DrawC32PLC(e); }
        private void btnImport_Click(object sender, EventArgs e) { Core.DB_ImportfromDKFolder(); }
    }
}
