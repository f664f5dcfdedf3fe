/*
 * Two IPrintConfiguration implementations each add one bordered two-column table to a MigraDoc
 * section. PrintData first picks the GlobalData stored under ProductInfoKey in
 * GlobalDataInfo.GlobalDataDic, or a new GlobalData when that key is absent, and keeps it in
 * mGlobalData. It then calls the Info method, which reads only that field, so the Info methods
 * depend on PrintData having run first. Each exception is logged through Spark.Extensions.Logger
 * with a class and method label and is not rethrown, so a failure can leave a partly filled table
 * in the document.
 */
using System;
using System.Diagnostics;
using System.Resources;
using Spark.Extensions;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using Microsoft.Win32;
using NorriLia.Interpretation;
using P2PSmartMetersMultiElement.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using VelriNex;
using System.Drawing.Drawing2D;

namespace P2PSmartMetersMultiElement.PrintConfiguration
{
    /// <summary>
    /// Prints the BOMD settings as four label/value rows.
    /// </summary>
    public class PrintBOMDConfig : IPrintConfiguration
    {
        private GlobalData mGlobalData;

        /// <summary>
        /// Adds a table with 0.75 borders and columns of 7 cm and 5 cm. If adding fails, it logs
        /// the error and returns null, and the caller's first AddRow then throws into the caller's
        /// own handler.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(7));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(5));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintBOMDrData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        /// <summary>
        /// Needs mGlobalData to be set. Called before PrintData, the first field access throws
        /// after the empty table has already been added to the section.
        /// </summary>
        public void PrintBOMDInfo(Section section)
        {
            try
            {
                Table table = CreateTableFieldHeader(section);
                Row row = table.AddRow();
                row.Cells[0].AddParagraph("Volume Per Report (in minutes)");
                // The value is VolumePerReport times ten to the power VolumeScalingFactor, and the
                // int cast truncates toward zero. For example, 3 with factor 1 gives 30, while 25
                // with factor -1 gives 2.5, which prints as 2.
                string volumePerReport = ((int)(mGlobalData.BomdConfig.VolumePerReport * Math.Pow(10, mGlobalData.BomdConfig.VolumeScalingFactor))).ToString() ;
                row.Cells[1].AddParagraph(volumePerReport.ToString());

                row = table.AddRow();
                row.Cells[0].AddParagraph("Interval Read Reporting Period (in minutes)");

                string intreadRP,precRT,preRTR;
                int temp;
                // The values pass through an int, so these fields must convert implicitly to int.
                temp = mGlobalData.BomdConfig.IntervalReadReportingPeriod;
                intreadRP = temp.ToString();
                row.Cells[1].AddParagraph(intreadRP);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Preset Reading Time (in minutes since midnight)");
                temp=mGlobalData.BomdConfig.PresetReadingTime;
                precRT = temp.ToString();
                row.Cells[1].AddParagraph(precRT);

                row = table.AddRow();
                row.Cells[0].AddParagraph("Preset reading time in Real time(Real time at Reporting)");
                // This row always shows "None" and reads nothing from the configuration.
                preRTR = "None";
                row.Cells[1].AddParagraph(preRTR);
                
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintBOMDData", " PrintBOMDInfo " + ex.Message);
            }
        }

