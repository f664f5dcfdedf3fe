using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using JalnoDor;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Classes;
using NorriLiaMeters.Forms;
using NorriLiaMeters.Frames;
using NorriLiaMeters.PrintConfiguration;
using Spark.Extensions;
using CommonLibrary = NorriLiaMeters.Common.SharedFunctions.CommonLibrary;

namespace NorriLiaMeters
{
    /// <summary>
    /// The plug-in's node (the host captions it with the product name of its Config.xml entry):
    /// "Add meter..." and "Load configuration..." on its context menu create the meter's node with
    /// the tariff and prepayment pages; "Save configuration" and "Print configuration" work on the
    /// selected meter.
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
            PlugInImage = global::NorriLiaMeters.Properties.Resources.Configuration_Child;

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
            if (panelMeterFrame._MeterTariffConfigFrame != null)
            {
                panelMeterFrame._MeterTariffConfigFrame._TariffInformationFrame.LoadConfig(globalData.MeterConfig);
                panelMeterFrame._MeterTariffConfigFrame._TariffBlockHybidTiersFrame.LoadConfig(globalData.MeterConfig);
            }
            panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.LoadConfig(globalData.MeterConfig ?? globalData.DefaultMeterConfig);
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
        /// Every page's values into the meter's configuration (the default configuration when the
        /// meter has none); false at the first page that refuses its values.
        /// </summary>
        internal bool ValidateConfiguredData(PanelMeterFrame panelMeterFrame, string key)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            MeterConfiguration config = globalData.MeterConfig ?? globalData.DefaultMeterConfig;
            // This plug-in has no events or DST page: the meter keeps what they give untouched,
            // the CLEM file's enabled events and no DST change.
            globalData.EventsConfig.Events = globalData.EventsConfig.Events ?? globalData.EnbaledEventsConfig.Events;
            globalData.DSTConfig.DstSets = globalData.DSTConfig.DstSets ?? new DstDefinition[0];
            if (panelMeterFrame._MeterTariffConfigFrame != null)
            {
                if (!panelMeterFrame._MeterTariffConfigFrame._TariffInformationFrame.SaveConfig(config, globalData.ActivationTime, globalData.IssuerId)
                    || !panelMeterFrame._MeterTariffConfigFrame._TariffBlockHybidTiersFrame.SaveConfig(config, globalData.ActivationTime, globalData.IssuerId))
                {
                    return false;
                }
            }
            return panelMeterFrame._PrepaymentFrame._FCCalenderDefinitionsFrame.SaveConfig(config, globalData.ActivationTime, globalData.IssuerId);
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
        /// which "Load configuration..." reads: the meter configuration (CnVBufAddr), DST (its first
        /// byte at CnVDSTDates, the rest at CnVDSTBuf, whole in the XML copy, as 026 writes it), the
        /// time synchronisation, time zone and demand limit, the currency (CnVCcyChar), the events
        /// (CnVLogMask), the supply number check (CnVVldtChk), the prepayment section (CnVPayGSec)
        /// and the friendly-credit special days (CnVFCSpclDtSec).
        /// Returns 0, or 1 when packing or writing fails.
        /// </summary>
        public int SaveConfigurationFile(string AFileName, string key)
        {
            GlobalData globalData = GlobalDataInfo.GlobalDataDic[key];
            try
            {
                MeterConfiguration config = globalData.MeterConfig ?? globalData.DefaultMeterConfig;
                // This plug-in has no billing page: billing is saved disabled, as the load reads it.
                if (config.BillingSection != null && config.BillingSection.BillingPeriod == null)
                {
                    config.BillingSection.BillingPeriod = new BillingPeriod();
                    config.BillingSection.BillingPeriod.DisableBilling = true;
                    config.BillingSection.BillingPeriod.Duration = new DurationInfo();
                }
                if (globalData.selectedproducttype != (int)NorriLiaMeters.Common.SharedFunctions.ProductType.GAS)
                {
                    config.GasMeterSection = null;
                }

                byte[] buffer = new byte[8 * 1024];
                byte[] prepaymentBytes = PackSection(config.PrepaymentSection, buffer);
                byte[] fcSpecialDayBytes = PackSection(config.FcDaySection, buffer);
                // In credit mode the prepayment sections are only in their own file sections.
                PrepaymentSection prepayment = config.PrepaymentSection;
                FCSpecialDaySection fcSpecialDays = config.FcDaySection;
                if (config.TariffSection.TariffInfo.MeterMode == ZbMeterMode.Credit)
                {
                    config.PrepaymentSection = null;
                    config.FcDaySection = null;
                }
                int length;
                try
                {
                    length = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.MeterConfiguration, config);
                }
                finally
                {
                    config.PrepaymentSection = prepayment;
                    config.FcDaySection = fcSpecialDays;
                }
                // The request's 5-byte header is not part of the meter's memory image.
                byte[] meterConfigBytes = new byte[length - 5];
                Buffer.BlockCopy(buffer, 5, meterConfigBytes, 0, length - 5);
                length = CurrencyConfiguration.Pack(buffer, 0, globalData.CurrConfig);
                byte[] currencyBytes = new byte[length];
                Buffer.BlockCopy(buffer, 0, currencyBytes, 0, length);
                // DST and events are packed as their requests are, less the same 5-byte header.
                length = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.DSTConfiguration, globalData.DSTConfig);
                byte[] dstBytes = buffer.Skip(5).Take(length - 5).ToArray();
                length = PerformTask.PackRequest(buffer, 0, globalData.IssuerId, ZbTaskType.EventConfiguration, globalData.EventsConfig);
                byte[] eventsBytes = buffer.Skip(5).Take(length - 5).ToArray();
                byte[] timeSyncBytes = buffer.Take(TimeSyncConfiguration.Pack(buffer, 0, globalData.TimeSyncConfig)).ToArray();
                byte[] timeSyncLogBytes = buffer.Take(TimeSyncLogThresholdConfiguration.Pack(buffer, 0, globalData.TimeSyncLogThConfig)).ToArray();
                byte[] timeZoneBytes = buffer.Take(TimeZoneConfiguration.Pack(buffer, 0, globalData.TimeZoneConfig)).ToArray();
                byte[] demandLimitBytes = buffer.Take(DemandLimitConfiguration.Pack(buffer, 0, globalData.DemandLimitConfig)).ToArray();
                byte[] mpanMprnBytes = buffer.Take(MpanAndMpranConfiguration.Pack(buffer, 0, globalData.MpanMprnConfig)).ToArray();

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
                xmlTextWriter.WriteStartElement("IsDefaultConfig");
                xmlTextWriter.WriteAttributeString("defaultconfig", (globalData.MeterConfig == null).ToString());
                xmlTextWriter.WriteEndElement();

