/*
 * Lets the user pick one product name from a list, with the launched product preselected, and
 * exposes the pick through ProductName once the dialog closes. The list box is the only state. The
 * constructor fills it, Add or a double-click closes with OK, and OnFormClosing turns an OK with
 * nothing selected into Cancel. A caller that sees OK can therefore read a selected item.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CeweMC.Forms
{
    /// <summary>
    /// Archive > Add product: lists the products that can be added, the launched product marked; OK returns the
    /// chosen product group in ProductName.
    /// </summary>
    public class AddProductForm : Form
    {
        /// <summary>
        /// Kept as a field so that ProductName and OnFormClosing can read the selection after the
        /// constructor has run.
        /// </summary>
        private ListBox productsLB = new ListBox();

        public AddProductForm(List<string> products, string launchedProductName)
        {
            Text = "Add product";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 230);

            productsLB.Name = "productsLB";
            productsLB.Location = new Point(12, 12);
            productsLB.Size = new Size(276, 170);
            productsLB.Items.AddRange(products.ToArray());
            // IndexOf gives -1 when the launched name is not in the list, and index -1 leaves the
            // list with no selection.
            productsLB.SelectedIndex = products.IndexOf(launchedProductName);
            // With no selection the double-click is ignored. Otherwise, setting DialogResult on
            // the modal form closes it with OK.
            productsLB.DoubleClick += delegate { if (productsLB.SelectedIndex >= 0) { DialogResult = DialogResult.OK; } };

            Button okBtn = new Button();
            okBtn.Text = "Add";
            okBtn.DialogResult = DialogResult.OK;
            okBtn.Location = new Point(132, 195);
            okBtn.Size = new Size(75, 25);

            Button cancelBtn = new Button();
            cancelBtn.Text = "Cancel";
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(213, 195);
            cancelBtn.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { productsLB, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        /// <summary>
        /// The chosen product group (empty when none is chosen).
        /// </summary>
        public new string ProductName
        {
            // 'new' hides Control.ProductName, so a caller must use an AddProductForm reference to
            // reach this one. With index -1 it returns string.Empty rather than null.
            get { return productsLB.SelectedIndex < 0 ? string.Empty : (string)productsLB.SelectedItem; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Nothing chosen: OK adds nothing.
            if (DialogResult == DialogResult.OK && productsLB.SelectedIndex < 0)
            {
                // The form still closes; only the result the caller sees changes from OK to
                // Cancel.
                DialogResult = DialogResult.Cancel;
            }
            base.OnFormClosing(e);
        }
    }
}
