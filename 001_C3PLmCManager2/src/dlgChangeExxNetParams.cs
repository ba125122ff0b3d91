/*
 * Holds hostname and masked IPv4 address fields; construction only builds the controls.
 */
using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    public partial class dlgChangeExxNetParams : Form
    {
        public dlgChangeExxNetParams()
        {
            InitializeComponent();
        }
    }
}
