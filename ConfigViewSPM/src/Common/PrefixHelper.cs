/*
 * Converts between SI prefix symbols, the Prefix enum, powers of ten and display text, and applies
 * user-chosen prefixes from application settings to unit strings. GetPrefix reads the leading
 * symbol of a unit string, while GetMultiplier and GetPrefixString map an enum value back to a
 * factor or a symbol. The GetUnitWithPreferredPrefix overloads pick a preference category from a
 * logging parameter or an energy mode. They resolve that category through GetPreferredPrefix and
 * TranslateStringToPrefix against saved settings, then ask a DisplayValue built from the unit for
 * the returned text. MeterDefault and NotSet mean different things here: MeterDefault keeps the
 * prefix already in the unit, and NotSet clears it.
 */
using System;
using System.Collections.Generic;
using ESL.ModbusDriver;

namespace ConfigViewSPM.Common
{
    /// <summary>
    /// Acts as a helper for Prefix enum.
    /// </summary>
    class PrefixHelper
    {
        /// <summary>
        /// Gets the Prefix for the unit string
        /// </summary>
        /// <param name="unit">The unit string.</param>
        /// <returns></returns>
        public static Prefix GetPrefix(string unit)
        {
            // Starts as NotSet so a unit with no recognised leading symbol reports no prefix; a
            // null unit throws NullReferenceException on the first StartsWith call.
            Prefix retPrefix = Prefix.NotSet;

            // Only the leading characters decide, and the tests are case-sensitive, so "kWh" gives
            // Kilo and "MW" gives Mega, while "mW" gives milli. Any unit text whose first letter
            // is one of these symbols is read as prefixed.
            if (unit.StartsWith("Y"))
            {
                retPrefix = Prefix.Yotta;
            }
            else if (unit.StartsWith("Z"))
            {
                retPrefix = Prefix.Zetta;
            }
            else if (unit.StartsWith("E"))
            {
                retPrefix = Prefix.Exa;
            }
            else if (unit.StartsWith("P"))
            {
                retPrefix = Prefix.Peta;
            }
            else if (unit.StartsWith("T"))
            {
                retPrefix = Prefix.Tera;
            }
            else if (unit.StartsWith("G"))
            {
                retPrefix = Prefix.Giga;
            }
            else if (unit.StartsWith("M"))
            {
                retPrefix = Prefix.Mega;
            }
            else if (unit.StartsWith("k"))
            {
                retPrefix = Prefix.Kilo;
            }
            else if (unit.StartsWith("h"))
            {
                retPrefix = Prefix.Hecto;
            }
            else if (unit.StartsWith("da"))
            {
                // The "da" test must stay ahead of the "d" test; if the order were swapped, "daV"
                // would match "d" first and come back as deci.
                retPrefix = Prefix.Deca;
            }
            else if (unit.StartsWith("d"))
            {
                retPrefix = Prefix.deci;
            }
            else if (unit.StartsWith("c"))
            {
                retPrefix = Prefix.centi;
            }
            else if (unit.StartsWith("m"))
            {
                retPrefix = Prefix.milli;
            }
            else if (unit.StartsWith("μ"))
            {
                retPrefix = Prefix.micro;
            }
            else if (unit.StartsWith("n"))
            {
                retPrefix = Prefix.nano;
            }
            else if (unit.StartsWith("p"))
            {
                retPrefix = Prefix.pico;
            }
            else if (unit.StartsWith("f"))
            {
                retPrefix = Prefix.femto;
            }
            else if (unit.StartsWith("a"))
            {
                retPrefix = Prefix.atto;
            }
            else if (unit.StartsWith("z"))
            {
                retPrefix = Prefix.zepto;
            }
            else if (unit.StartsWith("y"))
            {
                retPrefix = Prefix.yocto;
            }
            else
            {
                // Unmatched text, for example "V" or "Hz", falls through to NotSet.
                retPrefix = Prefix.NotSet;
            }

            return retPrefix;
        }

