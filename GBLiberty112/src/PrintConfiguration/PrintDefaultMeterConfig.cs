/*
 * Writes the default meter configuration into a PDF section as a run of shaded name/value tables,
 * each under a silver header. PrintData loads the product's GlobalData into mGlobalData first, and
 * every row builder reads from it through Config, so the builders are only valid during a print.
 * Each builder is passed to PrintRows uncalled and runs inside its try, so a missing section loses
 * only its own table, which is logged by name, while the header and spacer stay. Which optional
 * blocks appear depends on whether stored tariffs exist, the product type and
 * GlobalDataInfo.blnSetDefaultConfig.
 */
using System;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using NorriLia.Interpretation.ZSep;
using NorriLiaMeters.Common.SharedFunctions;
using GBLiberty112.Classes;
using Spark.Extensions;

namespace GBLiberty112.PrintConfiguration
{
    /// <summary>
    /// Prints the default meter configuration (the tariff the meter falls back to): supplier,
    /// tariff information, CO2 and, for gas, CV/CF when no stored tariffs exist, general supply
    /// disconnection and, when the default configuration itself is being set, the prepayment and
    /// friendly-credit settings. Each table catches and logs its own errors.
    /// </summary>
    public class PrintDefaultMeterConfig : IPrintConfiguration
    {
        /// <summary>
        /// Reassigned at the start of every PrintData and never cleared.
        /// </summary>
        GlobalData mGlobalData;

        /// <summary>
        /// Every row builder except CO2Rows reads through this, so a missing nested section throws
        /// inside PrintRows.
        /// </summary>
        private MeterConfiguration Config
        {
            get { return mGlobalData.DefaultMeterConfig; }
        }

        /// <summary>
        /// The two 6 cm columns total 12 cm, matching the single column of the header table, so
        /// headers and bodies line up.
        /// </summary>
        private Table CreateTableFieldHeader(Section section)
        {
            Table table = section.AddTable();
            table.Borders.Width = 0.75;
            table.AddColumn(Unit.FromCentimeter(6)).Format.Alignment = ParagraphAlignment.Justify;
            table.AddColumn(Unit.FromCentimeter(6)).Format.Alignment = ParagraphAlignment.Justify;
            return table;
        }

        private void CreateSubSectionHeader(string AHeaderName, Section section)
        {
            try
            {
                // A one-cell, one-row table, shaded and in bold 8 pt type.
                Table table = section.AddTable();
                table.Borders.Width = 0.75;
                table.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Justify;
                Row row = table.AddRow();
                row.Shading.Color = Colors.Silver;
                Cell cell = row.Cells[0];
                cell.Format.Font.Size = 8;
                cell.Format.Font.Bold = true;
                cell.AddParagraph(AHeaderName);
                // Leaves space between the header and the table that follows.
                section.AddParagraph();
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDefaultMeterConfig", "CreateSubSectionHeader :" + ex.Message);
            }
        }

