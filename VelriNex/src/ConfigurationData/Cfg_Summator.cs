/*
 * Holds the summator section of a configuration: the summation type, a list of feeder meters with
 * their voltage, current and power figures, and the options and limits that go with them.
 */
using System.Collections.Generic;
using ZalviLin;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Summator data
    /// </summary>
    public class Cfg_SummatorData
    {
        /// <summary>
        /// flag for section is configured or not
        /// </summary>
        public bool FSectionConfigured { get; set; }

        public SummatorConfigOptions FObjOptions { get; set; }

        /// <summary>
        /// SummatorType(Incomer/Feeder)
        /// </summary>
        public int FSummationType { get; set; }

        public StructSectionMaster FObjSectionInfo { get; set; }

        public List<FeederMeterDetail> FListFeederMeterDetail { get; set; }

        public LimitRecord FModbusIDLimit { get; set; }
        public LimitRecord FFeederLimit { get; set; }

        /// <summary>
        /// Creates an empty feeder list so callers can add feeders at once. The options, section
        /// info and both limits stay null.
        /// </summary>
        public Cfg_SummatorData()
        {
            FSummationType = 0;
            FListFeederMeterDetail = new List<FeederMeterDetail>();
        }
    }

    public class FeederMeterDetail
    {
        public string FFeederSerialNo { get; set; }
        public int FFeederID { get; set; }
        public double FPrimaryVoltage { get; set; }
        public double FPrimaryCurrent { get; set; }
        public double FSecondaryVoltage { get; set; }
        /// <summary>
        /// Secondary and maximum current are float while the other figures are double, so assigning
        /// a double to them needs an explicit cast.
        /// </summary>
        public float FSecondaryCurrent { get; set; }
        public float FMaxCurrent { get; set; }
        public double FRefrencePower { get; set; }
        public int FFAC { get; set; }
    }

    public class SummatorConfigOptions
    {
        public List<int> FlistSubSecSupp { get; set; }
    }
}
