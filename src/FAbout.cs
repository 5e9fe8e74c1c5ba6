/*
 * Shows the About dialog, filling its two labels from the running application's product name and
 * version.
 */
using System.Windows.Forms;

namespace SCCMHealthCheck
{
    public partial class FAbout : Form
    {
        public FAbout()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