        /// <summary>
        /// A two-column table of name/value rows, shaded like the other default-configuration
        /// tables.
        /// </summary>
        private void PrintRows(Section section, string tableName, Func<string[][]> rows)
        {
            try
            {
                // The builder runs before the table is added, so if it throws, no empty table is
                // left in the section.
                string[][] values = rows();
                Table table = CreateTableFieldHeader(section);
                foreach (string[] value in values)
                {
                    Row row = table.AddRow();
                    row.Cells[0].AddParagraph(value[0]);
                    row.Cells[1].AddParagraph(value[1]);
                    row.Shading.Color = Colors.AliceBlue;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("PrintDefaultMeterConfig", tableName + " " + ex.Message);
            }
            // Outside the try, so a spacer follows even when the table failed.
            section.AddParagraph();
        }

        private string[][] SupplierRows()
        {
            return new[]
            {
                new[] { "Supplier ID", Config.SupplierSection.SupplierInformation.SupplierId.ToString() },
                new[] { "Supplier Name", Config.SupplierSection.SupplierInformation.SupplierName },
            };
        }

        private string[][] TariffRows()
        {
            TariffInformation info = Config.TariffSection.TariffInfo;
            return new[]
            {
                new[] { "Tariff Label", info.TariffLabel },
                new[] { "Tariff Plan", info.TariffDescription },
                new[] { "Tariff Type", info.TariffType.GetTariffTypeString() },
                new[] { "Meter Mode", info.MeterMode.ToString() },
                new[] { "Compatibility Mode", info.CompatibilityMode.ToString() },
                new[] { "Auxiliary Switching Option", info.AuxSwitchingOption.ToString() },
            };
        }

        private string[][] CVCFRows()
        {
            GasMeterSection gas = Config.GasMeterSection;
            return new[]
            {
                new[] { "Calorific Value", ((decimal)(gas.CalorificValueConfig.CalorificValue / Math.Pow(10, gas.CalorificValueConfig.TrailingDigit))).ToString() },
                new[] { "Calorific Unit", gas.CalorificValueConfig.CalorificValueUnit.GetCalorificValueUnitString() },
                new[] { "Conversion Factor", ((decimal)(gas.ConversionFactorConfig.ConversionFactor / Math.Pow(10, gas.ConversionFactorConfig.TrailingDigit))).ToString() },
            };
        }

        /// <summary>
        /// The default CO2 configuration the save writes under CnVDfltCo2.
        /// </summary>
        private string[][] CO2Rows()
        {
            // Comes from DefCO2Config, not from the default meter configuration.
            CO2Information co2 = mGlobalData.DefCO2Config.ImportCO2Info;
            return new[]
            {
                new[] { "CO2 Value Import", ((decimal)(co2.CO2Value / Math.Pow(10, co2.TrailingDigit))).ToString() },
                new[] { "CO2 Unit Import", co2.Unit.GetCO2UnitString() },
            };
        }

        private string[][] SupplyControlRows()
        {
            return new[]
            {
                new[] { "Supply Disconnection Control", Config.GeneralSection.SupplyControlInfo.SupplyControl.GetSupplyConnControlString() },
            };
        }

        private string[][] PrepaymentRows()
        {
            // Uses the same scaling as the prepayment page's load, so the printout matches what
            // that page shows.
            PrepaymentConfiguration pre = Config.PrepaymentSection.PrepaymentConfiguration;
            double scale = Math.Pow(10, pre.AccountTrailingDigit);
            // The currency suffix is added only to the money rows; the minute, flag and kW rows
            // have none.
            string currency = " (" + mGlobalData.SelectedCurrency + ")";
            return new[]
            {
                new[] { "Maximum Credit Limit" + currency, ((decimal)(pre.MaximumCreditLimit / scale)).ToString() },
                new[] { "Maximum Vend Amount Limit" + currency, ((decimal)(pre.MaximumVendLimit / scale)).ToString() },
                new[] { "EC Limit" + currency, ((decimal)(pre.ECLimit / scale)).ToString() },
                new[] { "Low Credit Alarm Threshold" + currency, ((decimal)(pre.LowCreditAlarmThreshold / scale)).ToString() },
                new[] { "EC Threshold" + currency, ((decimal)(pre.ECThreshold / scale)).ToString() },
                new[] { "Low EC Alarm Threshold" + currency, ((decimal)(pre.LowECAlarmThreshold / scale)).ToString() },
                new[] { "Cut Off Value" + currency, ((decimal)(pre.CutOffValue / scale)).ToString() },
                new[] { "Cut Off Grace Period (mins)", pre.CutOffGracePeriod.ToString() },
                new[] { "Friendly Credit Warning (mins)", pre.FriendlyCreditWarning.ToString() },
                new[] { "FC End Grace Period (mins)", pre.InterruptSuspendPeriod.ToString() },
                new[] { "Halt standing charge when supply is self disconnected", pre.HaltStandingChargeInNoCredit.ToString() },
                new[] { "Halt standing charge in Emergency Credit Zone", pre.HaltStandingChargeInEC.ToString() },
                new[] { "Halt debt (Time-based) when supply is self disconnected", pre.HaltDebtInNoCredit.ToString() },
                new[] { "Halt debt (Time-based) in Emergency Credit Zone", pre.HaltDebtInEC.ToString() },
                new[] { "Initial Credit Amount" + currency, ((decimal)(pre.CreditAmount / scale)).ToString() },
                new[] { "Reset Debt Amount", pre.ResetDebtAmount.ToString() },
                new[] { "Load Limit in Emergency Credit Zone (kW)", ((decimal)(pre.LoadLimitBelowCutOff * Math.Pow(10, pre.DemandScalingFactor))).ToString() },
            };
        }

        /// <summary>
        /// The friendly-credit calendar: name and time reference, then one row per day switch,
        /// week, season and special day.
        /// </summary>
        private string[][] FCCalendarRows()
        {
            // The calendar and FcDays come from the prepayment section, but the special days come
            // from FcDaySection.
            Calendar cal = Config.PrepaymentSection.FcCalendar;
            var rows = new System.Collections.Generic.List<string[]>
            {
                new[] { "Calendar Name", cal.CalendarName },
                new[] { "Time Reference", cal.TimeReference.GetTimeReferenceString() },
            };
            // Days are sorted by DayId, so the printed order does not depend on the stored order.
            foreach (FcDay day in Config.PrepaymentSection.FcDays.FcDays.OrderBy(d => d.DayId))
            {
                foreach (FcSwitch fcSwitch in day.FcSwitches)
                {
                    // One row per switch, labelled with its day and the start time formatted by
                    // CalendarGrids.ShowTime.
                    rows.Add(new[] { "Day " + day.DayId + " switch " + CalendarGrids.ShowTime(fcSwitch.StartTime), "FC " + (fcSwitch.EnableFc ? "enabled" : "disabled") });
                }
            }
            // A null Weeks, Seasons or SpecialDays array adds no rows instead of failing the
            // table.
            foreach (Week week in cal.Weeks ?? new Week[0])
            {
                // Prints the week's seven day IDs separated by spaces, Monday first.
                rows.Add(new[] { "Week " + week.WeekId + " (Mon-Sun day IDs)", string.Join(" ", week.MondayId, week.TuesdayId, week.WednesdayId, week.ThursdayId, week.FridayId, week.SaturdayId, week.SundayId) });
            }
            foreach (Season season in cal.Seasons ?? new Season[0])
            {
                // Day and month are zero-padded to two digits each.
                rows.Add(new[] { "Season from " + season.StartDate.Day.ToString("D2") + "-" + season.StartDate.Month.ToString("D2"), "Week " + season.WeekId });
            }
            foreach (SpecialDay special in Config.FcDaySection.SpecialDays.SpecialDays ?? new SpecialDay[0])
            {
                // A year of 0 or 0xFFFF is left out, so only day and month print; any other year
                // is appended.
                rows.Add(new[] { "Special day " + special.Date.Day.ToString("D2") + "-" + special.Date.Month.ToString("D2") + (special.Date.Year == 0 || special.Date.Year == 0xFFFF ? "" : "-" + special.Date.Year), "Day " + special.DayId });
            }
            return rows.ToArray();
        }

        void IPrintConfiguration.PrintData(Section PdfSection)
        {
            try
            {
                // When the product entry is missing, a new GlobalData is used, and any table
                // without data there is logged by PrintRows instead of printed.
                if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                {
                    mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                }
                else
                {
                    mGlobalData = new GlobalData();
                }

                CreateSubSectionHeader("Supplier Information", PdfSection);
                PrintRows(PdfSection, "PrintSupplierInfo", SupplierRows);

                CreateSubSectionHeader("Tariff Information", PdfSection);
                PrintRows(PdfSection, "PrintTariffInfo", TariffRows);

                // CV/CF and CO2 belong to the default tariff only when no stored tariffs exist.
                if (mGlobalData.MeterConfig == null)
                {
                    // Inside the no-stored-tariffs branch, CV/CF is printed only for gas products,
                    // while CO2 is printed for every product type.
                    if (mGlobalData.selectedproducttype == (int)ProductType.GAS)
                    {
                        CreateSubSectionHeader("Gas Meter CV/CF Information", PdfSection);
                        PrintRows(PdfSection, "PrintCVCFInfo", CVCFRows);
                    }
                    CreateSubSectionHeader("CO2 Information", PdfSection);
                    PrintRows(PdfSection, "PrintCO2Info", CO2Rows);
                }

                CreateSubSectionHeader("General Supply Disconnection Control", PdfSection);
                PrintRows(PdfSection, "PrintGenSDCInfo", SupplyControlRows);

                // The default configuration carries prepayment settings only while it is the
                // configuration being set.
                if (GlobalDataInfo.blnSetDefaultConfig)
                {
                    // The prepayment and friendly-credit tables print together, always in this
                    // order.
                    CreateSubSectionHeader("Prepayment Information", PdfSection);
                    PrintRows(PdfSection, "PrintPrepayInfo", PrepaymentRows);

                    CreateSubSectionHeader("Friendly Credit Calendar Information", PdfSection);
                    PrintRows(PdfSection, "PrintFCCalenderInfo", FCCalendarRows);
                }
            }
            catch (Exception ex)
            {
                // Catches what the per-table handlers do not, such as a failure while reading the
                // global data, and ends the printout there.
                Logger.Log("PrintDefaultMeterConfig", "PrintData " + ex.Message);
            }
        }
    }
}
