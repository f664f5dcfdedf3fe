/*
 * Describes a basic tariff as data contracts: BasicTariffInfo adds tariff type, billing period,
 * energy type, meter rent, a slab definition and a time-of-day definition to the category-level
 * tariff parameters. The slab and time-of-day definitions are built only from arrays, and the day
 * definitions nest inside the time-of-day definition.
 */
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{
    /// <summary>
    /// basic tariff item
    /// </summary>
    [DataContract]
    public class BasicTariffInfo : CategoryLevelTariffParams
    {
        [DataMember]
        public TariffType TariffType { get; set; }
        [DataMember]
        public BillingPeriod BillingPeriod { get; set; }
        [DataMember]
        public EnergyType EnergyType { get; set; }
        [DataMember]
        public int MeterRent { get; set; }
        /// <summary>
        /// Stays null unless a caller assigns it, since no constructor here creates the slab or
        /// time-of-day definitions.
        /// </summary>
        [DataMember]
        public BasicSlabDefinition SlabDefinition { get; set; }
        [DataMember]
        public TODDefinition TODDefinition { get; set; }
        [DataMember]
        public bool IsRetroTariffApplicable { get; set; }
    }

    /// <summary>
    /// Time of day Definition
    /// </summary>
    [DataContract]
    public class TODDefinition
    {
        [DataMember]
        public int[] TimeZones { get; set; }
        [DataMember]
        public double[] RateRegisters { get; set; }
        /// <summary>
        /// All arrays in these classes default to null; none of them allocates or sizes its arrays.
        /// </summary>
        [DataMember]
        public DaysDefinition[] DaysDefinitions { get; set; }
        [DataMember]
        public bool[] WeekOffDefinition { get; set; }
    }

    /// <summary>
    /// Basic Slab Definition
    /// </summary>
    [DataContract]
    public class BasicSlabDefinition
    {
        [DataMember]
        public double[] SlabValues { get; set; }
        [DataMember]
        public int[] Slabs { get; set; }
        [DataMember]
        public bool[] NonTelescopicFlags { get; set; }
    }

    /// <summary>
    /// Days Definition
    /// </summary>
    [DataContract]
    public class DaysDefinition
    {
        /// <summary>
        /// Holds plain integers; what each entry means is set by the code that fills and reads it.
        /// </summary>
        [DataMember]
        public int[] TimeZoneRateIndex { get; set; }
    }

}
