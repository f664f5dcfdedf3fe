/*
 * Handles the main frame's menu commands for a meter product. InsertMenuItems and RemoveMenuItems
 * add and remove the save-batch and print entries on the Archive menu, and InsertMenuItems also
 * records the product key of the selected tree node in GlobalDataInfo.ProductInfoKey. The load,
 * add and field-mode handlers each place a fresh GlobalData in GlobalDataInfo.gGlobalData, show a
 * dialog, then build a PanelMeterFrame and attach it under the plug-in's tree node; loads then
 * fill its sub-frames from the GlobalDataInfo.GlobalDataDic entry under that key. Printing does
 * the reverse: it saves every sub-frame back into the entry, then writes a PDF report to the
 * user's Documents folder. Once a meter is built, the load, add and configuration-mode context
 * items are disabled; the add and field-mode handlers enable them again when they fail.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using System.Collections.Generic;
using ObteVan;
using System.IO;
using LibertyMeters.Common;
using LibertyMeters.DataOperation;
using System.Linq;
using System.Threading;
using LibertyMeters.Forms;
using LibertyMeters.Frames;
using iTextSharp.text;
using System.Drawing.Drawing2D;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Shapes.Charts;
using iTextSharp.text.pdf;
using System.Drawing;
using System.Xml.Serialization;

namespace LibertyMeters
{
    public partial class MainFrame : BaseListboxFrame
    {

        #region overridden base  class virtual methods

        /// <summary>
        /// Validates the configured data of all frames and stores it into the global data of the product.
        /// </summary>
        /// <param name="panelMeterFrame">Meter Frame object.</param>
        /// <param name="key">Dictionary key of the product.</param>
        /// <returns>true if all frames were saved successfully.</returns>
        private bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame, string key)
        {
            // Reads the product's stored entry for the given key. IsPrint copies PrintOperation,
            // which PrintClick_Click sets to true just before calling this method and resets in
            // its finally block, so the flag is true only during a print.
            GlobalData mAppData = GlobalDataInfo.GlobalDataDic[key];
            mAppData.IsPrint = PrintOperation;

            // Configuration mode saves the full set of credit sub-frames, while field mode (the
            // else branch) saves only billing dates and DipSip. Each SaveConfig gets the
            // activation time and issuer id from the same entry. Because the method returns at the
            // first false, a failing frame stops the chain and the frames after it are not saved.
            if (!mAppData.blnSwitchToFieldMode)
            {
                if (!panelMeterFrame._CreditFrame._ConfigurationNameFrame.SaveConfig(mAppData.ConfigurationNameConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._EnergyDefintionFrame.SaveConfig(mAppData.EnergyChannelConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._MetroLEDFrame.SaveConfig(mAppData.MetrLEDConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._LoadSurveyFrame.SaveConfig(mAppData.LoadSurveyConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._EventsFrame.SaveConfig(mAppData.EventConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                // The PTime frame writes to two targets, PTimeConfig and ThresholdConfig, unlike
                // the other frames, which each write to one.
                if (!panelMeterFrame._CreditFrame._PTimeFrame.SaveConfig(mAppData.PTimeConfig, mAppData.ThresholdConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._DisplayFrame.SaveConfig(mAppData.DisplayConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._SwitchOperationFrame.SaveConfig(mAppData.SwitchControlConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._AlarmsFrame.SaveConfig(mAppData.AlarmConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._TokenEntryFrame.SaveConfig(mAppData.TokenConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._ABCCodeFrame.SaveConfig(mAppData.ABCCodeGenerationConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                // The default-index frame, and the prepay frame below, are saved only when the
                // entry has a prepayFilename. When it is null they are skipped and cannot make
                // validation fail.
                if (mAppData.prepayFilename != null && !panelMeterFrame._CreditFrame._DefaultIndexFrame.SaveConfig(mAppData.DefaultTarIndexConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._TestModeValidityFrame.SaveConfig(mAppData.TestModeConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (mAppData.prepayFilename != null && !panelMeterFrame._GeneralFrame._PrepayFrame.SaveConfig(mAppData.PrepayConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
            }
            else
            {
                // Field-mode counterpart, matching the two configs that LoadFieldConfigurationData
                // loads back into the same sub-frames.
                if (!panelMeterFrame._CreditFrame._BillingDates.SaveConfig(mAppData.BillingDatesConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
                if (!panelMeterFrame._CreditFrame._DipSip.SaveConfig(mAppData.DipSipConfig, mAppData.ActivationTime, mAppData.IssuerId))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// This method is called by MC core to remove the menu items that this plug-in incorporated into the MC menu.
        /// </summary>
        /// <param name="menuStrip">The menu strip of the MC.</param>
        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            // Finds the Archive menu by its item name. The cast assumes that item exists and is a
            // ToolStripMenuItem. The two items removed here are the ones InsertMenuItems adds.
            ToolStripMenuItem archiveToolStripMenu = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];

            archiveToolStripMenu.DropDownItems.Remove(_saveBatchFileTsmi);
            archiveToolStripMenu.DropDownItems.Remove(_PrintConfigTsmi); 
        }
        /// <summary>
        /// This method is called by MC core to get the items that this plug-in wishes to incorporate into the MC menu.
        /// </summary>
        /// <param name="menuStrip">The menu strip of the MC.</param>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            // Keeps the host's menu strip so other members of the class can reach it later.
            _menuStrip = menuStrip;
            int idx = 0;
            ToolStripMenuItem archiveToolStripMenu = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            
            // Records the selected node's product key globally. LoadConfigurationData,
            // LoadFieldConfigurationData and PrintClick_Click all read their dictionary entry
            // through this key.
            GlobalDataInfo.ProductInfoKey = CommonFunctions.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);

            PanelMeterFrame panelFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);

            // The items are added only when a node below the root level is selected. idx places
            // save-batch at position 0 and print at position 1, so both appear at the top of the
            // Archive menu in that order.
            if (treeNode.TreeView.SelectedNode.Level > 0)
            {
                archiveToolStripMenu.DropDownItems.Insert(idx++, _saveBatchFileTsmi);
                archiveToolStripMenu.DropDownItems.Insert(idx++, _PrintConfigTsmi);
            }            
        }

        /// <summary>
        /// This method is for Load Meter Operation.
        /// </summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">Event Arguments.</param>
        private void loadMeter_Click(object sender, EventArgs e)
        {
            // Starts every load with a new data filter and clears UpdatedOnLoad before any file is
            // chosen.
            ObjDataFilter = new DataFilter();

            GlobalDataInfo.UpdatedOnLoad = false;
            if (sender is ToolStripMenuItem)
            {
                FrmProgress th = null;
                try
                {
                    // Clears the current frame reference so that no meter frame is set until this
                    // load builds one.
                    panelMeterFrame = null;

                    // The plug-in comes from the menu item's Tag; its Caption is matched against
                    // the root tree nodes and its treeNode receives the new frame.
                    CeweMCPlugIn plugin = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;
                    List<string> ExistingMeterList = new List<string>();
                    foreach (TreeNode nodes in treeNode.TreeView.Nodes)
                    {
                        if (nodes.Text == plugin.Caption)
                        {
                            foreach (TreeNode Meter in nodes.Nodes)
                            {
                                ExistingMeterList.Add(Meter.Text);
                            }
                        }
                    }

                    GlobalData mAppData = new GlobalData();
                    // Two entry paths. When FISPATLaunchCorrectly is true and the product name is
                    // "Liberty 150", the tariff file name comes from the launch arguments, and the
                    // user is asked for one only if it is empty. Otherwise the user always picks
                    // the file. If the launch flag is true but the product name differs, the
                    // handler does nothing.
                    if (SetArguments.FISPATLaunchCorrectly)
                    {
                        if (SetArguments.FPATProductName == "Liberty 150")
                        {
                            mAppData.IsOperationTypeLoad = true;
                            GlobalDataInfo.gGlobalData = mAppData;
                            if (String.IsNullOrEmpty(SetArguments.FPATLoadTariffFileName))
                            {
                                OpenFileDialog openFileDialog = new OpenFileDialog();
                                openFileDialog.Filter = "Tariff files (*.xml)|*.xml";
                                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    SetArguments.FPATLoadTariffFileName = openFileDialog.FileName;
                                }
                                openFileDialog.Dispose();
                            }
                            // When the plug-in node has no children yet, every dictionary entry
                            // whose key contains the node text is removed, so entries left from an
                            // earlier meter are cleared. The matches are first copied with
                            // ToDictionary, because removing entries while enumerating the
                            // dictionary itself would throw InvalidOperationException.
                            if (treeNode.FirstNode == null)
                            {
                                foreach (var keypair in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                                {
                                    GlobalDataInfo.GlobalDataDic.Remove(keypair.Key);
                                }
                            }
                            AddMeterForm frm = new AddMeterForm(this.treeNode);
                            mAppData.LoadTariffFileName = SetArguments.FPATLoadTariffFileName;
                            // Three outcomes. OK builds the frame behind a progress window and
                            // disables the context items. If the dialog is not accepted but the
                            // save tariff name argument is "PP", the frame is still built and
                            // loaded, with no progress window and the menu items left as they are.
                            // Otherwise the handler returns.
                            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {

                                Issave = false;
                                // The progress window shows while the meter frame is built; it is
                                // closed as soon as the frame is built and the tree expanded.
                                th = ShowWaitWindow(new FrmProgress(Issave));
                                panelMeterFrame = new PanelMeterFrame(this);
                                AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                                LoadConfigurationData(panelMeterFrame);
                                _loadMeterContextTsmi.Enabled = false;
                                _addMeterContextTsmi.Enabled = false;
                                _ConfigurationModeContextTsmi.Enabled = false;
                                plugin.treeNode.ExpandAll();
                                th.Close();
                            }
                            else if (SetArguments.FPATSaveTariffFileName == "PP")
                            {
                                panelMeterFrame = new PanelMeterFrame(this);
                                AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                                LoadConfigurationData(panelMeterFrame);
                            }
                            else
                                return;
                            // Runs after either build path, so both frames get the host's status
                            // panel.
                            panelMeterFrame.StatusPanel = StatusPanel;
                        }
                    }
                    else
                    {
                        // Plain launch: the user picks the tariff XML. If the file dialog is
                        // cancelled, nothing is created.
                        OpenFileDialog openFileDialog = new OpenFileDialog();

                        openFileDialog.Filter = "Tariff files (*.xml)|*.xml";
                        if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (treeNode.FirstNode == null)
                            {
                                foreach (var keypair in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                                {
                                    GlobalDataInfo.GlobalDataDic.Remove(keypair.Key);
                                }
                            }

                            // The load flag and the chosen file name are stored on the new
                            // GlobalData, which is also published as gGlobalData before the
                            // add-meter dialog is shown.
                            mAppData.IsOperationTypeLoad = true;
                            GlobalDataInfo.gGlobalData = mAppData;
                            AddMeterForm frm = new AddMeterForm(this.treeNode);
                            mAppData.LoadTariffFileName = openFileDialog.FileName;
                            // Unlike the argument-driven path, this path has no "PP" fallback: if
                            // the add-meter dialog is not accepted, the handler returns without
                            // building a frame.
                            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                Issave = false;
                                th = ShowWaitWindow(new FrmProgress(Issave));
                                panelMeterFrame = new PanelMeterFrame(this);
                                AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                                LoadConfigurationData(panelMeterFrame);
                                _loadMeterContextTsmi.Enabled = false;
                                _addMeterContextTsmi.Enabled = false;
                                _ConfigurationModeContextTsmi.Enabled = false;
                                plugin.treeNode.ExpandAll();
                                th.Close();
                            }
                            else
                                return;
                            panelMeterFrame.StatusPanel = StatusPanel;
                        }
                        openFileDialog.Dispose();
                    }
                }
                catch (Exception Ex)
                {
                    // Closes the progress window if it was shown, so a failed load does not leave
                    // it open; any exception is reported as a bad load-file format.
                    if (th != null)
                        th.Close();
                    // Every exception from the load is reported as an incorrect load-file format,
                    // whatever its real cause.
                    MessageBox.Show(LibertyMeters.Properties.Resources.IncorrectLoadFileFrmt.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Load config Method
        /// </summary>
        /// <param name="panelMeterFrame"></param>
        private void LoadConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            // When the save tariff name argument is "PP", the credit sub-frames are skipped and
            // only the prepay frame is loaded.
            if (SetArguments.FPATSaveTariffFileName != "PP")
            {
                GlobalData mAppData = GlobalDataInfo.gGlobalData;

                // The value read from gGlobalData is replaced at once, so the sub-frames are
                // filled from the dictionary entry under ProductInfoKey, not from the GlobalData
                // the handler just created.
                mAppData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                panelMeterFrame._CreditFrame._ConfigurationNameFrame.LoadConfig(mAppData.ConfigurationNameConfig);
                panelMeterFrame._CreditFrame._EnergyDefintionFrame.LoadConfig(mAppData.EnergyChannelConfig);
                panelMeterFrame._CreditFrame._MetroLEDFrame.LoadConfig(mAppData.MetrLEDConfig);
                panelMeterFrame._CreditFrame._LoadSurveyFrame.LoadConfig(mAppData.LoadSurveyConfig);
                panelMeterFrame._CreditFrame._EventsFrame.LoadConfig(mAppData.EventConfig);
                panelMeterFrame._CreditFrame._PTimeFrame.LoadConfig(mAppData.PTimeConfig, mAppData.ThresholdConfig);
                panelMeterFrame._CreditFrame._DisplayFrame.LoadConfig(mAppData.DisplayConfig);
                panelMeterFrame._CreditFrame._AlarmsFrame.LoadConfig(mAppData.AlarmConfig);
                panelMeterFrame._CreditFrame._SwitchOperationFrame.LoadConfig(mAppData.SwitchControlConfig);
                panelMeterFrame._CreditFrame._TokenEntryFrame.LoadConfig(mAppData.TokenConfig);
                // The default-index frame can be null, so it is loaded only when present, while
                // the other credit sub-frames are used without a check.
                if (panelMeterFrame._CreditFrame._DefaultIndexFrame != null)
                    panelMeterFrame._CreditFrame._DefaultIndexFrame.LoadConfig(mAppData.DefaultTarIndexConfig);
                panelMeterFrame._CreditFrame._ABCCodeFrame.LoadConfig(mAppData.ABCCodeGenerationConfig);
                panelMeterFrame._CreditFrame._TestModeValidityFrame.LoadConfig(mAppData.TestModeConfig);
            }
            // The general frame may be absent. Its prepay frame's LoadConfig takes no argument, so
            // that frame reads its data on its own.
            if (panelMeterFrame._GeneralFrame != null)
            {
                panelMeterFrame._GeneralFrame._PrepayFrame.LoadConfig();
            }
        }
        /// <summary>
        /// Field-mode loader: it fills only the DipSip and billing-dates sub-frames from the entry
        /// under ProductInfoKey, the same two configs that ValidateConfiguredData saves in field
        /// mode.
        /// </summary>
        private void LoadFieldConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            GlobalData mAppData = GlobalDataInfo.gGlobalData;

            mAppData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            panelMeterFrame._CreditFrame._DipSip.LoadConfig(mAppData.DipSipConfig);
            panelMeterFrame._CreditFrame._BillingDates.LoadConfig(mAppData.BillingDatesConfig);
        }

        /// <summary>
        /// This method is for Add Meter Operation.
        /// </summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">Event Arguments.</param>
        private void addMeter_Click(object sender, EventArgs e)
        {
            // Creates a meter with a new configuration instead of loading a tariff file, so
            // LoadConfigurationData is not called and the frame starts from whatever the dialog
            // put into the product's data.
            if (sender is ToolStripMenuItem)
            {
                FrmProgress th = null;

                try
                {
                    CeweMCPlugIn plugin = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;
                    List<string> ExistingMeterList = new List<string>();
                    foreach (TreeNode nodes in treeNode.TreeView.Nodes)
                    {
                        if (nodes.Text == plugin.Caption)
                        {
                            foreach (TreeNode Meter in nodes.Nodes)
                            {
                                ExistingMeterList.Add(Meter.Text);
                            }
                        }
                    }
                    GlobalData mAppData = new GlobalData();

                    // Same cleanup as in loadMeter_Click: when the plug-in node has no children,
                    // entries whose key contains its text are removed through a copied snapshot.
                    if (treeNode.FirstNode == null)
                    {
                        foreach (var keypair in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                        {
                            GlobalDataInfo.GlobalDataDic.Remove(keypair.Key);
                        }
                    }

                    // Marks the new GlobalData as an add operation and publishes it as gGlobalData
                    // before the dialog opens. This dialog also receives showProgressDelegate,
                    // which the load path does not pass.
                    mAppData.IsOperationTypeAdd = true;
                    GlobalDataInfo.gGlobalData = mAppData;
                    AddMeterForm frm = new AddMeterForm(this.treeNode, showProgressDelegate);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Issave = false;

                        th = ShowWaitWindow(new FrmProgress(Issave));
                        // The add item is disabled before the frame is built, and all three
                        // context items are disabled once the tree is expanded, so a second meter
                        // cannot be started under the same node.
                        _addMeterContextTsmi.Enabled = false;
                        panelMeterFrame = new PanelMeterFrame(this);
                        AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);

                        plugin.treeNode.ExpandAll();
                        th.Close();
                        _loadMeterContextTsmi.Enabled = false;
                        _addMeterContextTsmi.Enabled = false;
                        _ConfigurationModeContextTsmi.Enabled = false;
                    }
                }
                catch (Exception Ex)
                {
                    // On failure the message is shown, the three context items are enabled again
                    // so the user can retry, and the progress window is closed if it was opened.
                    MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _loadMeterContextTsmi.Enabled = true;
                    _addMeterContextTsmi.Enabled = true;
                    _ConfigurationModeContextTsmi.Enabled = true;
                    if (th != null)
                        th.Close();
                }
            }
        }


        /// <summary>
        /// Field-mode counterpart of addMeter_Click. It uses the field-mode dialog and shows no
        /// progress window, so th stays null and the catch block never has one to close.
        /// </summary>
        private void FieldMode_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                FrmProgress th = null;

                try
                {
                    CeweMCPlugIn plugin = (sender as ToolStripMenuItem).Tag as CeweMCPlugIn;
                    List<string> ExistingMeterList = new List<string>();
                    foreach (TreeNode nodes in treeNode.TreeView.Nodes)
                    {
                        if (nodes.Text == plugin.Caption)
                        {
                            foreach (TreeNode Meter in nodes.Nodes)
                            {
                                ExistingMeterList.Add(Meter.Text);
                            }
                        }
                    }
                    GlobalData mAppData = new GlobalData();

                    if (treeNode.FirstNode == null)
                    {
                        foreach (var keypair in GlobalDataInfo.GlobalDataDic.Where(d => d.Key.Contains(treeNode.Text)).ToDictionary(d => d.Key, d => d.Value))
                        {
                            GlobalDataInfo.GlobalDataDic.Remove(keypair.Key);
                        }
                    }

                    // This handler sets only IsOperationTypeAdd. IsOperationTypeLoad, tested
                    // below, is therefore true only if it is set on this GlobalData after this
                    // point, for example while the dialog is open.
                    mAppData.IsOperationTypeAdd = true;
                    GlobalDataInfo.gGlobalData = mAppData;
                    FrmFieldMode frm = new FrmFieldMode(this.treeNode);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        Issave = false;

                        panelMeterFrame = new PanelMeterFrame(this);
                        AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);

                        plugin.treeNode.ExpandAll();

                        // Only the field-mode sub-frames are filled here, through
                        // LoadFieldConfigurationData, instead of the full LoadConfigurationData.
                        if (mAppData.IsOperationTypeLoad)
                        {
                            LoadFieldConfigurationData(panelMeterFrame);

                        }
                    }
                    else
                        return;
                    _loadMeterContextTsmi.Enabled = false;
                    _addMeterContextTsmi.Enabled = false;
                    _ConfigurationModeContextTsmi.Enabled = false;
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _loadMeterContextTsmi.Enabled = true;
                    _addMeterContextTsmi.Enabled = true;
                    _ConfigurationModeContextTsmi.Enabled = true;
                    if (th != null)
                        th.Close();
                }
            }
        }

        /// <summary>
        /// Shows the progress window on the UI thread, drawn at once, while the caller works;
        /// the caller closes it when the work is done.
        /// </summary>
        private FrmProgress ShowWaitWindow(FrmProgress f)
        {
            f.Show();
            // DoEvents processes pending window messages so the progress form is painted before
            // the caller starts blocking work on the same UI thread.
            Application.DoEvents();
            return f;
        }
        /// <summary>
        /// This method is for Rename the Meter Name.
        /// </summary>
        /// <param name="panelMeterFrame">Meter Frame object.</param>
        private void NameMeter(PanelMeterFrame panelMeterFrame)
        {
        }

        internal void renameMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem EvntMenu = sender as ToolStripMenuItem;
                PanelMeterFrame panel = null;
                // A menu item named "Rename" carries its meter frame in Tag. Any other menu item
                // falls back to the frame that owns the selected tree node.
                if (EvntMenu.Name.Equals("Rename"))
                {
                    panel = EvntMenu.Tag as PanelMeterFrame;
                }
                else
                {
                    panel = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }
                if (panel != null)
                {
                    List<string> MeterList = new List<string>();
                    foreach (TreeNode nodes in treeNode.TreeView.Nodes)
                    {
                        if (nodes.Text == "Panel Meters")
                        {
                            foreach (TreeNode Meter in nodes.Nodes)
                            {
                                MeterList.Add(Meter.Text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns PanelMeterFrame object for the corresponding frame.
        /// </summary>
        /// <param name="treeNode">Sets treeNode.</param>
        /// <returns></returns>
        internal static PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
            // Walks up the tree recursively and returns the Tag of the first node, starting with
            // the given one, whose Tag is a PanelMeterFrame. It returns null when the node is null
            // or the root is passed without a match. Example: a sub-frame node at level 2 whose
            // level-1 parent holds the frame returns the parent's frame.
            return (treeNode != null ? treeNode.Tag is PanelMeterFrame ? (PanelMeterFrame)treeNode.Tag : GetMeterFrame(treeNode.Parent) : null);
        }
        #endregion

        /// <summary>
        /// This method is for changing child panel, when selected child is changed.
        /// </summary>
        /// <param name="sender">the object which raised the event</param>
        /// <param name="e">Event Arguments.</param>
        private void childFramesLB_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets the basic menu item properties.
        /// </summary>
        private void CreateToolBarItems()
        {
        }

        /// <summary>
        /// This method is implemented for incoporting tool bar items.
        /// </summary>
        /// <param name="toolStrip">The tool strip of the MC.</param>
        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
            // Clears every host toolbar item and adds none, so the toolbar is empty while this
            // frame is active.
            toolStrip.Items.Clear();
        }

        /// <summary>
        /// Event to be triggered when pdf button is clicked
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">Event Arguments</param>
        private void PrintClick_Click(object sender, EventArgs e)
        {
            FrmProgress th = null;
            try
            {
                // The progress window shows before the sender check, so it is closed on every
                // path, including when the sender is not a menu item.
                th = ShowWaitWindow(new FrmProgress(1));
                if (sender is ToolStripMenuItem)
                {
                    string dictionaryKey = CommonFunctions.GetProductDictationaryKey(treeNode.TreeView.SelectedNode);

                    panelMeterFrame = MainFrame.GetMeterFrame(treeNode.TreeView.SelectedNode);

                    // Set before validation so ValidateConfiguredData copies true into IsPrint.
                    // The finally block resets it on every path, including after exceptions.
                    PrintOperation = true;

                    // The PDF is written only if every sub-frame saved; if any SaveConfig fails,
                    // no report is produced and no message is shown here.
                    if (ValidateConfiguredData(panelMeterFrame, dictionaryKey))
                    {
                        LibertyMeters.PrintConfiguration.PrintWrapper wrapper = new LibertyMeters.PrintConfiguration.PrintWrapper();

                        GlobalData mAppData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

                        int ReturnCode = 0;

                        // Reports go to Documents\ConfigViewPDF under the user profile, and the
                        // folder is created if missing. In configuration mode the file name is the
                        // configuration name plus ".PDF"; for example, the name A1 gives
                        // ...\ConfigViewPDF\A1.PDF. Field mode always writes field.PDF.
                        string dirPath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ConfigViewPDF");


                        if (!Directory.Exists(dirPath))
                        {
                            Directory.CreateDirectory(dirPath);
                        }

                        if (mAppData.blnSwitchToFieldMode)
                            ReturnCode = wrapper.SavePDFReportFile(Path.Combine(dirPath, "field.PDF"), true);
                        else
                        {
                            ReturnCode = wrapper.SavePDFReportFile(Path.Combine(dirPath, mAppData.ConfigurationNameConfig.configname + ".PDF"), true);
                            // DisplayImagesInPDF receives the same path without the ".PDF"
                            // extension and runs only in configuration mode.
                            DisplayImagesInPDF(Path.Combine(dirPath, mAppData.ConfigurationNameConfig.configname));
                        }

                        // A return code of 0 shows nothing, 99 shows the PDFOpen information
                        // message, and any other value shows the PDFerror message.
                        if (ReturnCode == 99)
                        {
                            MessageBox.Show(LibertyMeters.Properties.Resources.PDFOpen.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (ReturnCode != 0)
                        {
                            MessageBox.Show(LibertyMeters.Properties.Resources.PDFerror.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                }
                th.Close();
            }
            catch (Exception ex)
            {
                // Any exception while printing is reported with the generic PDF error message
                // after the progress window is closed.
                th.Close();
                MessageBox.Show(LibertyMeters.Properties.Resources.PDFerror.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                PrintOperation = false;
            }

        }

        /// <summary>
        /// Stamps "i of n" page labels onto a PDF. The whole input is read into memory first, so
        /// fileIn is not held open and fileOut may be the same path.
        /// </summary>
        private void AddPageNumber(string fileIn, string fileOut)
        {
            byte[] bytes = File.ReadAllBytes(fileIn);
            // Labels use 7-point black Arial.
            iTextSharp.text.Font MyFont = FontFactory.GetFont("Arial", 7, iTextSharp.text.BaseColor.Black);
            using (MemoryStream ms = new MemoryStream())
            {
                PdfReader reader = new PdfReader(bytes);
                using (PdfStamper stamper = new PdfStamper(reader, ms))
                {
                    int pagecount = reader.NumberOfPages;
                    // iText numbers pages from 1, so the loop runs 1 through pagecount. For a
                    // 3-page file the labels are "1 of 3", "2 of 3" and "3 of 3".
                    for (int i = 1; i <= pagecount; i++)
                    {
                        // Each label is right-aligned with its right edge at x = 568 and baseline
                        // at y = 15 points, which puts it in the bottom-right corner. It is drawn
                        // into the under-content layer, beneath the page's existing content.
                        ColumnText.ShowTextAligned(stamper.GetUnderContent(i), Element.ALIGN_RIGHT, new Phrase(i.ToString() + " of " + pagecount.ToString(), MyFont), 568f, 15f, 0);
                    }
                }
                // ToArray is called after the using block has disposed the stamper, which finishes
                // writing the PDF into the stream; MemoryStream.ToArray still works after the
                // stream is closed.
                bytes = ms.ToArray();
            }
            File.WriteAllBytes(fileOut, bytes);
        }
    }
}