        /// <summary>
        /// This explicit implementation can only be called through an IPrintConfiguration
        /// reference.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // When no product data is registered, a new GlobalData is used, so the table shows
                // that object's default values.
                if (P2PSmartMetersMultiElement.Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(P2PSmartMetersMultiElement.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = P2PSmartMetersMultiElement.Classes.GlobalDataInfo.GlobalDataDic[P2PSmartMetersMultiElement.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new P2PSmartMetersMultiElement.Classes.GlobalData();
                }
                PrintBOMDInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintBOMDData", "PrintData " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Prints boost, switch-on-PDD and diversity settings, and chooses which rows appear from
    /// mGlobalData.HardwareType.
    /// </summary>
    public class PrintBoostnDiversityConfig : IPrintConfiguration
    {
        private GlobalData mGlobalData;

        /// <summary>
        /// The columns are 9 cm and 3 cm, giving the same 12 cm total width as the BOMD table.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = null;
            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column = table.AddColumn(Unit.FromCentimeter(9));
                column.Format.Alignment = ParagraphAlignment.Justify;

                table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintTimeZoneData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        public void PrintBoostnDiversityInfo(Section section)
        {
            try
            {
                // This throws, and the exception is logged, when mGlobalData is null, which
                // happens if PrintData has not run.
                BoostConfigurationnSwitchStatusAtPDD boostdiversityswitchconfigInfo  = mGlobalData.BoostConfignSwitchStatusatPDD;
                string row_value,payvalue,switchstatus;
                Table table = CreateTableFieldHeader(section);

                // The boost rows appear only when HardwareType is neither its default value nor
                // Premier211.
                if (mGlobalData.HardwareType != default(P2PSmartMetersMultiElement.Classes.HardwareType) && mGlobalData.HardwareType != P2PSmartMetersMultiElement.Classes.HardwareType.Premier211)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph("Boost counts (Switch1) per day");
                    row_value = boostdiversityswitchconfigInfo.boostcount.ToString();
                    row.Cells[1].AddParagraph(row_value);

                    row = table.AddRow();                                                              
                    row.Cells[0].AddParagraph("Boost Duration (Switch1) in minutes");                 
                    // The duration is divided by 60 for display. If the field is an integer type
                    // the division truncates, so 150 would print as 2.
                    row_value = (boostdiversityswitchconfigInfo.boostduration/60).ToString();                            
                    row.Cells[1].AddParagraph(row_value);

                    // The diversity period row is added only for Sprint215WithAux.
                    if (mGlobalData.HardwareType == P2PSmartMetersMultiElement.Classes.HardwareType.Sprint215WithAux)
                    {
                        row = table.AddRow();
                        row.Cells[0].AddParagraph("Diversity Period  (seconds)");
                        row_value = boostdiversityswitchconfigInfo.diversityperiod.ToString();
                        row.Cells[1].AddParagraph(row_value);
                    }
                }

                // These two switch-status rows are added for every hardware type.
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Main Switch Status on PDD (Feature not applicable)");
                // A set flag prints "Open" and a cleared flag prints "NoChange". The Aux row below
                // follows the same rule.
                switchstatus = (boostdiversityswitchconfigInfo.featurecfgbitmask.isMainSwitchOpen ? "Open" : "NoChange"); 
                row2.Cells[1].AddParagraph(switchstatus);

                row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Aux Switch Status on PDD (Feature not applicable)");
                switchstatus = (boostdiversityswitchconfigInfo.featurecfgbitmask.isAuxSwitchOpen ? "Open" : "NoChange"); 
                row2.Cells[1].AddParagraph(switchstatus);

                // Diversity type and the main-element flag are shown only for Sprint215WithAux.
                if (mGlobalData.HardwareType == P2PSmartMetersMultiElement.Classes.HardwareType.Sprint215WithAux)
                {
                    row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("Diversity Type");
                    payvalue = boostdiversityswitchconfigInfo.featurecfgbitmask.diversitytype.ToString();
                    row2.Cells[1].AddParagraph(payvalue);

                    row2 = table.AddRow();
                    row2.Cells[0].AddParagraph("Diversity on Main Element Tariff");
                    // A set flag prints "Yes" and a cleared flag prints "No".
                    switchstatus = (boostdiversityswitchconfigInfo.featurecfgbitmask.isDiversityonE1 ? "Yes" : "No");
                    row2.Cells[1].AddParagraph(switchstatus);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintBoostnDiversityData", " PrintBoostnDiversityInfo " + ex.Message);
            }
        }

        /// <summary>
        /// This uses the same selection of GlobalData as the BOMD class: the registered product
        /// entry if present, otherwise a new GlobalData.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                if (P2PSmartMetersMultiElement.Classes.GlobalDataInfo.GlobalDataDic.ContainsKey(P2PSmartMetersMultiElement.Classes.GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = P2PSmartMetersMultiElement.Classes.GlobalDataInfo.GlobalDataDic[P2PSmartMetersMultiElement.Classes.GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new P2PSmartMetersMultiElement.Classes.GlobalData();
                }
                PrintBoostnDiversityInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("PrintBoostnDiversityData", "PrintData " + ex.Message);
            }
        }
    }
}
