/*
 * Builds a two-column, bordered MigraDocCore table of configuration header fields in a PDF
 * section. Stored IDs become display names by lookup in the master configuration's dictionaries
 * and lists. PrintData, the interface entry, calls PrintFieldHeaderInfo, which gets an empty table
 * from CreateTableFieldHeader and then appends one label/value row per field. DLMSMeterType
 * decides which rows appear: family and meter type are left out when it is 2, summation type
 * replaces category when it is 3, and product type is added only when sub-products are supported.
 * Each method logs exceptions rather than rethrowing, so a failure part-way leaves a partly filled
 * table in the section.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using PririNo;
using JalveLio;

using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using Spark.Extensions;
using JalveLio.Interface;

#endregion

namespace JalveLio.FieldData
{
    public class PrintFieldHeaderData : IPrintConfiguration
    {
        #region Create Base Tables

        /// <summary>
        /// Adds the table to the section with a 3 cm label column and a 5 cm value column. If an
        /// exception occurs it is logged and the table is returned as far as it got, or null if
        /// AddTable itself failed; a null result makes the caller's first AddRow throw, which the
        /// caller's own catch logs.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table TableFieldHeader = null;
            try
            {
                TableFieldHeader = section.AddTable();
                TableFieldHeader.Borders.Width = 0.75;

                MigraDocCore.DocumentObjectModel.Tables.Column column = TableFieldHeader.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(3));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;

                column = TableFieldHeader.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(5));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData"," CreateTableFieldHeader " + ex.Message);
            }
            return TableFieldHeader;
        }
        public void PrintFieldHeaderInfo(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section section)
        {
            try
            {
                MigraDocCore.DocumentObjectModel.Tables.Table TableFieldHeader = CreateTableFieldHeader(section);
                MigraDocCore.DocumentObjectModel.Tables.Row row = TableFieldHeader.AddRow();
                MigraDocCore.DocumentObjectModel.Tables.Cell cell = row.Cells[0];

                // When the type is not 2, two rows are filled and a third row is started with cell
                // on its label column. When it is 2, cell still points at the first row's label
                // cell, so the next field fills the first row.
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType != 2)
                {
                    cell.AddParagraph("Family Name");
                    // Reverse lookup: the dictionary maps display name to ID, so the first key
                    // whose value equals the stored ID is taken. FirstOrDefault yields null when
                    // no entry matches.
                    string LStrCfgFamilyTypeName = AObjCfgData.FObjMasterConfig.FdicFamilyTypeOption.Cast<KeyValuePair<string, int>>().Where(pair => AObjCfgData.FObjHeaderData.FFamilyTypeID == pair.Value).Select(pair => pair.Key).FirstOrDefault();
                    cell = row.Cells[1];
                    cell.AddParagraph(LStrCfgFamilyTypeName);

                    row = TableFieldHeader.AddRow();
                    cell = row.Cells[0];
                    cell.AddParagraph("Meter Type");
                    string LStrCfgMeterTypeName = AObjCfgData.FObjMasterConfig.FdicMeterTypeOption.Cast<KeyValuePair<string, int>>().Where(pair => AObjCfgData.FObjHeaderData.FMeterTypeID == pair.Value).Select(pair => pair.Key).FirstOrDefault();
                    cell = row.Cells[1];
                    cell.AddParagraph(LStrCfgMeterTypeName);

                    row = TableFieldHeader.AddRow();
                    cell = row.Cells[0];
                }

                // Whichever row is current at this point receives Summation Type for type 3, or
                // Category for every other type.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 3:
                        cell.AddParagraph("Summation Type");
                        // A summation entry must match both the stored type ID and the switch
                        // flag; an entry matching only one of them is not used.
                        string LStrCfgSummationTypeName = AObjCfgData.FObjMasterConfig.FListSummationType
                                       .Where(drow => drow.SummationTypeID == AObjCfgData.FObjHeaderData.FSummationTypeID && drow.SwitchSummationType == AObjCfgData.FObjHeaderData.FSwitchSummationType)
                                       .Select(drow => drow.SummationTypeName).FirstOrDefault();

                        cell = row.Cells[1];
                        cell.AddParagraph(LStrCfgSummationTypeName);
                        break;
                    default:
                        cell.AddParagraph("Category");
                        string LStrCfgClassTypeName = AObjCfgData.FObjMasterConfig.FdicClassTypeOption.Cast<KeyValuePair<string, int>>().Where(pair => AObjCfgData.FObjHeaderData.FClassTypeID == pair.Value).Select(pair => pair.Key).FirstOrDefault();
                        cell = row.Cells[1];
                        cell.AddParagraph(LStrCfgClassTypeName);

                        // The product row is added only in the non-3 branch and only when the
                        // header marks sub-products as supported.
                        if (AObjCfgData.FObjHeaderData.FSubProductSupported)
                        {
                            row = TableFieldHeader.AddRow();
                            cell = row.Cells[0];
                            cell.AddParagraph("Product Type");
                            string LStrCfgSubProductTypeName = AObjCfgData.FObjMasterConfig.FdicSubProductTypeOption.Cast<KeyValuePair<string, int>>().Where(pair => AObjCfgData.FObjHeaderData.FSubProductTypeID == pair.Value).Select(pair => pair.Key).FirstOrDefault();
                            cell = row.Cells[1];
                            cell.AddParagraph(LStrCfgSubProductTypeName);
                        }
                        break;
                }
                row = TableFieldHeader.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Program Version");
                string LStrCfgVersionName = "Version ";
                    // The lookup selects VersionMstRefNo, the same value it filters on, so the
                    // number is FVersionTypeID when an entry with that version and family exists,
                    // otherwise the int default 0. For example, version 4 with a matching family
                    // prints "Version 4"; no match prints "Version 0".
                    int LStrVersion  = (AObjCfgData.FObjMasterConfig.FListClemDetailMaster.Where(crow => crow.VersionMstRefNo == AObjCfgData.FObjHeaderData.FVersionTypeID && crow.FamilyID == AObjCfgData.FObjHeaderData.FFamilyTypeID)
                                   .Select(crow => crow.VersionMstRefNo)).AsEnumerable().FirstOrDefault();

                    LStrCfgVersionName = LStrCfgVersionName + LStrVersion.ToString();
                cell = row.Cells[1];
                cell.AddParagraph(LStrCfgVersionName);

                row = TableFieldHeader.AddRow();
                cell = row.Cells[0];
                cell.AddParagraph("Program Name");
                string LStrProgramName = string.Empty;
               // The program name comes from the first entry matching both the stored ID and the
               // version reference.
               ConfigurationData.ClemListSupported LObjClemListSupported =
                               (AObjCfgData.FObjMasterConfig.FListClemDetailMaster.Where(crow => crow.ClemID == AObjCfgData.FObjHeaderData.FClemTypeID
                                                                                    && crow.VersionMstRefNo == AObjCfgData.FObjHeaderData.FVersionTypeID
                                                       )).AsEnumerable().FirstOrDefault();

                // With no match, the empty string stays, so the row still appears with a blank
                // value.
                if (LObjClemListSupported != null)
                    LStrProgramName = LObjClemListSupported.ClemName;
                cell = row.Cells[1];
                cell.AddParagraph(LStrProgramName);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintFieldHeaderData", " PrintFieldHeaderInfo " + ex.Message);
            }
        }

        #endregion

        #region IPrintConfiguration Members

        /// <summary>
        /// Explicit interface implementation, callable only through an IPrintConfiguration
        /// reference; it passes both arguments straight to PrintFieldHeaderInfo.
        /// </summary>
        void IPrintConfiguration.PrintData(Cfg_ConfigurationData AObjCfgData, MigraDocCore.DocumentObjectModel.Section PDFSection)
        {
            try
            {
                PrintFieldHeaderInfo(AObjCfgData, PDFSection);
            }
            catch (Exception e)
            {
                Logger.Log("PrintFieldHeaderData", "PrintData " + e.Message);
            }
        }
        #endregion
    }
}
