/*
 * Hosts a tree-bound plug-in frame where a user adds one IHD configuration or loads it from a
 * tariff file, then edits it and saves or prints it. The context-menu items built in
 * CreateMenuItems carry this frame in their Tag. Their handlers create a PanelMeterFrame, attach
 * it under the plug-in's tree node, and share the configuration through GlobalData.IHDConfig and
 * its flags. Saving first runs ValidateConfiguredData, then writes a COUNT-prefixed text file and
 * passes it to CommonLibrary for a CRC. Loading checks that CRC before AddIHDForm opens, and the
 * enabled state of the add item marks whether a configuration is already attached.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using JalnoDor;
using MultiUtilityPipit.Common;
using System.IO;
using System.Reflection;
using Spark.Extensions;
using MultiUtilityPipit.Forms;
using MultiUtilityPipit.DataOperation;
using static MultiUtilityPipit.DataOperation.GBSMMasterData;
using MultiUtilityPipit.Frames;

namespace MultiUtilityPipit
{
    /// <summary>
    /// Listbox-based frame whose child list holds PanelMeterFrame objects; WritePersistData
    /// persists them one by one.
    /// </summary>
    public class MainFrame : BaseListboxFrame
    {
        #region "data memebers"

        /// <summary>
        /// Recreated at the start of each save and load click, just before filetypelist is refilled
        /// from its supported product list.
        /// </summary>
        DataFilter ObjDataFilter = null;        

        MenuStrip _menuStrip;

        private System.Windows.Forms.ToolStripMenuItem _saveBatchFileTsmi;       

        ToolStripMenuItem _PrintConfigTsmi;

        /// <summary>
        /// Frame most recently created by the add or load handler; PrintClick_Click validates this
        /// one rather than the frame found from the selected node.
        /// </summary>
        PanelMeterFrame panelMeterFrame;

        /// <summary>
        /// Enabled means no IHD is attached yet. The add and load handlers disable it after
        /// creating a frame, removeMeter_Click re-enables it, and loadMeter_Click refuses to run
        /// while it is disabled.
        /// </summary>
        private ToolStripMenuItem _addMeterContextTsmi;
        private ToolStripMenuItem _loadMeterContextTsmi;

        /// <summary>
        /// Products with their file types; the save and load dialogs take the extension from the
        /// entry whose ProductName matches, and First throws if none matches.
        /// </summary>
        List<ProductMst> filetypelist;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;

        #endregion


        public MainFrame()
        {

            Caption = "GBSM Devices";
            
            InitializeComponent();

            CreateMenuItems();
            CreateToolBarItems();
            
            // Only en-GB is offered: the inherited list is emptied before the single culture is
            // added.
            SupportedLanguages.Clear();

            SupportedLanguages.Add(new CultureInfo("en-GB"));

        }

        public void CreateMenuItems()
        {
            // add meter
            _addMeterContextTsmi = new System.Windows.Forms.ToolStripMenuItem("Add IHD...", null, addMeter_Click);
            _addMeterContextTsmi.Enabled = true;
            // Tag holds this frame so addMeter_Click and loadMeter_Click can read it back as the
            // CeweMCPlugIn whose Caption and treeNode they use.
            _addMeterContextTsmi.Tag = this;
            ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

            _loadMeterContextTsmi = new System.Windows.Forms.ToolStripMenuItem("Load configuration...", null, loadMeter_Click);
            _loadMeterContextTsmi.Enabled = true;
            _loadMeterContextTsmi.Tag = this;
            ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);

            // Save and print are not put into the context menu; InsertMenuItems places them in the
            // archive menu and RemoveMenuItems takes them out again.
            _saveBatchFileTsmi = new System.Windows.Forms.ToolStripMenuItem("Save configuration..", null, menuTsmi_Click);
            _saveBatchFileTsmi.Tag = this;

            _PrintConfigTsmi = new System.Windows.Forms.ToolStripMenuItem("Print configuration..", null, this.PrintClick_Click);
            _PrintConfigTsmi.Tag = this;
        }
        
        /// <summary>
        /// Finds the frame to remove from the clicked item itself when its Name is Context and its
        /// Tag holds the frame, or otherwise by walking up from the selected tree node. It then
        /// re-enables add and load, clears the load flag, and detaches the frame from both the tree
        /// and the child list.
        /// </summary>
        internal void removeMeter_Click(object sender, EventArgs e)
        {
            if(sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;

                PanelMeterFrame panelMeterFrame = null;
                if (item.Name.Equals("Context"))
                {
                    panelMeterFrame = item.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }

                if (panelMeterFrame != null)
                {
                    _addMeterContextTsmi.Enabled = true;
                    _loadMeterContextTsmi.Enabled = true;
                    GlobalData.IsOperationTypeLoad = false;
                    RemoveDynamicChildPlugIn(panelMeterFrame,treeNode);
                    RemoveChildPlugIn(panelMeterFrame);
                }
            }
        }

        /// <summary>
        /// Save handler: validates the frame above the selected node, asks for a file name with the
        /// product's extension, and writes it with SaveConfigurationFile. A CRC is appended only
        /// when that call returns 0. Any exception, including no matching product, is logged rather
        /// than shown.
        /// </summary>
        private void menuTsmi_Click(object sender, EventArgs e)
        {
            ObjDataFilter = new DataFilter();
            filetypelist = new List<ProductMst>(ObjDataFilter.GetGBSMProductListSupported());

            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem menuTsmi = sender as ToolStripMenuItem;
                    PanelMeterFrame meterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);

                    // The sender must be the save item itself; SaveAllConfig relies on this by
                    // passing _saveBatchFileTsmi as sender.
                    if ((menuTsmi == _saveBatchFileTsmi) && ValidateConfiguredData(meterFrame))
                    {
                        SaveStatusForm ssf = new SaveStatusForm();
                        ssf.SetConfigurationObject(GlobalData.IHDConfig);

                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "Tariff files (*." + filetypelist.First(p => p.ProductName == GlobalData.selectedproductname).FileType + ")|*." + filetypelist.First(p => p.ProductName == GlobalData.selectedproductname).FileType ?? "";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            if (SaveConfigurationFile(saveFileDialog.FileName) == 0)
                            {
                                CommonLibrary.AppendCRCToFile(saveFileDialog.FileName);
                                MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Tariff file not saved,Reconfigure", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "menuTsmi_Click :" + ex.Message);
            }
        }
        
        /// <summary>
        /// Writes one line per configured value of GlobalData.IHDConfig, preceded by a COUNT line.
        /// Example: with currency configured there are four value lines, so the file is COUNT=4
        /// followed by CFGID, SUPPLIER, PHNO and CURRENCY. Without currency it is COUNT=3 and three
        /// lines, and with no config only COUNT=0. Returns 0 on success and 1 after logging any
        /// exception.
        /// </summary>
        public int SaveConfigurationFile(string AFileName)
        {
            int result = 0;
            
            try
            {
                List<string> configinfolines = new List<string>();

                int number_of_configinfolines = 3;
                
                if (GlobalData.IHDConfig != null)
                {
                    configinfolines.Add(string.Format("CFGID:AT$CFGID={0}", GlobalData.IHDConfig.ConfigurationID));
                }

                if (GlobalData.IHDConfig != null)
                {
                    configinfolines.Add(string.Format("SUPPLIER:AT$SUPPLIER={0}", (int)GlobalData.IHDConfig.SupplierCode));
                }

                if (GlobalData.IHDConfig != null)
                {
                    configinfolines.Add(string.Format("PHNO:AT$PHNO={0}", GlobalData.IHDConfig.SuppliePhoneNo));
                }

                if (GlobalData.IHDConfig != null && GlobalData.IHDConfig.IsCurrencyConfigured)
                { 
                    configinfolines.Add(string.Format("CURRENCY:AT$CURR={0}",(int)GlobalData.IHDConfig.CurrencyCode));
                }

                // The count is taken after the value lines are built and is inserted at position
                // 0, so it never counts itself.
                number_of_configinfolines = configinfolines.Count;
                configinfolines.Insert(0, string.Format("COUNT={0}", number_of_configinfolines));
                // WriteAllLines replaces any existing file at that path.
                File.WriteAllLines(AFileName, configinfolines.ToArray());
                
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + ex.Message);

                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Passes GlobalData.IHDConfig to the information frame's SaveConfig and returns what it
        /// returns; save and print go ahead only when this is true.
        /// </summary>
        private bool ValidateConfiguredData(PanelMeterFrame  panelMeterFrame)
        {
            bool result = true;

            if (!(result &= panelMeterFrame._IHDConfigFrame._IHDInformationFrame.SaveConfig(GlobalData.IHDConfig)))
                return false;
            
            return true;
        }

        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            archiveTsmi.DropDownItems.Remove(_saveBatchFileTsmi);
            archiveTsmi.DropDownItems.Remove(_PrintConfigTsmi);
        }

        /// <summary>
        /// Keeps the strip and inserts save, then print, at positions 0 and 1 of the archive menu.
        /// This happens only when the selected node is below the root level, so the root keeps the
        /// menu without them.
        /// </summary>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            _menuStrip = menuStrip;
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];

            int menuItemIndex = 0;

            GetMeterFrame(treeNode.TreeView.SelectedNode);
            if (treeNode.TreeView.SelectedNode.Level > 0)
            {
                archiveTsmi.DropDownItems.Insert(menuItemIndex++, _saveBatchFileTsmi);
                archiveTsmi.DropDownItems.Insert(menuItemIndex++, _PrintConfigTsmi);
            }
        }

        /// <summary>
        /// Load handler: refuses while an IHD is attached and has the user pick a file with the
        /// product's extension. AddIHDForm opens only if CommonLibrary.CheckCRC accepts that file.
        /// When the form returns OK and reports a correct file, a new frame is attached and filled
        /// from GlobalData.IHDConfig; otherwise add and load stay enabled.
        /// </summary>
        private void loadMeter_Click(object sender, EventArgs e)
        {
            if (_addMeterContextTsmi.Enabled == false)
            {
                MessageBox.Show("Remove existing IHD to Load Configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ObjDataFilter = new DataFilter();
            filetypelist = new List<ProductMst>(ObjDataFilter.GetGBSMProductListSupported());

            if (sender is ToolStripMenuItem)
            {
                try
                {
                    panelMeterFrame = null;
                    ToolStripMenuItem item = sender as ToolStripMenuItem;
                    CeweMCPlugIn plugin = item.Tag as CeweMCPlugIn;
                    List<string> caption = new List<string>();
                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == plugin.Caption)
                        {
                            foreach (TreeNode child in node.Nodes)
                            {
                                caption.Add(child.Text);
                            }
                        }
                    }

                    OpenFileDialog fNameOfFile = new OpenFileDialog();
                    // The extension comes from the product matching the plug-in caption, whereas
                    // saving matches GlobalData.selectedproductname.
                    fNameOfFile.Filter = "Tariff files (*." + filetypelist.First(p => p.ProductName == plugin.Caption).FileType + ")|*." + filetypelist.First(p => p.ProductName == plugin.Caption).FileType ?? "";
                    if (fNameOfFile.ShowDialog() == DialogResult.OK)
                    {
                        if (CommonLibrary.CheckCRC(fNameOfFile.FileName))
                        {
                            AddIHDForm aif = new AddIHDForm(treeNode);
                            // Both globals are set before the form is shown, so it runs with the
                            // load flag on and the chosen file name available.
                            GlobalData.IsOperationTypeLoad = true;
                            GlobalData.LoadTariffFileName = fNameOfFile.FileName;
                            if (aif.ShowDialog() == DialogResult.OK)
                            {
                                if (aif.blnIsCorrectFileLoaded)
                                {
                                    _addMeterContextTsmi.Enabled = false;
                                    _loadMeterContextTsmi.Enabled = false;
                                    panelMeterFrame = new PanelMeterFrame(this);
                                    AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                                    // The frame is filled only after it is attached to the tree,
                                    // and then given the host's status panel.
                                    LoadConfigurationData(panelMeterFrame);
                                    panelMeterFrame.StatusPanel = StatusPanel;
                                }
                                else
                                {
                                    _addMeterContextTsmi.Enabled = true;
                                    _loadMeterContextTsmi.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Invalid CRC for selected file.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void LoadConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            // Pushes GlobalData.IHDConfig into the information frame, the counterpart of the
            // SaveConfig call in ValidateConfiguredData.
            panelMeterFrame._IHDConfigFrame._IHDInformationFrame.LoadConfig(GlobalData.IHDConfig);
        }

        /// <summary>
        /// Add handler: clears the load flag. When AddIHDForm returns OK, it attaches a new
        /// PanelMeterFrame under the plug-in's tree node and disables add, which also makes
        /// loadMeter_Click refuse.
        /// </summary>
        private void addMeter_Click(object sender, EventArgs e)
        {
            if(sender is ToolStripMenuItem)
            {
                try
                {
                    ToolStripMenuItem item = sender as ToolStripMenuItem;
                    CeweMCPlugIn plugin = item.Tag as CeweMCPlugIn;
                    List<string> caption = new List<string>();
                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if(node.Text == plugin.Caption)
                        {
                            foreach (TreeNode child in node.Nodes)
                            {
                                caption.Add(child.Text);
                            }
                        }
                    }

                    GlobalData.IsOperationTypeLoad = false;
                    AddIHDForm aif = new AddIHDForm(treeNode);
                    
                    if(aif.ShowDialog() == DialogResult.OK)
                    {
                        _addMeterContextTsmi.Enabled = false;
                        panelMeterFrame = new PanelMeterFrame(this);
                        AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void NameMeter(PanelMeterFrame panelMeterFrame)
        {
        }

        /// <summary>
        /// Resolves the target frame as removeMeter_Click does, but keyed on the item name Rename.
        /// It then gathers the text of each child under the top-level node titled Panel Meters.
        /// </summary>
        internal void renameMeter_Click(object sender, EventArgs e)
        {
            if(sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;

                PanelMeterFrame panelMeterFrame = null;
                if (item.Name.Equals("Rename"))
                {
                    panelMeterFrame = item.Tag as PanelMeterFrame;
                }
                else 
                {
                    panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }

                if (panelMeterFrame != null)
                {
                    List<string> caption = new List<string>();
                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == "Panel Meters")
                        {
                            foreach (TreeNode child in node.Nodes)
                            {
                                caption.Add(child.Text);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up through Parent until a node's Tag is a PanelMeterFrame, returning null once it
        /// passes the root. Example: for a node two levels below the frame's node, it recurses
        /// twice before returning the frame.
        /// </summary>
        internal static PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
            if (treeNode != null)
            {
                if (treeNode.Tag is PanelMeterFrame)
                    return ((PanelMeterFrame)(treeNode.Tag));
            }
            else
            {
                return null;
            }

            return GetMeterFrame(treeNode.Parent);
        }
         
        private void childFramesLB_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CreateToolBarItems()
        {
        }
 
        public override void InsertToolBarItems(ToolStrip toolStrip)
        {
        }
        
        /// <summary>
        /// Ensures the ConfigViewPDF folder under the user's Documents exists and validates the
        /// frame from the last add or load. It then writes a PDF whose name is the current
        /// DateTime.Now.Ticks value. A nonzero return from SavePDFReportFile is reported as an
        /// error and stops there.
        /// </summary>
        internal void PrintClick_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                string OutputFolder = Path.Combine(Environment.ExpandEnvironmentVariables(@"%userprofile%"), @"Documents\ConfigViewPDF");

                if (!Directory.Exists(OutputFolder))
                    Directory.CreateDirectory(OutputFolder);

                if (this.ValidateConfiguredData(this.panelMeterFrame))
                {
                    PrintConfiguration.PrintWrapper printWrapper = new PrintConfiguration.PrintWrapper();
                    if (printWrapper.SavePDFReportFile(Path.Combine(OutputFolder, DateTime.Now.Ticks.ToString() + ".PDF"), true) != 0)
                    {
                        MessageBox.Show("Error in file generation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    MessageBox.Show("PDF file has been saved at " + OutputFolder, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
            // Clears every item on the strip, not only the ones this frame added.
            toolStrip.Items.Clear();
        }

        public override void AddChilds(XmlNodeList nodes)
        {
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
        }

        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
        }


        /// <summary>
        /// Writes the base data, then each entry of childFramesLB inside its own ConfiguredPlugIn
        /// element; each entry is cast to PanelMeterFrame.
        /// </summary>
        public override void WritePersistData(XmlWriter writer)
        {
            base.WritePersistData(writer);

            foreach (PanelMeterFrame panelMeterFrame in childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                panelMeterFrame.WritePersistData(writer);
                writer.WriteEndElement();
            }
        }

        public override string GetPath()
        {
            // Directory containing the running assembly.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Used to Menu Click(save batch file) from super root node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SaveAllConfig(object sender, EventArgs e)
        {
            // Passing the save item as sender satisfies the equality check in menuTsmi_Click.
            this.menuTsmi_Click(this._saveBatchFileTsmi, e);
        }

        /// <summary>
        /// Disposes components only on an explicit dispose, then lets the base release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel1 is docked at the bottom of the 661 by 607 content panel, so its
        /// 226-pixel height puts its top at 381 (607 minus 226). The list box is sized 661 by 602,
        /// and its selection handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            this.childFramesLB.Size = new System.Drawing.Size(661, 602);
            this.childFramesLB.SelectedIndexChanged += new System.EventHandler(this.childFramesLB_SelectedIndexChanged);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Size = new System.Drawing.Size(661, 607);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 381);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(661, 226);
            this.panel1.TabIndex = 0;
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MainFrame";
            this.PlugInImage = Properties.Resources.electronic_billing_machine;
            this.Size = new System.Drawing.Size(661, 631);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
