/*
 * Hosts the tree of panel meters and the license-gated tools around them. The constructor settles
 * a license first, and _licenseInfo then gates the child plug-ins, menu items and toolbar items.
 * InsertMenuItems and InsertToolBarItems build their items from the node selected in the tree.
 * UpdateMenuItems rebuilds the menus after communicationMode changes, which happens in AddChilds
 * and in the communication settings dialog. Sending a configuration file runs on backgroundWorker:
 * menuTsmi_Click starts it and shows _readingMeterForm modally, and
 * backgroundWorker_RunWorkerCompleted reports the result and closes that form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using JalnoDor;
using ESL.EliteConfigLibrary;
using Evnevio.Common;
using ObteVan;
using ConfigViewSPM.ConfigOptionProvider;
using ConfigViewSPM.Forms;
using ConfigViewSPM.Frames;
using ConfigViewSPM.Frames.Config;
using ESL.Hawk;

namespace ConfigViewSPM
{
    public partial class MainFrame : BaseListboxFrame, IProductInformation
    {
        /// <summary>
        /// The order of the steps matters: the license is settled first because CheckProgramVersion
        /// and every feature gate below read _licenseInfo. The plug-in directory, the option
        /// provider and the menu and toolbar items come last.
        /// </summary>
        public MainFrame()
        {
            InitializeComponent();

            // Limits the license agent to the local method, both as its default and as its only
            // available method, before any Execute call below uses it.
            _desktopAgent.DefaultMethod = Method.Local;
            _desktopAgent.AvailableMethods = Method.Local;

            // There are three ways to get a license. Factory code builds it locally from app
            // settings and forces Success to true. A free license key runs the agent without its
            // GUI and also forces Success to true. Otherwise the interactive Execute result
            // decides whether Success is true.
            if (BaseProductCode == EliteProductCode.Factory)
            {
                _licenseInfo = new LicenseInfo();
                // Enum.Parse throws if the Brand app setting is missing or is not a Brand name, so
                // the constructor fails before any frame is built.
                _licenseInfo.Brand = (Brand)Enum.Parse(typeof(Brand), ConfigurationManager.AppSettings["Brand"]);
                _licenseInfo.Success = true;
                // Convert.ToBoolean returns false for a missing (null) setting, so factory mode
                // stays off when ModeFactory is absent. Text that is not a boolean throws a
                // FormatException.
                _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] = Convert.ToBoolean(ConfigurationManager.AppSettings["ModeFactory"]);
                // In the factory path ModeAnsi is always true, so every later gate of the form
                // "Factory and (ModeAnsi or ModeFactory or debugger)" passes for Factory code.
                _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeAnsi] = true;
                _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeS0] = true;
                _licenseInfo.Features[(int)Elite510SupportedProtocols.ModePulseI] = true;
                _licenseInfo.Features[(int)Elite510SupportedProtocols.ModePulseII] = true;
                _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeVirtual] = true;
            }
            else if (FreeLicenseProductKey)
            {
                _licenseInfo = _desktopAgent.ExecuteWithoutGUI();
                _licenseInfo.Success = true;
            }
            else
            {
                _licenseInfo = _desktopAgent.Execute();
            }
            // Must run after _licenseInfo is assigned, because it reads DaysLeft from it.
            CheckProgramVersion();
 

            #region ApplicationChecker
            try
            {
                // Any exception from the application check is swallowed, so a failed check never
                // stops the frame from being built.
                ApplicationChecker.Check("ApplicationData.xml");
            }
            catch (Exception)
            {
                
            }
            #endregion ApplicationChecker

            try
            {
                if (_licenseInfo.Success)
                {
                    // Factory code needs ModeAnsi, ModeFactory or an attached debugger. ESL code
                    // needs feature flag 60 or 10. For example, in the factory path with
                    // ModeFactory set to "false", ModeAnsi is still true, so this frame is
                    // created.
                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeAnsi] || _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                     ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60] || _licenseInfo.Features[10])))
                    {
                        _saveConfigurationFrame = new SaveConfigurationFrame(this);
                        AddChildPlugIn(_saveConfigurationFrame);
                    }

                    // Uses the same gate as the save frame above, so the load and save
                    // configuration plug-ins always appear together.
                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeAnsi] || _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                        ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60] || _licenseInfo.Features[10])))
                    {
                        _loadConfigurationFrame = new LoadConfigurationFrame(this);
                        AddChildPlugIn(_loadConfigurationFrame);
                    }

                    // This gate is narrower than the two above. Factory code needs ModeFactory or
                    // a debugger, because ModeAnsi alone is not enough. ESL code needs flag 60
                    // only. For example, Factory with ModeFactory "false" and no debugger gets no
                    // batch-file frame.
                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                        ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60])))
                    {
                        _saveBatchFileFrame = new SaveBatchFileFrame(this);
                        AddChildPlugIn(_saveBatchFileFrame);
                    }
                }
                else
                {
                    // Exit only asks the message loop to close. The rest of this try block still
                    // runs, so the directory, option provider and items are built anyway.
                    System.Windows.Forms.Application.Exit();
                }

                ImageIndex = 0;
                // _plugInDirectory is static. GetPlugInDirectory returns an empty string until a
                // MainFrame has been constructed.
                _plugInDirectory = GetPath();
                // The configuration file path is the directory of this assembly joined with the
                // file name taken from the resources.
                string configFile = System.IO.Path.Combine(GetPlugInDirectory(), ConfigViewSPM.Properties.Resources.EliteConfigurationFile);
                configOptionProvider = new ConfigOptionProvider.ConfigOptionProvider(configFile);
                CreateMenuItems();
                // Creates the communication settings and print items that InsertToolBarItems adds.
                // Those fields are null until this runs.
                CreateToolBarItems();

                this.ContextMenuStrip = ContextMenuStripItem;
                // en-GB is the only culture listed as supported, which matches SetLanguage doing
                // nothing.
                SupportedLanguages.Clear();
                SupportedLanguages.Add(new CultureInfo("en-GB"));
            }
            catch
            {
                // Rethrows unchanged, so any construction failure reaches whoever creates the
                // frame.
                throw;
            }
        }

        #region MenuItems
        /// <summary>
        /// Lets other frames reach the save configuration menu item.
        /// </summary>
        public ToolStripMenuItem SaveConfigurationTsmi
        {
            get { return _saveConfigurationTsmi; }
        }

        /// <summary>
        /// Inserts MenuItems to the given Menu.
        /// Inserts MenuItems only at a specific position, specified by the
        /// Priority parameter.
        /// </summary>
        /// <param name="menuStrip">
        /// A MenuStrip object to which menu items will be added.
        /// See full description on MSDN.
        /// </param>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            // The strip is stored even when the license failed, so UpdateMenuItems can rebuild the
            // menus later.
            _menuStrip = menuStrip;
            ToolStripMenuItem tsmi = ((ToolStripMenuItem)(menuStrip.Items["archiveToolStripMenuItem"]));
            // positionIndex grows after each Insert, so the items stack at the top of the archive
            // menu in code order. That order is: add meter, remove meter, separator, open, save,
            // batch, send, separator.
            int positionIndex = 0;
            if (_licenseInfo.Success)
            {
                tsmi.DropDownItems.Insert(positionIndex++, _addMeterTsmi);
                // Level > 0 means a node below a root node is selected. A root-level selection
                // gets only the add meter item and its separator.
                if (treeNode.TreeView.SelectedNode.Level > 0)
                {
                    tsmi.DropDownItems.Insert(positionIndex++, _removeMeterTsmi);
                }
                tsmi.DropDownItems.Insert(positionIndex++, _meterTss);

                PanelMeterFrame pmFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                // The configuration file items appear only for meter-level selections. Each one
                // keeps the license gate used when its plug-in was created in the constructor.
                if (treeNode.TreeView.SelectedNode.Level > 0)
                {
                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeAnsi] || _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                     ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60] || _licenseInfo.Features[10])))
                    {
                        tsmi.DropDownItems.Insert(positionIndex++, _openConfigurationTsmi);
                    }

                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeAnsi] || _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                     ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60] || _licenseInfo.Features[10])))
                    {
                        tsmi.DropDownItems.Insert(positionIndex++, _saveConfigurationTsmi);
                    }

                    // The object file frame, under the licence it was created with.
                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                        ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60])))
                    {
                        tsmi.DropDownItems.Insert(positionIndex++, _saveBatchFileTsmi);
                    }

                    // Sending needs S0, ModeFactory or a debugger for Factory code, or flag 60 or
                    // 29 for ESL code. communicationMode must also equal "Serial" exactly, and the
                    // comparison is case-sensitive. After the settings dialog picks another mode,
                    // UpdateMenuItems drops this item.
                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeS0] || _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                     ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60] || _licenseInfo.Features[29])))
                    {
                        if (string.Equals("Serial", communicationMode))
                        {
                            tsmi.DropDownItems.Insert(positionIndex++, _sendConfigurationTsmi);
                        }
                    }

                    // This separator closes the meter group. RemoveMenuItems removes it
                    // unconditionally.
                    tsmi.DropDownItems.Insert(positionIndex++, _printTss);
                }

                // Unlike the archive items, the settings item is appended to the end of the tools
                // menu.
                tsmi = ((ToolStripMenuItem)(menuStrip.Items["toolsToolStripMenuItem"]));
                tsmi.DropDownItems.Add(_settingsTsmi);

                // The auto unit test item needs boolAutoUT and a meter-level selection together.
                if (boolAutoUT)
                {
                    if (treeNode.TreeView.SelectedNode.Level > 0)
                    {
                        tsmi.DropDownItems.Add(_autoUnitTestTsmi);
                    }
                }

            }
        }

        /// <summary>
        /// Gates the auto unit test item in both InsertMenuItems and RemoveMenuItems. It starts as
        /// false.
        /// </summary>
        private bool boolAutoUT = false;

        /// <summary>
        /// Removes special MenuItems from the given Menu.
        /// Removes only custom or user added MenuItems (if there are any).
        /// </summary>
        /// <param name="menuStrip">
        /// A MenuStrip object from which menu items will be removed.
        /// See full description on MSDN.
        /// </param>
        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            // Mirrors InsertMenuItems under the same license check. Items that InsertMenuItems
            // adds only conditionally are removed only if Contains finds them, while the add and
            // remove meter items and the separators are removed directly.
            ToolStripMenuItem tsmi = ((ToolStripMenuItem)(menuStrip.Items["archiveToolStripMenuItem"]));
            if (_licenseInfo.Success)
            {
                tsmi.DropDownItems.Remove(_addMeterTsmi);
                tsmi.DropDownItems.Remove(_removeMeterTsmi);
                tsmi.DropDownItems.Remove(_meterTss);

                if (tsmi.DropDownItems.Contains(_saveBatchFileTsmi))
                {
                    tsmi.DropDownItems.Remove(_saveBatchFileTsmi);
                }
                if (tsmi.DropDownItems.Contains(_openConfigurationTsmi))
                {
                    tsmi.DropDownItems.Remove(_openConfigurationTsmi);
                }
                if (tsmi.DropDownItems.Contains(_saveConfigurationTsmi))
                {
                    tsmi.DropDownItems.Remove(_saveConfigurationTsmi);
                }
                if (tsmi.DropDownItems.Contains(_sendConfigurationTsmi))
                {
                    tsmi.DropDownItems.Remove(_sendConfigurationTsmi);
                }

                tsmi.DropDownItems.Remove(_printTss);

                tsmi = ((ToolStripMenuItem)(menuStrip.Items["toolsToolStripMenuItem"]));
                tsmi.DropDownItems.Remove(_settingsTsmi);
                tsmi.DropDownItems.Remove(_toolsThirdTss);

                if (boolAutoUT)
                {
                    tsmi.DropDownItems.Remove(_autoUnitTestTsmi);
                }
            }
        }
        #endregion MenuItems

        #region UpdateMenuItems
        /// <summary>
        /// Removes the items before reinserting them, so InsertMenuItems re-evaluates every gate
        /// against the current selection and communicationMode. Before InsertMenuItems has stored a
        /// strip, this does nothing.
        /// </summary>
        internal void UpdateMenuItems()
        {
            if (_menuStrip != null)
            {
                RemoveMenuItems(_menuStrip);
                InsertMenuItems(_menuStrip);
            }
        }
        #endregion UpdateMenuItems

        #region ToolBarItems
        /// <summary>
        /// Creates custom tool strip menu items.
        /// </summary>
        private void CreateToolBarItems()
        {
            // The shortcuts are Ctrl+Alt+C for communication settings and Ctrl+P for print. The
            // click handlers are wired here, once.
            _comSettingsToolStripTsmi = new ToolStripMenuItem(ConfigViewSPM.Properties.Resources.ComSettings, ConfigViewSPM.Properties.Resources.ConnectMeter,
                new EventHandler(comSettingsClick_Click), Keys.Alt | Keys.Control | Keys.C);
            _printToolStripTsmi = new ToolStripMenuItem(ConfigViewSPM.Properties.Resources.Print, ConfigViewSPM.Properties.Resources.Printer, new EventHandler(print_Click), (Keys.Control | Keys.P));
        }

        /// <summary>
        /// Inserts tool strip menu items to a given tool strip.
        /// </summary>
        /// <param name="toolStrip">
        /// A ToolStrip object to which items will be added.
        /// See full description on MSDN.
        /// </param>
        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            if (_licenseInfo.Success)
            {
                // The toolbar items are added only for meter-level selections, so a root selection
                // shows neither item.
                if (treeNode.TreeView.SelectedNode.Level > 0)
                {
                    PanelMeterFrame pmFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                    toolStrip.Items.Add(_comSettingsToolStripTsmi);
                    toolStrip.Items.Add(_printToolStripTsmi);

                    // The communication settings button is disabled when the selected node shows
                    // instant values.
                    _comSettingsToolStripTsmi.Enabled = !(treeNode.TreeView.SelectedNode.Tag is Frames.Reading.InstantValuesReadingFrame);
                    // Print enablement is set only under the same gate as save and load. When the
                    // gate fails, Enabled keeps whatever value it had before.
                    if ((BaseProductCode == EliteProductCode.Factory && (_licenseInfo.Features[(int)Elite510SupportedProtocols.ModeAnsi] || _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] || Debugger.IsAttached)) ||
                     ((BaseProductCode == EliteProductCode.ESL) && (_licenseInfo.Features[60] || _licenseInfo.Features[10])))
                    {
                        // Print is enabled when the parent node's Tag is a ConfigFrame, or when
                        // the node text upper-cased equals "COMMISSIONING". For example,
                        // "Commissioning" passes the text test. Parent is non-null here because
                        // Level > 0.
                        bool b = treeNode.TreeView.SelectedNode.Parent.Tag is ConfigFrame;
                        if (string.Equals(treeNode.TreeView.SelectedNode.Text.ToUpper(), "COMMISSIONING"))
                            b = true;
                        if (treeNode.TreeView.SelectedNode.Level > 0)
                        {
                            _printToolStripTsmi.Enabled = b;
                        }
                        else
                        {
                            _printToolStripTsmi.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove custom tool strip menu items.
        /// </summary>
        /// <param name="toolStrip">
        /// The tool strip menu until which the menu items will be removed.
        /// See full description in the MSDN.
        /// </param>
        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
            // Removes both toolbar items under the same license check used to add them.
            if (_licenseInfo.Success)
            {
                toolStrip.Items.Remove(_comSettingsToolStripTsmi);
                toolStrip.Items.Remove(_printToolStripTsmi);
            }
        }
        #endregion ToolBarItems

        #region ProgramMode
        /// <summary>
        /// Rebuilds one meter frame per persisted XML node. communicationMode is overwritten for
        /// each node, so the last meter wins. For example, with nodes in the modes Serial, Other
        /// and Serial, the result is "Serial".
        /// </summary>
        public override void AddChilds(XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                try
                {
                    PanelMeterFrame panelChild = new PanelMeterFrame(node, this);
                    PanelMeter pMeter = null;
                    pMeter = panelChild.PanelMeter;
                    communicationMode = pMeter.ApplicationController.CommunicationMode;
                    // For product id "400" the modules configuration frame is given its own
                    // caption. The same check follows the dialog in addMeter_Click.
                    if (panelChild.PanelMeter.ProductId == "400")
                    {
                        panelChild._configFrame._modulesConfigFrame.Caption = "Max Demand Controller";
                    }
                    // The meter is added under this frame's tree node, and then it shares this
                    // frame's status panel.
                    AddDynamicChildPlugIn(panelChild, base.treeNode);
                    panelChild.StatusPanel = StatusPanel;
                }
                catch
                {
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Does nothing, so a language change leaves this frame's texts as they are.
        /// </summary>
        public override void SetLanguage(CultureInfo cultureInfo)
        {

        }

        /// <summary>
        /// Calls the base first, then sets the error label from ClingyErrorMessage and clears the
        /// version label.
        /// </summary>
        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
            SetClingyErrorLabelText(ClingyErrorMessage);
            ClearVersionLabelText();
        }
        #endregion ProgramMode

        #region MeterHandling
        private void ReDrawSelectedPlugIn()
        {
            // The cast throws if the selected node's Tag is not a CeweMCPlugIn.
            CeweMCPlugIn pFrame = (CeweMCPlugIn)base.treeNode.TreeView.SelectedNode.Tag;
            PanelMeterFrame meterFrame = GetMeterFrame(base.treeNode.TreeView.SelectedNode);
            if (meterFrame != null)
            {
                // The meter's node text is refreshed from ToString, and the base then renames the
                // child plug-in to match.
                meterFrame.treeNode.Text = meterFrame.ToString();
                base.RenameChildPlugIn(meterFrame);
            }
            // Hiding and then showing the selected plug-in forces it to redraw with the new
            // settings.
            pFrame.Visible = false;
            pFrame.Visible = true;
        }
        #endregion MeterHandling

        #region GeneralHandling
        /// <summary>
        /// Gets the MeterFrame instance to which the treeNode belongs to.
        /// </summary>
        /// <param name="treeNode">
        /// The treeNode currently selected in the branch tree.
        /// </param>
        /// <returns>
        /// The MeterFrame instance to which the treeNode belongs to.
        /// </returns>
        internal static PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
            // Walks up the tree recursively until it finds a node tagged with a PanelMeterFrame.
            // For example, a level-2 node whose parent is the meter node returns the parent's
            // frame. A branch with no meter climbs past the root, where Parent is null, and
            // returns null.
            if (treeNode != null)
            {
                if (treeNode.Tag is PanelMeterFrame)
                {
                    return (PanelMeterFrame)treeNode.Tag;
                }
            }
            else
            {
                return null;
            }
            return GetMeterFrame(treeNode.Parent);
        }
        #endregion GeneralHandling

        #region Handlers
        /// <summary>
        /// Adds PlugIns as child frames of the MainFrame.
        /// </summary>
        private void addMeter_Click(object sender, EventArgs e)
        {
            // The menu item's Tag carries the plug-in whose caption names the root node. The
            // existing meter names are taken from under that root node.
            if (sender is ToolStripMenuItem)
            {
                try
                {
                    ToolStripMenuItem tsmi = (sender as ToolStripMenuItem);
                    CeweMCPlugIn plugIn = tsmi.Tag as CeweMCPlugIn;

                    List<string> names = new List<string>();
                    foreach (TreeNode tn in treeNode.TreeView.Nodes)
                    {
                        if (string.Equals(tn.Text, plugIn.Caption))
                        {
                            // The loop variable treeNode is a local that hides the treeNode field
                            // only inside this loop.
                            foreach (TreeNode treeNode in tn.Nodes)
                            {
                                names.Add(treeNode.Text);
                            }
                        }
                    }

                    // A null third argument opens the dialog for a new meter. renameMeter_Click
                    // passes the existing frame instead.
                    MeterNameForm mnForm = new MeterNameForm(this, names, null);

                    if (mnForm.ShowDialog() == DialogResult.OK)
                    {
                        // The new frame is built from the product id chosen in the dialog and
                        // placed under the plug-in's tree node, not under the selected node.
                        PanelMeterFrame panelChild = new PanelMeterFrame(this, mnForm.ProductID);
                        panelChild.Caption = mnForm.PanelMeterName;
                        AddDynamicChildPlugIn(panelChild, plugIn.treeNode);
                        panelChild.StatusPanel = StatusPanel;
                        if (panelChild.PanelMeter.ProductId == "400")
                        {
                            panelChild._configFrame._modulesConfigFrame.Caption = "Max Demand Controller";
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Renames the PlugIn.
        /// </summary>
        internal void renameMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = (sender as ToolStripMenuItem);
                PanelMeterFrame meterFrame = null;

                // A menu item named "Rename" carries its frame in Tag. Any other sender falls back
                // to the meter that owns the selected node.
                if (tsmi.Name.Equals("Rename"))
                {
                    meterFrame = tsmi.Tag as PanelMeterFrame;
                }
                else
                {
                    meterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }

                if (meterFrame != null)
                {
                    List<string> names = new List<string>();
                    foreach (TreeNode tn in treeNode.TreeView.Nodes)
                    {
                        // The name list is taken from the root node whose text equals the meter's
                        // MainFrame caption. It includes the meter's own current name.
                        if (string.Equals(tn.Text, meterFrame.MainFrame.Caption))
                        {
                            foreach (TreeNode treeNode in tn.Nodes)
                            {
                                names.Add(treeNode.Text);
                            }
                        }
                    }

                    MeterNameForm mnForm = new MeterNameForm(this, names, meterFrame);

                    if (mnForm.ShowDialog() == DialogResult.OK)
                    {
                        // The node text is set first and the caption is copied from it, so the two
                        // always match. The layout is suspended around both changes.
                        treeNode.TreeView.SuspendLayout();
                        meterFrame.treeNode.Text = mnForm.PanelMeterName;
                        meterFrame.Caption = meterFrame.treeNode.Text;
                        treeNode.TreeView.ResumeLayout();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the PlugIns as a child frame of the MainFrame.
        /// </summary>
        internal void removeMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = (sender as ToolStripMenuItem);
                PanelMeterFrame meterFrame = null;

                // A menu item named "Context" carries its frame in Tag. Otherwise the meter that
                // owns the selected node is used.
                if (tsmi.Name.Equals("Context"))
                {
                    meterFrame = tsmi.Tag as PanelMeterFrame;
                }
                else
                {
                    meterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }
                if (meterFrame != null)
                {
                    // The meter is detached from the tree first and then dropped from the child
                    // plug-in list.
                    RemoveDynamicChildPlugIn(meterFrame, treeNode);
                    RemoveChildPlugIn(meterFrame);
                }
            }
        }

        /// <summary>
        /// Opens  print Report windows
        /// </summary>
        private void print_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // The selection moves to the parent node before the meter is looked up, so the
                // tree selection changes as a side effect of printing.
                treeNode.TreeView.SelectedNode = treeNode.TreeView.SelectedNode.Parent;
                PanelMeterFrame pmFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                // The Report is only constructed with the meter frame. Nothing else is done with
                // the instance here.
                Report objReport = new Report(pmFrame, "", true, false);
            }
        }

        /// <summary>
        /// Opens the CommunicationSettingsForm.
        /// </summary>
        internal void comSettingsClick_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                PanelMeterFrame pmFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                CommunicationSettingsForm csForm = new CommunicationSettingsForm(pmFrame.PanelMeter);
                
                csForm.Text = "Communication Settings - " + pmFrame.Caption;
                csForm.ShowDialog();
                // The mode is read back however the dialog closed. UpdateMenuItems then shows or
                // hides the send configuration item to match.
                communicationMode = csForm.communicationMode;
                UpdateMenuItems();
            }
        }

        /// <summary>
        /// Sends a selected configuration file to the meter.
        /// </summary>
        private void menuTsmi_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
                string str = string.Empty;
                string info = string.Empty;
                PanelMeterFrame pmFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);

                // Only the send configuration item is handled here. Any other sender returns
                // without doing anything.
                if (tsmi == _sendConfigurationTsmi)
                {
                    // Looks for a configured product whose Id equals the meter's ProductId. If
                    // none matches, no dialog opens and nothing is sent.
                    for (int i = 0; i < pmFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
                    {
                        if (pmFrame.MainFrame.ConfigurationOptions.Products[i].Id == pmFrame.PanelMeter.ProductId)
                        {
                            OpenFileDialog opDlg = new OpenFileDialog();
                            opDlg.Filter = ConfigViewSPM.Properties.Resources.ConfigurationFileFilter;
                            opDlg.Title = ConfigViewSPM.Properties.Resources.DownloadConfigurationFileCaption;
                            opDlg.Multiselect = false;

                            if (opDlg.ShowDialog() == DialogResult.OK)
                            {
                                string fileName = opDlg.FileName;
                                try
                                {
                                    // The list order is meter, file name, product id.
                                    // backgroundWorker_DoWork reads the items back by index 0, 1
                                    // and 2, so the order must not change.
                                    List<object> arguments = new List<object>();
                                    arguments.Add(pmFrame.PanelMeter);
                                    arguments.Add(fileName);
                                    arguments.Add(pmFrame.PanelMeter.ProductId);
                                    backgroundWorker.WorkerReportsProgress = true;
                                    backgroundWorker.WorkerSupportsCancellation = true;
                                    // When the worker is already running, the click asks it to
                                    // cancel instead of starting a second download.
                                    if (!backgroundWorker.IsBusy)
                                    {
                                        // The worker starts before the modal ShowDialog, which
                                        // blocks this handler until RunWorkerCompleted closes the
                                        // form.
                                        backgroundWorker.RunWorkerAsync(arguments);
                                        // A disposed form cannot be shown again, so a fresh one
                                        // replaces it.
                                        if (_readingMeterForm.IsDisposed)
                                        {
                                            _readingMeterForm = new ReadingMeterForm();
                                        }
                                        _readingMeterForm.Text = "Download";
                                        _readingMeterForm.TextLbl.Text = "Downloading configuration";
                                        // The abort button is hidden, so the download cannot be
                                        // aborted from this form.
                                        _readingMeterForm.btnAbort.Visible = false;
                                        _readingMeterForm.ShowDialog();
                                    }
                                    else
                                    {
                                        backgroundWorker.CancelAsync();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            // Stops after the first product that matches, so at most one file
                            // dialog opens.
                            break;
                        }
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Opens the SettingsForm and redraws the selected PlugIn.
        /// </summary>
        private void settingsTsmi_Click(object sender, EventArgs e)
        {
            SettingsForm sForm = new SettingsForm();
            // The dialog title uses this frame's node text, not the selected meter's name.
            sForm.Text = "Parameter Format - " + base.treeNode.Text;
            if (sForm.ShowDialog() == DialogResult.OK)
            {
                // The plug-in is redrawn only when the dialog returns OK.
                ReDrawSelectedPlugIn();
            }
        }
        #endregion Handlers

        #region ProductInformationHandling

        /// <summary>
        /// Product Name.
        /// </summary>
        internal const string ProductName = "Elite 440";

        /// <summary>
        /// This name is used for the license agent that backgroundWorker_DoWork creates, instead of
        /// BaseProductName.
        /// </summary>
        internal const string ProdName = "ConfigView";

        /// <summary>
        /// Modes of program versions.
        /// </summary>
        public static ProgramVersions ProgramVersion
        {
            // The value is static, so every instance reads the version set by the most recent
            // CheckProgramVersion.
            get { return _programVersion; }
        }

        public string GetProductName()
        {
            return ProductName;
        }

        public Version GetProductVersion()
        {
            // Four positions means the full assembly version.
            return GetProductVersion(4);
        }

        public Version GetProductVersion(int positions)
        {
            // GetType() gives the runtime type, so the version comes from the assembly of the most
            // derived class.
            Version version = Assembly.GetAssembly(GetType()).GetName().Version;
            if (positions > 0 && positions < 4)
            {
                return new Version(version.ToString(positions));
            }
            return version;
        }

        public string GetProgramVersion()
        {
            // CheckProgramVersion sets only the Developer, Demo and EndUser values. EndUserVersion
            // shows no label, and any value without a case maps to the invalid license text.
            switch (_programVersion)
            {
                case ProgramVersions.DemoVersion:
                    return ConfigViewSPM.Properties.Resources.DemoVersion;
                case ProgramVersions.ProductionVersion:
                    return ConfigViewSPM.Properties.Resources.ProductionVersion;
                case ProgramVersions.BranschOfficeVersion:
                    return ConfigViewSPM.Properties.Resources.BranschOfficeVersion;
                case ProgramVersions.DistributorVersion:
                    return ConfigViewSPM.Properties.Resources.DistributorVersion;
                case ProgramVersions.DealerVersion:
                    return ConfigViewSPM.Properties.Resources.DealerVersion;
                case ProgramVersions.EndUserVersion:
                    return string.Empty;
                case ProgramVersions.DeveloperVersion:
                    return ConfigViewSPM.Properties.Resources.DeveloperVersion;
                default:
                    return ConfigViewSPM.Properties.Resources.InvalidLicense;
            }
        }
        #endregion ProductInformationHandling

        #region PersistenceHandling
        public override void WritePersistData(XmlWriter writer)
        {
            // The base data is written first. Then each listbox item is cast to PanelMeterFrame,
            // and the cast throws if any item is another type. Each meter's data is wrapped in its
            // own ConfiguredPlugIn element.
            base.WritePersistData(writer);

            foreach (Object pmFrame in childFramesLB.Items)
            {
                PanelMeterFrame tempPmFrame = (PanelMeterFrame)pmFrame;

                writer.WriteStartElement("ConfiguredPlugIn");
                tempPmFrame.WritePersistData(writer);
                writer.WriteEndElement();
            }
        }
        #endregion PersistenceHandling

        #region FileIO
        /// <summary>
        /// Gets the location of the PlugIn.
        /// </summary>
        internal static string GetPlugInDirectory()
        {
            // Returns an empty string until the constructor has set it from GetPath.
            return _plugInDirectory;
        }

        /// <summary>
        /// Gets the path of the PlugIn dll.
        /// </summary>
        public override string GetPath()
        {
            // Uses the executing assembly, meaning the file this class was loaded from, not the
            // host's entry assembly.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        #endregion FileIO

        #region Methods
        private void MainFrame_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Configuration options of the supported products.
        /// </summary>
        internal ConfigOptionProvider.ConfigOptionProvider ConfigurationOptions
        {
            // Created in the constructor from the configuration file in the plug-in directory.
            // menuTsmi_Click uses it to match the meter's product id.
            get { return this.configOptionProvider; }
        }

        /// <summary>
        /// DesktopAgent used for the license check.
        /// </summary>
        internal ESL.Hawk.DesktopAgent DesktopAgent
        {
            get { return _desktopAgent; }
        }

        /// <summary>
        /// License information of the PlugIn.
        /// </summary>
        internal ESL.Hawk.LicenseInfo LicenseInfo
        {
            get { return _licenseInfo; }
        }

        /// <summary>
        /// The directory from which the PlugIns was loaded.
        /// </summary>
        private static string _plugInDirectory = string.Empty;

        /// <summary>
        /// Checks the program version according to the DesktopAgent license key.
        /// </summary>
        private void CheckProgramVersion()
        {
            // An attached debugger always gives DeveloperVersion. Otherwise DaysLeft greater than
            // zero gives DemoVersion, so 14 days left means demo. Zero or fewer days gives
            // EndUserVersion.
            if (Debugger.IsAttached)
            {
                _programVersion = ProgramVersions.DeveloperVersion;
            }
            else if (_licenseInfo.DaysLeft > 0 && _licenseInfo.DaysLeft != null)
            {
                _programVersion = ProgramVersions.DemoVersion;
            }
            else
            {
                _programVersion = ProgramVersions.EndUserVersion;
            }
        }

        /// <summary>
        /// Holds the program version.
        /// </summary>
        private static ProgramVersions _programVersion = ProgramVersions.DemoVersion;

        /// <summary>
        /// MenuStrip of the PlugIn.
        /// </summary>
        private MenuStrip _menuStrip = null;

        /// <summary>
        /// SaveConfigurationFrame PlugIn.
        /// </summary>
        private SaveConfigurationFrame _saveConfigurationFrame = null;

        /// <summary>
        /// LoadConfigurationFrame PlugIn.
        /// </summary>
        private LoadConfigurationFrame _loadConfigurationFrame = null;

        /// <summary>
        /// SaveBatchFileFrame PlugIn.
        /// </summary>
        private SaveBatchFileFrame _saveBatchFileFrame = null;

        /// <summary>
        /// Communication mode of the meter.
        /// </summary>
        public string communicationMode = "Serial";
        /// <summary>
        /// A single progress form is shared by the send handler and the completion handler. Both
        /// replace it with a new one once it has been disposed.
        /// </summary>
        private ReadingMeterForm _readingMeterForm = new ReadingMeterForm();
        /// <summary>
        /// Holds the last worker result string so the completion handler can show it in an error
        /// box.
        /// </summary>
        private static string _threadOperationResult = string.Empty;
        #endregion

        #region CustomToolStripItems

        /// <summary>
        /// Custom tool strip menu item to open the Save Modified Batch File PlugIn.
        /// </summary>
        private ToolStripMenuItem _saveBatchFileTsmi = null;

        /// <summary>
        /// Custom tool strip menu item to open the Open Configuartion Files.
        /// </summary>
        private ToolStripMenuItem _openConfigurationTsmi = null;

        /// <summary>
        /// Custom tool strip menu item to open the Save Configuartion Files.
        /// </summary>
        private ToolStripMenuItem _saveConfigurationTsmi = null;

        /// <summary>
        /// Custom tool strip menu item to open the Send Configuartion Files.
        /// </summary>
        private ToolStripMenuItem _sendConfigurationTsmi = null;

        /// <summary>
        /// Custom tool strip menu item to add Meter.
        /// </summary>
        private ToolStripMenuItem _addMeterContextTsmi = null;

        /// <summary>
        /// Custom tool strip menu item to add Meter.
        /// </summary>
        private ToolStripMenuItem _addMeterTsmi = null;

        /// <summary>
        /// Custom tool strip menu item to remove Meter.
        /// </summary>
        private ToolStripMenuItem _removeMeterTsmi = null;

        /// <summary>
        /// Custom tool strip separator.
        /// </summary>
        private ToolStripSeparator _meterTss = new ToolStripSeparator();

        /// <summary>
        /// Custom tool strip separator.
        /// </summary>
        private ToolStripSeparator _connectionTss = new ToolStripSeparator();

        /// <summary>
        /// Custom tool strip separator.
        /// </summary>
        private ToolStripSeparator _printTss = new ToolStripSeparator();

        /// <summary>
        /// Custom tool strip separator.
        /// </summary>
        private ToolStripSeparator _helpFirstTss = new ToolStripSeparator();

        /// <summary>
        /// Custom tool strip menu item to change settings.
        /// </summary>
        private ToolStripMenuItem _settingsTsmi = null;

        /// <summary>
        /// Custom tool strip separator.
        /// </summary>
        private ToolStripSeparator _toolsThirdTss = new ToolStripSeparator();

        /// <summary>
        /// Custom tool strip menu item to open the Auto Unit Test form.
        /// </summary>
        private ToolStripMenuItem _autoUnitTestTsmi = null;

        /// <summary>
        /// Assigned in the constructor. InsertMenuItems, InsertToolBarItems and the two Remove
        /// methods all check Success before touching any item.
        /// </summary>
        ESL.Hawk.LicenseInfo _licenseInfo = null;

        ConfigOptionProvider.ConfigOptionProvider configOptionProvider = null;

        /// <summary>
        /// Field initializers cannot use instance members, so BaseProductCode and BaseProductName
        /// are static. The constructor body then narrows the methods this agent uses.
        /// </summary>
        ESL.Hawk.DesktopAgent _desktopAgent = new ESL.Hawk.DesktopAgent(BaseProductCode, BaseProductName, Modes.Developer, string.Empty);


        /// <summary>
        /// Custom tool strip menu item to open the Communication Settings Form.
        /// </summary>
        private ToolStripMenuItem _comSettingsToolStripTsmi = null;

        /// <summary>
        /// Custom tool strip menu item to open the print report.
        /// </summary>
        private ToolStripMenuItem _printToolStripTsmi = null;
        #endregion CustomToolStripItems

        #region IDisposable
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// PictureBox for logo.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// Wired in InitializeComponent to backgroundWorker_DoWork and
        /// backgroundWorker_RunWorkerCompleted.
        /// </summary>
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            resources.ApplyResources(this.childFramesLB, "childFramesLB");
            this.childFramesLB.BackColor = System.Drawing.SystemColors.Window;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ConfigViewSPM.Properties.Resources.Front1;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // MainFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(592, 440);
            this.Name = "MainFrame";
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Panel_Meter;
            this.Load += new System.EventHandler(this.MainFrame_Load);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        /// <summary>
        /// Runs on a worker thread. It builds its own license in locals that hide the _licenseInfo
        /// and _desktopAgent fields, so the frame's license is not used or changed here.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<object> arguments = (List<object>)e.Argument;
            string source = string.Empty;
            string str2 = string.Empty;
            PanelMeter panelMeter = (PanelMeter)arguments[0];
            string fileName = (string)arguments[1];
            string productID = (string)arguments[2];
            // GeneralKey decides which key is sent in the factory path: true sends zero, and false
            // sends the fixed constant.
            bool GeneralKeyConfig = false;
            try
            {
                ESL.Hawk.LicenseInfo _licenseInfo = null;
                ESL.Hawk.DesktopAgent _desktopAgent = new ESL.Hawk.DesktopAgent(BaseProductCode, ProdName, Modes.Developer, string.Empty);
                _desktopAgent.DefaultMethod = Method.Local;
                _desktopAgent.AvailableMethods = Method.Local;
                if (BaseProductCode == EliteProductCode.Factory)
                {
                    _licenseInfo = new ESL.Hawk.LicenseInfo();
                    _licenseInfo.Brand = (Brand)Enum.Parse(typeof(Brand), ConfigurationManager.AppSettings["Brand"]);
                    _licenseInfo.Success = true;
                    _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeFactory] = Convert.ToBoolean(ConfigurationManager.AppSettings["ModeFactory"]);
                    _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeAnsi] = true;
                    _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeS0] = true;
                    _licenseInfo.Features[(int)Elite510SupportedProtocols.ModePulseI] = true;
                    _licenseInfo.Features[(int)Elite510SupportedProtocols.ModePulseII] = true;
                    _licenseInfo.Features[(int)Elite510SupportedProtocols.ModeVirtual] = true;

                    GeneralKeyConfig = Convert.ToBoolean(ConfigurationManager.AppSettings["GeneralKey"]);
                    if (GeneralKeyConfig)
                        e.Result = panelMeter.SendConfiguration(productID, fileName, 0x00000000);
                    else
                        e.Result = panelMeter.SendConfiguration(productID, fileName, 0x6FD6ADEA);
                }
                else
                {
                    // Outside the factory path, the key is the value of the first high key
                    // reference from a fresh Execute.
                    _licenseInfo = _desktopAgent.Execute();
                    if (_licenseInfo.HighKeyReferences.Count > 0)
                    {
                        e.Result = panelMeter.SendConfiguration(productID, fileName, _licenseInfo.HighKeyReferences[0].Value);
                    }
                    else
                    {
                        // With no high key reference, e.Result stays null. The completion handler
                        // then shows nothing more and only closes the progress form.
                        str2 = ConfigViewSPM.Properties.Resources.HiKeyReferencesMissing;
                        System.Windows.Forms.MessageBox.Show(str2, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception exception)
            {
                // Setting Cancel makes e.Cancelled true in the completion handler. That handler
                // never reads Result in that case and shows its generic error instead of this
                // message.
                e.Result = exception.Message;
                e.Cancel = true;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result is read only when the work was not cancelled, because that is the only branch
            // that uses it.
            if (!e.Cancelled)
            {
                _threadOperationResult = (string)e.Result;
                if (e.Result != null)
                {
                    // Pauses the UI thread for 100 ms before comparing the result.
                    System.Threading.Thread.Sleep(100);
                    // Success is an exact string match against the OperationSuccess resource. Any
                    // other string is treated as an error or a cancellation.
                    if (e.Result.ToString() == Properties.Resources.OperationSuccess)
                    {
                        MessageBox.Show(Properties.Resources.ConfigDownloadSuccess,
                                        "Information",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    }
                    else
                    {
                        // If the progress form has already been disposed, the result is treated as
                        // a cancellation: a fresh modal form is shown, then a cancelled message.
                        // Otherwise the result string is shown as an error.
                        if (_readingMeterForm.IsDisposed)
                        {
                            _readingMeterForm = new ReadingMeterForm();
                            _readingMeterForm.Text = "Cancel Download";
                            _readingMeterForm.TextLbl.Text = "Cancelling downloading";
                            _readingMeterForm.ControlBox = false;
                            _readingMeterForm.ShowDialog();
                            MessageBox.Show("Download cancelled",
                                            "Information",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(_threadOperationResult, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.VariantMismatch + " or meter not connected. Check communication port settings or power supply",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            // Closing the progress form ends the modal ShowDialog in menuTsmi_Click, which returns
            // control to that handler.
            if (!_readingMeterForm.IsDisposed)
                _readingMeterForm.Close();
        }

        /// <summary>
        /// Opens the Auto Unit Test form.
        /// </summary>
        private void autoUnitTestTsmi_Click(object sender, EventArgs e)
        {
            // The batch execution form is modal, so the main window waits until it closes.
            ConfigAutoUnitTest.FrmUnitTesting autoUnitTestFrm = new ConfigAutoUnitTest.FrmUnitTesting();
            autoUnitTestFrm.Text = "Batch Execution";
            autoUnitTestFrm.ShowDialog();
        }
    }
}
