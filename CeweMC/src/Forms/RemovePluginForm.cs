using System.Drawing;
using System.Windows.Forms;

namespace CeweMC.Forms
{
    /// <summary>
    /// Archive > Remove product: lists the products in the tree, the selected one marked; OK returns the chosen
    /// product's index in the tree.
    /// </summary>
    public class RemovePluginForm : Form
    {
        private ListBox productsLB = new ListBox();

        public RemovePluginForm(TreeNodeCollection productNodes, string selected)
        {
            Text = "Remove product";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 230);

            productsLB.Name = "productsLB";
            productsLB.Location = new Point(12, 12);
            productsLB.Size = new Size(276, 170);
            foreach (TreeNode productNode in productNodes)
            {
                productsLB.Items.Add(productNode.Text);
            }
            productsLB.SelectedIndex = productsLB.Items.IndexOf(selected);

            Button okBtn = new Button();
            okBtn.Text = "Remove";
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
        /// Index of the chosen product in the tree's top nodes; -1 when none is chosen.
        /// </summary>
        public int SelectedIndex
        {
            get { return productsLB.SelectedIndex; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Nothing chosen: OK removes nothing.
            if (DialogResult == DialogResult.OK && SelectedIndex < 0)
            {
                DialogResult = DialogResult.Cancel;
            }
            base.OnFormClosing(e);
        }
    }
}
