using System;
using System.Windows.Forms;

namespace MibeVia
{
    /// <summary>
    /// Auswahl eines Mapping-Objekts für einen PAD- oder PED-Eintrag. OK übernimmt das gewählte
    /// Objekt (nur Blätter tragen ein Objekt) oder behält das bisherige, Löschen liefert ein
    /// leeres Objekt.
    /// </summary>
    public partial class frmMOSEL : Form
    {
        public MappingObj selObj;

        public frmMOSEL(MappingObj current)
        {
            InitializeComponent();
            selObj = current;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Tag is MappingObj)
                selObj = (MappingObj)treeView1.SelectedNode.Tag;
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            selObj = new MappingObj();
        }
    }
}
