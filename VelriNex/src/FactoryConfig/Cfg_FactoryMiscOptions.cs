/*
 * Holds the factory miscellaneous options as a container with configured and visited flags. Each
 * option in its list carries an ID, a name, a min/max range, a resolution, a value, an address
 * variable name, a configurable flag and key/value choices.
 */
using System.Collections.Generic;

namespace VelriNex.FactoryConfig
{
    /// <summary>
    /// Holds the miscellaneous options configured
    /// for the factory section
    /// </summary>
    public class Cfg_FactoryMiscOptions
    {
        public List<Cfg_FactoryMiscellaneous> FObjListFactoryMisc { get; set; }

        public bool FIsSectionConfigured { get; set; }

        public bool FIsVisited { get; set; }
    }

    /// <summary>
    /// Defines a single miscellaneous option
    /// </summary>
    public class Cfg_FactoryMiscellaneous
    {
        public int FMiscOptionID { get; set; }

        public string FMiscOptionName { get; set; }

        public double FMaxValue { get; set; }

        public double FMinValue { get; set; }

        /// <summary>
        /// Nothing here keeps FValue within FMinValue and FMaxValue or on a FResolution step.
        /// </summary>
        public double FResolution { get; set; }

        public double FValue { get; set; }

        public string FAddressVarName { get; set; }

        /// <summary>
        /// This is a byte rather than a bool, so it can hold values other than 0 and 1.
        /// </summary>
        public byte FIsConfigurable { get; set; }

        /// <summary>
        /// A list of pairs keeps the order of the choices and allows repeated keys, which a
        /// dictionary would not.
        /// </summary>
        public List<KeyValuePair<string, string>> FOptionsKeyValuePair { get; set; }
    }
}