        /// <summary>
        /// Returns the power ten which need to be multiplied with value coming from meter 
        /// for Getting the the actual value without prefix.    
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <returns></returns>
        public static double GetMultiplier(Prefix prefix)
        {
            // Each case returns the factor that turns a value in prefixed units into base units.
            // For example, Kilo gives 10^3 = 1000, so a meter reading of 2.5 in kWh becomes 2500
            // in Wh.
            switch (prefix)
            {
                case Prefix.Yotta:
                    return Math.Pow(10, 24);
                case Prefix.Zetta:
                    return Math.Pow(10, 21);
                case Prefix.Exa:
                    return Math.Pow(10, 18);
                case Prefix.Peta:
                    return Math.Pow(10, 15);
                case Prefix.Tera:
                    return Math.Pow(10, 12);
                case Prefix.Giga:
                    return Math.Pow(10, 9);
                case Prefix.Mega:
                    return Math.Pow(10, 6);
                case Prefix.Kilo:
                    return Math.Pow(10, 3);
                case Prefix.Hecto:
                    return Math.Pow(10, 2);
                case Prefix.Deca:
                    return Math.Pow(10, 1);
                case Prefix.deci:
                    return Math.Pow(10, -1);
                case Prefix.centi:
                    return Math.Pow(10, -2);
                case Prefix.milli:
                    return Math.Pow(10, -3);
                case Prefix.micro:
                    return Math.Pow(10, -6);
                case Prefix.nano:
                    return Math.Pow(10, -9);
                case Prefix.pico:
                    return Math.Pow(10, -12);
                case Prefix.femto:
                    return Math.Pow(10, -15);
                case Prefix.atto:
                    return Math.Pow(10, -18);
                case Prefix.zepto:
                    return Math.Pow(10, -21);
                case Prefix.yocto:
                    return Math.Pow(10, -24);
            }
            // NotSet, MeterDefault and any other value fall through to 10^0 = 1, which leaves the
            // value unscaled.
            return Math.Pow(10, 0);
        }

