/*
 * Single-line input dialog; its OK and Cancel buttons close it with matching DialogResult values.
 */
using System.Windows.Forms;

namespace CALBEREL
{
    public partial class dlgInput : Form
    {
        public dlgInput()
        {
            InitializeComponent();
        }
    }
}
