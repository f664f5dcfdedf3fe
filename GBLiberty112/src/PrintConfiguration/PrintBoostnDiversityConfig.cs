/*
 * Writes the current product's boost and diversity settings into a PDF section as a two-column
 * label/value table. PrintData is the IPrintConfiguration entry point. It picks the GlobalData
 * registered under ProductInfoKey, or a new GlobalData when none is registered, and keeps it in
 * mGlobalData. PrintBoostnDiversityInfo then takes BoostnDiversityConfig from that field, so it
 * depends on PrintData having run first. CreateTableFieldHeader builds the empty table frame, and
 * each method catches and logs its own exceptions, so a failure leaves the section partly filled
 * rather than aborting the print.
 */
using System;
using GBLiberty112.Classes;
using NorriLiaMeters.Common.ConfigurationData;
using NorriLiaMeters.Common.SharedFunctions;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Spark.Extensions;


namespace GBLiberty112.PrintConfiguration
{
    public class PrintBoostnDiversityConfig : IPrintConfiguration
    {
        #region Variables
        /// <summary>
        /// Assigned on every PrintData call; PrintBoostnDiversityInfo reads it.
        /// </summary>
        private GlobalData mGlobalData;

        #endregion

        #region private Method

        /// <summary>
        /// Adds a bordered table with a 9 cm label column and a 3 cm value column, giving the
        /// longer labels most of the width. If adding it fails, null is returned and the caller's
        /// AddRow throws into the caller's catch.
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

                Column column1 = table.AddColumn(Unit.FromCentimeter(3));
                column.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintTimeZoneData", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }


        #endregion

        #region Public Methods
        public void PrintBoostnDiversityInfo(Section section)
        {
            try
            {
                // Read before the table is created. If mGlobalData is null here, the exception is
                // caught below and no table is added at all.
                BoostnDiversityConfiguration boostnDiver = mGlobalData.BoostnDiversityConfig;

                Table table = CreateTableFieldHeader(section);
                // Rows appear in the PDF in the order they are added here: boost count, boost
                // duration, diversity period, diversity type, main-element flag.
                Row row2 = table.AddRow();
                row2.Cells[0].AddParagraph("Boost counts per day");
                string boostCount = boostnDiver.boostcount.ToString();
                row2.Cells[1].AddParagraph(boostCount);

                Row row1 = table.AddRow();
                row1.Cells[0].AddParagraph("Boost Duration (minutes)");
                // Dividing by 60 gives the minutes named in the label; for example, a stored 1800
                // prints as 30.
                string boostDuration = (boostnDiver.boostduration/ 60).ToString();                
                row1.Cells[1].AddParagraph(boostDuration);

                Row row3 = table.AddRow();
                row3.Cells[0].AddParagraph("Diversity Period (seconds)");
                string divPeriod = boostnDiver.diversityperiod.ToString();
                row3.Cells[1].AddParagraph(divPeriod);

                Row row4 = table.AddRow();
                row4.Cells[0].AddParagraph("Diversity Type");
                // Printed through ToString exactly as stored; no mapping to descriptive text
                // happens here.
                string divType = boostnDiver.featurecfgbitmask.diversitytype.ToString();
                row4.Cells[1].AddParagraph(divType);

                Row row5 = table.AddRow();
                row5.Cells[0].AddParagraph("Diversity on Main Element Tariff");
                // The boolean flag is rendered as "Yes" or "No" rather than as True or False.
                string mainTariff = boostnDiver.featurecfgbitmask.isDiversityonE1 ? "Yes" : "No";
                row5.Cells[1].AddParagraph(mainTariff);
            }

            catch (Exception ex)
            {
                Logger.Log("PrintBoostnDiversityData", " PrintBoostnDiversityInfo " + ex.Message);
            }
        }
        #endregion

        #region IPrintConfiguration Members

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // Because of the ContainsKey check, a missing product entry does not throw on
                // lookup. The table is filled from a freshly constructed GlobalData instead.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }
                PrintBoostnDiversityInfo(PdfSection);
            }
            catch (Exception ex)
            {
                Logger.Log("PrintBoostnDiversityData", "PrintData " + ex.Message);
            }
        }

        #endregion

    }
}
