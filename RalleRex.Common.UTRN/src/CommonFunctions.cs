/*
 * Static helpers that supply fixed code-and-text lists for selection controls, turn arrays of
 * enum-style names into display strings, insert separators into transfer codes and bit strings,
 * and handle logging and clock reading. Every NameValue list builder creates a new list on each
 * call, so a caller can change the list it gets without affecting later calls. Every *Display
 * method walks its input array in order and passes each name through a switch, which both
 * translates the name and drops names that have no case. The class holds no fields. Beyond its
 * arguments it reads only Globals.IsUtcTime, Globals.appSessionID and the host time zone, and it
 * writes only through Logger.Log, so no call order is needed.
 */
using System;
using System.Linq;
using System.Globalization;
using System.IO.Ports;
using System.Data.SqlClient;
using Spark.Security;
using System.Security.Cryptography;
using System.Collections.Generic;
using Spark.Extensions;




namespace RalleRex.Common.UTRN
{
    public static class CommonFunctions
    {
        #region Name and Value

        /// <summary>
        /// Each Get* list pairs a stored code with the text shown for it. The codes are fixed
        /// values, so reordering or renumbering entries changes what a stored setting means.
        /// </summary>
        public static List<NameValue> GetSlabResolutionD1()
        {
            
            // The three texts are the same, and in the same order, as those
            // SlabResolutionD1Display gives for its three names other than Reserved. A code taken
            // from this list and a text from that method therefore line up by position.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "1 kWh/1 kVAh"));
            values.Add(new NameValue(1, "5 kWh/5 kVAh"));
            values.Add(new NameValue(2, "10 kWh/10 kVAh"));
            return values;

        }

