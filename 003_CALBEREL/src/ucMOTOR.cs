/*
 * User control whose constructor only builds its layout through InitializeComponent.
 */
using System.Windows.Forms;

namespace CALBEREL
{
    public partial class ucMOTOR : UserControl
    {
        public ucMOTOR()
        {
            InitializeComponent();
        }
    }
}
