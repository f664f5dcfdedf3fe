/*
 * Writes IEC 61850 network and time-sync settings into a MigraDoc section as two blocks in fixed
 * order. Each block is a one-cell grey bold heading table, a blank paragraph, a two-column
 * label/value table and another blank paragraph. Optional values are written only when set, so the
 * row count varies with the configuration. Exceptions are caught and logged at every level down
 * from PrintData, which means a failing block keeps whatever it had already added. A failure
 * outside a block's own try (for example while adding its heading) is caught in PrintTable and
 * also skips the blocks after it.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using JalveLio.Interface;
using Spark.Extensions;
using System;
using System.Linq;

namespace JalveLio.FieldData
{
    public class PrintIEC61850 : IPrintConfiguration
    {
        /// <summary>
        /// Public implementation of the interface method. Any exception from the table builders is
        /// logged here rather than passed to the caller.
        /// </summary>
        public void PrintData(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                PrintTable(AObjCfgData, section);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIEC61850 ", "PrintData :" + ex.Message);
            }
        }
        private void MakeDataRow(Table table, string Akey, string AValue)
        {
            try
            {
                Row row = table.AddRow();
                row.Cells[0].AddParagraph(Akey);
                row.Cells[1].AddParagraph(AValue);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIEC61850", "MakeDataRow" + ex.Message);
            }
        }
        private void PrintTable(Cfg_ConfigurationData AObjCfgData, Section section)
        {
            try
            {
                // The network block is added before the time-sync block, so it appears first in
                // the document.
                CreateTableForServerIPConfiguration(section, AObjCfgData);
                CreateTableForTimeSyncConfiguration(section, AObjCfgData);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIEC61850", "PrintTable :" + ex.Message);
            }
        }
        /// <summary>
        /// Builds a single 5 cm cell with grey shading and bold text to act as a heading. The table
        /// is added to the section before the try, so it stays in the document even if formatting
        /// fails.
        /// </summary>
        private void CreateSubHeadingTable(Section section, string Astr)
        {
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.5;
                Column colFormat = table.AddColumn(Unit.FromCentimeter(5));
                colFormat.Format.Alignment = ParagraphAlignment.Left;
                Row row = table.AddRow();
                row.Shading.Color = Colors.LightGray;
                Cell cell = row.Cells[0];
                cell.Format.Font.Bold = true;

                cell.AddParagraph(Astr);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIEC61850", "CreateSubHeaderTable " + ex.Message);
            }
        }
        /// <summary>
        /// Two 5 cm columns for label and value, with no header row. The table is returned even
        /// when setup throws, so callers always get a table that is already attached to the
        /// section.
        /// </summary>
        private Table CreateTableForData(Section section)
        {
            Table table = section.AddTable();
            try
            {
                table.Borders.Width = 0.75;
                Column colFormat = table.AddColumn(Unit.FromCentimeter(5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(5));
                colFormat.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIEC61850", " CreateTableForData " + ex.Message);
            }
            return table;
        }
        /// <summary>
        /// Each address row is added only for a non-empty string, so an unset gateway simply leaves
        /// no row. The final empty paragraph is added after the catch, so the spacing is present
        /// even when a row fails.
        /// </summary>
        private Table CreateTableForServerIPConfiguration(Section section, Cfg_ConfigurationData AObjCfgData)
        {
            CreateSubHeadingTable(section, "Network Configuration");
            section.AddParagraph();
            Table IPAddressTable = CreateTableForData(section);

            try
            {
                if (!string.IsNullOrEmpty(AObjCfgData.FObjIEC61850Data.FEthernetIPAddress))
                {
                    MakeDataRow(IPAddressTable, "Ethernet IP Address", AObjCfgData.FObjIEC61850Data.FEthernetIPAddress);
                }
                if (!string.IsNullOrEmpty(AObjCfgData.FObjIEC61850Data.FEthernetSubnetMask))
                {
                    MakeDataRow(IPAddressTable, "Ethernet Subnet Mask", AObjCfgData.FObjIEC61850Data.FEthernetSubnetMask);
                }
                if (!string.IsNullOrEmpty(AObjCfgData.FObjIEC61850Data.FEthernetGateway))
                {
                    MakeDataRow(IPAddressTable, "Ethernet Gateway", AObjCfgData.FObjIEC61850Data.FEthernetGateway);
                }
                // The offset is matched against BaseUtcOffset, and when several zones share an
                // offset the first in list order is printed. If no zone matches, reading
                // DisplayName throws; the catch logs it and the table keeps the rows added before.
                if (AObjCfgData.FObjIEC61850Data.FUTCTimeOffset != null)
                {
                    ConfigurationData.UTCTimeZones timeZone =
                         AObjCfgData.FObjIEC61850Data.FObjUTCTimeZoneList.Where(
                             row => row.BaseUtcOffset == AObjCfgData.FObjIEC61850Data.FUTCTimeOffset)
                                                         .AsEnumerable().FirstOrDefault();
                    MakeDataRow(IPAddressTable, "UTC Time Zone Offset", timeZone.DisplayName);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIEC61850", "CreateTableForServerIPConfiguration " + ex.Message);
            }
            section.AddParagraph();
            return IPAddressTable;
        }
        private Table CreateTableForTimeSyncConfiguration(Section section, Cfg_ConfigurationData AObjCfgData)
        {
            CreateSubHeadingTable(section, "Time Sync Configuration");
            section.AddParagraph();
            Table TimeSynctable = CreateTableForData(section);

            try
            {
                // This row is always written. The SNTP address and interval rows follow only when
                // sync is enabled, and even then each appears only when set.
                MakeDataRow(TimeSynctable, "Network Time Synchronization", AObjCfgData.FObjIEC61850Data.FIsTimeSyncConfigured ? "Enable" : "Disable");

                if (AObjCfgData.FObjIEC61850Data.FIsTimeSyncConfigured)
                {
                    if (!string.IsNullOrEmpty(AObjCfgData.FObjIEC61850Data.FSNTPIPAddress))
                    {
                        MakeDataRow(TimeSynctable, "SNTP Server IP Address", AObjCfgData.FObjIEC61850Data.FSNTPIPAddress);
                    }
                    if (AObjCfgData.FObjIEC61850Data.FSyncInterval != null)
                    {
                        // The interval is held in seconds and printed as whole hours padded to two
                        // digits. For example, 7200 s gives 2.0 hours and prints "02", while 5400
                        // s gives 1.5 hours, is truncated by the int cast and prints "01". Values
                        // of 100 hours or more print all their digits.
                        TimeSpan t = TimeSpan.FromSeconds(AObjCfgData.FObjIEC61850Data.FSyncInterval.Value);
                        MakeDataRow(TimeSynctable, "Time Sync Interval (in hours)", string.Format("{0:00}", (int)t.TotalHours));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintIEC6180", "CreateTableForTimeSyncConfiguration " + ex.Message);
            }
            section.AddParagraph();
            return TimeSynctable;
        }
    }
}