        /// <summary>
        /// The codes are list indexes and the texts are widths, so code 1 means a 12-bit value.
        /// GetCess2ValueBitSize and GetEDValueBitSize build the same three pairs, each in its own
        /// copy. A change meant for all three has to be made in each method.
        /// </summary>
        public static List<NameValue> GetCess1ValueBitSize()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "10"));
            values.Add(new NameValue(1, "12"));
            values.Add(new NameValue(2, "14"));
            return values;

        }

        /// <summary>
        /// Holds the same pairs as GetCess1ValueBitSize but builds its own list, so editing one
        /// method leaves the other unchanged. A stored 2 means 14 bits in both.
        /// </summary>
        public static List<NameValue> GetCess2ValueBitSize()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "10"));
            values.Add(new NameValue(1, "12"));
            values.Add(new NameValue(2, "14"));
            return values;

        }

        /// <summary>
        /// Uses the same codes and the same order as GetEnergyChargeType, but code 0 is written
        /// with a lowercase "currency" here. RebateTypeDisplay gives a longer text for the
        /// percentage entry, so code 1's text cannot be found in its output by plain string
        /// equality.
        /// </summary>
        public static List<NameValue> GetECRebateType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Low currency/(kWh or kVAh)"));
            values.Add(new NameValue(1, "% on Energy charge"));
            values.Add(new NameValue(2, "High Currency / Month"));
            return values;

        }

        /// <summary>
        /// The codes are indexes, not bit counts. Code 2 means 9 bits, not 8.
        /// </summary>
        public static List<NameValue> GetBitSize()
        {

            // The four widths match, in order, the texts BitSizeD1Display gives for Bit6, Bit7,
            // Bit9 and Bit12. A stored 3 therefore shows as "12" in both.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "6"));
            values.Add(new NameValue(1, "7"));
            values.Add(new NameValue(2, "9"));
            values.Add(new NameValue(3, "12"));
            return values;

        }

        /// <summary>
        /// Only codes 0 and 1 have entries. Code 0 pairs with an amount per unit and code 1 with a
        /// percentage, so a stored 2 finds no text in this list.
        /// </summary>
        public static List<NameValue> GetPFLimitType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Low Currency/Unit"));
            values.Add(new NameValue(1, "%"));
            return values;

        }

        /// <summary>
        /// Shares its codes and order with GetECRebateType. Code 0 is written "Low Currency" here
        /// and "Low currency" there, so the texts differ only in that capital letter.
        /// </summary>
        public static List<NameValue> GetEnergyChargeType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Low Currency/(kWh or kVAh)"));
            values.Add(new NameValue(1, "% on Energy charge"));
            values.Add(new NameValue(2, "High Currency / Month"));
            return values;

        }

        /// <summary>
        /// The order differs from GetEnergyChargeType. Here the per-month amount is code 0 and the
        /// percentage is code 2, while there code 2 is the per-month amount. Code meanings cannot
        /// be carried from one list to the other.
        /// </summary>
        public static List<NameValue> GetDemandChargeType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "High Currency / month"));
            values.Add(new NameValue(1, "High Currency /(kW or kVA)/month"));
            values.Add(new NameValue(2, "% of Demand charge"));
            return values;

        }

        /// <summary>
        /// Two codes: 0 is a rupee amount per slab and 1 a paisa amount per kWh, both counted per
        /// slab reset period. Any other stored code has no text here.
        /// </summary>
        public static List<NameValue> GetFixedChargeSlabType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Rs/Slab/slab reset period"));
            values.Add(new NameValue(1, "Paisa/kWh/Slab reset period"));
            return values;

        }

        /// <summary>
        /// These codes start at 3, not 0. Code 3 means a factor of 1, and each later code is ten
        /// times larger, so code 6 means 1000.
        /// </summary>
        public static List<NameValue> GetFCDCResolution()
        {

            List<NameValue> values = new List<NameValue>();
            // Example: a stored 5 finds the text "100", and a stored 0, 1 or 2 finds no entry,
            // because the list starts at 3.
            values.Add(new NameValue(3, "1"));
            values.Add(new NameValue(4, "10"));
            values.Add(new NameValue(5, "100"));
            values.Add(new NameValue(6, "1000"));
            return values;

        }

        /// <summary>
        /// Code 0 means each price carries its own unit. Code 1 puts one per-kWh unit over the slab
        /// reset period on every price.
        /// </summary>
        public static List<NameValue> GetUnitForPrices()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "According to Price wise units"));
            values.Add(new NameValue(1, "Low currency/kWh/Slab reset period for all prices"));
            return values;

        }

        /// <summary>
        /// Both codes are amounts per month. They differ only in the demand the amount is applied
        /// to: the recorded demand alone for code 0, or the higher of recorded demand and
        /// sanctioned load for code 1.
        /// </summary>
        public static List<NameValue> GetAddiionalBillingRuleType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "High currency/Recorded Demand/Month"));
            values.Add(new NameValue(1, "High currency/Higher of Recorded Demand or Sanctioned Load/Month"));
            return values;

        }

        /// <summary>
        /// The texts differ from EDTypeDisplay, which gives "Low currency/( kWh or kVAh )" for the
        /// first choice. Only the "%" text is the same in both.
        /// </summary>
        public static List<NameValue> GetEDType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Lower Currency/( kWh or kVAh )"));
            values.Add(new NameValue(1, "%"));
            return values;

        }

        /// <summary>
        /// The only entry uses code 1, so this list never offers 0.
        /// </summary>
        public static List<NameValue> DiffEDSlab()
        {

            List<NameValue> values = new List<NameValue>();
            // DiffEDSlabsDisplay maps ED_Separate_slabs to this same text, so the two methods
            // agree on the wording of code 1.
            values.Add(new NameValue(1, "Different than Energy Slabs"));
            return values;

        }

        /// <summary>
        /// These texts differ from AccountingEnergyDisplay's outputs ("ActiveType 1", "ActiveType
        /// 2", "Apparant"). A text from one list cannot be matched against the other by string
        /// equality.
        /// </summary>
        public static List<NameValue> GetAccountingEnergy()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Active (Type 1)"));
            values.Add(new NameValue(1, "Active (Type 2)"));
            values.Add(new NameValue(2, "Apparent"));
            return values;

        }

        /// <summary>
        /// BillingTypeDisplay writes code 1's idea with "and" instead of "&amp;" and without the
        /// space before "Charge". The two sets of texts are separate strings.
        /// </summary>
        public static List<NameValue> GetBillingType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "As Per tariff"));
            values.Add(new NameValue(1, "Higher of Energy Charge & Fixed Charge"));
            return values;

        }

        /// <summary>
        /// Code 0 defers to the fixed charge type. Code 1 takes the higher of the monthly fixed
        /// charge and the per-kW monthly demand charge.
        /// </summary>
        public static List<NameValue> GetFixedDeductionRule()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "As per Fixed Charge Type"));
            values.Add(new NameValue(1, "Higher of Rs/month(FC) or Rs/kW/month(DC)"));
            return values;

        }

        /// <summary>
        /// AdjustmentDurationDisplay gives "At SlabReset Duration" for the third choice, without
        /// the space this list has. Codes 0 and 1 read the same in both.
        /// </summary>
        public static List<NameValue> GetAdjustmentDurationNameValues()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Daily"));
            values.Add(new NameValue(1, "Monthly"));
            values.Add(new NameValue(2, "At Slab Reset Duration"));
            return values;

        }

        /// <summary>
        /// AdjustmentTypeDisplay spells the first choice with a lowercase "lower currency". The "%"
        /// choice, code 1, is worded identically in both.
        /// </summary>
        public static List<NameValue> GetAdjustmentTypeNameValues()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Debt Recovery rate in Lower Currency"));
            values.Add(new NameValue(1, "% of Total Debt Recovery rate"));
            return values;

        }

        /// <summary>
        /// Code 0 is consumption per month. Code 1 divides it further by kW or kVA, so the second
        /// unit is per load rather than absolute.
        /// </summary>
        public static List<NameValue> GetConsumptionUnit()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "( kWh or kVAH )/ month"));
            values.Add(new NameValue(1, "( kWh / kW /Month ) or ( kVAh / kVA / Month )"));
            return values;

        }

        /// <summary>
        /// OnlyEDPricesDisplay describes the same two choices with different wording ("are sent in
        /// token"). Code 0 sends both slabs and rates, and code 1 sends rates only.
        /// </summary>
        public static List<NameValue> GetEDPrices()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "ED and Slabs both to be sent"));
            values.Add(new NameValue(1, "Only ED rates to be sent"));
            return values;

        }

        /// <summary>
        /// The texts equal GenerationTypeDisplay's outputs for GenerateRefundCode and
        /// GenerateSettlementCode, so the two methods line up word for word.
        /// </summary>
        public static List<NameValue> GetGenerationType()
        {

            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Generate Refund Code"));
            values.Add(new NameValue(1, "Generate Settlement Code"));
            return values;

        }

        /// <summary>
        /// Codes 2 to 5 give 100 to 100000, so each code is a power of ten: code n is 10^n. Code 2
        /// is 10^2 = 100.
        /// </summary>
        public static List<NameValue> GetAmountResolution()
        {

            // Codes 0 and 1 (factors 1 and 10) have no entry, so the smallest resolution offered
            // is 100. A stored 1 finds no text.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(2, "100"));
            values.Add(new NameValue(3, "1000"));
            values.Add(new NameValue(4, "10000"));
            values.Add(new NameValue(5, "100000"));
            return values;

        }

        /// <summary>
        /// Here code n also means 10^n, starting at code 0 = 1.
        /// </summary>
        public static List<NameValue> GetDebtRecoveryResolution()
        {

            // Example: code 3 gives 10^3 = 1000. Unlike GetAmountResolution, factors 1 and 10 are
            // offered, and 10000 and higher are not.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "1"));
            values.Add(new NameValue(1, "10"));
            values.Add(new NameValue(2, "100"));
            values.Add(new NameValue(3, "1000"));
            return values;

        }

        /// <summary>
        /// Same factors as GetFCDCResolution: code 3 means 1, up to code 6 meaning 1000. The codes
        /// are offset by 3 from the exponent.
        /// </summary>
        public static List<NameValue> GetAmountResolutionD1()
        {

            // Builds the same four pairs as GetFCDCResolution in a separate list, so a stored 4
            // shows "10" in both.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(3, "1"));
            values.Add(new NameValue(4, "10"));
            values.Add(new NameValue(5, "100"));
            values.Add(new NameValue(6, "1000"));
            return values;

        }

        /// <summary>
        /// The codes are not one exponent step apart. Code 1 (0.01) is followed directly by code 2
        /// (1), with 0.1 skipped, so the code cannot be used as an exponent.
        /// </summary>
        public static List<NameValue> GetFCResolutionD1()
        {

            // The six texts equal D1FCResolutionDisplay's outputs in the same order, so both leave
            // out 0.1. A stored 6 or higher has no entry.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "0.001"));
            values.Add(new NameValue(1, "0.01"));
            values.Add(new NameValue(2, "1"));
            values.Add(new NameValue(3, "10"));
            values.Add(new NameValue(4, "100"));
            values.Add(new NameValue(5, "1000"));
            return values;

        }



        /// <summary>
        /// Each *Display method turns enum-style names into display texts, keeping the input order.
        /// A name without a case is dropped silently, so the output can be shorter than the input,
        /// and duplicates are kept. A null array throws; an empty one returns an empty list.
        /// </summary>
        public static List<string> VendTypesDisplay(string[] values)
        {
            List<string> displayValues = new List<string>();

            // values.Count() is the LINQ extension. On an array it returns the length without
            // enumerating, and the loop condition calls it again on each pass.
            for (int i = 0; i < values.Count(); i++)
            {
                // Every case adds the name unchanged, so this method only filters. Set, Add,
                // Subtract and Reserved pass through, and any other name is removed.
                switch (values[i])
                {
                    case "Set":
                        displayValues.Add("Set");
                        break;
                    case "Add":
                        displayValues.Add("Add");
                        break;
                    case "Subtract":
                        displayValues.Add("Subtract");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        /// <summary>
        /// Maps resolution names LC1 to LC10000000 onto their factors. A name such as "Reserved"
        /// has no case here and is dropped.
        /// </summary>
        public static List<string> AmtResolutionDisplay(string[] values)
        {
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
              

                // Example: {"LC100", "Reserved", "LC1"} gives {"100", "1"}. The middle entry has
                // no case, so the output is one shorter than the input and positions shift.
                switch (values[i])
                {
                    case "LC1":
                        displayValues.Add("1");
                        break;
                    case "LC10":
                        displayValues.Add("10");
                        break;
                    case "LC100":
                        displayValues.Add("100");
                        break;
                    case "LC1000":
                        displayValues.Add("1000");
                        break;
                    case "LC10000":
                        displayValues.Add("10000");
                        break;
                    case "LC100000":
                        displayValues.Add("100000");
                        break;
                    case "LC1000000":
                        displayValues.Add("1000000");
                        break;
                    case "LC10000000":
                        displayValues.Add("10000000");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> FACTypeDisplay(string[] values)
        {
            // Only FACinPaisa gets new wording, with spaces added. Reserved passes through
            // unchanged. The "FAC in Paisa" text equals GetFACType's only entry.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "FACinPaisa":
                        displayValues.Add("FAC in Paisa");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> FACFrequencyDisplay(string[] values)
        {
            // Only Bimonthly changes spelling, gaining a hyphen; Sixmonthly keeps its spelling.
            // Monthly, Quarterly and Reserved pass through as they are.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Monthly":
                        displayValues.Add("Monthly");
                        break;
                    case "Bimonthly":
                        displayValues.Add("Bi-monthly");
                        break;
                    case "Quarterly":
                        displayValues.Add("Quarterly");
                        break;
                    case "Sixmonthly":
                        displayValues.Add("Sixmonthly");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> CategoryDisplay(string[] values)
        {
            // Number words One to Six become digits. Example: {"Two", "Seven"} gives {"2"},
            // because Seven has no case here, while TimeZoneCountDisplay does accept it.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "One":
                        displayValues.Add("1");
                        break;
                    case "Two":
                        displayValues.Add("2");
                        break;
                    case "Three":
                        displayValues.Add("3");
                        break;
                    case "Four":
                        displayValues.Add("4");
                        break;
                    case "Five":
                        displayValues.Add("5");
                        break;
                    case "Six":
                        displayValues.Add("6");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> AccountingEnergyDisplay(string[] values)
        {
            // The first two names gain a space before the digit. Apparant and Reserved pass
            // through unchanged.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "ActiveType1":
                        displayValues.Add("ActiveType 1");
                        break;
                    case "ActiveType2":
                        displayValues.Add("ActiveType 2");
                        break;
                    // The spelling "Apparant" has to match the incoming name exactly, because
                    // switch comparisons are case-sensitive and exact.
                    case "Apparant":
                        displayValues.Add("Apparant");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> SlabResetPeriodDisplay(string[] values)
        {
            // Accepts Weekly, which FACFrequencyDisplay does not, and has no Sixmonthly, which
            // that method has. A name valid for one can be dropped by the other.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Daily":
                        displayValues.Add("Daily");
                        break;
                    case "Weekly":
                        displayValues.Add("Weekly");
                        break;
                    case "Monthly":
                        displayValues.Add("Monthly");
                        break;
                    case "Bimonthly":
                        displayValues.Add("Bi-monthly");
                        break;
                    case "Quarterly":
                        displayValues.Add("Quarterly");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> BillingTypeDisplay(string[] values)
        {
            // The long name becomes a sentence joined by "and". Aspertariff changes capitalisation
            // to "As Per Tariff".
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Aspertariff":
                        displayValues.Add("As Per Tariff");
                        break;
                    case "HigherofEnergyChargeFixedCharge":
                        displayValues.Add("Higher of Energy Charge and FixedCharge");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> TimeZoneCountDisplay(string[] values)
        {
            // Covers One to Eight, two more words than CategoryDisplay. Example: {"Eight"} gives
            // {"8"} here and an empty list there.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "One":
                        displayValues.Add("1");
                        break;
                    case "Two":
                        displayValues.Add("2");
                        break;
                    case "Three":
                        displayValues.Add("3");
                        break;
                    case "Four":
                        displayValues.Add("4");
                        break;
                    case "Five":
                        displayValues.Add("5");
                        break;
                    case "Six":
                        displayValues.Add("6");
                        break;
                    case "Seven":
                        displayValues.Add("7");
                        break;
                    case "Eight":
                        displayValues.Add("8");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> TimeZoneResDisplay(string[] values)
        {
            // There is no Reserved case, so a Reserved entry is dropped. The outputs use the
            // plural "Minutes", while GetTimeZoneResolution writes "30 Minute".
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "ThirtyMinute":
                        displayValues.Add("30 Minutes");
                        break;
                    case "SixtyMinute":
                        displayValues.Add("60 Minutes");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> DayTypeDisplay(string[] values)
        {
            // Only One and Two become digits, so Three and above are dropped. Reserved passes
            // through.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "One":
                        displayValues.Add("1");
                        break;
                    case "Two":
                        displayValues.Add("2");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        /// <summary>
        /// The P names stand for fractional factors, such as LCP001 for 0.001. Unlike
        /// D1FCResolutionDisplay, this list includes 0.1.
        /// </summary>
        public static List<string> ECGSSlabResolutionDisplay(string[] values)
        {
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                // Example: {"LCP1", "LC10"} gives {"0.1", "10"}. The same input to
                // D1FCResolutionDisplay gives only {"10"}.
                switch (values[i])
                {
                    case "LCP001":
                        displayValues.Add("0.001");
                        break;
                    case "LCP01":
                        displayValues.Add("0.01");
                        break;
                    case "LCP1":
                        displayValues.Add("0.1");
                        break;
                    case "LC1":
                        displayValues.Add("1");
                        break;
                    case "LC10":
                        displayValues.Add("10");
                        break;
                    case "LC100":
                        displayValues.Add("100");
                        break;
                    case "LC1000":
                        displayValues.Add("1000");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> ECGSSlabCountDisplay(string[] values)
        {
            // Accepts One to Ten, the widest set of number words among these methods. Example:
            // {"Ten", "Eleven"} gives {"10"}.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "One":
                        displayValues.Add("1");
                        break;
                    case "Two":
                        displayValues.Add("2");
                        break;
                    case "Three":
                        displayValues.Add("3");
                        break;
                    case "Four":
                        displayValues.Add("4");
                        break;
                    case "Five":
                        displayValues.Add("5");
                        break;
                    case "Six":
                        displayValues.Add("6");
                        break;
                    case "Seven":
                        displayValues.Add("7");
                        break;
                    case "Eight":
                        displayValues.Add("8");
                        break;
                    case "Nine":
                        displayValues.Add("9");
                        break;
                    case "Ten":
                        displayValues.Add("10");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> ECGSBitSizeDisplay(string[] values)
        {
            // Has no Reserved case, so only Bit11 to Bit14 survive. These are the four widths
            // GetECBitSize lists, and D1PriceBitSizeDisplay handles the same names identically.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit11":
                        displayValues.Add("11");
                        break;
                    case "Bit12":
                        displayValues.Add("12");
                        break;
                    case "Bit13":
                        displayValues.Add("13");
                        break;
                    case "Bit14":
                        displayValues.Add("14");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> FCDCGovtSubTypeDisplay(string[] values)
        {
            // The first output uses "Month" with a capital M, while GetFCDCGovtSubsidyType writes
            // "month". The other three texts match that list entry for entry.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i]) 
                {
                    case "high_currency_month":
                        displayValues.Add("High Currency/Month");
                        break;
                    case "high_currencyPer_kWorkVA_PerMonth":
                        displayValues.Add("High Currency/( kW or kVA )/Month");
                        break;
                    case "high_currencyPer_Billing_Period":
                        displayValues.Add("High Currency/Billing Period");
                        break;
                    case "high_currencyPer_kWorkVA_PerBilling_Period":
                        displayValues.Add("High Currency/( kW or kVA )/Billing Period");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> FCDCBitSizeDisplay(string[] values)
        {
            // Bit8, Bit10 and Bit11 give the three widths GetFCBitSize lists, in the same order.
            // Reserved passes through and Bit12 is dropped.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit8":
                        displayValues.Add("8");
                        break;
                    case "Bit10":
                        displayValues.Add("10");
                        break;
                    case "Bit11":
                        displayValues.Add("11");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> RebateTypeDisplay(string[] values)
        {
            // The PercentOnEC text adds a note that the percentage is in 0.01 % steps. Example: a
            // value of 150 would then read as 1.50 %.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "LowCurrency_kWhorkVAh":
                        displayValues.Add("Low currency/(kWh or kVAh)");
                        break;
                    case "PercentOnEC":
                        displayValues.Add("% on Energy charge(in 0.01 % resolution)");
                        break;
                    case "HighCurrency_Month":
                        displayValues.Add("High Currency / Month");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> EDTypeDisplay(string[] values)
        {
            // No Reserved case, so only the two named kinds survive. Percentage becomes just "%".
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Low_currency_kWhorkVAh":
                        displayValues.Add("Low currency/( kWh or kVAh )");
                        break;
                    case "Percentage":
                        displayValues.Add("%");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> DiffEDSlabsDisplay(string[] values)
        {
            // The order of case labels does not affect the result. Output order follows the input
            // array, so {"ED_Separate_slabs", "Reserved"} keeps that order.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                    case "ED_Separate_slabs":
                        displayValues.Add("Different than Energy Slabs");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> SendTelescopicDataDisplay(string[] values)
        {
            // Each of the two names becomes a full sentence. Any other name, Reserved included, is
            // dropped.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Data_not_Sent":
                        displayValues.Add("Telescopic Data will not be sent");
                        break;
                    case "Data_Sent":
                        displayValues.Add("Telescopic Data will be sent");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> OnlyEDPricesDisplay(string[] values)
        {
            // Only two names are handled and there is no Reserved case. The texts say "are sent in
            // token", unlike GetEDPrices' "to be sent".
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Send_both_edslab_rate_in_token":
                        displayValues.Add("Both ED Slabs & ED rates are sent in token");
                        break;
                    case "Send_only_ed_rates":
                        displayValues.Add("Only ED rates are sent in token");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> EDSlabCountDisplay(string[] values)
        {
            // One to Four become digits. Example: {"Five"} gives an empty list.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "One":
                        displayValues.Add("1");
                        break;
                    case "Two":
                        displayValues.Add("2");
                        break;
                    case "Three":
                        displayValues.Add("3");
                        break;
                    case "Four":
                        displayValues.Add("4");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> EDSlabBitSizeDisplay(string[] values)
        {
            // The four widths equal GetEDSlabBitSize's texts, so Bit11 shows "11" and maps to code
            // 1 there. Reserved has no case and is dropped.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit10":
                        displayValues.Add("10");
                        break;
                    case "Bit11":
                        displayValues.Add("11");
                        break;
                    case "Bit14":
                        displayValues.Add("14");
                        break;
                    case "Bit16":
                        displayValues.Add("16");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> EDValueBitSizeDisplay(string[] values)
        {
            // Bit10, Bit12 and Bit14 match GetEDValueBitSize's three widths. Reserved passes
            // through.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit10":
                        displayValues.Add("10");
                        break;
                    case "Bit12":
                        displayValues.Add("12");
                        break;
                    case "Bit14":
                        displayValues.Add("14");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> UrbanCessTypeDisplay(string[] values)
        {
            // Handles exactly the same names, with the same outputs, as WaterCessTypeDisplay. Any
            // other name is dropped.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Low_currency_kWhorkVAh":
                        displayValues.Add("Low currency/( kWh or kVAh )");
                        break;
                    case "Percentage_of_energy_charge":
                        displayValues.Add("%");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> UCBitSizeDisplay(string[] values)
        {
            // Same cases as WCCBitSizeDisplay and EDValueBitSizeDisplay. The widths are those in
            // the GetCess1ValueBitSize and GetCess2ValueBitSize lists.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit10":
                        displayValues.Add("10");
                        break;
                    case "Bit12":
                        displayValues.Add("12");
                        break;
                    case "Bit14":
                        displayValues.Add("14");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> WaterCessTypeDisplay(string[] values)
        {
            // Same cases and texts as UrbanCessTypeDisplay. Both give "%" for a percentage of the
            // energy charge.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Low_currency_kWhorkVAh":
                        displayValues.Add("Low currency/( kWh or kVAh )");
                        break;
                    case "Percentage_of_energy_charge":
                        displayValues.Add("%");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> WCCBitSizeDisplay(string[] values)
        {
            // Identical in cases and outputs to UCBitSizeDisplay. Editing one leaves the other
            // unchanged.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit10":
                        displayValues.Add("10");
                        break;
                    case "Bit12":
                        displayValues.Add("12");
                        break;
                    case "Bit14":
                        displayValues.Add("14");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> AdjustmentDurationDisplay(string[] values)
        {
            // AtSlabResetDuration becomes "At SlabReset Duration", with the last two words kept
            // joined. Daily, Monthly and Reserved pass through.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Daily":
                        displayValues.Add("Daily");
                        break;
                    case "Monthly":
                        displayValues.Add("Monthly");
                        break;
                    case "AtSlabResetDuration":
                        displayValues.Add("At SlabReset Duration");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> AdjustmentTypeDisplay(string[] values)
        {
            // Both names become texts close to GetAdjustmentTypeNameValues' entries, but "lower
            // currency" is lowercase here.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "DebtRecoveryrate_in_Low_Currency":
                        displayValues.Add("Debt Recovery rate in lower currency");
                        break;
                    case "PercentageOfTotalDebtRecovery":
                        displayValues.Add("% of Total Debt Recovery rate");
                        break;
                }

            }
            return displayValues;
        }

        /// <summary>
        /// Takes the same names as AmtResolutionDisplay and gives the same factors; the two have to
        /// be changed together if they are meant to stay alike.
        /// </summary>
        public static List<string> DebtRecoveryRateDisplay(string[] values)
        {
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "LC1":
                        displayValues.Add("1");
                        break;
                    case "LC10":
                        displayValues.Add("10");
                        break;
                    case "LC100":
                        displayValues.Add("100");
                        break;
                    case "LC1000":
                        displayValues.Add("1000");
                        break;
                    case "LC10000":
                        displayValues.Add("10000");
                        break;
                    case "LC100000":
                        displayValues.Add("100000");
                        break;
                    case "LC1000000":
                        displayValues.Add("1000000");
                        break;
                    case "LC10000000":
                        displayValues.Add("10000000");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> ConnectDisconnectDisplay(string[] values)
        {
            // Both cases add the name unchanged, so this method only drops names other than
            // Disconnect and Connect.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Disconnect":
                        displayValues.Add("Disconnect");
                        break;
                    case "Connect":
                        displayValues.Add("Connect");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> GenerationTypeDisplay(string[] values)
        {
            // Splits each name into words. The results equal GetGenerationType's texts for codes 0
            // and 1.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "GenerateRefundCode":
                        displayValues.Add("Generate Refund Code");
                        break;
                    case "GenerateSettlementCode":
                        displayValues.Add("Generate Settlement Code");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> E2ResolutionDisplay(string[] values)
        {
            // Stops at LC1000. Example: {"LC1000", "LC10000"} gives {"1000"}, whereas
            // AmtResolutionDisplay would give both values.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "LC1":
                        displayValues.Add("1");
                        break;
                    case "LC10":
                        displayValues.Add("10");
                        break;
                    case "LC100":
                        displayValues.Add("100");
                        break;
                    case "LC1000":
                        displayValues.Add("1000");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> SlabResolutionD1Display(string[] values)
        {
            // The three unit names become the same texts GetSlabResolutionD1 pairs with codes 0 to
            // 2. Reserved passes through.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "OnekWhperOnekVAh":
                        displayValues.Add("1 kWh/1 kVAh");
                        break;
                    case "FivekWhperFivekVAh":
                        displayValues.Add("5 kWh/5 kVAh");
                        break;
                    case "TenkWhperTenkVAh":
                        displayValues.Add("10 kWh/10 kVAh");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> BitSizeD1Display(string[] values)
        {
            // No Reserved case. The four widths match GetBitSize's texts in the same order, so
            // Bit9 gives "9", code 2 there.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit6":
                        displayValues.Add("6");
                        break;
                    case "Bit7":
                        displayValues.Add("7");
                        break;
                    case "Bit9":
                        displayValues.Add("9");
                        break;
                    case "Bit12":
                        displayValues.Add("12");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> SlabTypeInTokenDisplay(string[] values)
        {
            // The two names differ only in Not_Present versus Present, and become sentences saying
            // whether the mask bits are in the token.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "TelMaskBits_Not_Present_In_Token":
                        displayValues.Add("Telescopic/Non-telescopic Mask Bits is not present in token");
                        break;
                    case "TelMaskBits_Present_In_Token":
                        displayValues.Add("Telescopic/Non-telescopic Mask Bits is present in token");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> D1AmountResolutionDisplay(string[] values)
        {
            // Same cases and outputs as ECGSSlabResolutionDisplay, 0.1 included. Only
            // D1FCResolutionDisplay leaves LCP1 out.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "LCP001":
                        displayValues.Add("0.001");
                        break;
                    case "LCP01":
                        displayValues.Add("0.01");
                        break;
                    case "LCP1":
                        displayValues.Add("0.1");
                        break;
                    case "LC1":
                        displayValues.Add("1");
                        break;
                    case "LC10":
                        displayValues.Add("10");
                        break;
                    case "LC100":
                        displayValues.Add("100");
                        break;
                    case "LC1000":
                        displayValues.Add("1000");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> D1PriceBitSizeDisplay(string[] values)
        {
            // Same four names and outputs as ECGSBitSizeDisplay. Reserved has no case and is
            // dropped.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit11":
                        displayValues.Add("11");
                        break;
                    case "Bit12":
                        displayValues.Add("12");
                        break;
                    case "Bit13":
                        displayValues.Add("13");
                        break;
                    case "Bit14":
                        displayValues.Add("14");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> MinChargeTypeDisplay(string[] values)
        {
            // Both non-reserved outputs equal GetMinChargeSupportedType's texts for codes 0 and 1,
            // including the capital K in "KVA".
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "HighcurrencyPerBillingPeriod":
                        displayValues.Add("High currency/Billing Period");
                        break;
                    // This case label has to match the incoming name exactly as spelled, or the
                    // entry is dropped.
                    case "HighcurrencPerkW_or_KVAPerBillingPeriod":
                        displayValues.Add("High currency/( kW or KVA )/Billing Period");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> D1MinChBitSizeDisplay(string[] values)
        {
            // Bit10 and Bit14 give the two widths GetMinimumChargeBitSize pairs with codes 0 and
            // 1. Other bit names are dropped.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit10":
                        displayValues.Add("10");
                        break;
                    case "Bit14":
                        displayValues.Add("14");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> D1MinChFormulaDisplay(string[] values)
        {
            // The two formula outputs equal MiniChargeFormula's texts for codes 0 and 1. Reserved
            // passes through.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "OnEC":
                        displayValues.Add("On EC");
                        break;
                    case "OnEC_FC":
                        displayValues.Add("On EC and FC");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        /// <summary>
        /// There is no LCP1 case, so a 0.1 resolution name would be dropped here. This matches
        /// GetFCResolutionD1, which also skips 0.1.
        /// </summary>
        public static List<string> D1FCResolutionDisplay(string[] values)
        {
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "LCP001":
                        displayValues.Add("0.001");
                        break;
                    case "LCP01":
                        displayValues.Add("0.01");
                        break;
                    case "LC1":
                        displayValues.Add("1");
                        break;
                    case "LC10":
                        displayValues.Add("10");
                        break;
                    case "LC100":
                        displayValues.Add("100");
                        break;
                    case "LC1000":
                        displayValues.Add("1000");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> D1FCBitSizeDisplay(string[] values)
        {
            // The four widths equal GetD1FCBitSize's texts in order, 8 to 16. There is no Reserved
            // case.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Bit8":
                        displayValues.Add("8");
                        break;
                    case "Bit10":
                        displayValues.Add("10");
                        break;
                    case "Bit12":
                        displayValues.Add("12");
                        break;
                    case "Bit16":
                        displayValues.Add("16");
                        break;
                }

            }
            return displayValues;
        }

        public static List<string> FCTypeDisplay(string[] values)
        {
            // The outputs equal GetFixedChargeType's texts, except that code 0 there has a leading
            // space. "High Currency/Slab/Month" from here does not equal that entry.
            List<string> displayValues = new List<string>();

            for (int i = 0; i < values.Count(); i++)
            {
                switch (values[i])
                {
                    case "Currency_Slab_Month":
                        displayValues.Add("High Currency/Slab/Month");
                        break;
                    case "Currency_kWORkVA_Month":
                        displayValues.Add("High Currency/kW or kVA/Month");
                        break;
                    case "Currency_Slab_Billingperiod":
                        displayValues.Add("High Currency/Slab/Billing period");
                        break;
                    case "Currency_kWORkVA_Billingperiod":
                        displayValues.Add("High Currency/kW or kVA/Billing period");
                        break;
                    case "Reserved":
                        displayValues.Add("Reserved");
                        break;
                }

            }
            return displayValues;
        }

        public static List<NameValue> VendTypeForVends()
        {

            // Offers only Set and Add, the first two names VendTypesDisplay accepts. Subtract has
            // no code in this list.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Set"));
            values.Add(new NameValue(1, "Add"));
            return values;

        }

        public static List<NameValue> MiniChargeFormula()
        {

            // The two texts match D1MinChFormulaDisplay's outputs. Code 1 adds FC to EC.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "On EC"));
            values.Add(new NameValue(1, "On EC and FC"));
            return values;

        }

        public static List<NameValue> GetFACType()
        {

            // A single entry, code 0, so any other stored code finds no text. The text matches
            // FACTypeDisplay's FACinPaisa output.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "FAC in Paisa"));
            return values;

        }

        public static List<NameValue> VendTypeForTariffs()
        {

            // The same two pairs as VendTypeForVends, built separately, so the lists can later
            // differ without affecting each other.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "Set"));
            values.Add(new NameValue(1, "Add"));
            return values;

        }

        public static List<NameValue> GetFCDCGovtSubsidyType()
        {

            // Codes 0 and 1 are per month and 2 and 3 per billing period. Codes 1 and 3 add a
            // per-kW-or-kVA basis.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "High Currency/month"));
            values.Add(new NameValue(1, "High Currency/( kW or kVA )/Month"));
            values.Add(new NameValue(2, "High Currency/Billing Period"));
            values.Add(new NameValue(3, "High Currency/( kW or kVA )/Billing Period"));
            return values;

        }

        /// <summary>
        /// Code 0 here means 11 bits. The code is an index into this list, so the text has to be
        /// parsed to get the width.
        /// </summary>
        public static List<NameValue> GetECBitSize()
        {

            List<NameValue> values = new List<NameValue>();
            
            // Example: code 3 stands for 14 bits, so the width is the text, not the code plus any
            // fixed offset that holds across other lists.
            values.Add(new NameValue(0, "11"));
            values.Add(new NameValue(1, "12"));
            values.Add(new NameValue(2, "13"));
            values.Add(new NameValue(3, "14"));
            return values;

        }

        public static List<NameValue> GetMinimumChargeBitSize()
        {

            // Only two widths. Code 1 means 14 bits, so the widths jump rather than rising one
            // step per code.
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "10"));
            values.Add(new NameValue(1, "14"));
            return values;

        }

        public static List<NameValue> GetFCBitSize()
        {

            // Code 2 means 11 bits here, while in GetD1FCBitSize code 2 means 12. A code taken
            // from one list cannot be read through the other.
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "8"));
            values.Add(new NameValue(1, "10"));
            values.Add(new NameValue(2, "11"));
            return values;

        }

        public static List<NameValue> GetD1FCBitSize()
        {

            // Four widths. Code 3 means 16 bits, a width GetFCBitSize does not offer.
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "8"));
            values.Add(new NameValue(1, "10"));
            values.Add(new NameValue(2, "12"));
            values.Add(new NameValue(3, "16"));
            return values;

        }

        public static List<NameValue> GetEDSlabBitSize()
        {

            // Code 1 is 11 bits here, but in GetEDValueBitSize code 1 is 12. Both lists start at
            // 10 bits for code 0.
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "10"));
            values.Add(new NameValue(1, "11"));
            values.Add(new NameValue(2, "14"));
            values.Add(new NameValue(3, "16"));
            return values;

        }

        public static List<NameValue> GetEDValueBitSize()
        {

            // Same pairs as GetCess1ValueBitSize. Code 2 means 14 bits.
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "10"));
            values.Add(new NameValue(1, "12"));
            values.Add(new NameValue(2, "14"));
            return values;

        }

        public static List<NameValue> GetTimeZoneResolution()
        {

            // Code 0 is a 30-minute step and code 1 a 60-minute step. TimeZoneResDisplay writes
            // the same steps with "Minutes".
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "30 Minute"));
            values.Add(new NameValue(1, "60 Minute"));
            return values;

        }

        public static List<NameValue> GetLib150Varients()
        {

            // Two codes choose between a table and a slab form of the load factor. Any other value
            // has no text.
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "Load Factor Table"));
            values.Add(new NameValue(1, "Load Factor Slab"));
            return values;

        }

        public static List<NameValue> GetLib150Applicability()
        {

            // A single entry, code 0, so this list never offers another applicability.
            List<NameValue> values = new List<NameValue>();

            values.Add(new NameValue(0, "On Energy Channel"));
            return values;

        }

        public static List<NameValue> GetMinChargeSupportedType()
        {
            // The texts match MinChargeTypeDisplay's outputs. Code 1 adds a per-kW-or-kVA basis to
            // the billing-period amount.
            List<NameValue> values = new List<NameValue>();
            values.Add(new NameValue(0, "High currency/Billing Period"));
            values.Add(new NameValue(1, "High currency/( kW or KVA )/Billing Period"));

            return values;
        }

        public static List<NameValue> GetFixedChargeType()
        {
            List<NameValue> values = new List<NameValue>();
            // The leading space in this display text is part of the value that gets shown.
            values.Add(new NameValue(0, " High Currency/Slab/Month"));
            // Codes 1 to 3 match FCTypeDisplay's outputs exactly. Only code 0 differs from that
            // method, by its leading space.
            values.Add(new NameValue(1, "High Currency/kW or kVA/Month"));
            values.Add(new NameValue(2, "High Currency/Slab/Billing period"));
            values.Add(new NameValue(3, "High Currency/kW or kVA/Billing period"));
            return values;
        }
        #endregion

        #region Format
        /// <summary>
        /// Groups a transfer code into dash-separated blocks of five characters, with a line break
        /// after every fourth block. Only the characters are copied, so the input is not validated.
        /// An empty string returns empty.
        /// </summary>
        public static string FormatUtrn(string utrn)
        {
            // Example: a 25-character code becomes "AAAAA-BBBBB-CCCCC-DDDDD", a new line, then
            // "EEEEE". A code of five characters or fewer comes back unchanged.
            string formattedUtrn = string.Empty;

            // Built by repeated string concatenation, so the cost grows with the square of the
            // length. The input is expected to be a short code, and a null utrn throws.
            for (int i = 0; i < utrn.Length; i++)
            {
                formattedUtrn += utrn[i].ToString();
                // Inserts a separator after every fifth character, except after the final
                // character, so a trailing separator is never added. For a 20-character code,
                // separators follow the characters at indexes 4, 9, 14 and 19; index 19 is the
                // last one, so only three are added.
                if ((i % 5) == 4 && i != 0 && i != utrn.Length - 1)//when 5 times is saved but not last character
                {
                    // The index checked here is the one at the end of a five-character group (4,
                    // 9, 14, 19, ...). Of those, the ones where i % 4 == 3 are 19, 39, 59 and so
                    // on, so a new line follows every fourth group. The dash goes after the other
                    // groups. For a 40-character code this gives four dash-joined groups, a line
                    // break, then four more groups.
                    if ((i % 4) == 3)//4th,8th chunk has to saved on new line
                    {
                        // Environment.NewLine is "\r\n" on Windows and "\n" on Unix-like systems,
                        // so the length of the formatted string depends on the platform.
                        formattedUtrn += Environment.NewLine;
                    }
                    else//others are saved with -
                    {
                        formattedUtrn += "-";
                    }
                }
            }
            return formattedUtrn;
        }

        /// <summary>
        /// The input is treated as plain characters, and nothing checks that it holds only '0' and
        /// '1'. A null RawBits throws.
        /// </summary>
        public static string FormatRawBits(string RawBits)
        {
            // Example: 20 bits give 16 bits, a dash, then the last 4. Grouping counts characters
            // only, so spaces in the input count as bits.
            string RawBitsWithFormat = string.Empty;

            for (int i = 0; i < RawBits.Length; i++)
            {
                RawBitsWithFormat += RawBits[i].ToString();
                // Puts a dash after every 16th bit, at indexes 15, 31, 47 and so on, but not after
                // the last character. For 64 bits this gives four groups of 16 joined by three
                // dashes. An input of 16 bits or fewer comes back unchanged.
                if ((i % 16) == 15 && i != 0 && i != (RawBits.Length - 1))
                {
                    RawBitsWithFormat += "-";
                }
            }
            return RawBitsWithFormat;
        }
        #endregion

        public static void LogMessage(LoggingLevel logLevel, DateTime timeStamp, string logCategory, string logMessage)
        {
            // LoggingLevel.None suppresses the message entirely. Every other level is logged the
            // same way, because neither the level nor timeStamp is passed on to the logger.
            if (logLevel == LoggingLevel.None)
            {
                // Returning here means Globals.appSessionID and Logger are not read or called for
                // a suppressed message.
                return;
            }

            // The category is prefixed with the application session ID so that lines from
            // different sessions can be told apart in one log.
            Logger.Log("SESSION " + Globals.appSessionID + " : " + logCategory, logMessage);
        }
        /// <summary>
        /// Returns current date and time, in UTC when Globals.IsUtcTime is set
        /// </summary>
        public static DateTime CurrentTime()
        {
            // Globals.IsUtcTime is read on every call, so changing it affects all later calls
            // immediately.
            if (Globals.IsUtcTime)
            {
                // The UtcNow value has Kind Utc and the Now value has Kind Local, so a caller can
                // tell from Kind which clock the result came from.
                return DateTime.UtcNow;
            }
            else
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// With blnConvertToStandard true, dt is treated as universal time and turned into local
        /// standard time, meaning daylight saving is removed. With false, dt is simply converted to
        /// universal time.
        /// </summary>
        public static DateTime ConvertTimeToStandard(DateTime dt, bool blnConvertToStandard)
        {
            // In the true branch ToLocalTime treats a dt of Kind Unspecified as universal time and
            // returns a dt of Kind Local unchanged. Example for a zone one hour ahead of UTC with
            // a one-hour daylight shift: 12:00 UTC in summer becomes 14:00 local, and subtracting
            // Delta gives 13:00 standard time.
            if (blnConvertToStandard)
            {
                // The daylight rules are taken for the year of dt in the machine's current time
                // zone, using the legacy TimeZone API, so the result depends on the host's zone
                // settings.
                DaylightTime daylight = TimeZone.CurrentTimeZone.GetDaylightChanges(dt.Year);
                // The daylight Start and End boundaries are local times, so they are converted to
                // universal time before being compared with dt. When dt falls in the daylight
                // period, the daylight offset (Delta, for example one hour) is subtracted from the
                // local time to give standard time. When the zone has no daylight saving, Start
                // and End are equal, the range is empty, and plain local time is returned.
                if (dt >= daylight.Start.ToUniversalTime() && dt < daylight.End.ToUniversalTime())
                    return dt.ToLocalTime().Subtract(daylight.Delta);
                else
                    return dt.ToLocalTime();
            }
            else
            {
                // ToUniversalTime treats a Kind of Unspecified as local time, so a value that is
                // already universal but unmarked would be shifted.
                return dt.ToUniversalTime();
            }
        }

        /// <summary>
        /// Maps a supply depletion parameter to its display text. Only 0 and 1 are known; any other
        /// value gives an empty string rather than an error.
        /// </summary>
        public static string GetSupplyDepletionStateString(int parametervalue)
        {
            switch (parametervalue)
            {
                // Each text begins with its own number and " : ", so the code can be read back by
                // splitting at that separator.
                case 1:
                    return "1 : SupplyOff";
                case 0:
                    return "0 : Unchanged";
                default:
                    return string.Empty;
            }
        }

    }

}
