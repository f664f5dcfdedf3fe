/*
 * Turns a tariff export file into per-set tariff token requests plus per-set minimum and fixed
 * charge arrays, and separately reads those charges back from a saved configuration file.
 * DeserializeXML loads the export, keeps at most six sets, and asks BuildRequests for each set's
 * requests. BuildRequests yields C, D1, D2, G, F, E and R requests only when their source sections
 * are present. Each request is then stamped with group data and stored under its set prefix. The
 * request builders share Width, Steps, Number and Paisa to scale values and to choose the
 * narrowest bit field from fixed width tables. The two GetXxxFromLoadXml readers do not depend on
 * the export path; each loads its file afresh through Load and parses comma-separated element text
 * with Text, Items and Ints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using RalleRex.Common.Contracts;
using RalleRex.Common.Contracts.Tariff;
using RalleRex.Common.UTRN;
using TimeZoneResolution = RalleRex.Common.UTRN.TimeZoneResolution;

namespace LibertyMeters.Common
{
    /// <summary>
    /// Reads the prepayment tariff export (/TariffExportDataSet, the tariff contracts of
    /// RalleRex.Common.Contracts) into the Lib150 tariff token requests the tariff sets are built
    /// from, keyed "SET{n}_Tariff{C,D1,D2,G,F,E,R}", and reads the minimum and fixed charges back
    /// from a saved configuration file. Enumerations of the two libraries that describe the same
    /// choice carry the same values, so they are converted by value.
    /// </summary>
    public class PrepayXmlDeserializer
    {
        /// <summary>
        /// Caps both the export sets that are read and the Set1..Set6 nodes that are looked up.
        /// Every output array has this length, so index n always holds set n+1.
        /// </summary>
        private const int TariffSetCount = 6;

        /// <summary>
        /// Builds the tariff requests of every tariff set in the export, with each set's minimum
        /// and fixed charge, the group code and the configuration bit mask (one "1" per set).
        /// tokenRequestType is the type of the last request built.
        /// </summary>
        public Dictionary<string, object> DeserializeXML(string path, out Lib150TokenRequestType tokenRequestType, out LocalMinimumCharges[] localMinimumCharges, out LocalFixedCharge[] localFixedCharges, out string groupCode, out string configBitMask)
        {
            TariffExportDataSet export;
            // The reader refuses DTDs and resolves no external entities, so only the named file is
            // read. A document carrying a DOCTYPE throws XmlException instead of loading.
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { XmlResolver = null, DtdProcessing = DtdProcessing.Prohibit }))
            {
                // When the content does not match TariffExportDataSet, XmlSerializer throws
                // InvalidOperationException. Nothing here catches it, so the caller gets the
                // exception and no results.
                export = (TariffExportDataSet)new XmlSerializer(typeof(TariffExportDataSet)).Deserialize(reader);
            }

            // Each key is "SET{n}_" plus the request type's enum name. The value is the request
            // object itself, boxed as object.
            Dictionary<string, object> values = new Dictionary<string, object>();
            // Both arrays are sized to six whatever the set count. Slots for absent sets, or for
            // sets lacking a MinChargeInfo or FixedChargeInfo, stay null.
            localMinimumCharges = new LocalMinimumCharges[TariffSetCount];
            localFixedCharges = new LocalFixedCharge[TariffSetCount];
            // This is the value the caller sees only when no request is built at all, for example
            // when the export has no sets.
            tokenRequestType = Lib150TokenRequestType.TariffC;

            // A missing group section becomes a default object, so the group reads below yield
            // defaults instead of throwing.
            ConfigurationGroupInfo group = export.ConfigurationGroupInfo ?? new ConfigurationGroupInfo();
            groupCode = group.GroupCode;
            // Sets past the sixth are dropped without notice, and a null list gives no sets.
            SubmitTariffInfo[] sets = (export.TariffDataSet ?? new SubmitTariffInfo[0]).Take(TariffSetCount).ToArray();
            // The mask has one "1" per set read, so four sets give "1111". With no sets it is
            // null, not an empty string.
            configBitMask = sets.Length > 0 ? new string('1', sets.Length) : null;

            for (int set = 0; set < sets.Length; set++)
            {
                SubmitTariffInfo tariff = sets[set];
                // Set numbers are 1-based: index 0 gives "SET1_".
                string prefix = "SET" + (set + 1) + "_";
                // BuildRequests is an iterator, so each request is built only when this loop asks
                // for the next one.
                foreach (Lib150AllTariffTokenRequest request in BuildRequests(tariff, group))
                {
                    // A null or empty group code is sent as meter number "0".
                    request.MeterNo = string.IsNullOrEmpty(group.GroupCode) ? "0" : group.GroupCode;
                    // TxnType holds the numeric value of the request type, so every
                    // Lib150TokenRequestType value used here has to fit in a byte.
                    request.TxnType = (byte)request.Lib150TokenRequestType;
                    // A missing group id becomes group number 0.
                    request.GroupNo = (uint)(group.GroupId ?? 0);
                    // A tariff set's tokens are kept in the configuration unsigned and in clear, the
                    // form Lib150TokenDecodeController reads them back in (its fixed switches).
                    request.PerformLib150Authentication = false;
                    request.PerformEncryption = false;
                    // BuildRequests yields each type at most once per set, so keys within a set
                    // never collide.
                    values[prefix + request.Lib150TokenRequestType] = request;
                    // The loop runs through sets in order and then through BuildRequests' order.
                    // This therefore ends as the type of the last request of the last set that
                    // produced any, for example TariffR when that set has debt recovery.
                    tokenRequestType = request.Lib150TokenRequestType;
                }
                if (tariff.MinChargeInfo != null)
                {
                    // The same MinChargeInfo also feeds the D1 request inside BuildRequests. This
                    // copy keeps every slab, while D1 encodes only one value.
                    localMinimumCharges[set] = MinimumCharges(tariff.MinChargeInfo);
                }
                if (tariff.FixedChargeInfo != null)
                {
                    localFixedCharges[set] = new LocalFixedCharge { LFixedChargeInfo = tariff.FixedChargeInfo };
                }
            }
            return values;
        }

        /// <summary>
        /// One entry per slab value: its upper limit (Slabs holds one fewer, the last slab is
        /// open), the charge and its unit.
        /// </summary>
        private static LocalMinimumCharges MinimumCharges(MinChargeInfo minimum)
        {
            // Missing arrays count as empty, so a section without SlabValues gives an empty LMC
            // instead of throwing.
            int[] slabs = minimum.Slabs ?? new int[0];
            int[] values = minimum.SlabValues ?? new int[0];
            MinimumChargeValueType[] types = minimum.SlabValuesType ?? new MinimumChargeValueType[0];
            // The entry count follows SlabValues. For example, Slabs {100,200}, SlabValues
            // {10,20,30} and types {X} give slabs 100, 200, 0, and all three entries are typed X,
            // because a missing type repeats the first one. IsApplicableOnFixedCharge is true only
            // for the CompareECAndFC rule.
            return new LocalMinimumCharges
            {
                LMC = values.Select((value, i) => new MinimumChargeSlab
                {
                    Slab = i < slabs.Length ? slabs[i] : 0,
                    MinChValue = value,
                    MinimumChargeValueType = i < types.Length ? types[i] : (types.Length > 0 ? types[0] : default(MinimumChargeValueType))
                }).ToArray(),
                FlatMinCharge = minimum.FlatMinCharge,
                IsApplicableOnFixedCharge = minimum.ChargeRule == MinChargeRule.CompareECAndFC
            };
        }

        /// <summary>
        /// Reads /Configuration/MinimumCharge/Set1..Set6 of a saved configuration. A set the file
        /// leaves out stays null.
        /// </summary>
        public LocalMinimumCharges[] GetMinChValueFromLoadXml(string path)
        {
            // Load throws when the file is missing or its XML is malformed, and nothing here
            // catches it.
            XmlDocument doc = Load(path);
            LocalMinimumCharges[] charges = new LocalMinimumCharges[TariffSetCount];
            for (int set = 0; set < TariffSetCount; set++)
            {
                // The path starts at the document root, so a file whose root element is not
                // Configuration gives null for every set.
                XmlNode node = doc.SelectSingleNode("/Configuration/MinimumCharge/Set" + (set + 1));
                if (node == null)
                {
                    continue;
                }
                // Ints, double.Parse and Enum.Parse throw on a bad item. One bad value stops the
                // whole read; the set is not skipped.
                int[] slabs = Ints(node, "Slabs");
                string[] values = Items(node, "SlabValues");
                string[] types = Items(node, "SlabValuesType");
                // As in MinimumCharges, the entry count follows the SlabValues list, and Slabs or
                // types that run short are padded.
                MinimumChargeSlab[] entries = new MinimumChargeSlab[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    entries[i] = new MinimumChargeSlab
                    {
                        // The writer leaves zero slabs after the first out of Slabs.
                        Slab = i < slabs.Length ? slabs[i] : 0,
                        MinChValue = double.Parse(values[i], CultureInfo.InvariantCulture),
                        MinimumChargeValueType = i < types.Length ? (MinimumChargeValueType)Enum.Parse(typeof(MinimumChargeValueType), types[i]) : default(MinimumChargeValueType)
                    };
                }
                // A missing or empty FlatMinCharge element reads as null.
                string flat = Text(node, "FlatMinCharge");
                // The flag test is an exact, case-sensitive match, so "True" reads as false.
                charges[set] = new LocalMinimumCharges
                {
                    LMC = entries,
                    FlatMinCharge = string.IsNullOrEmpty(flat) ? null : double.Parse(flat, CultureInfo.InvariantCulture),
                    IsApplicableOnFixedCharge = Text(node, "IsApplicableOnFixedCharge") == "true"
                };
            }
            return charges;
        }

        /// <summary>
        /// Reads /Configuration/FixedCharge/Set1..Set6 of a saved configuration. Units come back as
        /// the codes the writer gives (0 Energy, 1 Power, 2 Time, 3 Duration); a unit written
        /// without a code reads as the first unit.
        /// </summary>
        public LocalFixedCharge[] GetFixedChValueFromLoadXml(string path)
        {
            XmlDocument doc = Load(path);
            LocalFixedCharge[] charges = new LocalFixedCharge[TariffSetCount];
            // The array position is the unit code, so code '2' picks unitCodes[2], which is Time.
            FixedChargeUnit[] unitCodes = { FixedChargeUnit.Energy, FixedChargeUnit.Power, FixedChargeUnit.Time, FixedChargeUnit.Duration };
            for (int set = 0; set < TariffSetCount; set++)
            {
                // Sets the file leaves out stay null here, matching the minimum charge reader.
                XmlNode node = doc.SelectSingleNode("/Configuration/FixedCharge/Set" + (set + 1));
                if (node == null)
                {
                    continue;
                }
                FixedChargeInfo info = new FixedChargeInfo();
                // SlabDefType is required: a missing element, or an unknown name, makes Enum.Parse
                // throw ArgumentException.
                info.SlabDefType = (FixedChargeSlabType)Enum.Parse(typeof(FixedChargeSlabType), Text(node, "SlabDefType"));
                // Empty or missing limits become null instead of zero.
                info.MaxFixedCharge = NullableDouble(Text(node, "MaxFixedCharge"));
                info.MinFixedCharge = NullableDouble(Text(node, "MinFixedCharge"));
                info.Slabs = Ints(node, "Slabs");
                info.SlabValues = Items(node, "Prices").Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                // Unlike Items, this split keeps empty entries and does not trim, so positions
                // stay lined up with the prices. "1,,2" gives Power, default, Time, and " 1" has
                // length 2, so it also reads as default(FixedChargeUnit).
                string[] units = Text(node, "Units").Split(',');
                // SlabValueType always has exactly one entry per price, whatever number of codes
                // Units holds.
                info.SlabValueType = Enumerable.Range(0, info.SlabValues.Length)
                    .Select(i => i < units.Length && units[i].Length == 1 && units[i][0] >= '0' && units[i][0] <= '3' ? unitCodes[units[i][0] - '0'] : default(FixedChargeUnit))
                    .ToArray();
                // bool.Parse accepts "true" or "false" in any letter case and throws on anything
                // else.
                info.NonTelescopicFlags = Items(node, "Telescopic").Select(bool.Parse).ToArray();
                charges[set] = new LocalFixedCharge { LFixedChargeInfo = info };
            }
            return charges;
        }

        #region reading helpers

        /// <summary>
        /// A null XmlResolver means no external resources are fetched while the document loads.
        /// </summary>
        private static XmlDocument Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            return doc;
        }

        /// <summary>
        /// A missing child and an empty one both return an empty string, so callers treat them the
        /// same way.
        /// </summary>
        private static string Text(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? string.Empty : child.InnerText.Trim();
        }

        /// <summary>
        /// For example, " 1, 2,,3 " gives "1", "2", "3": empty items are dropped and each item is
        /// trimmed.
        /// </summary>
        private static string[] Items(XmlNode node, string name)
        {
            return Text(node, name).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
        }

        private static int[] Ints(XmlNode node, string name)
        {
            // Parsing uses the invariant culture, so the result does not change with the thread
            // culture.
            return Items(node, name).Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// Empty text gives null, and anything non-numeric throws FormatException.
        /// </summary>
        private static double? NullableDouble(string text)
        {
            return string.IsNullOrEmpty(text) ? null : double.Parse(text, CultureInfo.InvariantCulture);
        }

        #endregion

        #region tariff requests

        /// <summary>
        /// The yield order C, D1, D2, G, F, E, R decides which type DeserializeXML reports last. C
        /// and D1 need BasicTariffInfo. D2 also needs a TOU tariff with a time zone list.
        /// </summary>
        private static IEnumerable<Lib150AllTariffTokenRequest> BuildRequests(SubmitTariffInfo tariff, ConfigurationGroupInfo group)
        {
            BasicTariffInfo basic = tariff.BasicTariffInfo;
            if (basic != null)
            {
                yield return TariffC(basic, group);
                yield return TariffD1(tariff);
                if (basic.TariffType == TariffType.TOU && basic.TODDefinition != null && basic.TODDefinition.TimeZones != null)
                {
                    yield return TariffD2(basic.TODDefinition);
                }
            }
            // G is built when either part is present, and TariffG accepts a null for the other
            // part.
            if (tariff.GovtSubsidyInfo != null || tariff.RebateInfo != null)
            {
                yield return TariffG(tariff.GovtSubsidyInfo, tariff.RebateInfo);
            }
            if (tariff.FriendlyCreditDaysInfo != null)
            {
                yield return TariffF(tariff.FriendlyCreditDaysInfo);
            }
            if (tariff.ElectricityDutyInfo != null || tariff.CessTypeOneInfo != null || tariff.CessTypeTwoInfo != null)
            {
                yield return TariffE(tariff.ElectricityDutyInfo, tariff.CessTypeOneInfo, tariff.CessTypeTwoInfo);
            }
            if (tariff.RetrospectiveDebtRecoveryInfo != null)
            {
                yield return TariffR(tariff.RetrospectiveDebtRecoveryInfo);
            }
        }

        /// <summary>Consumer category, electrical and monetary limits.</summary>
        private static Lib150TariffCCodeRequest TariffC(BasicTariffInfo basic, ConfigurationGroupInfo group)
        {
            // All three sections are always flagged present. The enums are converted by their
            // numeric value. An emergency credit limit of -500 is sent as 500 with NegativeEC.
            return new Lib150TariffCCodeRequest
            {
                Lib150TokenRequestType = Lib150TokenRequestType.TariffC,
                HasConsumerCategory = 1,
                mConsumerCategory = new ConsumerCategory
                {
                    AccInfoFlag = 1,
                    AccountingEnergy = (AccountingEnergy)(int)basic.EnergyType,
                    SlabResetPeriod = (SlabResetPeriod)(int)basic.BillingPeriod,
                    MeterRent = basic.MeterRent,
                    ActiveTariffParameterMask = new ushort[7]
                },
                HasElectricalLimits = 1,
                mElectricalLimits = new ElectricalLimits
                {
                    SanctionedLoad = group.SanctionedLoad,
                    MaxLoadLimit = group.LoadLimit,
                    MaxCurrentLimit = group.CurrentLimit
                },
                HasMonetoryLimits = 1,
                mMonetoryLimits = new MonetoryLimits
                {
                    MaxCurrentLimitValue = group.MaxCreditLimit,
                    ECLimitValue = Math.Abs(group.EmergencyCreditLimit),
                    ECType = group.EmergencyCreditLimit < 0 ? ECType.NegativeEC : ECType.PositiveEC
                }
            };
        }

        /// <summary>Energy slabs, rate prices, minimum charge and fixed charge.</summary>
        private static Lib150TariffD1CodeRequest TariffD1(SubmitTariffInfo tariff)
        {
            // BuildRequests calls this only when BasicTariffInfo is non-null, which is why basic
            // is used here without a check.
            BasicTariffInfo basic = tariff.BasicTariffInfo;
            Lib150TariffD1CodeRequest request = new Lib150TariffD1CodeRequest { Lib150TokenRequestType = Lib150TokenRequestType.TariffD1 };
            BasicSlabDefinition slabs = basic.SlabDefinition;

            if (slabs != null && slabs.Slabs != null && slabs.Slabs.Length > 0)
            {
                // These are the slab field widths, and a width's index in this array is the
                // BitSize code stored below.
                int[] widths = { 6, 7, 9, 12 };
                // The field is sized by the widest single slab step, not by the cumulative
                // boundary. Boundaries 50, 100, 300 give steps 50, 50, 200. Since 200 is not below
                // 2^7 = 128 but is below 2^9 = 512, the width is 9 and the code is 2.
                int width = Width(widths, Steps(slabs.Slabs).Max());
                bool[] flags = slabs.NonTelescopicFlags ?? new bool[0];
                request.HasSlab = 1;
                request.mSlabs = new Slabs
                {
                    SlabCount = (D1SlabCount)slabs.Slabs.Length,
                    SlabValues = slabs.Slabs,
                    SlabBitSize = (BitSize)Array.IndexOf(widths, width),
                    BitSizeText = (ushort)width,
                    SlabTypeInToken = flags.Any(f => f) ? SlabTypeInToken.TelMaskBits_Present_In_Token : SlabTypeInToken.TelMaskBits_Not_Present_In_Token,
                    TelescopicorNot = Enumerable.Range(0, slabs.Slabs.Length).Select(i => (ushort)(i < flags.Length && flags[i] ? 1 : 0)).ToArray()
                };
            }

            // A TOU tariff with a TOD definition takes its prices from the rate registers; every
            // other tariff, including TOU without TOD, uses the slab values.
            double[] prices = basic.TariffType == TariffType.TOU && basic.TODDefinition != null ? basic.TODDefinition.RateRegisters : (slabs != null ? slabs.SlabValues : null);
            if (prices != null && prices.Length > 0)
            {
                // One resolution for all prices: the finest any price needs (codes 3..6 = LC1..LC1000).
                ResolutionCalculator calculator = new ResolutionCalculator();
                int finalValue;
                // Each price is passed to the calculator as invariant text, and the smallest
                // resolution code it returns is used for all prices. The per-price finalValue is
                // discarded.
                int resolution = prices.Min(p => calculator.D1RatePriceCalulator(Number(p), out finalValue));
                // Each price becomes paisa and is divided by 10^(resolution-3). For example, 5.75
                // becomes 575 paisa; at resolution 3 it stays 575, and since 575 < 2^11 the width
                // is 11.
                double[] scaled = prices.Select(p => Math.Round(Paisa(p) / Math.Pow(10, resolution - 3))).ToArray();
                int[] widths = { 11, 12, 13, 14 };
                int width = Width(widths, scaled.Max());
                request.HasRatePrice = 1;
                // PriceCount is stored as one less than the number of prices, so three prices give
                // 2.
                request.mRatePrice = new RatePrice
                {
                    PriceCount = (ushort)(prices.Length - 1),
                    PriceResolution = (D1AmountResolution)resolution,
                    PriceBitSize = (d1BitSize)Array.IndexOf(widths, width),
                    PriceBitText = (ushort)width,
                    Prices = scaled
                };
            }

            MinChargeInfo minimum = tariff.MinChargeInfo;
            FixedChargeInfo fixedCharge = tariff.FixedChargeInfo;
            // The D1 minimum and fixed charge block is flagged present when either section exists.
            // Each half sets its own Is flag.
            if (minimum != null || fixedCharge != null)
            {
                request.HasMinCHandFCH = 1;
                request.mMinimumCharge = new MinimumCharge();
                if (minimum != null)
                {
                    // Only one value is encoded: FlatMinCharge if set, else the first slab value,
                    // else 0.
                    int value = minimum.FlatMinCharge ?? (minimum.SlabValues != null && minimum.SlabValues.Length > 0 ? minimum.SlabValues[0] : 0);
                    int[] widths = { 10, 14 };
                    // A value of 2^14 or more still gets width 14, because Width falls back to the
                    // widest entry.
                    int width = Width(widths, value);
                    request.mMinimumCharge.IsMinCh = 1;
                    // The type comes from the first slab type, converted by numeric value, or
                    // defaults to HighcurrencyPerBillingPeriod.
                    request.mMinimumCharge.MinimumChargeType = minimum.SlabValuesType != null && minimum.SlabValuesType.Length > 0 ? (MinChargeType)(int)minimum.SlabValuesType[0] : MinChargeType.HighcurrencyPerBillingPeriod;
                    request.mMinimumCharge.MinimumChargeFormula = (MinimumChargeFormula)(int)minimum.ChargeRule;
                    request.mMinimumCharge.MinimumChargeValue = value;
                    request.mMinimumCharge.MinimumChargeBitSize = (d1MinChBitSize)Array.IndexOf(widths, width);
                    request.mMinimumCharge.MinimumChargeBitText = (ushort)width;
                }
                if (fixedCharge != null && fixedCharge.SlabValues != null && fixedCharge.SlabValues.Length > 0)
                {
                    // One resolution for all prices: the finest step any price needs (index into
                    // 0.001, 0.01, 1, 10, 100, 1000).
                    ResolutionCalculator calculator = new ResolutionCalculator();
                    // The factor index is the resolution code returned by the calculator, so every
                    // price is divided by the same factor.
                    double[] factors = { 0.001, 0.01, 1, 10, 100, 1000 };
                    int finalValue;
                    int resolution = fixedCharge.SlabValues.Min(p => calculator.D1FCPriceCalulator(Number(p), out finalValue));
                    // For example, prices 1.5 and 20 at resolution 1 (0.01) give 150 and 2000.
                    // Since 2000 is not below 2^10 but is below 2^12, the width is 12 and the code
                    // is 2.
                    double[] scaled = fixedCharge.SlabValues.Select(p => Math.Round(p / factors[resolution])).ToArray();
                    int[] widths = { 8, 10, 12, 16 };
                    int width = Width(widths, scaled.Max());
                    bool[] flags = fixedCharge.NonTelescopicFlags ?? new bool[0];
                    // This count, one less than the number of prices, sets both FCPriceCount and
                    // the length of the telescopic flag array.
                    int count = fixedCharge.SlabValues.Length - 1;
                    // An explicit ChargeUnit wins; otherwise the first slab type is used, and
                    // failing that HigherCurrencyPerMonth.
                    FixedChargeUnit unit = fixedCharge.ChargeUnit ?? (fixedCharge.SlabValueType != null && fixedCharge.SlabValueType.Length > 0 ? fixedCharge.SlabValueType[0] : FixedChargeUnit.HigherCurrencyPerMonth);
                    request.mMinimumCharge.IsFC = 1;
                    request.mMinimumCharge.mFixedCharge = new FixedCharge
                    {
                        FCPriceCount = (ushort)count,
                        FixedChargeResolution = (D1FCResolution)resolution,
                        FixedChargeBitSize = (d1FCBitSize)Array.IndexOf(widths, width),
                        FixedChargeBitText = (ushort)width,
                        FixedChargeType = (FCType)(int)unit,
                        IsTelescopic = (byte)(flags.Any(f => f) ? 1 : 0),
                        TelescopicorNot = Enumerable.Range(0, count).Select(i => (ushort)(i < flags.Length && flags[i] ? 1 : 0)).ToArray(),
                        FCPrice = scaled
                    };
                }
            }
            return request;
        }

        /// <summary>
        /// Time zones: boundaries in minutes from midnight (a leading 0 is the first zone's start),
        /// sent in hours when all fall on the hour, else in half hours.
        /// </summary>
        private static Lib150TariffD2CodeRequest TariffD2(TODDefinition tod)
        {
            // A leading 0 is dropped, so {0, 360, 1080} becomes {360, 1080}. Both are whole hours,
            // so the values sent are {6, 18}, with two zones and three rate indexes per day type.
            // With 390 in place of 360 the boundaries go in half hours instead: 13 and 36.
            int[] boundaries = tod.TimeZones.Length > 0 && tod.TimeZones[0] == 0 ? tod.TimeZones.Skip(1).ToArray() : tod.TimeZones;
            // An empty boundary list also counts as hourly, because All is true on an empty
            // sequence.
            bool hourly = boundaries.All(b => b % 60 == 0);
            DaysDefinition[] days = tod.DaysDefinitions ?? new DaysDefinition[0];
            // A missing week-off definition means no day is off.
            bool[] weekOff = tod.WeekOffDefinition ?? new bool[7];
            return new Lib150TariffD2CodeRequest
            {
                Lib150TokenRequestType = Lib150TokenRequestType.TariffD2,
                HasTimeZone = 1,
                mTimeZoneSettings = new TimeZoneSettings
                {
                    TimeZoneCount = (TimeZoneCount)boundaries.Length,
                    WeekDefinition = Enumerable.Range(0, 7).Select(i => (ushort)(i < weekOff.Length && weekOff[i] ? 1 : 0)).ToArray(),
                    mTimeZoneResolution = hourly ? TimeZoneResolution.SixtyMinute : TimeZoneResolution.ThirtyMinute,
                    NumofDayType = days.Length > 1 ? D2DayType.Two : D2DayType.One,
                    TimeZoneValues = boundaries.Select(b => hourly ? b / 60 : b / 30).ToArray(),
                    TimeZoneRateReg1 = RateIndexes(days, 0, boundaries.Length + 1),
                    TimeZoneRateReg2 = RateIndexes(days, 1, boundaries.Length + 1)
                }
            };
        }

        /// <summary>
        /// Pads the day's rate indexes with 0 up to the zone count, or cuts them to it. When only
        /// one day definition exists, day type 1 becomes all "0".
        /// </summary>
        private static string[] RateIndexes(DaysDefinition[] days, int day, int zones)
        {
            int[] indexes = day < days.Length && days[day].TimeZoneRateIndex != null ? days[day].TimeZoneRateIndex : new int[0];
            return Enumerable.Range(0, zones).Select(i => (i < indexes.Length ? indexes[i] : 0).ToString(CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>Government subsidy on energy and fixed/demand charges, and the rebate.</summary>
        private static Lib150TariffGCodeRequest TariffG(GovtSubsidyInfo subsidy, RebateInfo rebate)
        {
            Lib150TariffGCodeRequest request = new Lib150TariffGCodeRequest { Lib150TokenRequestType = Lib150TokenRequestType.TariffG };
            // The energy subsidy is sent only when it is flagged applicable and has values.
            if (subsidy != null && subsidy.IsApplicableOnEnergyCharge && subsidy.ECGovtSubsidySlabValues != null && subsidy.ECGovtSubsidySlabValues.Length > 0)
            {
                ResolutionCalculator calculator = new ResolutionCalculator();
                int finalValue;
                double[] values = subsidy.ECGovtSubsidySlabValues;
                // The calculator sees each value rounded to a whole number, while the scaling
                // below uses the value as given.
                int resolution = values.Min(v => calculator.GovtSubsidyPriceCalulator(Number(Math.Round(v)), out finalValue));
                // At resolution 4 each value is divided by 10, so 1234 becomes 123 after
                // Math.Round.
                double[] scaled = values.Select(v => Math.Round(v / Math.Pow(10, resolution - 3))).ToArray();
                int[] widths = { 11, 12, 13, 14 };
                int width = Width(widths, scaled.Max());
                request.HasEnergyChargeGS = 1;
                request.mEnergyChargeGS = new EnergyChargeGS
                {
                    mEngyChGSResolution = (FCDCResolution)resolution,
                    ECSlabCount = (ECGSSlabCount)(values.Length - 1),
                    ECSupportedBitSize = (ECGSBitSize)Array.IndexOf(widths, width),
                    ECSupportedBitText = (ushort)width,
                    ECSlabValues = scaled
                };
            }
            // Fixed or demand charge subsidy values are sent without scaling, in a field of at
            // most 11 bits.
            if (subsidy != null && subsidy.IsApplicableOnFixedOrDemandCharge && subsidy.FCOrDCGovtSubsidySlabValues != null && subsidy.FCOrDCGovtSubsidySlabValues.Length > 0)
            {
                double[] values = subsidy.FCOrDCGovtSubsidySlabValues;
                int[] widths = { 8, 10, 11 };
                int width = Width(widths, values.Max());
                request.HasFCDCGovtSub = 1;
                request.mFixedChargeGS = new FCDCGovtSubsidy
                {
                    FCDCGovtSubsidyType = (FCDCGovtSubsidyType)(int)subsidy.FCOrDCGovtSubsidyType,
                    FCDCSlabCount = (byte)(values.Length - 1),
                    FCDCSupportedBitSize = (FCGSBitSize)Array.IndexOf(widths, width),
                    FCDCSupportedBitText = (ushort)width,
                    FCDCSlabValue = values
                };
            }
            // A zero rebate sends no rebate at all. A 2.5 percent rebate is sent as 250.
            if (rebate != null && rebate.EnergyChargeRebate != 0)
            {
                request.HasRebateOnGS = 1;
                request.mRebateOnGS = new RebateOnGS
                {
                    GSRebateECType = (GSECType)(int)rebate.ECRebateType,
                    // A percentage is sent in hundredths of a percent.
                    GSRebateValue = rebate.ECRebateType == ECRebateType.PercentageOnEnergyCharge ? Math.Round(rebate.EnergyChargeRebate * 100) : rebate.EnergyChargeRebate
                };
            }
            return request;
        }

        /// <summary>Friendly credit days: fixed and varying days (day of year), daily hours, week off.</summary>
        private static Lib150TariffFCodeRequest TariffF(FriendlyCreditDaysInfo days)
        {
            Lib150TariffFCodeRequest request = new Lib150TariffFCodeRequest { Lib150TokenRequestType = Lib150TokenRequestType.TariffF };
            if (days.FixedDaysInfo != null && days.FixedDaysInfo.Length > 0)
            {
                request.HasFixedFCDays = 1;
                // Only each date's DayOfYear is kept, so the year is dropped.
                request.mFixedFCDays = new FixedFCDays { FixedFCCount = (ushort)days.FixedDaysInfo.Length, FixedFCDay = days.FixedDaysInfo.Select(d => (uint)d.DayOfYear).ToArray() };
            }
            if (days.VariableDaysInfo != null && days.VariableDaysInfo.Length > 0)
            {
                request.HasVaryingFCDays = 1;
                request.mVaryingFCDays = new VaryingFCDays { VaryingFCCount = (ushort)days.VariableDaysInfo.Length, VaryingFCDay = days.VariableDaysInfo.Select(d => (uint)d.DayOfYear).ToArray() };
            }
            // Daily hours are sent only when the start or the end is non-zero.
            if (days.DailyFCStartTime != 0 || days.DailyFCEndTime != 0)
            {
                request.HasDailyFCTime = 1;
                request.mDailyFCTime = new DailyFCTime { DailyFCStartTime = days.DailyFCStartTime, DailyFCEndTime = days.DailyFCEndTime };
            }
            // The week-off is sent only when at least one day is set, and it is padded to seven
            // entries.
            if (days.WeekOffDefinition != null && days.WeekOffDefinition.Any(d => d))
            {
                request.HasWeekOffDef = 1;
                request.mWeekOffDefinition = new WeekOffDefinition { WeekOffDays = Enumerable.Range(0, 7).Select(i => (ushort)(i < days.WeekOffDefinition.Length && days.WeekOffDefinition[i] ? 1 : 0)).ToArray() };
            }
            return request;
        }

        /// <summary>Electricity duty, urban cess and water conservation cess.</summary>
        private static Lib150TariffECodeRequest TariffE(ElectricityDutyInfo duty, CessTypeOneInfo urban, CessTypeTwoInfo water)
        {
            Lib150TariffECodeRequest request = new Lib150TariffECodeRequest { Lib150TokenRequestType = Lib150TokenRequestType.TariffE };
            // The duty block is built only when slab values exist. Slabs and flags that are
            // missing count as empty.
            if (duty != null && duty.SlabValues != null && duty.SlabValues.Length > 0)
            {
                int[] slabs = duty.Slabs ?? new int[0];
                bool[] flags = duty.NonTelescopicFlags ?? new bool[0];
                // A percentage duty is sent in hundredths of a percent.
                double[] values = duty.SlabValues.Select(v => duty.EDType == RalleRex.Common.Contracts.EDType.Percentage ? Math.Round(v * 100) : v).ToArray();
                // The count is one less than the number of values. The Slabs and Telescopic arrays
                // are padded with 0 or cut to this length.
                int count = values.Length - 1;
                int[] slabWidths = { 10, 11, 14, 16 };
                // With no slabs, the width is computed from 0 and comes out as 10, and the duty
                // follows the D1 slabs (Same_Slabs_as_D1).
                int slabWidth = Width(slabWidths, slabs.Length > 0 ? Steps(slabs).Max() : 0);
                int[] valueWidths = { 10, 12, 14 };
                // The value width is chosen after percentage scaling: 12.5 percent becomes 1250,
                // which needs 12 bits.
                int valueWidth = Width(valueWidths, values.Max());
                request.HasED = 1;
                request.mED = new ED
                {
                    mEDType = (RalleRex.Common.UTRN.EDType)(int)duty.EDType,
                    mDiffEDSlabs = slabs.Length > 0 ? DiffEDSlabs.Different_Slabs : DiffEDSlabs.Same_Slabs_as_D1,
                    SendData = flags.Any(f => f) ? SendTelescopicData.Data_Sent : SendTelescopicData.Data_Not_Sent,
                    mOnlyEDPrices = OnlyEDPrices.All_ED_Prices,
                    ApplyonEnergyCharge = (byte)(duty.IsApplicableOnEnergyCharge ? 1 : 0),
                    ApplyonDemandCharge = (byte)(duty.IsApplicableOnFixedCharge ? 1 : 0),
                    ApplyonMinimumCharge = (byte)(duty.IsApplicableOnMinCharge ? 1 : 0),
                    ApplyonFAC = (byte)(duty.IsApplicableOnFAC ? 1 : 0),
                    SlabCount = (EDSlabCount)count,
                    SlabBitSize = (EDSlabBitSize)Array.IndexOf(slabWidths, slabWidth),
                    SlabBitText = (ushort)slabWidth,
                    EDBitSize = (EDValueBitSize)Array.IndexOf(valueWidths, valueWidth),
                    EDBitText = (ushort)valueWidth,
                    Slabs = Enumerable.Range(0, count).Select(i => i < slabs.Length ? slabs[i] : 0).ToArray(),
                    Telescopic = Enumerable.Range(0, count).Select(i => (ushort)(i < flags.Length && flags[i] ? 1 : 0)).ToArray(),
                    EDValues = values
                };
            }
            if (urban != null)
            {
                // A percentage cess of 1.25 becomes 125, so the width is 10. The threshold check
                // is on only when the threshold is positive.
                double value = CessValue(urban.CessType, urban.CessValue);
                int[] widths = { 10, 12, 14 };
                int width = Width(widths, value);
                request.HasUrbanCess = 1;
                request.mUrbanCess = new UrbanCess
                {
                    mUrbanCessType = (UrbanCessType)(int)urban.CessType,
                    ConsumptionThresholdCheck = (byte)(urban.ConsumptionThresholdValue > 0 ? 1 : 0),
                    UrbanCessValueBitSize = (UCBitSize)Array.IndexOf(widths, width),
                    UrbanCessValueBitText = (ushort)width,
                    UrbanCessValue = value,
                    ConsumptionThresholdValue = urban.ConsumptionThresholdValue
                };
            }
            if (water != null)
            {
                // The water cess uses the same scaling and width table as the urban cess.
                double value = CessValue(water.CessType, water.CessValue);
                int[] widths = { 10, 12, 14 };
                int width = Width(widths, value);
                request.HasWaterConsrvtnCess = 1;
                request.mWaterConsrvtnCess = new WaterConsrvtnCess
                {
                    mWaterCessType = (WaterCessType)(int)water.CessType,
                    ConsumptionThresholdCheck = (byte)(water.ConsumptionThresholdValue > 0 ? 1 : 0),
                    WaterConsrvtnCessValueBitSize = (WCCBitSize)Array.IndexOf(widths, width),
                    WaterConsrvtnCessValueBitText = (ushort)width,
                    WaterConsrvtnCessValue = value,
                    ConsumptionThresholdValue = water.ConsumptionThresholdValue
                };
            }
            return request;
        }

        /// <summary>A percentage cess is sent in hundredths of a percent.</summary>
        private static double CessValue(CessType type, double value)
        {
            return type == CessType.Percentage ? Math.Round(value * 100) : value;
        }

        /// <summary>Retrospective debt recovery: frequency, type and rate.</summary>
        private static Lib150TariffRCodeRequest TariffR(RetrospectiveDebtRecoveryInfo debt)
        {
            // DebtRecoveryAmount starts as the rate given, and it is replaced only in the
            // Lowercurrency case.
            Lib150TariffRCodeRequest request = new Lib150TariffRCodeRequest
            {
                Lib150TokenRequestType = Lib150TokenRequestType.TariffR,
                DebtRecoveryFrequency = (AdjustmentDuration)(int)debt.Frequency,
                DebtRecoveryType = (AdjustmentType)(int)debt.Type,
                DebtRecoveryAmount = debt.Rate
            };
            if (debt.Type == RetrospectiveDebtRecoveryType.Lowercurrency)
            {
                int amount;
                // The rate is formatted with the invariant culture, so the calculator always sees
                // "." as the decimal separator. Its returned code becomes the unit, and its out
                // value becomes the amount.
                request.DebtRecoveryTypeUnit = (Lib150AmountResolution)new ResolutionCalculator().DebtRecoveryPriceCalulator(debt.Rate.ToString(CultureInfo.InvariantCulture), out amount);
                request.DebtRecoveryAmount = amount;
            }
            return request;
        }

        #endregion

        #region value helpers

        /// <summary>Slab widths from cumulative boundaries: 50, 100, 200 gives 50, 50, 100.</summary>
        private static int[] Steps(int[] boundaries)
        {
            // The first boundary is taken as the first width, and each later one is its difference
            // from the previous boundary.
            return boundaries.Select((b, i) => i == 0 ? b : b - boundaries[i - 1]).ToArray();
        }

        /// <summary>The narrowest field width that holds the value, else the widest.</summary>
        private static int Width(int[] widths, double value)
        {
            // The widths have to be in ascending order for the first fit to be the narrowest. The
            // test is strict, so 1024 does not fit a 10-bit field.
            foreach (int width in widths)
            {
                if (value < Math.Pow(2, width))
                {
                    return width;
                }
            }
            // A value too large for every width, or NaN, gets the widest width. Array.IndexOf then
            // gives the last code.
            return widths[widths.Length - 1];
        }

        private static string Number(double value)
        {
            // The invariant culture keeps "." as the decimal separator, which Paisa and the
            // calculators rely on.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The rate price in paisa, as D1RatePriceCalulator reads it (a decimal value is rupees).</summary>
        private static double Paisa(double price)
        {
            // A price with a decimal point is taken as rupees and truncated to paisa, so 5.75
            // becomes 575. A whole number such as 5 is returned unchanged, as paisa.
            return Number(price).Contains(".") ? (int)(price * 100) : price;
        }

        #endregion
    }
}
