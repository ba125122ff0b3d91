/*
 * Developer window whose buttons pass its list box to Core routines that import mapping objects,
 * list the I20T20 subset or all of them, or copy the list to the clipboard.
 */
using System;
using System.Windows.Forms;

namespace MibeVia
{
    /// <summary>
    /// Entwicklerfunktion: Import der Mapping-Objekte aus der Objektbeschreibungs-Datenbank und
    /// Listen der Objekte.
    /// </summary>
    public partial class frmImport : Form
    {
        public frmImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each handler hands Core the control itself, so results are written straight into
        /// listBox1.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e) { Core.DB_Do_ImportPDOBJfromDKFolder(listBox1); }
        private void btnListI20T20_Click(object sender, EventArgs e) { Core.DB_Do_GetListOfI20T20_MappingObjects(listBox1); }
        private void btnListAll_Click(object sender, EventArgs e) { Core.DB_Do_GetListOfAllMappingObjects(listBox1); }
        private void btnCopy_Click(object sender, EventArgs e) { Core.GUI_CopyListBoxToClipboard(listBox1); }
    }
}
