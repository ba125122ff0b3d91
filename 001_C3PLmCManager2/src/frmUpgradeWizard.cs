using System.Windows.Forms;

namespace C3PLmC_Manager2
{
    public partial class frmUpgradeWizard : Form
    {
        public frmUpgradeWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Beschriftet die drei Knöpfe; ein leerer Text blendet den Knopf aus. b2 (weiter) gibt OK,
        /// b3 (Abbruch) Cancel zurück.
        /// </summary>
        public void GUI_BTN_SetText(string b1, string b2, string b3)
        {
            btn1.Text = b1;
            btn1.Visible = b1.Length > 0;
            btn2.Text = b2;
            btn2.Visible = b2.Length > 0;
            btn3.Text = b3;
            btn3.Visible = b3.Length > 0;
        }
    }
}
