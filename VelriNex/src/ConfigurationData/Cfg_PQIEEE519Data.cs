/*
 * Holds the IEEE 519 section: an enable flag, the energy-flow direction, the IL computation
 * method, the selected weekdays, the Isc and IL values, and their LimitRecord bounds. The
 * constructor sets only the enable flag, so the weekday list and both limits start null.
 */
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    public class Cfg_IEEE519Data
    {
        //variable defined here
        private StructSectionMaster ObjSectionInfo;

        //Property defined here
        public bool FIsIEEE519_Enable { get; set; }

        public EnergyFlow_Direction FEnergyFlow { get; set; }

        public IL_ComputationMethod FIL_ComputationMethod { get; set; }

        public List<PQWeekDay> FObjPQWeekDay { get; set; }

        /// <summary>
        /// These values are floats while the LimitRecord bounds are ints. Nothing here checks the
        /// values against FIscLimit or FILLimit.
        /// </summary>
        public float FIsc { get; set; }

        public float FIL { get; set; }

        public LimitRecord FIscLimit { get; set; }

        public LimitRecord FILLimit { get; set; }

        public StructSectionMaster FObjSectionInfo
        {
            get { return ObjSectionInfo; }
            set { ObjSectionInfo = value; }
        }


        public Cfg_IEEE519Data()
        {

            FIsIEEE519_Enable = false;
        }
    }

    /// <summary>
    /// This mirrors WeekDay from the EN 50160 data but names the day sDayName.
    /// </summary>
    public class PQWeekDay
    {
        public string sDayName { get; set; }

        public int WeekDayCode { get; set; }

        public int IsSelected { get; set; }
    }

}