                List<string> fileContents = new List<string>();
                fileContents.Add(";Cleminfo:" + globalData.selectedproductclem);
                fileContents.Add(globalData.HashInformation);
                fileContents.Add(";(CnVBufAddr)");
                fileContents.AddRange(WriteFileSection("CnVBufAddr", meterConfigBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVDSTDates)");
                fileContents.AddRange(WriteFileSection("CnVDSTDates", new[] { dstBytes[0] }, xmlTextWriter, globalData));
                fileContents.Add(";(CnVDSTBuf)");
                fileContents.AddRange(WriteFileSection("CnVDSTBuf", dstBytes, xmlTextWriter, globalData, 1));
                fileContents.Add(";(CnVTimSynArr)");
                fileContents.AddRange(WriteFileSection("CnVTimSynArr", timeSyncBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVaTmSyncEvtThd)");
                fileContents.AddRange(WriteFileSection("CnVaTmSyncEvtThd", timeSyncLogBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVTimeZone)");
                fileContents.AddRange(WriteFileSection("CnVTimeZone", timeZoneBytes, xmlTextWriter, globalData));
                if (globalData.selectedproducttype == (int)NorriLiaMeters.Common.SharedFunctions.ProductType.Standard)
                {
                    fileContents.Add(";(CnVaDmLmtCfg)");
                    fileContents.AddRange(WriteFileSection("CnVaDmLmtCfg", demandLimitBytes, xmlTextWriter, globalData));
                }
                fileContents.Add(";(CnVCcyChar)");
                fileContents.AddRange(WriteFileSection("CnVCcyChar", currencyBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVLogMask)");
                fileContents.AddRange(WriteFileSection("CnVLogMask", eventsBytes, xmlTextWriter, globalData));
                fileContents.Add(";(CnVVldtChk)");
                fileContents.AddRange(WriteFileSection("CnVVldtChk", mpanMprnBytes, xmlTextWriter, globalData));
                if (prepaymentBytes != null)
                {
                    fileContents.Add(";(CnVPayGSec)");
                    fileContents.AddRange(WriteFileSection("CnVPayGSec", prepaymentBytes, xmlTextWriter, globalData));
                }
                if (fcSpecialDayBytes != null)
                {
                    fileContents.Add(";(CnVFCSpclDtSec)");
                    fileContents.AddRange(WriteFileSection("CnVFCSpclDtSec", fcSpecialDayBytes, xmlTextWriter, globalData));
                }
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
        /// The section packed on its own (its id first), or null when there is none.
        /// </summary>
        private static byte[] PackSection(AConfigSection section, byte[] buffer)
        {
            if (section == null)
            {
                return null;
            }
            int length = 0;
            section.PackSection(buffer, ref length);
            byte[] bytes = new byte[length];
            Buffer.BlockCopy(buffer, 0, bytes, 0, length);
            return bytes;
        }

        /// <summary>
        /// The section's address/data lines (from its byte startIndex on), and its XML Config
        /// element (the whole section); nothing when the CLEM variable file has no address for the tag.
        /// </summary>
        private static List<string> WriteFileSection(string addressTag, byte[] data, XmlTextWriter xmlTextWriter, GlobalData globalData, int startIndex = 0)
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
