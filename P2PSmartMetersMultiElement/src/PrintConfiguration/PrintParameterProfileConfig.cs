/*
 * Writes the parameter profile configuration into a PDF section as a two-column table with equal 6
 * cm columns. For each entry in mGlobalData.PPConfig.ProfileTypes it appends labelled rows for
 * profile type, interval period and parameter count, then one row per parameter code, with the
 * label cells of the code rows drawn as one block. PrintData must run first: it loads mGlobalData
 * from GlobalDataInfo.GlobalDataDic, or uses a new GlobalData when ProductInfoKey is absent. Every
 * method logs exceptions through Logger and swallows them, so an error stops the table at the
 * point where it occurred.
 */
using System;
using NorriLiaMeters.Common.SharedFunctions;
using P2PSmartMetersMultiElement.Classes;
using Spark.Extensions;
using VelriNex;

namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    public class PrintParameterProfileConfig : IPrintConfiguration
    {
        /// <summary>
        /// Only PrintData assigns this. PrintParameterProfileInfo reads it without a null check, so
        /// it relies on PrintData having run.
        /// </summary>
        GlobalData mGlobalData;

        #region ISMToolPrintConfiguration Interface Implementation

        /// <summary>
        /// Returns null if the table cannot be created. The caller then fails on its first AddRow
        /// and logs that in its own catch.
        /// </summary>
        private MigraDocCore.DocumentObjectModel.Tables.Table CreateTableFieldHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                MigraDocCore.DocumentObjectModel.Tables.Column column = table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;

                table.AddColumn(MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(6));
                column.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            }
            catch (Exception exception)
            {
                Logger.Log("PrintParameterProfileConfig", " CreateTableFieldHeader " + exception.Message);
            }
            return table;
        }
        public void PrintParameterProfileInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            try 
            {
                string vProfiletype;
                string vIntervalPeriod;
                string vParameterCount;
                string vParameterCode;

                MigraDocCore.DocumentObjectModel.Tables.Table table = this.CreateTableFieldHeader(section);
                // All profiles share one table. Each profile adds three rows plus one per
                // parameter code; with an empty code list it still adds the "Parameter Codes" row,
                // and that row's value cell stays blank.
                for (int i = 0; i < mGlobalData.PPConfig.ProfileTypes.Length; i++)
                {
                    MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
                    
                    row.Cells[0].AddParagraph("Profile Type");
                    vProfiletype = mGlobalData.PPConfig.ProfileTypes[i].ProfileType.ToString();
                    row.Cells[1].AddParagraph(vProfiletype);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Interval Period");
                    // The stored interval goes through the shared library to get the period value
                    // shown, and only then is it converted to text.
                    vIntervalPeriod = CommonLibrary.GetProfileIntervalPeriodValues(mGlobalData.PPConfig.ProfileTypes[i].IntervalPeriod).ToString();
                    row.Cells[1].AddParagraph(vIntervalPeriod);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Parameter Count");
                    vParameterCount = mGlobalData.PPConfig.ProfileTypes[i].ParameterCount.ToString();
                    row.Cells[1].AddParagraph(vParameterCount);

                    row = table.AddRow();
                    row.Cells[0].AddParagraph("Parameter Codes");
                    for (int j = 0; j < mGlobalData.PPConfig.ProfileTypes[i].ParameterCodes.Length; j++)
                    {
                        // The first code shares the row already labelled "Parameter Codes". Later
                        // codes get fresh rows whose label cell stays empty.
                        if (j != 0)
                        {
                            row = table.AddRow();
                        }
                        // Clearing the bottom border of every label cell except the last makes the
                        // code rows read as one label block. With three codes, rows 1 and 2 lose
                        // the line and row 3 keeps it to close the group.
                        if (j != mGlobalData.PPConfig.ProfileTypes[i].ParameterCodes.Length - 1)
                        {
                            row.Cells[0].Borders.Bottom.Clear();
                        }
                        vParameterCode = CommonLibrary.GetParameterCodeString(mGlobalData.PPConfig.ProfileTypes[i].ParameterCodes[j]);
                        
                        row.Cells[1].AddParagraph(vParameterCode);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log("PrintParameterProfileConfig", " PrintParameterProfileInfo " + exception.Message);
            }
        }

        void IPrintConfiguration.PrintData(MigraDocCore.DocumentObjectModel.Section PdfSection)
        {
            try
            {
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                PrintParameterProfileInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintParameterProfileConfig", "PrintData " + ex.Message);
            }
        }

        #endregion
        
    }
}
