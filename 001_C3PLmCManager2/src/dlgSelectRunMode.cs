/*
 * Offers six operating modes in a list and reports the chosen list index through SelectedMode.
 */
using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    public partial class dlgSelectRunMode : Form
    {
        /// <summary>
        /// Gewählte Betriebsart, als Wert von MainForm.FWP_UPGRADEMODE (Listenindex).
        /// </summary>
        public int SelectedMode { get { return lbxModes.SelectedIndex; } }

        public dlgSelectRunMode()
        {
            InitializeComponent();
            // Reordering or inserting items shifts every index that SelectedMode returns to the
            // caller.
            lbxModes.Items.AddRange(new object[] {
                "Cxx PowerPLmC firmware upgrade",
                "Exx PowerPLmC firmware upgrade",
                "Exx PowerPLmC firmware upgrade (service)",
                "Cxx PowerPLmC firmware upgrade (CFU)",
                "Terminal and manual settings",
                "Exx PowerPLmC network settings" });
            // Preselects the entry whose index equals FWP_WIZARD; without a selection,
            // SelectedMode would return -1.
            lbxModes.SelectedIndex = (int)MainForm.FWP_UPGRADEMODE.FWP_WIZARD;
        }
    }
}
