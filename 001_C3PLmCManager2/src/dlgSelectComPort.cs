/*
 * Lets the user pick one entry from a list, closing with OK or Cancel.
 */
using System;
using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    public partial class dlgSelectComPort : Form
    {
        public dlgSelectComPort()
        {
            InitializeComponent();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on each selection change, so clearing the selection disables OK again.
            btnOK.Enabled = listBox1.SelectedItem != null;
        }
    }
}