        /// <summary>
        /// Gets the Prefix presentation string by prefix.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <returns></returns>
        public static string GetPrefixString(Prefix prefix)
        {
            // Each symbol here is the one GetPrefix tests for, so GetPrefix(GetPrefixString(p))
            // gives back p for every named prefix, including "da" for Deca.
            switch (prefix)
            {
                case Prefix.Yotta:
                    return "Y";
                case Prefix.Zetta:
                    return "Z";
                case Prefix.Exa:
                    return "E";
                case Prefix.Peta:
                    return "P";
                case Prefix.Tera:
                    return "T";
                case Prefix.Giga:
                    return "G";
                case Prefix.Mega:
                    return "M";
                case Prefix.Kilo:
                    return "k";
                case Prefix.Hecto:
                    return "h";
                case Prefix.Deca:
                    return "da";
                case Prefix.deci:
                    return "d";
                case Prefix.centi:
                    return "c";
                case Prefix.milli:
                    return "m";
                case Prefix.micro:
                    return "μ";
                case Prefix.nano:
                    return "n";
                case Prefix.pico:
                    return "p";
                case Prefix.femto:
                    return "f";
                case Prefix.atto:
                    return "a";
                case Prefix.zepto:
                    return "z";
                case Prefix.yocto:
                    return "y";
                default:
                    // NotSet, MeterDefault and anything unlisted produce no symbol, so the text
                    // built from it shows the bare unit.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Prefix to String
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <returns></returns>
        public static string ToString(Prefix prefix)
        {
            if (prefix == Prefix.NotSet)
            {
                // Format with no placeholders returns the text unchanged, giving a readable label
                // instead of the enum name.
                return String.Format("Not Set");
            }
            // Gives the enum member's name with its declared casing, for example "Kilo" or
            // "milli".
            return prefix.ToString();
        }

        /// <summary>
        /// Returns the largest weight prefix from the list.
        /// </summary>
        /// <param name="prefixes">The prefixes.</param>
        /// <returns></returns>
        public static Prefix GetLargestPrefix(List<Prefix> prefixes)
        {
            // Sort works in place, so the caller's list is reordered. It sorts ascending by the
            // enum's underlying value, and index 0 is the member with the lowest value. An empty
            // list makes the index throw ArgumentOutOfRangeException.
            prefixes.Sort();
            return prefixes[0];
        }

        /// <summary>
        /// Applies the user's preferred prefix to a logging parameter's unit. Power factor,
        /// frequency and THD units are returned unchanged. Any parameter type not listed keeps
        /// NotSet and so ends up with its prefix cleared.
        /// </summary>
        public static string GetUnitWithPreferredPrefix(string unit, MBS_o_GlobalDeclaration.DataLoggingParams paramType)
        {
            // Any parameter type not named in the switch below keeps this NotSet value, and the
            // prefix is then cleared.
            Prefix preferredPrefix = Prefix.NotSet;
            // The value 0 is only a placeholder; this method only uses the DisplayValue to handle
            // the unit text.
            DisplayValue displayValue = new DisplayValue(0, unit);

            // Energy, voltage and current parameters each read their own saved preference. The
            // four listed power factor, frequency and THD types leave the method early.
            switch (paramType)
            {
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActImports:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActExports:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActNets:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActTotals:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactImports:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactExports:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactNets:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactTotals:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ApparentImports:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ApparentExports:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ApparentNets:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ApparentTotals:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactTotal2s:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactTotal3s:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ReactTotal4s:
                case MBS_o_GlobalDeclaration.DataLoggingParams.ActTotalNets:
                    // The energy preference covers every import, export, net and total register,
                    // active, reactive or apparent.
                    preferredPrefix = GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfEnergy);
                    break;
                case MBS_o_GlobalDeclaration.DataLoggingParams.Volts:
                case MBS_o_GlobalDeclaration.DataLoggingParams.MeanVolts:
                case MBS_o_GlobalDeclaration.DataLoggingParams.Voltage_CT_s:
                case MBS_o_GlobalDeclaration.DataLoggingParams.MinVoltages:
                    preferredPrefix = GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfVoltage);
                    break;
                case MBS_o_GlobalDeclaration.DataLoggingParams.Amps:
                case MBS_o_GlobalDeclaration.DataLoggingParams.MeanAmps:
                case MBS_o_GlobalDeclaration.DataLoggingParams.Current_CT_s:
                case MBS_o_GlobalDeclaration.DataLoggingParams.MaxCurrents:
                    preferredPrefix = GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfCurrent);
                    break;
                case MBS_o_GlobalDeclaration.DataLoggingParams.PfMeanTotal_s:
                case MBS_o_GlobalDeclaration.DataLoggingParams.FundamentalFreqs:
                case MBS_o_GlobalDeclaration.DataLoggingParams.VoltageTHD__s:
                case MBS_o_GlobalDeclaration.DataLoggingParams.CurrentTHD__s:
                    // These units go back exactly as passed, without being parsed by DisplayValue.
                    return unit;
            }

            // MeterDefault means the user did not choose a unit, so the prefix parsed from the
            // unit string is kept. NotSet, by contrast, is applied and removes the prefix.
            if (preferredPrefix != Prefix.MeterDefault)
            {
                // Trace: with the energy setting equal to the "Mega" resource text,
                // TranslateStringToPrefix returns Mega. Mega is not MeterDefault, so it replaces
                // whatever prefix was parsed from the unit before the text is built.
                displayValue.Prefix = preferredPrefix;
            }

            return displayValue.GetPrefixedUnit();
        }

