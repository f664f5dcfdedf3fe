using System.Windows.Forms;

namespace ConfigViewSPM.Forms
{
    /// <summary>
    /// A dialog box which gives the list of prerequisites to be followed before configuring Max Demand Controller.
    /// </summary>
    public partial class TipsForMDCForm : Form
    {
        /// <summary>
        /// Constructor for initializing the form.
        /// </summary>
        public TipsForMDCForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// btnOK sets no DialogResult, so ShowDialog returns Cancel after this modal form is
        /// closed.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
