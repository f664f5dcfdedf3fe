using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using JalnoDor;
using LibertyMeters.Frames;
using LibertyMeters.Forms;
using Xunit;

namespace LibertyMeters.Tests
{
    /// <summary>
    /// The plug-in as the host runs it: a tree holding the plug-in's node (text = the Config.xml product group), the
    /// host adding the child plug-ins a plug-in announces, and the modal dialogs answered while they are open.
    /// </summary>
    public class LibertyMetersTests
    {
        const string Product = "Liberty 150";
        static readonly string Dir = System.IO.Path.GetDirectoryName(typeof(LibertyMetersTests).Assembly.Location);
        static readonly string Clem = System.IO.Path.Combine(Dir, "LIB150V1.V2D");

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>The host's part: the tree, the plug-in node, and the nodes of plug-ins added at run time.</summary>
        sealed class Host
        {
            public readonly Form Window = new Form();
            public readonly TreeView Tree = new TreeView { Dock = DockStyle.Fill };
            public readonly MainFrame Main = new MainFrame();

            public Host()
            {
                Main.Caption = Product;
                Main.AddRemovePlugin += (add, plugIn, parent) =>
                {
                    if (add) parent.Nodes.Add(Node(plugIn));
                    else parent.Nodes.Remove(plugIn.treeNode);
                };
                Window.Controls.Add(Tree);
                Tree.Nodes.Add(Node(Main));
                Window.Show();
                Tree.SelectedNode = Main.treeNode;
            }

            static TreeNode Node(CeweMCPlugIn plugIn)
            {
                var node = new TreeNode(plugIn.ToString()) { Tag = plugIn };
                plugIn.treeNode = node;
                foreach (CeweMCPlugIn child in plugIn.GetChildPlugIns())
                    node.Nodes.Add(Node(child));
                return node;
            }

            public IEnumerable<string> Menu => Main.ContextMenuStripItem.Items.Cast<ToolStripItem>().Select(i => i.Text);

            public void Click(string menuText) =>
                Main.ContextMenuStripItem.Items.Cast<ToolStripItem>().Single(i => i.Text == menuText).PerformClick();
        }

        /// <summary>Answers the modal windows of a step: the given dialog action, and any message box (kept).</summary>
        sealed class Dialogs : IDisposable
        {
            readonly Timer timer = new Timer { Interval = 50 };
            public readonly List<string> Messages = new List<string>();

            public Dialogs(Action<Form> answer)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            Messages.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text);
                            form.Close();
                        }
                        else if (form.Modal && form.Visible && answer != null)
                        {
                            var a = answer;
                            answer = null;
                            a(form);
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }


        /// <summary>
        /// "New Configuration - Factory Mode": the parameter (CLEM) file read against LibertyMeters.mdb, the wizard pages
        /// built with the file's defaults, checked into the configuration and saved as the address/data file and its XML.
        /// The handler's own steps are taken here without its progress window: that window runs ShowDialog on a second
        /// thread and is ended with Thread.Abort, which hangs Mono's WinForms at random.
        /// </summary>
        [Fact]
        public void NewConfigurationBuildsThePagesFromTheParameterFileAndSaves()
        {
            var host = new Host();
            var types = typeof(MainFrame).Assembly;
            object data = Activator.CreateInstance(types.GetType("LibertyMeters.Common.GlobalData"));
            data.GetType().GetProperty("IsOperationTypeAdd").SetValue(data, true);
            types.GetType("LibertyMeters.Common.GlobalDataInfo").GetField("gGlobalData").SetValue(null, data);
            using (var add = new AddMeterForm(host.Main.treeNode))
            using (var dialogs = new Dialogs(form =>
            {
                // What "..." of the parameter file does once the file is chosen.
                Assert.True(add.FillVarFileGlobalData(Clem, 1));
                add.FillVarFileGuiData(Path.GetFileName(Clem));
                Find<Button>(add, "btnOk").Enabled = true;
                Find<Button>(add, "btnOk").PerformClick();
            }))
            {
                Assert.Equal(DialogResult.OK, add.ShowDialog());
                Assert.Empty(dialogs.Messages);
            }
            var meter = new PanelMeterFrame(host.Main);
            typeof(CeweMCPlugIn).GetMethod("AddDynamicChildPlugIn", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host.Main, new object[] { meter, host.Main.treeNode });

            TreeNode meterNode = host.Main.treeNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("LIB150V1", meterNode.Text);
            Assert.Equal(new[] { "Configuration Name", "Energy Definition", "Metrology LED", "Load Survey", "Events", "Persistence Time and Limits", "Display",
                "Switch Operation", "Token Entry", "ABC Code Generation", "Alarms", "Test Mode Validity" }, meterNode.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            Find<TextBox>(meter._CreditFrame._ConfigurationNameFrame, "txtConfigName").Text = "CFG15001";
            host.Tree.SelectedNode = meterNode;
            string key = Product + "_LIB150V1";
            using (var dialogs = new Dialogs(null))
            {
                Assert.True((bool)typeof(MainFrame).GetMethod("ValidateConfiguredData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host.Main, new object[] { meter, key }));
                Assert.Empty(dialogs.Messages);
            }
            string file = Path.Combine(Path.GetTempPath(), "LibertyMeters.Tests.CFG15001.J2D");
            Assert.Equal(0, host.Main.SaveConfigurationFile(file, key));
            // The name goes to the meter at acfCfgName (0x001D00 in the parameter file) as ASCII.
            Assert.Contains("001D00 " + BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes("CFG15001")).Replace("-", ""), File.ReadAllLines(file));
            var xml = System.Xml.Linq.XDocument.Load(Path.ChangeExtension(file, ".xml"));
            Assert.Equal("LIB150V1.V2D", xml.Root.Element("Productinformation").Attribute("cleminfo").Value);
        }

        [Fact]
        public void PlugInOffersItsJobsAndFieldModeShowsItsPages()
        {
            var host = new Host();
            Assert.Equal(new[] { "New Configuration - Factory Mode", "Load Configuration - Factory Mode", "Field Mode Configuration" }, host.Menu);
            Assert.Empty(host.Main.treeNode.Nodes);

            // "Field Mode Configuration", answered with a new field configuration: one meter node with its two pages.
            using (var dialogs = new Dialogs(form => Find<Button>((FrmFieldMode)form, "btnOk").PerformClick()))
            {
                host.Click("Field Mode Configuration");
                Assert.Empty(dialogs.Messages);
            }
            TreeNode meter = host.Main.treeNode.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Field Mode", meter.Text);
            TreeNode general = meter.Nodes.Cast<TreeNode>().Single();
            Assert.Equal(new[] { "Billing Dates", "SIP and DIP Configuration" }, general.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // One configuration at a time: the three entries stay off until it is removed.
            Assert.All(host.Main.ContextMenuStripItem.Items.Cast<ToolStripItem>(), item => Assert.False(item.Enabled));
        }
    }
}
