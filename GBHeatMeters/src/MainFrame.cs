using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using JalnoDor;
using GBHeatMeters.Frames.Configuration;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLia.Interpretation.ZSep;
using GBHeatMeters.Classes;
using GBHeatMeters.Forms;
using GBHeatMeters.Frames;
using GBHeatMeters.PrintConfiguration;
using Spark.Extensions;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;

namespace GBHeatMeters
{
    /// <summary>
    /// The plug-in's node (the host captions it with the product name of its Config.xml entry):
    /// "Add meter..." and "Load configuration..." on its context menu create the meter's node with
    /// the tariff, heat parameter, diagnostic profile and events pages; "Save configuration" and
    /// "Print configuration" work on the selected meter.
    /// </summary>
    public class MainFrame : BaseListboxFrame
    {
        private ToolStripMenuItem _addMeterContextTsmi;
        private ToolStripMenuItem _loadMeterContextTsmi;
        private ToolStripMenuItem _saveBatchFileTsmi;
        private ToolStripMenuItem _PrintConfigTsmi;

        public MainFrame()
        {
            Caption = "GBSM Devices";
            Name = "MainFrame";
            PlugInImage = global::GBHeatMeters.Properties.Resources.electronic_billing_machine;

            _addMeterContextTsmi = new ToolStripMenuItem("Add meter...", null, addMeter_Click);
            _addMeterContextTsmi.Tag = this;
            ContextMenuStripItem.Items.Add(_addMeterContextTsmi);
            _loadMeterContextTsmi = new ToolStripMenuItem("Load configuration...", null, loadMeter_Click);
            _loadMeterContextTsmi.Tag = this;
            ContextMenuStripItem.Items.Add(_loadMeterContextTsmi);
            _saveBatchFileTsmi = new ToolStripMenuItem("Save configuration..", null, menuTsmi_Click);
            _PrintConfigTsmi = new ToolStripMenuItem("Print configuration..", null, PrintClick_Click);
        }

        /// <summary>
        /// The add-meter dialog for this product; on OK the meter's node and pages are created.
        /// </summary>
        private void addMeter_Click(object sender, EventArgs e)
        {
            try
            {
                GlobalData globalData = new GlobalData();
                globalData.IsOperationTypeAdd = true;
                GlobalDataInfo.gGlobalData = globalData;
                GlobalDataInfo.UpdatedOnLoad = false;
                AddMeterForm addMeterForm = new AddMeterForm(this.treeNode);
                if (addMeterForm.ShowDialog() == DialogResult.OK)
                {
                    this.AddDynamicChildPlugIn(new PanelMeterFrame(this), this.treeNode);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, ex.Message);
            }
        }

        /// <summary>
        /// A saved configuration (its XML copy) into a new meter: the add-meter dialog reads it with
        /// the CLEM variable file, then the pages show it.
        /// </summary>
        private void loadMeter_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Tariff files (*.xml)|*.xml";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                GlobalData globalData = new GlobalData();
                globalData.IsOperationTypeLoad = true;
                globalData.LoadTariffFileName = openFileDialog.FileName;
                GlobalDataInfo.gGlobalData = globalData;
                GlobalDataInfo.UpdatedOnLoad = false;
                AddMeterForm addMeterForm = new AddMeterForm(this.treeNode);
                if (addMeterForm.ShowDialog() == DialogResult.OK)
                {
                    PanelMeterFrame panelMeterFrame = new PanelMeterFrame(this);
                    this.AddDynamicChildPlugIn(panelMeterFrame, this.treeNode);
                    LoadConfigurationData(panelMeterFrame);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows the loaded configuration on the meter's pages.
        /// </summary>
        internal void LoadConfigurationData(PanelMeterFrame panelMeterFrame)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            foreach (IGbsmMeterConfigFrame page in TariffPages(panelMeterFrame))
            {
                page.LoadConfig(globalData.MeterConfig);
            }
            panelMeterFrame._HeatParamConfigFrame.LoadConfig(globalData.HeatParamConfig);
            panelMeterFrame._DiagParameterProfileFrame.LoadConfig(globalData.DPConfig);
            panelMeterFrame._EventsConfigFrame.LoadConfig(globalData.EventsConfig);
        }

        /// <summary>
        /// The meter tariff pages, in their order.
        /// </summary>
        private static IGbsmMeterConfigFrame[] TariffPages(PanelMeterFrame panelMeterFrame)
        {
            Config_MeterTariffFrame tariff = panelMeterFrame._MeterTariffConfigFrame;
            return new IGbsmMeterConfigFrame[] { tariff._SupplierInformationFrame, tariff._TariffInformationFrame, tariff._TariffBlockHybidTiersFrame,
                tariff._PriceTaxInformationFrame, tariff._BillingInformationFrame, tariff._CO2InformationFrame, tariff._GeneralSupplyDisConInformationFrame };
        }

