/*
 * Hosts the plug-in's frames for tests the way the application does. Each CeweMCPlugIn gets a
 * TreeView node tagged with it, built recursively whenever a frame raises AddRemovePlugin, and a
 * Clicked frame becomes the single visible one. Every control set up is kept in a list that
 * Dispose disposes. The assembly attribute turns off parallel test runs, since hosts set the
 * static BaseProductCode and tests share singletons.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using ConfigViewSPM.Frames;
using JalnoDor;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigViewSPM.Tests
{
    /// <summary>
    /// Loads the plug-in as the host does for a start without arguments (factory licence from
    /// App.config): a tree node for it and for each meter and its frames, and a menu-strip frame
    /// shown (made visible) when it is clicked.
    /// </summary>
    internal sealed class PlugInHost : IDisposable
    {
        internal readonly TreeView TreeView = new TreeView();
        internal readonly MainFrame MainFrame;
        private readonly List<Control> _controls = new List<Control>();
        private CeweMCPlugIn _shown;

        internal PlugInHost(int productCode)
        {
            // A static shared by every plug-in, set before any frame of this host is built.
            CeweMCPlugIn.BaseProductCode = productCode;
            MainFrame = new MainFrame();
            MainFrame.Caption = "Elite 440";
            // The main frame's node is made here rather than by AddNode, so the children set up
            // below get no nodes of their own unless they are added through AddRemovePlugin.
            MainFrame.treeNode = TreeView.Nodes.Add(MainFrame.ToString());
            MainFrame.treeNode.Tag = MainFrame;
            SetUp(MainFrame);
            foreach (CeweMCPlugIn child in MainFrame.GetChildPlugIns())
            {
                SetUp(child);
            }
            _controls.Add(TreeView);
            TreeView.SelectedNode = MainFrame.treeNode;
        }

        /// <summary>Adds a meter from its Config.xml node and selects its first frame.</summary>
        internal PanelMeterFrame AddMeter(string productCode, IPEndPoint meter, int modbusId)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(string.Format("<Plug-In><ConfiguredPlugIn Caption=\"Meter\"><Connection Mode=\"TCP/IP\" IPAddress=\"{0}\" TCPPort=\"{1}\" ModbusID=\"{2}\" ProductCode=\"{3}\" /></ConfiguredPlugIn></Plug-In>",
                                           meter.Address, meter.Port, modbusId, productCode));
            MainFrame.AddChilds(document.SelectNodes("//ConfiguredPlugIn"));
            // AddChilds raises AddRemovePlugin, whose handler appends the meter's node last under
            // the main node; its Tag gives the frame back.
            PanelMeterFrame meterFrame = (PanelMeterFrame)MainFrame.treeNode.LastNode.Tag;
            // Selects the meter's first frame, or the meter node itself when it has no frames, as
            // when the licence is refused.
            TreeView.SelectedNode = meterFrame.treeNode.FirstNode ?? meterFrame.treeNode;
            return meterFrame;
        }

        /// <summary>
        /// Every plug-in starts hidden and is shown only by its Clicked handler; adding a child
        /// builds its subtree, and removing one drops the node with its subtree while the control
        /// stays in _controls until Dispose.
        /// </summary>
        private void SetUp(CeweMCPlugIn plugIn)
        {
            _controls.Add(plugIn);
            plugIn.Visible = false;
            plugIn.AddRemovePlugin += (add, child, parentNode) =>
            {
                if (add)
                {
                    AddNode(child, parentNode.Nodes);
                }
                else
                {
                    parentNode.Nodes.Remove(child.treeNode);
                }
            };
            plugIn.Clicked += (sender, e) =>
            {
                // At most one frame is visible at a time; _shown is null until the first click.
                if (_shown != null)
                {
                    _shown.Visible = false;
                }
                _shown = (CeweMCPlugIn)sender;
                _shown.Visible = true;
            };
        }

        private void AddNode(CeweMCPlugIn plugIn, TreeNodeCollection nodes)
        {
            // SetUp runs before the node is made, so the child's handlers are wired before its own
            // children are walked by the recursion below.
            SetUp(plugIn);
            plugIn.treeNode = nodes.Add(plugIn.ToString());
            plugIn.treeNode.Tag = plugIn;
            foreach (CeweMCPlugIn child in plugIn.GetChildPlugIns())
            {
                AddNode(child, plugIn.treeNode.Nodes);
            }
        }

        public void Dispose()
        {
            // Controls are disposed in the order they were set up, children after the frames that
            // added them.
            _controls.ForEach(control => control.Dispose());
        }
    }
}
