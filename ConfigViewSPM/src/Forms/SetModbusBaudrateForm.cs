using System;
using System.Linq;
using System.Windows.Forms;
using ConfigViewSPM.Properties;

namespace ConfigViewSPM.Forms
{
    /// <summary>
    /// Class representing SetModbusBaudrate Form to get Modbus Baudrate from the User
    /// </summary>
    public partial class SetModbusBaudrateForm : Form
    {
        /// <summary>
        /// Matches "1200", the item selected at index 0, so the value agrees with the dropdown
        /// before OK is pressed.
        /// </summary>
        private int _selectedModbusBaudrate = 1200;

        public SetModbusBaudrateForm()
        {
            InitializeComponent();
            this.Text = Resources.SetModbusBaudrate;
            baudRateCbo.SelectedIndex = 0;
        }

        /// <summary>
        /// Gets the selected modbus baudrate from the dropdown
        /// </summary>
        public int SelectedModbusBaudrate
        {
            get { return _selectedModbusBaudrate; }
            internal set { _selectedModbusBaudrate = value; }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // Parsing cannot fail here because the list only holds numeric items. This runs only
            // on OK, so Cancel keeps the previous value.
            _selectedModbusBaudrate = int.Parse(baudRateCbo.Text);
        }
    }
}
