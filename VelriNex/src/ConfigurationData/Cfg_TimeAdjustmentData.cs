/*
 * Carries the time adjustment section as settable properties: the section header, three support
 * flags, a limit record and two integer values. Nothing is validated, and the reference properties
 * stay null until assigned.
 */
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// Time adjustment section: the allowed adjustment and the time set at level 1.
    /// </summary>
    public class Cfg_TimeAdjustmentData
    {
        public StructSectionMaster FObjSectionInfo { get; set; }

        public TimeAdjustmentOptions FObjOptions { get; set; }

        public LimitRecord FTimeAdjustmentLimitRecord { get; set; }

        public int FTimeAdjustmentValue { get; set; }

        public int FTimeSetAtLevel1Value { get; set; }
    }

    public class TimeAdjustmentOptions
    {
        public List<int> FlistSubSecSupp { get; set; }

        public bool FIsTimeAdjustmntOptionSupported { get; set; }

        /// <summary>
        /// Unlike the other two flags, the crystal control flag has no matching value property in
        /// this class.
        /// </summary>
        public bool FIsCrystalCtrlOptionSupported { get; set; }

        public bool FIsTimeSetAtLevel1OptionSupported { get; set; }
    }
}