        internal void removeMeter_Click(object sender, EventArgs e)
        {
            PanelMeterFrame panelMeterFrame = (sender as ToolStripMenuItem)?.Tag as PanelMeterFrame;
            if (panelMeterFrame != null)
            {
                GlobalDataInfo.GlobalDataDic.Remove(CommonLibrary.GetProductDictationaryKey(panelMeterFrame.treeNode));
                this.RemoveDynamicChildPlugIn(panelMeterFrame, this.treeNode);
                this.RemoveChildPlugIn(panelMeterFrame);
            }
        }

        /// <summary>
        /// The meter frame that holds the node, or null above the meters.
        /// </summary>
        internal static PanelMeterFrame GetMeterFrame(TreeNode treeNode)
        {
            while (treeNode != null && !(treeNode.Tag is PanelMeterFrame))
            {
                treeNode = treeNode.Parent;
            }
            return treeNode?.Tag as PanelMeterFrame;
        }

        /// <summary>
        /// Every page's values into the meter's configurations; false at the first page that refuses
        /// its values.
        /// </summary>
        internal bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame, string key)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            foreach (IGbsmMeterConfigFrame page in TariffPages(panelMeterFrame))
            {
                if (!page.SaveConfig(globalData.MeterConfig, globalData.ActivationTime, globalData.IssuerId))
                {
                    return false;
                }
            }
            return panelMeterFrame._HeatParamConfigFrame.SaveConfig(globalData.HeatParamConfig, globalData.ActivationTime, globalData.IssuerId)
                && panelMeterFrame._DiagParameterProfileFrame.SaveConfig(globalData.DPConfig, globalData.ActivationTime, globalData.IssuerId)
                && panelMeterFrame._EventsConfigFrame.SaveConfig(globalData.EventsConfig, globalData.ActivationTime, globalData.IssuerId);
        }

        private void menuTsmi_Click(object sender, EventArgs e)
        {
            try
            {
                string key = CommonLibrary.GetProductDictationaryKey(this.treeNode.TreeView.SelectedNode);
                PanelMeterFrame panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
                if (panelMeterFrame == null || !ValidateConfiguredData(panelMeterFrame, key))
                {
                    return;
                }
                GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
                SaveFileDialog fileDialog = new SaveFileDialog();
                // The tariff file takes characters 2 and 3 of the CLEM variable file's extension.
                fileDialog.Filter = "Tariff files (*.J" + globalData.clemvarfileextension.Substring(2, 2) + ")|*.j" + globalData.clemvarfileextension.Substring(2, 2);
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (SaveConfigurationFile(fileDialog.FileName, key) == 0)
                    {
                        CommonLibrary.AppendCRCToFile(fileDialog.FileName);
                        MessageBox.Show("File saved successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Tariff file not saved,Reconfigure", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "menuTsmi_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the tariff file: the CLEM name and hash lines, then for each section a ";(Tag)"
        /// line and its bytes as address/data lines of up to 32 bytes at the tag's address in the
        /// CLEM variable file. The same sections go whole into an XML copy (AFileName + ".xml"),
        /// which "Load configuration..." reads: the meter configuration (CnVBufAddr), the heat
        /// parameters (CnVHeatParam), the diagnostic profile (CnVqpBuf) and the events
        /// (CnVLogMask). Returns 0, or 1 when packing or writing fails.
        /// </summary>
        public int SaveConfigurationFile(string AFileName, string key)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            try
            {
                byte[] buffer = new byte[8 * 1024];
                int length = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.MeterConfiguration, globalData.MeterConfig);
                // The request's 5-byte header is not part of the meter's memory image.
                byte[] meterConfigBytes = new byte[length - 5];
                Buffer.BlockCopy(buffer, 5, meterConfigBytes, 0, length - 5);
                byte[] heatParamBytes = Packed(buffer, HeatParameterConfiguration.Pack(buffer, 0, globalData.HeatParamConfig));
                byte[] diagProfileBytes = Packed(buffer, PProfileConfiguration.Pack(buffer, 0, globalData.DPConfig));
                byte[] eventsBytes = Packed(buffer, EvtConfiguration.Pack(buffer, 0, globalData.EventsConfig));

                StringWriter stringWriter = new StringWriter();
                XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.WriteStartDocument();
                xmlTextWriter.WriteStartElement("Configuration");
                xmlTextWriter.WriteStartElement("Productinformation");
                xmlTextWriter.WriteAttributeString("productinfo", globalData.selectedproductname);
                xmlTextWriter.WriteAttributeString("cleminfo", globalData.selectedproductclem);
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteStartElement("HashInformation");
                xmlTextWriter.WriteAttributeString("Hashinfo", globalData.HashInformation);
                xmlTextWriter.WriteEndElement();

                List<string> fileContents = new List<string>();
                fileContents.Add(";Cleminfo:" + globalData.selectedproductclem);
                fileContents.Add(globalData.HashInformation);
                fileContents.Add(";(CnVBufAddr)");
                fileContents.AddRange(WriteFileSection("CnVBufAddr", meterConfigBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVHeatParam)");
                fileContents.AddRange(WriteFileSection("CnVHeatParam", heatParamBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVqpBuf)");
                fileContents.AddRange(WriteFileSection("CnVqpBuf", diagProfileBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVLogMask)");
                fileContents.AddRange(WriteFileSection("CnVLogMask", eventsBytes, xmlTextWriter, globalData));
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndDocument();

                File.WriteAllLines(AFileName, fileContents.ToArray());
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(stringWriter.ToString());
                doc.Save(AFileName + ".xml");
                return 0;
            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "SaveConfigurationFile - On Exe: " + ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// The first length bytes of the buffer.
        /// </summary>
        private static byte[] Packed(byte[] buffer, int length)
        {
            byte[] bytes = new byte[length];
            Buffer.BlockCopy(buffer, 0, bytes, 0, length);
            return bytes;
        }

        /// <summary>
        /// The section's address/data lines, and its XML Config element; nothing when the CLEM
        /// variable file has no address for the tag.
        /// </summary>
        private static List<string> WriteFileSection(string addressTag, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData)
        {
            List<string> fileContents = new List<string>();
            if (!globalData.mVarFileParametersdic.ContainsKey(addressTag))
            {
                return fileContents;
            }
            uint address = BufferUtils.ReadUInt32_BE(BufferUtils.HexToByteArray(globalData.mVarFileParametersdic[addressTag]), 0);
            byte[] addressBytes = new byte[4];
            BufferUtils.WriteInt32_BE(addressBytes, 0, (int)address);
            xmlTextWriter.WriteStartElement("Config");
            xmlTextWriter.WriteAttributeString("TagName", addressTag);
            xmlTextWriter.WriteAttributeString("Address", BufferUtils.ToHex(addressBytes, 1, 3));
            xmlTextWriter.WriteAttributeString("Data", BufferUtils.ToHex(data));
            xmlTextWriter.WriteEndElement();
            int startIndex = 0;
            while (startIndex < data.Length)
            {
                BufferUtils.WriteInt32_BE(addressBytes, 0, (int)address);
                int length = Math.Min(32, data.Length - startIndex);
                fileContents.Add(string.Format("{0} {1}", BufferUtils.ToHex(addressBytes, 1, 3), BufferUtils.ToHex(BufferUtils.ReadArray(data, ref startIndex, length))));
                address += 0x20;
            }
            return fileContents;
        }

        /// <summary>
        /// The selected meter's report as a PDF in Documents\ConfigViewPDF of the user's profile.
        /// </summary>
        private void PrintClick_Click(object sender, EventArgs e)
        {
            string key = CommonLibrary.GetProductDictationaryKey(this.treeNode.TreeView.SelectedNode);
            PanelMeterFrame panelMeterFrame = GetMeterFrame(this.treeNode.TreeView.SelectedNode);
            if (panelMeterFrame == null || !ValidateConfiguredData(panelMeterFrame, key))
            {
                return;
            }
            GlobalDataInfo.ProductInfoKey = key;
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents", "ConfigViewPDF");
            Directory.CreateDirectory(folder);
            new PrintWrapper().SavePDFReportFile(Path.Combine(folder, DateTime.Now.Ticks + ".PDF"), true);
            MessageBox.Show("PDF file has been saved at " + folder, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Save and Print join the Archive menu while a meter or one of its pages is selected; the
        /// selected meter becomes the one the pages and the report work on.
        /// </summary>
        public override void InsertMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            if (this.treeNode.TreeView.SelectedNode.Level > 0)
            {
                GlobalDataInfo.ProductInfoKey = CommonLibrary.GetProductDictationaryKey(this.treeNode.TreeView.SelectedNode);
                archiveTsmi.DropDownItems.Insert(0, _saveBatchFileTsmi);
                archiveTsmi.DropDownItems.Insert(1, _PrintConfigTsmi);
            }
        }

        public override void RemoveMenuItems(MenuStrip menuStrip)
        {
            ToolStripMenuItem archiveTsmi = (ToolStripMenuItem)menuStrip.Items["archiveToolStripMenuItem"];
            archiveTsmi.DropDownItems.Remove(_saveBatchFileTsmi);
            archiveTsmi.DropDownItems.Remove(_PrintConfigTsmi);
        }
    }
}