        /// <summary>
        /// Energy modes use the energy preference and demand modes use the demand preference. An
        /// unlisted mode keeps NotSet, so its prefix is stripped.
        /// </summary>
        public static string GetUnitWithPreferredPrefix(string unit, MBS_o_GlobalDeclaration.EnergyMode energyMode)
        {
            // Same structure as the logging-parameter overload. Modes outside the seven listed
            // keep NotSet and lose their prefix.
            Prefix preferredPrefix = Prefix.NotSet;
            DisplayValue displayValue = new DisplayValue(0, unit);

            switch (energyMode)
            {
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveImportEnergy:
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveExportEnergy:
                case MBS_o_GlobalDeclaration.EnergyMode.eReactiveEnergy:
                    preferredPrefix = GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfEnergy);
                    break;
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveImportDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.eReactiveImportDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveExportDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.eReactiveExportDemand:
                    // All four demand modes, import or export and active or reactive, share the
                    // single demand preference.
                    preferredPrefix = GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand);
                    break;
            }

            // Keeps the parsed prefix only when the setting text matched no known choice.
            if (preferredPrefix != Prefix.MeterDefault)
            {
                displayValue.Prefix = preferredPrefix;
            }

            // The result depends on DisplayValue.GetPrefixedUnit, which combines the chosen prefix
            // with the unit it parsed.
            return displayValue.GetPrefixedUnit();
        }

        /// <summary>
        /// Unlike the unit overloads, an unlisted mode here returns MeterDefault, meaning "keep the
        /// meter's prefix" rather than "no prefix".
        /// </summary>
        public static Prefix GetPreferredPrefix(MBS_o_GlobalDeclaration.EnergyMode energyMode)
        {
            // Starts at MeterDefault rather than NotSet, so an unlisted mode tells the caller to
            // keep the meter's own prefix.
            Prefix preferredPrefix = Prefix.MeterDefault;

            switch (energyMode)
            {
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveImportEnergy:
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveExportEnergy:
                case MBS_o_GlobalDeclaration.EnergyMode.eReactiveEnergy:
                    preferredPrefix = GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfEnergy);
                    break;
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveImportDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.eReactiveImportDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.eActiveExportDemand:
                case MBS_o_GlobalDeclaration.EnergyMode.eReactiveExportDemand:
                    preferredPrefix = GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand);
                    break;
            }
            // This method returns only the prefix enum, not a unit string, so callers scale values
            // with it themselves, for example through GetMultiplier.
            return preferredPrefix;
        }

        /// <summary>
        /// Each category maps to exactly one saved setting in GetPreferredPrefix. Adding a category
        /// means adding a setting and a case there, or it falls to MeterDefault.
        /// </summary>
        internal enum PreferredPrefix
        {
            pfEnergy,
            pfDemand,
            pfVoltage,
            pfCurrent
        }

        /// <summary>
        /// Settings are read on every call and not cached, so a changed preference takes effect on
        /// the next lookup.
        /// </summary>
        public static Prefix GetPreferredPrefix(PreferredPrefix preferredPrefix)
        {
            switch (preferredPrefix)
            {
                case PreferredPrefix.pfEnergy:
                    return TranslateStringToPrefix(Properties.Settings.Default.PreferredEnergyUnit);
                case PreferredPrefix.pfDemand:
                    return TranslateStringToPrefix(Properties.Settings.Default.PreferredDemandUnit);
                case PreferredPrefix.pfVoltage:
                    return TranslateStringToPrefix(Properties.Settings.Default.PreferredVoltageUnit);
                case PreferredPrefix.pfCurrent:
                    return TranslateStringToPrefix(Properties.Settings.Default.PreferredCurrentUnit);
                default:
                    // Reached only by a value cast from an integer outside the four declared
                    // categories.
                    return Prefix.MeterDefault;
            }
        }

        /// <summary>
        /// Compares the saved setting with localized resource strings, exactly and
        /// case-sensitively. The "no unit" choice maps to NotSet, and any unmatched text maps to
        /// MeterDefault. A null setting throws.
        /// </summary>
        private static Prefix TranslateStringToPrefix(string preferrePrefixString)
        {
            // The tests run in a fixed order and the first match wins. If two resource strings
            // ever shared the same text, the earlier prefix, milli first, would be chosen.
            if (preferrePrefixString.Equals(Properties.Resources.PreferredUnitMilli))
            {
                return Prefix.milli;
            }
            else if (preferrePrefixString.Equals(Properties.Resources.PreferredUnitNoUnit))
            {
                return Prefix.NotSet;
            }
            else if (preferrePrefixString.Equals(Properties.Resources.PreferredUnitKilo))
            {
                return Prefix.Kilo;
            }
            else if (preferrePrefixString.Equals(Properties.Resources.PreferredUnitMega))
            {
                return Prefix.Mega;
            }
            else if (preferrePrefixString.Equals(Properties.Resources.PreferredUnitGiga))
            {
                return Prefix.Giga;
            }
            else
            {
                // Only milli, kilo, mega, giga or "no unit" can be selected through a setting.
                // Text naming any other prefix maps to MeterDefault, which keeps the meter's
                // prefix.
                return Prefix.MeterDefault;
            }
        }
    }
}
