/*
 * Panel of eleven stacked drop-down-only lists, created without items and exposed as public
 * fields.
 */
using System.Windows.Forms;

namespace CALBEREL
{
    public partial class ucETH : UserControl
    {
        public ucETH()
        {
            InitializeComponent();
        }
    }
}
