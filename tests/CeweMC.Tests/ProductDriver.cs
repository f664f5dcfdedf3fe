using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CeweMC.Tests
{
    /// <summary>
    /// A plug-in the program loads from Config.xml in the tests: once the window is up it adds or removes the product
    /// "Pipit IHD" through the Archive menu (answering the dialog), as CEWEMC_TESTS_ACTION says, writes the tree's
    /// products to tree.txt and closes the window.
    /// </summary>
    public class MainFrame : JalnoDor.CeweMCPlugIn
    {
        public MainFrame()
        {
            Name = "MainFrame";
            Application.Idle += Drive;
        }

        void Drive(object sender, EventArgs e)
        {
            Form host = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form is BaseForm && form.Visible);
            if (host == null)
                return;
            Application.Idle -= Drive;
            ToolStripMenuItem archive = (ToolStripMenuItem)((MenuStrip)host.Controls.Find("mainMenuStrip", true)[0]).Items["archiveToolStripMenuItem"];
            TreeView tree = (TreeView)host.Controls.Find("treeView", true)[0];
            switch (Environment.GetEnvironmentVariable("CEWEMC_TESTS_ACTION"))
            {
                case "add":
                    AnswerDialog<Forms.AddProductForm>();
                    archive.DropDownItems["addPlugInTsmi"].PerformClick();
                    break;
                case "remove":
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(node => node.Text == "Pipit IHD");
                    AnswerDialog<Forms.RemovePluginForm>();
                    archive.DropDownItems["removePlugInTsmi"].PerformClick();
                    break;
            }
            File.WriteAllLines("tree.txt", tree.Nodes.Cast<TreeNode>().Select(node => node.Text + " " + node.Tag.GetType().FullName.Replace("CeweMC.Tests.", "")));
            host.Close();
        }

        /// <summary>Answers the next dialog of type T: picks "Pipit IHD" in its list and presses OK.</summary>
        static void AnswerDialog<T>() where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Dispose();
                ((ListBox)dialog.Controls.Find("productsLB", true)[0]).SelectedItem = "Pipit IHD";
                dialog.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }
    }
}
