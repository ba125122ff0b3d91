/*
 * Lets the user pick a network adapter from a drop-down list, with a crossover checkbox.
 */
using System;
using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    public partial class dlgSelectNetAdapter : Form
    {
        public dlgSelectNetAdapter()
        {
            InitializeComponent();
        }

        private void cbxNetcards_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK starts disabled and is enabled once an adapter is selected.
            btnCloseOK.Enabled = cbxNetcards.SelectedItem != null;
        }
    }
}
