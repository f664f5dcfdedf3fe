/*
 * MainFrame manages one gateway configuration under the plugin's tree node. Context-menu items
 * either add a blank gateway or load one from a tariff file whose CRC has been checked. Items on
 * the archive menu save the configuration to a file or print it to PDF. Adding or loading creates
 * a PanelMeterFrame, keeps it in the panelMeterFrame field and disables the add item until
 * removeMeter_Click enables it again. Saving and printing first run ValidateConfiguredData, which
 * makes the gateway's subframes write into the shared GlobalData.GateWayConfig.
 * GlobalData.selectedproductname, set in InsertMenuItems, decides the file extension and whether
 * the optional-parameter subframe takes part.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using System.Xml;
using GBHUBDevices.Forms;
using System.Reflection;
using GBHUBDevices.Frames;
using System.Globalization;
using GBHUBDevices.Common;
using GBHUBDevices.ConfigurationData;
using System.Net.Sockets;
using Spark.Extensions;
using GBHUBDevices.DataOperation;
using GBHUBDevices.PrintConfiguration;

namespace GBHUBDevices
{
    /// <summary>
    /// Plugin frame whose children are shown in childFramesLB; WritePersistData casts every listed
    /// item to PanelMeterFrame, so only such frames should be added there.
    /// </summary>
    public class MainFrame : BaseListboxFrame
    {
        /// <summary>
        /// Created again before each save or load to read the supported product list.
        /// </summary>
        DataFilter ObjDataFilter;
        MenuStrip _menuStrip;
        private ToolStripMenuItem _saveBatchFileTsmi;
        private ToolStripMenuItem _PrintConfigTsmi;
        /// <summary>
        /// Gateway frame created by addMeter_Click or loadMeter_Click; PrintClick_Click validates
        /// this field's frame rather than the selected node's.
        /// </summary>
        PanelMeterFrame panelMeterFrame;
        private ToolStripMenuItem _addMeterContextTsmi;
        private ToolStripMenuItem _loadMeterContextTsmi;
        /// <summary>
        /// Supported products, refreshed before each file dialog; the entry whose ProductName
        /// matches supplies the FileType used as the dialog extension.
        /// </summary>
        List<GBSMMasterData.ProductMst> filetypelist;
        const int MAX_THRIFT_BUFFER_SIZE = 0x500000;

        /// <summary>
        /// Packs the gateway and lock sections in SaveConfigurationFile.
        /// </summary>
        ConfigurationParams mConfigurationParams;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// The language list is cleared and then restricted to en-GB alone.
        /// </summary>
        public MainFrame()
        {
            Caption = "GBSM Devices";
            mConfigurationParams = new ConfigurationParams();
            InitializeComponent();
            CreateMenuItems();
            CreateToolBarItems();

            SupportedLanguages.Clear();
            SupportedLanguages.Add(new CultureInfo("en-GB"));
        }
      
        public void CreateMenuItems()
        {
            // Both context items carry this frame in Tag; addMeter_Click and loadMeter_Click cast
            // the Tag to CeweMCPlugIn and use its Caption and treeNode.
            this._addMeterContextTsmi = new System.Windows.Forms.ToolStripMenuItem("Add gateway...", null, new EventHandler(this.addMeter_Click));
            this._addMeterContextTsmi.Enabled = true;
            this._addMeterContextTsmi.Tag = this;
            this.ContextMenuStripItem.Items.Add(this._addMeterContextTsmi);

            this._loadMeterContextTsmi = new System.Windows.Forms.ToolStripMenuItem("Load configuration...", null, new EventHandler(this.loadMeter_Click));
            this._loadMeterContextTsmi.Enabled = true;
            this._loadMeterContextTsmi.Tag = this;
            this.ContextMenuStripItem.Items.Add(this._loadMeterContextTsmi);

            // Save and print are not attached here; InsertMenuItems places them in the archive
            // menu and RemoveMenuItems takes them out again.
            this._saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, menuTsmi_Click);
            this._saveBatchFileTsmi.Tag = this;

            this._PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, PrintClick_Click);
            this._PrintConfigTsmi.Tag = this;

           
        }

        /// <summary>
        /// Removes the gateway frame: an item named "Context" carries the frame in its Tag, and any
        /// other item falls back to searching upward from the selected tree node. Removal enables
        /// both add and load again and clears the load flag, so a new gateway can be created.
        /// </summary>
        internal void removeMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {

                ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
                PanelMeterFrame panelMeterFrame = null;
                if (toolStripMenuItem.Name.Equals("Context"))
                {
                    panelMeterFrame = toolStripMenuItem.Tag as PanelMeterFrame;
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
                    this.RemoveDynamicChildPlugIn(panelMeterFrame, treeNode);
                    this.RemoveChildPlugIn(panelMeterFrame);
                }

            }
        }

        /// <summary>
        /// Save path: runs only when the sender is the save item and validation succeeds, then asks
        /// for a file name, writes the file and appends a CRC. Any exception, including a product
        /// with no matching file type, is logged and not rethrown.
        /// </summary>
        private void menuTsmi_Click(object sender, EventArgs e)
        {
            ObjDataFilter = new DataFilter();
            filetypelist= new List<GBSMMasterData.ProductMst>(ObjDataFilter.GetGBSMProductListSupported());
            try
            {
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
                    PanelMeterFrame panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);

                    // Because of the && operator, validation runs only for the save item; that
                    // validation also rewrites GlobalData.GateWayConfig as a side effect.
                    if (toolStripMenuItem == _saveBatchFileTsmi && ValidateConfiguredData(panelMeterFrame))
                    {
                        SaveStatusForm ObjSaveConf=new SaveStatusForm();
                        ObjSaveConf.SetConfigurationObject(GlobalData.GateWayConfig);
                        SaveFileDialog SFDialog = new SaveFileDialog();
                        // The first product whose name equals selectedproductname gives the
                        // extension; a FileType of "abc" gives "Tariff files (*.abc)|*.abc". If no
                        // product matches, First throws.
                        SFDialog.Filter = "Tariff files (*." + filetypelist.Where(p => p.ProductName == GlobalData.selectedproductname).First().FileType + ")|*." + filetypelist.Where(p => p.ProductName == GlobalData.selectedproductname).First().FileType ?? "";
                        if (SFDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // SaveConfigurationFile returns 0 on success and 1 after any
                            // exception.
                            if (SaveConfigurationFile(SFDialog.FileName) == 0)
                            {
                                // The CRC is appended only after a successful write, so
                                // loadMeter_Click's CheckCRC accepts files produced here.
                                GBHUBDevices.Common.CommonLibrary.AppendCRCToFile(SFDialog.FileName);
                                MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                MessageBox.Show("Tariff file not saved,Reconfigure", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame","menuTsmi_Click :"+ex.Message);
            }
        }

        /// <summary>
        /// Writes the configuration as text lines: "Count=N" first, then "Setcfg=&lt;hex&gt;" when
        /// a gateway configuration exists and "LockConfiguration=&lt;hex&gt;" when LockConfig is
        /// set. With a gateway configuration and no lock, the file has two lines, "Count=1" and the
        /// Setcfg line. Returns 0, or 1 if anything throws.
        /// </summary>
        public int SaveConfigurationFile(string AFileName)
        {
            int lresult = 0;
            try
            {
                int lCount = 0;
                byte[] lTariffConfigData = null;

                if( GlobalData.GateWayConfig.aGatewayConfiguration != null)
                {
                    lTariffConfigData = mConfigurationParams.PackGatewayConfig(GlobalData.GateWayConfig.aGatewayConfiguration);
                    ++lCount;
                }

                byte[] lLockConfig = null;
                if(GlobalData.GateWayConfig.LockConfig)
                {
                    lLockConfig = mConfigurationParams.PackLockConfig();
                    ++lCount;
                }

                List<string> strParams = new List<string>();

                // N counts the sections that follow, so it is 0, 1 or 2.
                strParams.Add(string.Format("Count={0}", lCount));

                if (lTariffConfigData != null)
                {
                    strParams.Add(string.Format("Setcfg={0}", BufferUtils.ToHex(lTariffConfigData)));
                }

                if (lLockConfig != null)
                {
                    strParams.Add(string.Format("LockConfiguration={0}",
                        BufferUtils.ToHex(lLockConfig)));
                }

                // WriteAllLines replaces any existing file at this path.
                File.WriteAllLines(AFileName, strParams.ToArray());
            }
            catch (Exception e)
            {
                Logger.Log("MainFrame","SaveConfigurationFile - On Exe: "+e.Message);
                lresult = 1;
            }
            return lresult;
        }

        /// <summary>
        /// Empties HanTxPowerLevel when the product calls for it, then has each subframe save into
        /// GlobalData.GateWayConfig. The &amp;= operator does not short-circuit, so every subframe
        /// still saves after an earlier one fails, and the result is true only if all of them
        /// succeed.
        /// </summary>
        private bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame)
        {
            bool status = true;

            ClearData(GlobalData.GateWayConfig);
            status &= panelMeterFrame._GatewayFrame._NwConfigFrame.SaveConfig(GlobalData.GateWayConfig);
            // Only the two Skyline product names, matched after ToUpper so case is ignored,
            // include the optional-parameter frame.
            if (GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 53X/03X") == 0 || GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 54X/04X") == 0)
            {
                status &= panelMeterFrame._GatewayFrame._OptParamConfigFrame.SaveConfig(GlobalData.GateWayConfig);
            }
            status &= panelMeterFrame._GatewayFrame._WseConfigFrame.SaveConfig(GlobalData.GateWayConfig);

            if (!status)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For every product other than the two Skyline names, sets HanTxPowerLevel to null before
        /// the subframes save into or load from the configuration.
        /// </summary>
        private void ClearData(ConfigurationParams config)
        {
            if ((GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 53X/03X") != 0 && GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 54X/04X") != 0))
            {
                config.aGatewayConfiguration.HanTxPowerLevel = null;
            }
        }

        public override void RemoveMenuItems(System.Windows.Forms.MenuStrip menuStrip)
        {
            ToolStripMenuItem EditMenu = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            EditMenu.DropDownItems.Remove(_saveBatchFileTsmi);
            EditMenu.DropDownItems.Remove(_PrintConfigTsmi);
        }
      
        /// <summary>
        /// Stores the menu strip and sets selectedproductname from the tree node, which later
        /// saves, loads and validations depend on. Save and print are inserted at positions 0 and 1
        /// only when the selected node is below the top level.
        /// </summary>
        public override void InsertMenuItems(System.Windows.Forms.MenuStrip menuStrip)
        {
            this._menuStrip = menuStrip;
            ToolStripMenuItem EditMenu = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            int index = 0;
            PanelMeterFrame panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
            GlobalData.selectedproductname = CommonLibrary.GetCurrentProductName(treeNode);

            if (treeNode.TreeView.SelectedNode.Level > 0)
            {
                EditMenu.DropDownItems.Insert(index++, _saveBatchFileTsmi);
                EditMenu.DropDownItems.Insert(index++, _PrintConfigTsmi);
            }
        }
       
        /// <summary>
        /// Refuses to load while the add item is disabled, since a gateway already exists.
        /// Otherwise it opens a file filtered by the plugin's product, checks the CRC and shows
        /// AddGatewayForm in load mode. If the file is accepted, both items are disabled, a frame
        /// is created and its subframes are filled from GlobalData.GateWayConfig.
        /// </summary>
        private void loadMeter_Click(object sender, EventArgs e)
        {

            if (!_addMeterContextTsmi.Enabled)
            {
                MessageBox.Show("Remove existing Gateway to Load Configuration", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ObjDataFilter = new DataFilter();
            filetypelist = new List<GBSMMasterData.ProductMst>(ObjDataFilter.GetGBSMProductListSupported());

            if (sender is ToolStripMenuItem)
            {
                try
                {
                    panelMeterFrame = null;

                    ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
                    CeweMCPlugIn plugin = toolStripMenuItem.Tag as CeweMCPlugIn;
                    List<string> names = new List<string>();

                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == plugin.Caption)
                        {
                            foreach (TreeNode panelMeterNode in node.Nodes)
                            {
                                names.Add(panelMeterNode.Text);
                            }
                        }
                    }
                    
                    OpenFileDialog SFDialog = new OpenFileDialog();
                    // The extension comes from the product whose name equals the plugin's Caption,
                    // not from selectedproductname.
                    SFDialog.Filter = "Tariff files (*." + filetypelist.Where(p => p.ProductName == plugin.Caption).First().FileType + ")|*." + filetypelist.Where(p => p.ProductName == plugin.Caption).First().FileType ?? "";
                    
            
                    if (SFDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (CommonLibrary.CheckCRC(SFDialog.FileName))
                        {
                            AddGatewayForm form = new AddGatewayForm(treeNode);
                            // The load flag and file name are stored in GlobalData before the form
                            // is shown.
                            GlobalData.IsOperationTypeLoad = true;
                            GlobalData.LoadTariffFileName = SFDialog.FileName;
                            if (form.ShowDialog() == DialogResult.OK)
                            {

                                // If the form returns OK but reports the wrong file, both items
                                // are re-enabled. If the form is cancelled, nothing changes and
                                // IsOperationTypeLoad stays true.
                                if (form.blnIsCorrectFileLoaded)
                                {
                                    _addMeterContextTsmi.Enabled = false;
                                    ////Change this to enable disable the Add Gateway option in App.
                                    _loadMeterContextTsmi.Enabled = false;
                                    panelMeterFrame = new PanelMeterFrame(this);
                                    this.AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                                    LoadConfigurationData(panelMeterFrame);
                                    panelMeterFrame.StatusPanel = StatusPanel;
                                }
                                else
                                {
                                    _addMeterContextTsmi.Enabled = true;
                                    ////Change this to enable disable the Add Gateway option in App.
                                    _loadMeterContextTsmi.Enabled = true;
                                }
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Invalid CRC for selected file.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
        /// Works in the opposite direction to ValidateConfiguredData: after ClearData, the network
        /// and WSE frames load from GlobalData.GateWayConfig, and the optional-parameter frame
        /// loads last, only for the two Skyline products.
        /// </summary>
        private void LoadConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            ClearData(GlobalData.GateWayConfig);
            panelMeterFrame._GatewayFrame._NwConfigFrame.LoadConfig(GlobalData.GateWayConfig);
            panelMeterFrame._GatewayFrame._WseConfigFrame.LoadConfig(GlobalData.GateWayConfig);
            if (GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 53X/03X") == 0 || GlobalData.selectedproductname.ToUpper().CompareTo("SKYLINE 54X/04X") == 0)
            {
                panelMeterFrame._GatewayFrame._OptParamConfigFrame.LoadConfig(GlobalData.GateWayConfig);
                
            }
        }

        
        /// <summary>
        /// Clears the load flag and shows AddGatewayForm. When it returns OK, the add item is
        /// disabled, the load item stays enabled, and a new frame is attached under the plugin's
        /// tree node. Exceptions are rethrown to the caller.
        /// </summary>
        private void addMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                try
                {
                    ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
                    CeweMCPlugIn plugin = toolStripMenuItem.Tag as CeweMCPlugIn;
                    List<string> names = new List<string>();
                    GlobalData.IsOperationTypeLoad = false;

                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == plugin.Caption)
                        {
                            foreach (TreeNode panelMeterNode in node.Nodes)
                            {
                                names.Add(panelMeterNode.Text);
                            }
                        }
                    }

                  

                    AddGatewayForm form = new AddGatewayForm(treeNode);


                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        //Change this to enable disable the Add Gateway option in App.
                        _addMeterContextTsmi.Enabled = false;
                        panelMeterFrame = new PanelMeterFrame(this);
                        this.AddDynamicChildPlugIn(panelMeterFrame, plugin.treeNode);
                    }

                }
                catch (Exception ex)
                {

                    throw ex;
                }
            }
        }

        void NameMeter(PanelMeterFrame panelMeterFrame)
        {            
        }

        /// <summary>
        /// Finds the frame from the Tag of an item named "Rename" or from the selected node, then
        /// collects the node texts under a top-level "Panel Meters" node and changes nothing else.
        /// </summary>
        internal void renameMeter_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;

                PanelMeterFrame panelMeterFrame = null;
                if (toolStripMenuItem.Name.Equals("Rename"))
                {
                    panelMeterFrame = toolStripMenuItem.Tag as PanelMeterFrame;
                }
                else
                {
                    panelMeterFrame = GetMeterFrame(treeNode.TreeView.SelectedNode);
                }

                if (panelMeterFrame != null)
                {
                    List<string> names = new List<string>();
                    foreach (TreeNode node in treeNode.TreeView.Nodes)
                    {
                        if (node.Text == "Panel Meters")
                        {
                            foreach (TreeNode panelMeterNode in node.Nodes)
                            {
                                names.Add(panelMeterNode.Text);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Climbs from the given node through its parents until one has a PanelMeterFrame as its
        /// Tag, and returns null once it passes the root. For a node two levels below the frame's
        /// node, the match comes after two parent steps.
        /// </summary>
        static internal PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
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

        private void childFramesLB_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CreateToolBarItems()
        {
        }

        public override void InsertToolBarItems(System.Windows.Forms.ToolStrip toolStrip)
        {
        }

        /// <summary>
        /// Creates Documents\ConfigViewPDF under the user profile if it is missing, then validates
        /// the gateway frame held in the panelMeterFrame field. PrintWrapper writes the PDF, named
        /// after DateTime.Now.Ticks so each print gets a new file name, and any non-zero result is
        /// reported as an error.
        /// </summary>
        internal void PrintClick_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                string lPdfDirPath = Path.Combine(Environment.ExpandEnvironmentVariables("%userprofile%"), "Documents\\ConfigViewPDF");
                if (!Directory.Exists(lPdfDirPath))
                {
                    Directory.CreateDirectory(lPdfDirPath);
                }

                if (ValidateConfiguredData(panelMeterFrame))
                {

                    PrintWrapper lPrintConfig = new PrintWrapper();
                    if (lPrintConfig.SavePDFReportFile(Path.Combine(lPdfDirPath, DateTime.Now.Ticks.ToString() + ".PDF"), true) != 0)
                    {
                        MessageBox.Show("Error in file generation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    MessageBox.Show("PDF file has been saved at " + lPdfDirPath, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        public override void RemoveToolBarItems(System.Windows.Forms.ToolStrip toolStrip)
        {
            // Clears every item on the tool strip, not only ones this frame added, since
            // InsertToolBarItems adds none.
            toolStrip.Items.Clear();
        }

        public override void AddChilds(System.Xml.XmlNodeList nodes)
        {
        }

        public override void SetLanguage(CultureInfo cultureInfo)
        {
        }

        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
        }

        public override void WritePersistData(System.Xml.XmlWriter writer)
        {
            base.WritePersistData(writer);

            // After the base data, each child frame writes its state inside its own
            // ConfiguredPlugIn element.
            foreach (PanelMeterFrame panelMeterFrame in childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                panelMeterFrame.WritePersistData(writer);
                writer.WriteEndElement();
            }
        }

        public override String GetPath()
        {
            // Returns the folder that holds the executing assembly.
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        public void SaveAllConfig(object sender, EventArgs e)
        {
            // Passes the save item as sender so that menuTsmi_Click's sender check succeeds and
            // the normal save path runs.
            menuTsmi_Click(_saveBatchFileTsmi, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.PlugInImage = global::GBHUBDevices.Properties.Resources.electronic_billing_machine;
            this.Size = new System.Drawing.Size(661, 631);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
