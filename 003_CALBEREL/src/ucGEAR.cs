/*
 * Gear-type list above ratio, inertia and max-speed inputs, with a hint label that starts hidden.
 */
using System.Windows.Forms;

namespace CALBEREL
{
    public partial class ucGEAR : UserControl
    {
        public ucGEAR()
        {
            InitializeComponent();
        }
    }
}
