/*
 * Builds the prepaid tariff part of a PDF configuration report with MigraDoc, turning decoded
 * tariff records into bannered label/value tables. PrintData picks the product's GlobalData and
 * passes the section to PrintPrepayInfo. PrintPrepayInfo walks tariff sets 1 to 6 and, for each
 * record key it finds in mPrepayXmlValues, adds a silver banner and calls the matching
 * Create...Details method. Those methods pass state through fields: tempC and tempBasicSlab are
 * assigned for a set before the rate, time zone and subsidy tables read them, so reordering the
 * calls would print another set's values. Charge slabs come from the GlobalData lists LMCh, LFixCh
 * and TariffSetNames, indexed by zero-based set. An exception inside a Create method is logged and
 * ends the walk over the remaining sets.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using LibertyMeters.Common;

using Spark.Extensions;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

using RalleRex.Common.UTRN;
using RalleRex.Common.Contracts;
using TimeZoneResolution = RalleRex.Common.UTRN.TimeZoneResolution;
using EDType = RalleRex.Common.UTRN.EDType;


namespace LibertyMeters.PrintConfiguration
{
    /// <summary>
    /// Writes the prepaid tariff part of the configuration report. The fields hold the last tariff
    /// record decoded, and later sections read them, so the order of calls in PrintPrepayInfo
    /// matters.
    /// </summary>
    public class PrintPrepay : IPrintConfiguration
    {
        #region Local Memory

        /// <summary>
        /// Set by PrintData on each call. If PrintPrepayInfo is called on its own before any
        /// PrintData, this is still null, so its first lookup throws into its own catch, which logs
        /// the error and adds nothing to the section.
        /// </summary>
        private GlobalData mGlobalData = null;

        private Dictionary<string, object> temp = new Dictionary<string, object>();
        /// <summary>
        /// Holds the last TariffC record stored. CreateBasicDetails reads HasConsumerCategory and
        /// mConsumerCategory from here, so a set that has D1 but no C prints the energy type, reset
        /// period and meter rent of an earlier set.
        /// </summary>
        private Lib150TariffCCodeRequest tempC = new Lib150TariffCCodeRequest();
        /// <summary>
        /// Holds the last D1 record stored. A set that has a D2 or G record but no D1 of its own
        /// reads the previous set's rate prices and resolution from here, because both of those
        /// methods read this field rather than their argument.
        /// </summary>
        private Lib150TariffD1CodeRequest tempBasicSlab = new Lib150TariffD1CodeRequest();
        /// <summary>
        /// Holds the D2 time zone record. It is written and read only inside CreateTOUDetails, so
        /// its value between calls has no effect.
        /// </summary>
        private Lib150TariffD2CodeRequest tempTOU = new Lib150TariffD2CodeRequest();
        private Lib150TariffGCodeRequest tempGS = new Lib150TariffGCodeRequest();
        /// <summary>
        /// Shared by the two cess methods. CreateUrbancessDetails and CreateWaterCessDetails each
        /// store the same TariffE object here and then read only their own part of it.
        /// </summary>
        private Lib150TariffECodeRequest tempUrbancess = new Lib150TariffECodeRequest();
        private Lib150TariffECodeRequest tempED = new Lib150TariffECodeRequest();
        private Lib150TariffRCodeRequest tempRetrospective = new Lib150TariffRCodeRequest();
        private Dictionary<string, object> tempFCDays = new Dictionary<string, object>();
        private Dictionary<string, object> tempLFRDays = new Dictionary<string, object>();
        private Dictionary<string, object> tempFixedCharge = new Dictionary<string, object>();
        private Dictionary<string, object> tempDemandCharge = new Dictionary<string, object>();
        private Dictionary<string, object> tempMinCharge = new Dictionary<string, object>();
        private Dictionary<string, object> tempMCG = new Dictionary<string, object>();
        private Dictionary<string, object> tempMCC = new Dictionary<string, object>();
        private Dictionary<string, object> tempECL = new Dictionary<string, object>();

        #endregion Local Memory

        /// <summary>
        /// Without product data under ProductInfoKey, an empty GlobalData is used. Any exception is
        /// logged and swallowed, so the report is still produced without a complete prepay section.
        /// </summary>
        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            // PrintPrepayInfo logs its own exceptions, so this catch is reached mainly by a
            // failure in the GlobalDataDic lookup itself.
            try
            {
                // ContainsKey guards the indexer below, which would throw KeyNotFoundException for
                // a missing key.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    // With a fresh GlobalData the rest still runs without product data. What
                    // prints then depends on the default contents of that type, because every
                    // Create method reads its lists and dictionary.
                    mGlobalData = new GlobalData();
                }
                // mGlobalData must be assigned before this call, because every Create method and
                // the set loop read from it.
                PrintPrepayInfo(PdfSection);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, without the stack trace, under the source
                // name PrintPrepay.
                Logger.Log("PrintPrepay", "PrintData " + ex.Message);
            }
        }

        /// <summary>
        /// Draws a one-cell, 12 cm silver banner with a blank paragraph above and below it, to
        /// separate sub-sections.
        /// </summary>
        private void CreateSubSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                // The leading empty paragraph puts vertical space between the previous table and
                // the banner.
                section.AddParagraph();
                Table table = section.AddTable();
                // MigraDoc reads a plain number as points, so this is a three-quarter-point
                // border. Every table in this class uses the same width.
                table.Borders.Width = 0.75;

                // The single column is 12 cm wide, which matches the 7 cm plus 5 cm label/value
                // tables drawn under the banner.
                Column column0 = table.AddColumn(Unit.FromCentimeter(12));
                column0.Format.Alignment = ParagraphAlignment.Justify;

                Row row = table.AddRow();
                // The shading is set on the row, and the row has only one cell, so the whole
                // banner is silver.
                row.Shading.Color = Colors.Silver;
                // Cells[0] exists because AddRow creates one cell for each column already added to
                // the table.
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 8;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                // The trailing empty paragraph separates the banner from the table that follows
                // it.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                // This failure is logged under the source name PrintMeterConfig, not PrintPrepay
                // like the rest of this class. Search for that name when tracing banner failures.
                Logger.Log("PrintMeterConfig", "CreateSubSectionHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// Returns an empty two-column (7 cm + 5 cm) label/value table. If creation fails, the
        /// exception is logged and null is returned.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            // The table starts as null so that, if AddTable or AddColumn throws, the catch logs
            // the error and null is returned. Callers call AddRow on the result directly, so a
            // null here turns into an exception in the caller.
            Table table = null;

            try
            {
                table = section.AddTable();
                table.Borders.Width = 0.75;

                // Column 0 holds the bold label and column 1 the value. Every label/value row in
                // this class fills Cells[0] and then Cells[1] in that order.
                Column column0 = table.AddColumn(Unit.FromCentimeter(7));
                column0.Format.Alignment = ParagraphAlignment.Justify;
                Column column1 = table.AddColumn(Unit.FromCentimeter(5));
                column0.Format.Alignment = ParagraphAlignment.Justify;
            }
            catch (Exception ex)
            {
                Logger.Log("PrintPrepay", " CreateTableFieldHeader " + ex.Message);
            }
            return table;
        }

        #region Print Prepay info

        /// <summary>
        /// Walks tariff sets 1 to 6, reading entries keyed "SET&lt;n&gt;_Tariff&lt;letter&gt;".
        /// Within a set, sections print in a fixed order: C, D1, D2, fixed/minimum charges, G, E,
        /// R.
        /// </summary>
        public void PrintPrepayInfo(Section section)
        {
            try
            {
                // Friendly credit days are printed once only, from the first set that has a
                // TariffF entry. Later sets' TariffF entries are ignored.
                bool isFCddone = false;
                // setid runs from 1 to 6 and appears both in the record keys and in the banner
                // text. Methods that index zero-based lists subtract 1 themselves.
                for (int setid = 1; setid < 7; setid++)
                {
                    // A key is the literal SET, the set number, an underscore and the record name,
                    // for example SET3_TariffF for set 3.
                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffF") && isFCddone == false)
                    {
                        CreateSubSectionHeader("Friendly Credit Days Config", section);
                        CreateFCDaysDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffF"], section, setid);
                        isFCddone = true;
                    }

                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffC"))
                    {
                        // tempC must be set before CreateBasicDetails runs, because the rate/slab
                        // section reads the consumer category from it. If a set has no TariffC,
                        // the previous set's value is still in place.
                        tempC = (Lib150TariffCCodeRequest)mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffC"];

                        CreateSubSectionHeader("Tariff Set " + setid + " Electrical & Monetary Limits", section);
                        // The same TariffC object is passed again, and CreateEclMclDetails stores
                        // it in tempC too, so the field holds this set's record either way.
                        CreateEclMclDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffC"], section, setid);
                    }
                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffD1"))
                    {
                        // tempBasicSlab is also read by CreateTOUDetails (rate price table) and
                        // CreateGovtSubsidyDetails (rate prices). Keep this assignment ahead of
                        // those calls.
                        tempBasicSlab = (Lib150TariffD1CodeRequest)mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffD1"];

                        // The rate and slab section is shown only when at least one of its three
                        // flags is set.
                        if (Convert.ToBoolean(tempBasicSlab.HasSlab) || Convert.ToBoolean(tempBasicSlab.HasMinCHandFCH) || Convert.ToBoolean(tempBasicSlab.HasRatePrice))
                        {
                            CreateSubSectionHeader("Tariff Set " + setid + " Rate Price and Slab Config", section);
                            CreateBasicDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffD1"], section, setid);
                        }
                    }

                    // CreateTOUDetails reads HasRatePrice and the prices from tempBasicSlab. If
                    // this set has no D1, the previous set's D1 decides whether a rate price table
                    // is printed and what it shows.
                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffD2"))
                    {
                        CreateSubSectionHeader("Tariff Set " + setid + " Time Zone Config", section);
                        CreateTOUDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffD2"], section, setid);
                    }

                    // The fixed and minimum charge section is placed after the time zone section,
                    // although it comes from the same D1 record.
                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffD1"))
                    {
                        // This uses the same record and the same three-flag test as the rate and
                        // slab block. The banners for the minimum and fixed charge tables are
                        // added inside CreateFixedMinChargeDetails, so each banner appears only
                        // when its table does.
                        tempBasicSlab = (Lib150TariffD1CodeRequest)mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffD1"];

                        if (Convert.ToBoolean(tempBasicSlab.HasSlab) || Convert.ToBoolean(tempBasicSlab.HasMinCHandFCH) || Convert.ToBoolean(tempBasicSlab.HasRatePrice))
                        {

                            CreateFixedMinChargeDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffD1"], section, setid);
                        }
                    }
                    // CreateGovtSubsidyDetails takes the G record from its argument but takes the
                    // rate prices from tempBasicSlab, so this section depends on the D1 assignment
                    // made earlier in the loop.
                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffG"))
                    {
                        CreateSubSectionHeader("Tariff Set " + setid + " Govt Subsidy", section);
                        CreateGovtSubsidyDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffG"], section, setid);
                    }

                    // One TariffE record feeds three sections: cess 1, cess 2 and electricity
                    // duty. Each section prints its own "not configured" row when its flag is
                    // clear.
                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffE"))
                    {
                        CreateSubSectionHeader("Tariff Set " + setid + " Cess 1", section);
                        CreateUrbancessDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffE"], section, setid);
                    }

                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffE"))
                    {
                        CreateSubSectionHeader("Tariff Set " + setid + " Cess 2", section);
                        CreateWaterCessDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffE"], section, setid);
                    }

                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffE"))
                    {
                        CreateSubSectionHeader("Tariff Set " + setid + " Electricity Duty", section);
                        CreateElectricityDutyDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffE"], section, setid);
                    }

                    if (mGlobalData.mPrepayXmlValues.ContainsKey("SET" + setid + "_TariffR"))
                    {
                        // Arrears recovery is the last section of a set, so its table is followed
                        // directly by the next set's banners, or ends the prepay part after set 6.
                        CreateSubSectionHeader("Tariff Set " + setid + " Arrears Recovery in Meter", section);
                        CreateRetrospectiveDetails(mGlobalData.mPrepayXmlValues["SET" + setid + "_TariffR"], section, setid);
                    }

                }

            }
            catch (Exception ex)
            {
                // The catch sits outside the loop, so an exception in any Create method stops all
                // later sections and sets. Tables already added to the section stay in the report.
                Logger.Log("PrintPrepay", " PrintPrepayInfo " + ex.Message);
            }
        }

        /// <summary>
        /// Prints energy type, slab reset period, meter rent and tariff type from tempC, then the
        /// slab table and rate prices from D1. Enum values with no matching branch leave their
        /// value cell empty.
        /// </summary>
        private void CreateBasicDetails(Object DicValue, Section section, int setid)
        {
            setid--;
            // This is the same object PrintPrepayInfo just stored in the field, so the assignment
            // does not change what later methods in the set read.
            tempBasicSlab = (Lib150TariffD1CodeRequest)DicValue;
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;

            // The consumer category rows depend on tempC, which comes from this set's TariffC or
            // an earlier one. Without a category, only the slab rows below can print.
            if (Convert.ToBoolean(tempC.HasConsumerCategory))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Energy Type");

                cell = row.Cells[1];

                if (tempC.mConsumerCategory.AccountingEnergy == AccountingEnergy.ActiveType1)
                {
                    cell.AddParagraph("Active 1");
                }
                else if (tempC.mConsumerCategory.AccountingEnergy == AccountingEnergy.ActiveType2)
                {
                    cell.AddParagraph("Active 2");
                }
                else if (tempC.mConsumerCategory.AccountingEnergy == AccountingEnergy.Apparant)
                {
                    cell.AddParagraph("Apparent");
                }


                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Slab Reset Period");

                cell = row.Cells[1];

                if (tempC.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Daily)
                {
                    cell.AddParagraph("Daily");
                }
                else if (tempC.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Weekly)
                {
                    cell.AddParagraph("Weekly");
                }
                else if (tempC.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Monthly)
                {
                    cell.AddParagraph("Monthly");
                }
                else if (tempC.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Bimonthly)
                {
                    cell.AddParagraph("BiMonthly");
                }
                else if (tempC.mConsumerCategory.SlabResetPeriod == SlabResetPeriod.Quarterly)
                {
                    cell.AddParagraph("Quarterly");
                }


                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Meter Rent (High Currency/month)");

                cell = row.Cells[1];
                // MeterRent is printed as stored, with no division by 100, unlike the minimum and
                // fixed charge amounts in this class.
                cell.AddParagraph(tempC.mConsumerCategory.MeterRent.ToString());

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Tariff Type");

                cell = row.Cells[1];
                // Any D1 record without slabs is labelled TOU here.
                if (Convert.ToBoolean(tempBasicSlab.HasSlab))
                {
                    cell.AddParagraph("Slab");
                }
                else
                {
                    cell.AddParagraph("TOU");
                }
            }
            // The slab count row and the slab table depend only on HasSlab, not on the consumer
            // category. They can therefore appear in a field table that has no other rows.
            if (Convert.ToBoolean(tempBasicSlab.HasSlab))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Slab Count");

                cell = row.Cells[1];
               
                // SlabValues holds the boundaries, so the number of slabs is one more. For
                // example, boundaries {100, 200} give 3 slabs: 0–100, >100–200 and above 200.
                cell.AddParagraph((tempBasicSlab.mSlabs.SlabValues.Count() + 1).ToString());


                // An empty paragraph separates the field table from the slab table.
                section.AddParagraph();
                Table btable = null;
                btable = section.AddTable();
                btable.Borders.Width = 0.75;

                // Five equal 2.4 cm columns add up to the same 12 cm width as the banner.
                Column column1 = btable.AddColumn(Unit.FromCentimeter(2.4));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = btable.AddColumn(Unit.FromCentimeter(2.4));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column3 = btable.AddColumn(Unit.FromCentimeter(2.4));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column4 = btable.AddColumn(Unit.FromCentimeter(2.4));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column5 = btable.AddColumn(Unit.FromCentimeter(2.4));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                row = new Row();
                cell = new Cell();
                // Header row. The five cells must stay in the same order as the cells the loop
                // fills for each slab.
                row = btable.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Slab No.");

                cell = row.Cells[1];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Start (Unit)");

                cell = row.Cells[2];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("End (Unit)");

                cell = row.Cells[3];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Start from 0");

                cell = row.Cells[4];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Rate Price (High Currency)");
                // The loop is driven by SlabCount + 1, while the label above uses
                // SlabValues.Count() + 1. Prices[i] is read for every slab.
                for (int i = 0; i < (int)tempBasicSlab.mSlabs.SlabCount + 1; i++)
                {
                    row = new Row();
                    cell = new Cell();
                    row = btable.AddRow();
                    cell = row.Cells[0];
                    cell.AddParagraph((i + 1).ToString());
                    cell = row.Cells[1];
                    // The first slab always starts at 0. A later slab starts at 0 when the
                    // previous slab's TelescopicorNot flag is 1.
                    if (i != 0)
                    {
                        // TelescopicorNot has one flag per boundary. Flag i - 1 belongs to the
                        // boundary that ends the previous slab, which is why the first slab has
                        // none.
                        if (tempBasicSlab.mSlabs.TelescopicorNot[i - 1] == 1)
                        {
                            cell.AddParagraph("0");
                        }
                        else if ((int)tempBasicSlab.mSlabs.SlabCount != 2)
                        {
                            // This is true only on the last row, where i equals SlabCount.
                            if ((i + 1) > (int)tempBasicSlab.mSlabs.SlabCount)
                            {
                                cell.AddParagraph("Above " + tempBasicSlab.mSlabs.SlabValues[i - 1].ToString());
                            }
                            else
                            {
                                cell.AddParagraph(" > " + tempBasicSlab.mSlabs.SlabValues[i - 1].ToString());
                            }
                        }
                        else
                        {
                            // With SlabCount 2, every start that is not 0 prints as Above.
                            // Boundaries {100, 200} therefore give "Above 100" for slab 2 and
                            // "Above 200" for slab 3.
                            cell.AddParagraph("Above " + tempBasicSlab.mSlabs.SlabValues[i - 1].ToString());
                        }
                    }
                    else
                    {
                        cell.AddParagraph("0");
                    }
                    cell = row.Cells[2];
                    // Only the last slab has no end value, so its End cell is left blank.
                    if ((i + 1) < (int)tempBasicSlab.mSlabs.SlabCount + 1)
                    {
                        // Slab i ends at boundary i, so row 1 ends at SlabValues[0] and row 2 at
                        // SlabValues[1].
                        cell.AddParagraph(tempBasicSlab.mSlabs.SlabValues[i].ToString());
                    }
                    else
                    {
                        cell.AddParagraph(" ");
                    }
                    cell = row.Cells[3];
                    // The first slab has no "start from 0" flag, so its cell stays empty.
                    if (i > 0)
                    {

                        // The flag is compared as text against "1", so only a value of exactly 1
                        // gives a tick. The Start column above tests the same value as a number.
                        if (tempBasicSlab.mSlabs.TelescopicorNot[(i - 1)].ToString() == "1")
                        {
                            //Slab Start from 0 is checked
                            cell.AddParagraph("√");
                        }
                        else
                        {
                            //Slab Start from 0 is not checked
                            cell.AddParagraph("x");
                        }
                    }
                    cell = row.Cells[4];
                    // The price is scaled by 10^decimals and then divided by 100. For example, a
                    // price of 5 gives 5 with INR_2Decimal and 50 with INR_3Decimal. An unlisted
                    // resolution leaves the factor at 0, so the printed price is 0.
                    double RatePriceResolution = 0;
                    // LC1, LC10, LC100 and LC1000 give factors of 1, 10, 100 and 1000. The factor
                    // is worked out again on every row, but it depends only on the D1 record.
                    switch (tempBasicSlab.mRatePrice.PriceResolution)
                    {
                        case D1AmountResolution.LC1:
                            RatePriceResolution = Math.Pow(10, 0);
                            break;
                        case D1AmountResolution.LC10:
                            RatePriceResolution = Math.Pow(10, 1);
                            break;
                        case D1AmountResolution.LC100:
                            RatePriceResolution = Math.Pow(10, 2);
                            break;
                        case D1AmountResolution.LC1000:
                            RatePriceResolution = Math.Pow(10, 3);
                            break;
                        default:
                            break;
                    }
                    cell.AddParagraph((tempBasicSlab.mRatePrice.Prices[i] * RatePriceResolution / 100d).ToString());
                } 
            }

            
        }

        /// <summary>
        /// Prints the minimum charge and fixed charge tables from the D1 flags held in
        /// tempBasicSlab. The slab data comes from mGlobalData.LMCh and LFixCh, indexed by
        /// zero-based set.
        /// </summary>
        private void CreateFixedMinChargeDetails(Object DicValue, Section section, int setid)
        {
            Row row = null;
            Cell cell = null;
            // Converts setid to a zero-based index for LMCh and LFixCh. Headers add 1 back so they
            // show the same set number.
            setid--;
            // Both the shared flag HasMinCHandFCH and IsMinCh must be non-zero. The fixed charge
            // block below pairs the shared flag with IsFC, so the two tables can appear separately
            // or together.
            if (Convert.ToBoolean(tempBasicSlab.HasMinCHandFCH) && Convert.ToBoolean(tempBasicSlab.mMinimumCharge.IsMinCh))
            {
                // The banner is added here rather than in PrintPrepayInfo, so it appears only when
                // the minimum charge table is printed.
                CreateSubSectionHeader("Tariff Set " + (setid+1) + " Minimum Charge", section);

                Table mimCh = null;
                // This two-column label/value table is built inline, with the same 7 cm plus 5 cm
                // layout as CreateTableFieldHeader.
                mimCh = section.AddTable();
                mimCh.Borders.Width = 0.75;

                Column column0 = mimCh.AddColumn(Unit.FromCentimeter(7));
                column0.Format.Alignment = ParagraphAlignment.Justify;
                mimCh.AddColumn(Unit.FromCentimeter(5));
                column0.Format.Alignment = ParagraphAlignment.Justify;

                row = new Row();
                cell = new Cell();
                row = mimCh.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Minimum Charge Applicable On");

                cell = row.Cells[1];
                // Any MinimumChargeFormula other than OnEC is labelled as energy and fixed
                // charges.
                if (tempBasicSlab.mMinimumCharge.MinimumChargeFormula == MinimumChargeFormula.OnEC)
                {
                    cell.AddParagraph("Energy Charges");
                }
                else
                {
                    cell.AddParagraph("Energy and Fixed Charges");
                }

                row = new Row();
                cell = new Cell();
                row = mimCh.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Minimum Value Of Minimum Charge (High Currency)");

                cell = row.Cells[1];
                // Stored amounts are in hundredths. For example, a stored 2500 prints as 25.
                cell.AddParagraph((mGlobalData.LMCh[setid].FlatMinCharge / 100).ToString());


                section.AddParagraph();
                Table minCh = null;
                minCh = section.AddTable();
                minCh.Borders.Width = 0.75;

                // Five columns of 1.2, 2.2, 2.2, 2.5 and 4 cm, about 12 cm in all, for slab
                // number, start, end, charge and unit.
                Column column1 = minCh.AddColumn(Unit.FromCentimeter(1.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = minCh.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column3 = minCh.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column4 = minCh.AddColumn(Unit.FromCentimeter(2.5));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column5 = minCh.AddColumn(Unit.FromCentimeter(4));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                row = new Row();
                cell = new Cell();
                row = minCh.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Slab No.");

                cell = row.Cells[1];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Start (kW or kVA)");

                cell = row.Cells[2];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("End (kW or kVA)");

                cell = row.Cells[3];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Minimum Charge");

                cell = row.Cells[4];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Unit");
                // Unlike the D1 slabs, LMC has one entry per slab. The last entry prints "Above"
                // the previous bound and has no end value.
                for (int i = 0; i < (mGlobalData.LMCh[setid].LMC.Count()); i++)
                {
                    row = new Row();
                    cell = new Cell();
                    row = minCh.AddRow();
                    cell = row.Cells[0];
                    cell.AddParagraph((i + 1).ToString());
                    cell = row.Cells[1];
                    // For three LMC entries with Slab values 5, 10 and a third, the rows read 0 to
                    // 5, > 5 to 10 and Above 10. The last entry's own Slab value is never printed.
                    if (i != 0)
                    {
                        // This is true only for the last entry, where i equals LMC.Count() - 1.
                        // Every earlier row after the first starts at "> " the previous bound.
                        if ((i + 1) > mGlobalData.LMCh[setid].LMC.Count())
                        {
                            cell.AddParagraph(" Above " + mGlobalData.LMCh[setid].LMC[i - 1].Slab);
                        }
                        else
                        {
                            cell.AddParagraph(" > " + mGlobalData.LMCh[setid].LMC[i - 1].Slab);
                        }
                    }
                    else
                    {
                        cell.AddParagraph("0");
                    }
                    cell = row.Cells[2];
                    if ((i + 1) < (Convert.ToInt32(mGlobalData.LMCh[setid].LMC.Count())))
                    {
                        cell.AddParagraph(mGlobalData.LMCh[setid].LMC[i].Slab.ToString());
                    }
                    else
                    {
                        cell.AddParagraph(" ");
                    }
                    cell = row.Cells[3];
                    // Each minimum charge is divided by 100, like FlatMinCharge above.
                    cell.AddParagraph((mGlobalData.LMCh[setid].LMC[i].MinChValue / 100).ToString());

                    cell = row.Cells[4];
                    // The unit column shows the enum member name as it is written in code, not a
                    // formatted label.
                    cell.AddParagraph(mGlobalData.LMCh[setid].LMC[i].MinimumChargeValueType.ToString());
                }
            }
            if (Convert.ToBoolean(tempBasicSlab.HasMinCHandFCH) && Convert.ToBoolean(tempBasicSlab.mMinimumCharge.IsFC))
            {
                CreateSubSectionHeader("Tariff Set " + (setid + 1) + " Fixed Charge", section);

                Table FixCh = null;
                FixCh = section.AddTable();
                FixCh.Borders.Width = 0.75;

                Column column0 = FixCh.AddColumn(Unit.FromCentimeter(7));
                column0.Format.Alignment = ParagraphAlignment.Justify;
                FixCh.AddColumn(Unit.FromCentimeter(5));
                column0.Format.Alignment = ParagraphAlignment.Justify;

                row = new Row();
                cell = new Cell();
                row = FixCh.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Charge Mode");

                cell = row.Cells[1];
                // The charge mode is likewise printed as the FixedChargeSlabType member name.
                cell.AddParagraph(mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabDefType.ToString());
                // Flat mode shows a single fixed charge type. Other modes show the minimum and
                // maximum fixed charge, and give a unit for each slab.
                if (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabDefType == FixedChargeSlabType.Flat)
                {
                    row = new Row();
                    cell = new Cell();
                    row = FixCh.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Fixed Charge Type");
                    cell = row.Cells[1];
                    // The flat charge type comes from the D1 record in tempBasicSlab, while the
                    // mode, limits and slabs come from LFixCh for the set. The two sources must
                    // describe the same set.
                    if (tempBasicSlab.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Billingperiod)
                    {
                        cell.AddParagraph("High Currency/(kW or kVA)/Slab Reset Period");
                    }
                    else if (tempBasicSlab.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_kWORkVA_Month)
                    {
                        cell.AddParagraph("High Currency/(kW or kVA)/month");
                    }
                    else if (tempBasicSlab.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Billingperiod)
                    {
                        cell.AddParagraph("High Currency/Slab Reset Period");
                    }
                    else if (tempBasicSlab.mMinimumCharge.mFixedCharge.FixedChargeType == FCType.Currency_Slab_Month)
                    {
                        cell.AddParagraph("High Currency/month");
                    }
                }
                else
                {
                    row = new Row();
                    cell = new Cell();
                    row = FixCh.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Minimum Fixed Charge (High Currency)");
                    cell = row.Cells[1];
                    // The minimum and maximum charges are stored in hundredths, so a stored 15000
                    // prints as 150.
                    cell.AddParagraph((mGlobalData.LFixCh[setid].LFixedChargeInfo.MinFixedCharge / 100).ToString());

                    row = new Row();
                    cell = new Cell();
                    row = FixCh.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Maximum Fixed Charge (High Currency)");
                    cell = row.Cells[1];
                    cell.AddParagraph((mGlobalData.LFixCh[setid].LFixedChargeInfo.MaxFixedCharge / 100).ToString());
                }
                row = new Row();
                cell = new Cell();
                row = FixCh.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("No. Of Slabs");
                cell = row.Cells[1];
                // LFixCh keeps one value per slab, so the slab count is SlabValues.Count() with no
                // + 1, unlike the D1 and duty tables.
                cell.AddParagraph((mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabValues.Count()).ToString());

                section.AddParagraph();
                Table table = null;
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column1 = table.AddColumn(Unit.FromCentimeter(1.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = table.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column3 = table.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column4 = table.AddColumn(Unit.FromCentimeter(2.5));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column5 = table.AddColumn(Unit.FromCentimeter(4));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Slab No.");
                // Flat slabs are in energy units and carry a telescopic flag. Other modes are in
                // kW or kVA and carry a unit per slab.
                if (mGlobalData.LFixCh != null && mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabDefType == FixedChargeSlabType.Flat)
                {
                    cell = row.Cells[1];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Start (Unit)");

                    cell = row.Cells[2];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("End (Unit)");
                }
                else
                {
                    cell = row.Cells[1];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Start (kW or kVA)");

                    cell = row.Cells[2];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("End (kW or kVA)");
                }

                cell = row.Cells[3];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Fixed Charge");
                if (mGlobalData.LFixCh != null)
                {
                    if (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabDefType == FixedChargeSlabType.Flat)
                    {
                        cell = row.Cells[4];
                        cell.Format.Font.Bold = true;
                        cell.AddParagraph("Is Telescopic");
                    }
                    else
                    {
                        cell = row.Cells[4];
                        cell.Format.Font.Bold = true;
                        cell.AddParagraph("Unit");
                    }
                }
                // Rows follow SlabValues, while start and end values come from Slabs, which holds
                // the boundaries between slabs and so has one entry fewer.
                for (int i = 0; i < mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabValues.Count(); i++)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.AddParagraph((i + 1).ToString());
                    cell = row.Cells[1];
                    if (i != 0)
                    {
                        // Here a TelescopicorNot value of 0 makes the slab start at 0, while the
                        // "Is Telescopic" column below ticks a value of 1. The D1 slab table above
                        // uses 1 for start at 0.
                        if (tempBasicSlab.mMinimumCharge.mFixedCharge.TelescopicorNot != null && tempBasicSlab.mMinimumCharge.mFixedCharge.TelescopicorNot[i - 1] == 0)
                        {
                            cell.AddParagraph("0");
                        }
                        else if ((i + 1) >= mGlobalData.LFixCh[setid].LFixedChargeInfo.Slabs.Count() + 1)
                        {
                            cell.AddParagraph("Above " + mGlobalData.LFixCh[setid].LFixedChargeInfo.Slabs[i - 1].ToString());
                        }
                        else
                        {
                            cell.AddParagraph(" > " + mGlobalData.LFixCh[setid].LFixedChargeInfo.Slabs[i - 1].ToString());
                        }
                    }
                    else
                    {
                        cell.AddParagraph("0");
                    }
                    cell = row.Cells[2];
                    // The row is the last slab, with a blank end value, once i reaches
                    // Slabs.Count().
                    if ((i + 1) < mGlobalData.LFixCh[(setid)].LFixedChargeInfo.Slabs.Count() + 1)
                    {

                        cell.AddParagraph(mGlobalData.LFixCh[setid].LFixedChargeInfo.Slabs[i].ToString());
                    }
                    else
                    {
                        cell.AddParagraph(" ");
                    }
                    cell = row.Cells[3];
                    // The fixed charge per slab is stored in hundredths and printed divided by
                    // 100.
                    double FCScaleMutiplier = (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabValues[i] / 100);
                    cell.AddParagraph(FCScaleMutiplier.ToString());
                    // Non-flat modes give each slab its own unit in the last column. An unlisted
                    // FixedChargeUnit leaves that cell empty.
                    if (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabDefType != FixedChargeSlabType.Flat)
                    {
                        cell = row.Cells[4];
                        if (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerDemandPerSlabResetPeriod)
                        {
                            cell.AddParagraph("High Currency/(kW or kVA)/Slab Reset Period");
                        }
                        else if (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerDemandPerMonth)
                        {
                            cell.AddParagraph("High Currency/(kW or kVA)/month");
                        }
                        else if (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerSlabResetPeriod)
                        {
                            cell.AddParagraph("High Currency/Slab Reset Period");
                        }
                        else if (mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabValueType[i] == FixedChargeUnit.HigherCurrencyPerMonth)
                        {
                            cell.AddParagraph("High Currency/month");
                        }
                    }
                    // The first flat slab has no telescopic flag, so its last cell stays empty.
                    if (i > 0 && mGlobalData.LFixCh[setid].LFixedChargeInfo.SlabDefType == FixedChargeSlabType.Flat)
                    {
                        cell = row.Cells[4];
                        if (i > 0)
                        {

                            // Unlike the Start column above, a value of exactly 1 prints a tick
                            // here. A 0 flag therefore shows a start of 0 and a cross in the same
                            // row.
                            if (tempBasicSlab.mMinimumCharge.mFixedCharge.TelescopicorNot[(i - 1)].ToString() == "1")
                            {
                                //Slab Start from 0 is checked
                                cell.AddParagraph("√");
                            }
                            else
                            {
                                //Slab Start from 0 is not checked
                                cell.AddParagraph("x");
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Prints the week definition, the time zone table and, when D1 has rate prices, the rate
        /// register prices. It relies on tempBasicSlab for the same set being assigned first.
        /// </summary>
        private void CreateTOUDetails(Object DicValue, Section section, int setid)
        {
            // Stored in the field for this call. Nothing outside this method reads tempTOU.
            tempTOU = (Lib150TariffD2CodeRequest)DicValue;
            // The field table is created before the HasTimeZone test, so a D2 record without time
            // zones leaves an empty table under its banner.
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;
            if (Convert.ToBoolean(tempTOU.HasTimeZone))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Number Of Time Zones");
                cell = row.Cells[1];
                // TimeZoneValues holds the zone boundaries, so the zone count is one more.
                cell.AddParagraph((tempTOU.mTimeZoneSettings.TimeZoneValues.Count() + 1).ToString());

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Week Definition");
                cell = row.Cells[1];
                // The empty value cell makes this row a heading for the seven day rows that
                // follow.
                cell.AddParagraph("");

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Monday");
                cell = row.Cells[1];
                // WeekDefinition index 0 is Monday and index 6 is Sunday.
                if (Convert.ToBoolean(tempTOU.mTimeZoneSettings.WeekDefinition[0]))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Tuesday");
                cell = row.Cells[1];
                if (Convert.ToBoolean(tempTOU.mTimeZoneSettings.WeekDefinition[1]))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Wednesday");
                cell = row.Cells[1];
                if (Convert.ToBoolean(tempTOU.mTimeZoneSettings.WeekDefinition[2]))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Thursday");
                cell = row.Cells[1];
                if (Convert.ToBoolean(tempTOU.mTimeZoneSettings.WeekDefinition[3]))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Friday");
                cell = row.Cells[1];
                if (Convert.ToBoolean(tempTOU.mTimeZoneSettings.WeekDefinition[4]))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Saturday");
                cell = row.Cells[1];
                if (Convert.ToBoolean(tempTOU.mTimeZoneSettings.WeekDefinition[5]))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Sunday");
                cell = row.Cells[1];
                if (Convert.ToBoolean(tempTOU.mTimeZoneSettings.WeekDefinition[6]))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                // An empty paragraph separates the week table from the zone table.
                section.AddParagraph();
                Table timezone = null;
                timezone = section.AddTable();
                timezone.Borders.Width = 0.75;

                // Three 2.2 cm columns and two 2.7 cm columns make 12 cm. The fifth column gets a
                // heading and values only for a second day type.
                Column column1 = timezone.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = timezone.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column3 = timezone.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column4 = timezone.AddColumn(Unit.FromCentimeter(2.7));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column5 = timezone.AddColumn(Unit.FromCentimeter(2.7));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                row = new Row();
                cell = new Cell();
                row = timezone.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Time Zone");

                cell = row.Cells[1];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("From (hour)");

                cell = row.Cells[2];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("To (hour)");

                cell = row.Cells[3];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Weekdays Rate Register");
                // The header's weekend column depends on NumofDayType > 0, while the rows depend
                // on NumofDayType not being WeekdaysWeekendsDontUseSpecialDays. Both must agree
                // for the header and rows to line up.
                if ((int)tempTOU.mTimeZoneSettings.NumofDayType > 0)
                {
                    cell = row.Cells[4];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Weekends Rate Register");
                }

                // One TimeSpan is reused for every From and To value, and each branch assigns it
                // before it is formatted.
                TimeSpan timespan = new TimeSpan();
                // There are TimeZoneCount + 1 rows, one per zone. With TimeZoneCount 2 and
                // SixtyMinute boundaries {6, 18}, the rows are 00:00 to 06:00, 06:00 to 18:00 and
                // 18:00 to 00:00.
                for (int i = 0; i < (int)tempTOU.mTimeZoneSettings.TimeZoneCount + 1; i++)
                {
                    row = new Row();
                    cell = new Cell();
                    row = timezone.AddRow();
                    cell = row.Cells[0];
                    cell.AddParagraph((i + 1).ToString());
                    cell = row.Cells[1];
                    // Zone 1 always starts at 00:00. Every other zone starts at the previous
                    // boundary.
                    if (i != 0)
                    {
                        if (tempTOU.mTimeZoneSettings.mTimeZoneResolution == TimeZoneResolution.SixtyMinute)
                        {
                            // With SixtyMinute resolution the value is multiplied by 60, so 13 becomes
                            // 13:00. Otherwise each step is 30 minutes, so 13 becomes 06:30.
                            timespan = TimeSpan.FromMinutes(Convert.ToDouble(tempTOU.mTimeZoneSettings.TimeZoneValues[i - 1]) * 60);
                        }
                        else
                        {
                            timespan = TimeSpan.FromMinutes(Convert.ToDouble(tempTOU.mTimeZoneSettings.TimeZoneValues[i - 1]) * 30);
                        }
                        // The hh specifier shows only the hours part of a TimeSpan, so a boundary
                        // of 24 hours or more prints without its whole days. For example, 24:00
                        // shows as 00:00.
                        cell.AddParagraph(timespan.ToString(@"hh\:mm"));
                    }
                    else
                    {
                        cell.AddParagraph("00:00");
                    }
                    cell = row.Cells[2];
                    // The last zone ends at 00:00, which closes the day back at midnight.
                    if ((i + 1) < (int)tempTOU.mTimeZoneSettings.TimeZoneCount + 1)
                    {
                        // The To value uses the same resolution rule as From, but it reads
                        // boundary i instead of i - 1.
                        if (tempTOU.mTimeZoneSettings.mTimeZoneResolution == TimeZoneResolution.SixtyMinute)
                        {
                            timespan = TimeSpan.FromMinutes(Convert.ToDouble(tempTOU.mTimeZoneSettings.TimeZoneValues[i]) * 60);
                        }
                        else
                        {
                            timespan = TimeSpan.FromMinutes(Convert.ToDouble(tempTOU.mTimeZoneSettings.TimeZoneValues[i]) * 30);
                        }
                        cell.AddParagraph(timespan.ToString(@"hh\:mm"));
                    }
                    else
                    {
                        cell.AddParagraph("00:00");
                    }
                    cell = row.Cells[3];
                    // Rate registers are stored zero-based and printed one-based, so 0 is shown as
                    // R1.
                    cell.AddParagraph("R" + (Convert.ToInt32(tempTOU.mTimeZoneSettings.TimeZoneRateReg1[i]) + 1).ToString());
                    // Any day type other than One fills the weekend register column. The header
                    // above instead tests NumofDayType > 0.
                    if (tempTOU.mTimeZoneSettings.NumofDayType != D2DayType.One)
                    {
                        cell = row.Cells[4];
                        cell.AddParagraph("R" + (Convert.ToInt32(tempTOU.mTimeZoneSettings.TimeZoneRateReg2[i]) + 1).ToString());
                    }
                }
                // The rate price table follows the zone table only when the D1 record in
                // tempBasicSlab has rate prices. The table sits inside the HasTimeZone block, so a
                // D2 record without time zones prints no prices.
                if (Convert.ToBoolean(tempBasicSlab.HasRatePrice))
                {
                    section.AddParagraph();
                    Table ratePrice = null;
                    ratePrice = section.AddTable();
                    ratePrice.Borders.Width = 0.75;

                    // Two columns of 7 cm and 5 cm, matching the field tables.
                    Column column6 = ratePrice.AddColumn(Unit.FromCentimeter(7));
                    column6.Format.Alignment = ParagraphAlignment.Justify;
                    ratePrice.AddColumn(Unit.FromCentimeter(5));
                    column6.Format.Alignment = ParagraphAlignment.Justify;

                    row = new Row();
                    cell = new Cell();
                    row = ratePrice.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Rate Price (High Currency)");
                    cell = row.Cells[1];
                    // The empty value cell makes this row a heading for the R1, R2 and later rows
                    // below.
                    cell.AddParagraph("");

                    // This uses the same scaling as the slab table: price × 10^decimals / 100. An
                    // unlisted resolution prints 0.
                    double RatePriceResolution = 0;
                    switch (tempBasicSlab.mRatePrice.PriceResolution)
                    {
                        case D1AmountResolution.LC1:
                            RatePriceResolution = Math.Pow(10, 0);
                            break;
                        case D1AmountResolution.LC10:
                            RatePriceResolution = Math.Pow(10, 1);
                            break;
                        case D1AmountResolution.LC100:
                            RatePriceResolution = Math.Pow(10, 2);
                            break;
                        case D1AmountResolution.LC1000:
                            RatePriceResolution = Math.Pow(10, 3);
                            break;
                        default:
                            break;
                    }
                    // PriceCount + 1 registers are printed, R1 to R(PriceCount+1).
                    for (int i = 0; i < (tempBasicSlab.mRatePrice.PriceCount + 1); i++)
                    {
                        row = new Row();
                        cell = new Cell();
                        row = ratePrice.AddRow();
                        cell = row.Cells[0];
                        cell.Format.Font.Bold = true;
                        cell.AddParagraph("R" + (i + 1).ToString());
                        cell = row.Cells[1];
                        // This uses the same formula as the slab table. For example, a price of 7
                        // with LC1000 prints 7 × 1000 / 100 = 70.
                        cell.AddParagraph((tempBasicSlab.mRatePrice.Prices[i] * RatePriceResolution / 100d).ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Prints the daily friendly credit window, the weekly off days and the fixed and varying
        /// friendly credit dates. Each part is skipped when its record is absent or its flag is
        /// clear.
        /// </summary>
        private void CreateFCDaysDetails(Object DicValue, Section section, int setid)
        {
            try
            {
                Lib150TariffFCodeRequest tempFCDaysD = new Lib150TariffFCodeRequest();
                tempFCDaysD = (Lib150TariffFCodeRequest)DicValue;
                // The first table holds the daily credit window. It is created even when
                // mDailyFCTime is null, which leaves an empty table.
                Table table = CreateTableFieldHeader(section);
                Row row = null;
                Cell cell = null;
                if (tempFCDaysD.mDailyFCTime != null)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("From (hour)");

                    cell = row.Cells[1];
                    // Start and end are whole or fractional hours. For example, 6.5 prints as
                    // 06:30.
                    TimeSpan timespan = TimeSpan.FromHours(Convert.ToDouble(tempFCDaysD.mDailyFCTime.DailyFCStartTime));
                    // For example, a stored 22 prints as 22:00 and 0.25 prints as 00:15.
                    string result = timespan.ToString(@"hh\:mm");
                    cell.AddParagraph(result.ToString());

                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("To (hour)");

                    cell = row.Cells[1];
                    timespan = TimeSpan.FromHours(Convert.ToDouble(tempFCDaysD.mDailyFCTime.DailyFCEndTime));
                    result = timespan.ToString(@"hh\:mm");
                    cell.AddParagraph(result.ToString());
                    
                }
                // A second table is always started for the weekend rows, even when HasWeekOffDef
                // is clear. An empty table can therefore follow the window table.
                section.AddParagraph();
                table = section.AddTable();
                table.Borders.Width = 0.75;

                Column column0 = table.AddColumn(Unit.FromCentimeter(7));
                column0.Format.Alignment = ParagraphAlignment.Justify;
                Column column1 = table.AddColumn(Unit.FromCentimeter(5));
                column0.Format.Alignment = ParagraphAlignment.Justify;
                if (Convert.ToBoolean(tempFCDaysD.HasWeekOffDef))
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Friendly Credit Weekends");
                    cell = row.Cells[1];
                    // The empty value cell makes this row the heading for the seven day rows.
                    cell.AddParagraph("");

                    // WeekOffDays index 0 is Monday and index 6 is Sunday, matching the time zone
                    // week definition.
                    for (int i = 0; i < 7; i++)
                    {
                        row = new Row();
                        cell = new Cell();
                        row = table.AddRow();
                        cell = row.Cells[0];
                        cell.Format.Font.Bold = true;
                        // The switch matches the loop index as text. Indexes 0 to 6 match every
                        // case, so the default branch is not reached.
                        switch (i.ToString())
                        {
                            case "0":
                                cell.AddParagraph("Monday");
                                break;
                            case "1":
                                cell.AddParagraph("Tuesday");
                                break;
                            case "2":
                                cell.AddParagraph("Wednesday");
                                break;
                            case "3":
                                cell.AddParagraph("Thursday");
                                break;
                            case "4":
                                cell.AddParagraph("Friday");
                                break;
                            case "5":
                                cell.AddParagraph("Saturday");
                                break;
                            case "6":
                                cell.AddParagraph("Sunday");
                                break;
                            default:
                                break;
                        }
                        cell = row.Cells[1];
                        // A non-zero WeekOffDays entry prints a tick and zero prints a cross.
                        if (Convert.ToBoolean(tempFCDaysD.mWeekOffDefinition.WeekOffDays[i]))
                        {
                            cell.AddParagraph("√");
                        }
                        else
                        {
                            cell.AddParagraph("x");
                        }
                    }
                }
                // Fixed days and varying days each get their own table, added only when that part
                // of the record is present.
                if (tempFCDaysD.mFixedFCDays != null)
                {
                    section.AddParagraph();
                    table = section.AddTable();
                    table.Borders.Width = 0.75;

                    Column column2 = table.AddColumn(Unit.FromCentimeter(7));
                    column2.Format.Alignment = ParagraphAlignment.Justify;
                    Column column3 = table.AddColumn(Unit.FromCentimeter(5));
                    column2.Format.Alignment = ParagraphAlignment.Justify;

                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Fixed Friendly Credit Days");
                    cell = row.Cells[1];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("");

                    // FixedFCCount sets the number of rows, and FixedFCDay[i] is read for each of
                    // them.
                    for (int i = 0; i < tempFCDaysD.mFixedFCDays.FixedFCCount; i++)
                    {
                        row = new Row();
                        cell = new Cell();
                        row = table.AddRow();
                        cell = row.Cells[0];
                        cell.Format.Font.Bold = true;
                        cell.AddParagraph((i + 1).ToString());
                        cell = row.Cells[1];
                        // Day values are offsets from 1 January of the current year, counted on a
                        // 366-day calendar. In a year not divisible by 4, dates after February
                        // move back one day so that each offset names the same calendar date. For
                        // example, offset 60 is 1 March either way.
                        DateTime dt = new DateTime(DateTime.Now.Year, 1, 1);
                        // Offset 0 is 1 January and offset 31 is 1 February, because AddDays
                        // counts whole days from 1 January.
                        dt = dt.AddDays(Convert.ToDouble(tempFCDaysD.mFixedFCDays.FixedFCDay[i].ToString()));
                        // Only Year % 4 is tested, not the full Gregorian leap year rule.
                        if (((DateTime.Now.Year % 4 != 0)) && dt.Month > 2)
                        {
                            // In a year not divisible by 4, offset 59 is 29 February on a 366-day
                            // calendar. It first lands on 1 March and is then moved back to 28
                            // February.
                            dt = dt.AddDays(-1);
                        }
                        // Fixed days print without a year, since they recur. Varying days below
                        // include the current year.
                        cell.AddParagraph(dt.Date.ToString("dd MMM"));
                    }
                }

                if (tempFCDaysD.mVaryingFCDays != null)
                {
                    section.AddParagraph();
                    table = section.AddTable();
                    table.Borders.Width = 0.75;

                    Column column4 = table.AddColumn(Unit.FromCentimeter(7));
                    column4.Format.Alignment = ParagraphAlignment.Justify;
                    Column column5 = table.AddColumn(Unit.FromCentimeter(5));
                    column4.Format.Alignment = ParagraphAlignment.Justify;

                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Varying Friendly Credit Days");
                    cell = row.Cells[1];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("");

                    // This uses the same date arithmetic as the fixed days, with VaryingFCCount
                    // rows read from VaryingFCDay.
                    for (int i = 0; i < tempFCDaysD.mVaryingFCDays.VaryingFCCount; i++)
                    {
                        row = new Row();
                        cell = new Cell();
                        row = table.AddRow();
                        cell = row.Cells[0];
                        cell.Format.Font.Bold = true;
                        cell.AddParagraph((i + 1).ToString());
                        cell = row.Cells[1];
                        DateTime dt = new DateTime(DateTime.Now.Year, 1, 1);
                        dt = dt.AddDays(Convert.ToDouble(tempFCDaysD.mVaryingFCDays.VaryingFCDay[i].ToString()));
                        if (((DateTime.Now.Year % 4 != 0)) && dt.Month > 2)
                        {
                            dt = dt.AddDays(-1);
                        }
                        cell.AddParagraph(dt.Date.ToString("dd MMM yyyy"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other Create methods, this one catches and rethrows. The exception
                // still reaches PrintPrepayInfo's catch, which logs it and ends the walk over
                // sets.
                throw ex;
            }

        }

        /// <summary>
        /// Prints the rebate, fixed charge subsidy and energy charge subsidy. The rate prices in
        /// the slab table come from tempBasicSlab, so D1 for the same set must already be assigned.
        /// </summary>
        private void CreateGovtSubsidyDetails(Object DicValue, Section section, int setid)
        {
            // The G record comes from the argument, but rate prices and their resolution come from
            // the shared tempBasicSlab.
            tempGS = (Lib150TariffGCodeRequest)DicValue;
            // The field table always gets three yes/no rows: rebate, fixed charge subsidy and
            // energy charge subsidy. Detail rows follow each of them only when its flag is
            // non-zero.
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;
            row = new Row();
            cell = new Cell();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.AddParagraph("Rebate On Energy Charge?");

            cell = row.Cells[1];
            // The tick is shown only when HasRebateOnGS is exactly 1. The detail row below uses
            // Convert.ToBoolean, which is true for any non-zero value.
            cell.AddParagraph((tempGS.HasRebateOnGS == 1) ? "√" : "x");

            if (Convert.ToBoolean(tempGS.HasRebateOnGS))
            {
                // The rebate value is printed as stored for the two currency types and is divided
                // by 100 only for a percentage.
                double RebateAmount = tempGS.mRebateOnGS.GSRebateValue;
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Rebate Amount");

                cell = row.Cells[1];
                // An unlisted GSECType leaves the Rebate Amount cell empty.
                if (tempGS.mRebateOnGS.GSRebateECType == GSECType.LowCurrency_kWhorkVAh)
                {
                    cell.AddParagraph((RebateAmount).ToString() + " Low Currency/Unit");
                }
                else if (tempGS.mRebateOnGS.GSRebateECType == GSECType.HighCurrency_Month)
                {
                    cell.AddParagraph(RebateAmount.ToString() + " High Currency/Month");
                }
                else if (tempGS.mRebateOnGS.GSRebateECType == GSECType.PercentOnEC)
                {
                    // A percentage rebate is stored in hundredths of a percent. For example, 250
                    // prints as 2.5 %.
                    cell.AddParagraph((RebateAmount/100) + " %");
                }
            }
            row = new Row();
            cell = new Cell();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.AddParagraph("Subsidy on Fixed Charges");

            cell = row.Cells[1];
            // As with the rebate, the tick needs exactly 1, while the detail test below accepts
            // any non-zero value.
            cell.AddParagraph((tempGS.HasFCDCGovtSub == 1) ? "√" : "x");

            if (Convert.ToBoolean(tempGS.HasFCDCGovtSub))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Subsidy Rate");

                cell = row.Cells[1];
                // Only the first fixed charge subsidy slab value is printed.
                double FCDCAmount = tempGS.mFixedChargeGS.FCDCSlabValue[0];

                if (tempGS.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currency_month)
                {
                    // The subsidy amount is printed as stored, with no scaling, under each of the
                    // four unit labels. An unlisted type leaves the cell empty.
                    cell.AddParagraph(FCDCAmount + " High Currency/month");
                }
                else if (tempGS.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currencyPer_kWorkVA_PerMonth)
                {
                    cell.AddParagraph(FCDCAmount + " High Currency/(kW or kVA)/month");
                }
                else if (tempGS.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currencyPer_Billing_Period)
                {
                    cell.AddParagraph(FCDCAmount + " High Currency/Slab Reset Period");
                }
                else if (tempGS.mFixedChargeGS.FCDCGovtSubsidyType == FCDCGovtSubsidyType.high_currencyPer_kWorkVA_PerBilling_Period)
                {
                    cell.AddParagraph(FCDCAmount + " High Currency/(kW or kVA)/Slab Reset Period");
                }
            }
        
         row = new Row();
            cell = new Cell();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.AddParagraph("Subsidy on Energy Charges");

            cell = row.Cells[1];
            // Here both the tick and the detail rows use Convert.ToBoolean, so any non-zero flag
            // shows a tick.
            cell.AddParagraph(Convert.ToBoolean(tempGS.HasEnergyChargeGS) ? "√" : "x");
            if (Convert.ToBoolean(tempGS.HasEnergyChargeGS))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Charge Mode");

                cell = row.Cells[1];
                // An ECSlabCount of 0 means one flat subsidy value. Otherwise there is one subsidy
                // per rate price, and the table gains a rate price column.
                cell.AddParagraph(Convert.ToInt32(tempGS.mEnergyChargeGS.ECSlabCount) == 0 ? "Flat" : "On Rate Price");
            }

            if (Convert.ToBoolean(tempGS.HasEnergyChargeGS))
            {
                section.AddParagraph();
                Table slabs = null;
                slabs = section.AddTable();
                slabs.Borders.Width = 0.75;

                // The first column is 2.2 cm. The remaining 9.8 cm is split into 3.3 cm and 6.5 cm
                // for slab mode or kept as one column for flat mode, so the width stays at 12 cm.
                Column column1 = slabs.AddColumn(Unit.FromCentimeter(2.2));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                if (Convert.ToInt32(tempGS.mEnergyChargeGS.ECSlabCount) != 0)
                {
                    Column column2 = slabs.AddColumn(Unit.FromCentimeter(3.3));
                    column1.Format.Alignment = ParagraphAlignment.Justify;
                    Column column3 = slabs.AddColumn(Unit.FromCentimeter(6.5));
                    column1.Format.Alignment = ParagraphAlignment.Justify;
                }
                else
                {
                    Column column2 = slabs.AddColumn(Unit.FromCentimeter(9.8));
                    column1.Format.Alignment = ParagraphAlignment.Justify;
                }

                row = new Row();
                cell = new Cell();
                row = slabs.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("S.No.");

                // The header cells follow the same mode test as the columns, so slab mode has
                // three headings and flat mode has two.
                if (Convert.ToInt32(tempGS.mEnergyChargeGS.ECSlabCount) != 0)
                {
                    cell = row.Cells[1];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Rate Price (High Currency)");

                    cell = row.Cells[2];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Subsidy (Low Currency/Unit)");
                }
                else
                {
                    cell = row.Cells[1];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Subsidy (Low Currency/Unit)");
                }
                // This is the same rate price factor as the D1 tables: LC1 to LC1000 give 10^0 to
                // 10^3, and an unlisted value leaves 0, which prints every rate price as 0.
                double RatePriceResolution = 0;
                switch (tempBasicSlab.mRatePrice.PriceResolution)
                {
                    case D1AmountResolution.LC1:
                        RatePriceResolution = Math.Pow(10, 0);
                        break;
                    case D1AmountResolution.LC10:
                        RatePriceResolution = Math.Pow(10, 1);
                        break;
                    case D1AmountResolution.LC100:
                        RatePriceResolution = Math.Pow(10, 2);
                        break;
                    case D1AmountResolution.LC1000:
                        RatePriceResolution = Math.Pow(10, 3);
                        break;
                    default:
                        break;
                }

                // ECSlabCount + 1 rows are printed. In slab mode, Prices[i] is read for each row.
                for (int i = 0; i < (int)tempGS.mEnergyChargeGS.ECSlabCount + 1; i++)
                {
                    row = new Row();
                    cell = new Cell();
                    row = slabs.AddRow();
                    cell = row.Cells[0];
                    cell.AddParagraph((i + 1).ToString());
                    // With ECSlabCount 2, three rows print, each pairing Prices[i] with
                    // ECSlabValues[i]. With 0, one row prints ECSlabValues[0] and no price.
                    if (Convert.ToInt32(tempGS.mEnergyChargeGS.ECSlabCount) != 0)
                    {
                        cell = row.Cells[1];
                        cell.AddParagraph((tempBasicSlab.mRatePrice.Prices[i] * RatePriceResolution / 100d).ToString());

                        cell = row.Cells[2];
                    }
                    else
                    {
                        cell = row.Cells[1];
                    }

                    // More stored decimals mean a smaller multiplier. For example, a value of 2
                    // prints as 2 with Scale_3Decimal and as 2000 with Scale_0Decimal. An unlisted
                    // resolution prints the raw value.
                    if (tempGS.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC1)
                    {
                        double resolution = Math.Pow(10, 0);
                            cell.AddParagraph((tempGS.mEnergyChargeGS.ECSlabValues[i] * resolution).ToString());
                    }
                    else if (tempGS.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC10)
                    {
                        double resolution = Math.Pow(10, 1);
                            cell.AddParagraph((tempGS.mEnergyChargeGS.ECSlabValues[i] * resolution).ToString());
                    }
                    else if (tempGS.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC100)
                    {
                        double resolution = Math.Pow(10, 2);
                            cell.AddParagraph((tempGS.mEnergyChargeGS.ECSlabValues[i] * resolution).ToString());
                    }
                    else if (tempGS.mEnergyChargeGS.mEngyChGSResolution == FCDCResolution.LC1000)
                    {
                        double resolution = Math.Pow(10, 3);
                            cell.AddParagraph((tempGS.mEnergyChargeGS.ECSlabValues[i] * resolution).ToString());
                    }
                    else
                    {
                        cell.AddParagraph(tempGS.mEnergyChargeGS.ECSlabValues[i].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Prints cess 1 from the urban cess part of TariffE. A cess type outside the two handled
        /// kinds adds no value row.
        /// </summary>
        private void CreateUrbancessDetails(Object DicValue, Section section, int setid)
        {
            // Reads only the urban cess part of the TariffE record. The water cess and duty parts
            // are printed by their own methods from the same object.
            tempUrbancess = (Lib150TariffECodeRequest)DicValue;
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;
            if (Convert.ToBoolean(tempUrbancess.HasUrbanCess))
            {
                // A per-unit cess is printed as stored, without scaling.
                if (tempUrbancess.mUrbanCess.mUrbanCessType == UrbanCessType.UrbanCess_Applied_as_Rate)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Cess Value (Low Currency/Unit)");

                    cell = row.Cells[1];
                    cell.AddParagraph(tempUrbancess.mUrbanCess.UrbanCessValue.ToString());
                }
                else if (tempUrbancess.mUrbanCess.mUrbanCessType == UrbanCessType.UrbanCess_Applied_as_Fixed_Amount)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Cess Value (%)");

                    cell = row.Cells[1];
                    // A percentage cess is stored in hundredths. For example, 150 prints as 1.5.
                    cell.AddParagraph((tempUrbancess.mUrbanCess.UrbanCessValue / 100d).ToString());
                }

                // The threshold check row is added whenever cess 1 exists, even when its type
                // matched neither branch and no value row was added.
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Is Consumption Threshold Check?");

                cell = row.Cells[1];
                if (Convert.ToBoolean(tempUrbancess.mUrbanCess.ConsumptionThresholdCheck))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                // The threshold value row follows only when the check flag is non-zero, and its
                // value is printed as stored.
                if (Convert.ToBoolean(tempUrbancess.mUrbanCess.ConsumptionThresholdCheck))
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Consumption Threshold (Unit)");

                    cell = row.Cells[1];
                    cell.AddParagraph(tempUrbancess.mUrbanCess.ConsumptionThresholdValue.ToString());
                }
            }
            else
            {
                // Without cess 1, the table holds a single row with a cross.
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Has Cess 1");

                cell = row.Cells[1];
                cell.AddParagraph("x");
            }

        }
        /// <summary>
        /// Prints the electricity duty slabs from TariffE. validate carries the unit suffix into
        /// the slab table header, and stays empty for an unlisted ED type.
        /// </summary>
        private void CreateElectricityDutyDetails(Object DicValue, Section section, int setid)
        {
            // Reads the duty part of the TariffE record that the cess methods also read.
            tempED = (Lib150TariffECodeRequest)DicValue;
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;
            string validate = "";
            if (Convert.ToBoolean(tempED.HasED))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("ED Unit");

                cell = row.Cells[1];
                // Multiply is labelled per unit and Divide as a percentage. Any other type leaves
                // both the ED Unit cell and the suffix of the slab table heading empty.
                if (tempED.mED.mEDType == EDType.Multiply)
                {
                    validate = " (Low Currency/Unit)";
                    cell.AddParagraph("Low Currency/Unit");
                }
                else if (tempED.mED.mEDType == EDType.Divide)
                {
                    validate = " %";
                    cell.AddParagraph("%");
                }

                // The minimum and fixed charge applicability rows are shown only for a percentage
                // duty.
                if (tempED.mED.mEDType == EDType.Divide)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Applicable On Minimum Charges");

                    cell = row.Cells[1];
                    if (Convert.ToBoolean(tempED.mED.ApplyonMinimumCharge))
                    {
                        cell.AddParagraph("√");
                    }
                    else
                    {
                        cell.AddParagraph("x");
                    }

                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Applicable On Fixed Charges");

                    cell = row.Cells[1];
                    if (Convert.ToBoolean(tempED.mED.ApplyonDemandCharge))
                    {
                        cell.AddParagraph("√");
                    }
                    else
                    {
                        cell.AddParagraph("x");
                    }
                }
                // Fuel adjustment and energy charge applicability are shown for every duty type,
                // not only for a percentage duty.
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Applicable On Fuel Adjustment Charges");

                cell = row.Cells[1];
                if (Convert.ToBoolean(tempED.mED.ApplyonFAC))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Applicable On Energy Charges");

                cell = row.Cells[1];
                if (Convert.ToBoolean(tempED.mED.ApplyonEnergyCharge))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("No. of Slabs");

                cell = row.Cells[1];
                // There are SlabCount + 1 slabs. Slabs holds SlabCount boundaries and EDValues
                // holds one value per slab.
                cell.AddParagraph(((int)tempED.mED.SlabCount + 1).ToString());


                section.AddParagraph();
                Table table4 = null;
                table4 = section.AddTable();
                table4.Borders.Width = 0.75;

                // Four 2.9 cm columns, 11.6 cm in all, for slab number, start, end and duty.
                Column column1 = table4.AddColumn(Unit.FromCentimeter(2.9));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column2 = table4.AddColumn(Unit.FromCentimeter(2.9));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column3 = table4.AddColumn(Unit.FromCentimeter(2.9));
                column1.Format.Alignment = ParagraphAlignment.Justify;
                Column column4 = table4.AddColumn(Unit.FromCentimeter(2.9));
                column1.Format.Alignment = ParagraphAlignment.Justify;

                row = new Row();
                cell = new Cell();
                row = table4.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Slab No.");

                cell = row.Cells[1];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Start (Unit)");

                cell = row.Cells[2];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("End (Unit)");

                cell = row.Cells[3];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("ED" + validate);

  
                // For SlabCount 2, Slabs {100, 300} and no telescopic flags, the Start and End
                // columns read 0 to 100, > 100 to 300 and Above 300.
                for (int i = 0; i < ((int)tempED.mED.SlabCount + 1); i++)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table4.AddRow();
                    cell = row.Cells[0];
                    cell.AddParagraph((i + 1).ToString());
                    cell = row.Cells[1];
                    if (i != 0)
                    {
                        // When the previous slab's Telescopic flag is 1, the slab starts at 0. The
                        // last slab then prints "> 0", which distinguishes it from a bounded slab.
                        if (tempED.mED.Telescopic[i - 1] == 1)
                        {
                            // This is true only on the last row, where i equals SlabCount.
                            if (i == (int)tempED.mED.SlabCount)
                            {
                                cell.AddParagraph("> 0");
                            }
                            else
                            {
                                cell.AddParagraph("0");
                            }
                        }
                        else
                        {
                            // This is also true only on the last row, because i never goes past
                            // SlabCount.
                            if ((i + 1) >= ((int)tempED.mED.SlabCount + 1))
                            {
                                cell.AddParagraph("Above " + tempED.mED.Slabs[i - 1]);
                            }
                            else
                            {
                                cell.AddParagraph(" > " + tempED.mED.Slabs[i - 1]);
                            }
                        }
                    }
                    else
                    {
                        cell.AddParagraph("0");
                    }
                    cell = row.Cells[2];
                    if ((i + 1) < ((int)tempED.mED.SlabCount + 1))
                    {
                        cell.AddParagraph(tempED.mED.Slabs[i].ToString());
                    }
                    else
                    {
                        cell.AddParagraph(" ");
                    }
                    cell = row.Cells[3];
                    if (tempED.mED.mEDType == EDType.Divide)
                    {
                        // Percentage duty is stored in hundredths of a percent. Duty per unit is
                        // printed as stored.
                        cell.AddParagraph((tempED.mED.EDValues[i] / 100d).ToString());
                    }
                    else
                    {
                        cell.AddParagraph(tempED.mED.EDValues[i].ToString());
                    }
                }
            }
            else
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Has Electricity Duty");

                cell = row.Cells[1];
                cell.AddParagraph("x");
            }
        }

        /// <summary>
        /// Prints cess 2 from the water conservation cess part of TariffE. It follows the same
        /// layout and scaling as cess 1.
        /// </summary>
        private void CreateWaterCessDetails(Object DicValue, Section section, int setid)
        {
            // Overwrites the tempUrbancess field with the same TariffE object that
            // CreateUrbancessDetails used. Only the water conservation parts are read here.
            tempUrbancess = (Lib150TariffECodeRequest)DicValue;
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;
            if (Convert.ToBoolean(tempUrbancess.HasWaterConsrvtnCess))
            {
                if (tempUrbancess.mWaterConsrvtnCess.mWaterCessType == WaterCessType.Cess_Applied_as_Rate)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Cess Value (Low Currency/Unit)");

                    cell = row.Cells[1];
                    cell.AddParagraph(tempUrbancess.mWaterConsrvtnCess.WaterConsrvtnCessValue.ToString());
                }
                else if (tempUrbancess.mWaterConsrvtnCess.mWaterCessType == WaterCessType.Cess_Applied_As_Fixed_Amount)
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Cess Value (%)");

                    cell = row.Cells[1];
                    // For example, a stored 250 prints as 2.5.
                    cell.AddParagraph((tempUrbancess.mWaterConsrvtnCess.WaterConsrvtnCessValue / 100d).ToString());
                }

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Is Consumption Threshold Check?");

                cell = row.Cells[1];
                if (Convert.ToBoolean(tempUrbancess.mWaterConsrvtnCess.ConsumptionThresholdCheck))
                {
                    cell.AddParagraph("√");
                }
                else
                {
                    cell.AddParagraph("x");
                }

                if (Convert.ToBoolean(tempUrbancess.mWaterConsrvtnCess.ConsumptionThresholdCheck))
                {
                    row = new Row();
                    cell = new Cell();
                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Format.Font.Bold = true;
                    cell.AddParagraph("Consumption Threshold (Unit)");

                    cell = row.Cells[1];
                    cell.AddParagraph(tempUrbancess.mWaterConsrvtnCess.ConsumptionThresholdValue.ToString());
                }
            }
            else
            {
                // Without cess 2, the table holds a single row with a cross.
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Has Cess 2");

                cell = row.Cells[1];
                cell.AddParagraph("x");
            }
        }
        /// <summary>
        /// Prints the arrears recovery frequency, unit and rate. An unlisted enum value leaves its
        /// cell empty.
        /// </summary>
        private void CreateRetrospectiveDetails(Object DicValue, Section section, int setid)
        {
            // The three rows are always added. The rate's scaling depends on both the recovery
            // type and its resolution unit.
            tempRetrospective = (Lib150TariffRCodeRequest)DicValue;
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;

            row = new Row();
            cell = new Cell();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.AddParagraph("Arrear Recovery Frequency");

            cell = row.Cells[1];
            if (tempRetrospective.DebtRecoveryFrequency == AdjustmentDuration.Daily)
            {
                cell.AddParagraph("Daily");
            }
            else if (tempRetrospective.DebtRecoveryFrequency == AdjustmentDuration.Monthly)
            {
                cell.AddParagraph("Monthly");
            }
            else if (tempRetrospective.DebtRecoveryFrequency == AdjustmentDuration.AtSlabResetDuration)
            {
                cell.AddParagraph("Slab Reset Period");
            }

            row = new Row();
            cell = new Cell();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.AddParagraph("Arrear Recovery Unit");

            cell = row.Cells[1];
            // An unlisted AdjustmentType leaves the unit cell empty, and its rate takes the else
            // branch below and prints unscaled.
            if (tempRetrospective.DebtRecoveryType == AdjustmentType.Fixed)
            {
                cell.AddParagraph("Low Currency");
            }
            else if (tempRetrospective.DebtRecoveryType == AdjustmentType.Percentage)
            {
                cell.AddParagraph("%");
            }

           
            row = new Row();
            cell = new Cell();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.AddParagraph("Arrear Recovery Rate");

            cell = row.Cells[1];

            // A currency amount is multiplied by 10^decimals of its resolution. For example, 3
            // with INR_2Decimal prints 300. A percentage is printed as stored.
            if (tempRetrospective.DebtRecoveryType == AdjustmentType.Fixed)
            {
                // For LC10, a stored 5 prints as 50. An unlisted resolution leaves the rate cell
                // empty.
                if (tempRetrospective.DebtRecoveryTypeUnit == Lib150AmountResolution.LC1)
                {
                    cell.AddParagraph(((tempRetrospective.DebtRecoveryAmount*1)).ToString());
                }
                else if (tempRetrospective.DebtRecoveryTypeUnit == Lib150AmountResolution.LC10)
                {
                    cell.AddParagraph(((tempRetrospective.DebtRecoveryAmount*10)).ToString());
                }
                else if (tempRetrospective.DebtRecoveryTypeUnit == Lib150AmountResolution.LC100)
                {
                    cell.AddParagraph(((tempRetrospective.DebtRecoveryAmount*100)).ToString());
                }
                else if (tempRetrospective.DebtRecoveryTypeUnit == Lib150AmountResolution.LC1000)
                {
                    cell.AddParagraph(((tempRetrospective.DebtRecoveryAmount * 1000)).ToString());
                }
            }
            else
            {
                cell.AddParagraph((tempRetrospective.DebtRecoveryAmount).ToString());
            }
        }

        /// <summary>
        /// Prints group code and id, tariff code, electrical limits and credit limits from TariffC.
        /// setid here is one-based.
        /// </summary>
        private void CreateEclMclDetails(Object DicValue, Section section, int setid)
        {
            // Stores the argument in tempC. It is the same record PrintPrepayInfo just stored, and
            // CreateBasicDetails later in the same set reads it.
            tempC = (Lib150TariffCCodeRequest)DicValue;
            Table table = CreateTableFieldHeader(section);
            Row row = null;
            Cell cell = null;
            // The group rows print only with a consumer category. The Tariff Code row below prints
            // either way.
            if (Convert.ToBoolean(tempC.HasConsumerCategory))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Group Code");

                cell = row.Cells[1];
                // The group code is a single GlobalData value, not one per set, so every set that
                // prints it shows the same code.
                if (mGlobalData.PrepayGrpCodefromxml == null)
                {
                    // A null text is replaced with a space, and that space is written back into
                    // the shared GlobalData.
                    mGlobalData.PrepayGrpCodefromxml = " ";
                }
                cell.AddParagraph(mGlobalData.PrepayGrpCodefromxml);

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Group Id");

                cell = row.Cells[1];
                // The group id comes from the TariffC record itself, so it can differ between
                // sets.
                cell.AddParagraph(tempC.mConsumerCategory.GroupNo.ToString());
            }
            row = new Row();
            cell = new Cell();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.Format.Font.Bold = true;
            cell.AddParagraph("Tariff Code");

            cell = row.Cells[1];
            // TariffSetNames is zero-based, so set n reads index n - 1. A null entry is replaced
            // with a space, which is stored back.
            if (mGlobalData.TariffSetNames[setid - 1] == null)
            {
                mGlobalData.TariffSetNames[setid - 1] = " ";
            }
            cell.AddParagraph(mGlobalData.TariffSetNames[setid - 1]);

            // Sanctioned load, load limit and current limit are printed as stored, without
            // scaling.
            if (Convert.ToBoolean(tempC.HasElectricalLimits))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Sanctioned Load (kW or kVA)");
                cell = row.Cells[1];
                cell.AddParagraph(tempC.mElectricalLimits.SanctionedLoad.ToString());

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Load Limit (kW or kVA)");
                cell = row.Cells[1];
                cell.AddParagraph(tempC.mElectricalLimits.MaxLoadLimit.ToString());

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Current Limit (Ampere)");

                cell = row.Cells[1];
                cell.AddParagraph(tempC.mElectricalLimits.MaxCurrentLimit.ToString());
            }
            if (Convert.ToBoolean(tempC.HasMonetoryLimits))
            {
                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Max Credit Limit (High Currency)");

                cell = row.Cells[1];
                // The maximum credit limit is printed as stored, while the emergency credit limit
                // below is divided by 100.
                cell.AddParagraph(tempC.mMonetoryLimits.MaxCurrentLimitValue.ToString());

                row = new Row();
                cell = new Cell();
                row = table.AddRow();
                cell = row.Cells[0];
                cell.Format.Font.Bold = true;
                cell.AddParagraph("Emergency Credit Limit (High Currency)");

                cell = row.Cells[1];
                // For example, a stored 5000 prints as 50, or as -50 when ECType is NegativeEC.
                if (tempC.mMonetoryLimits.ECType == ECType.NegativeEC)
                {
                    // The emergency credit limit is stored in hundredths and without sign. The
                    // minus sign comes only from ECType being Negative.
                    cell.AddParagraph("-" + (tempC.mMonetoryLimits.ECLimitValue / 100).ToString());
                }
                else
                {
                    cell.AddParagraph((tempC.mMonetoryLimits.ECLimitValue / 100).ToString());
                }
            }
        }

        #endregion Print Prepay info

    }
}
