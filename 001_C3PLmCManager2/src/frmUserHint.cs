/*
 * Top-most tool window showing a bold message and a firmware version line.
 */
using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    public partial class frmUserHint : Form
    {
        public frmUserHint()
        {
            InitializeComponent();
        }
    }
}
