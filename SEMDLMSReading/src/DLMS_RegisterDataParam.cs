using System;
using System.Collections.Generic;

namespace SEMDLMSReading
{
    /// <summary>
    /// One register of a profile entry, ready to show: its description and category from the
    /// master data, its unit, and its value as invariant-culture text, already scaled by the
    /// register's scaler (so in Wh, W, V, ...). dateTime is the capture time of a maximum demand
    /// register, null for others.
    /// </summary>
    public class DLMS_RegisterDataParam
    {
        public string ParamDescription { get; set; }
        public string Category { get; set; }
        public string ParameterUnit { get; set; }
        public string ParameterValue { get; set; }
        public DateTime? dateTime { get; set; }
    }

    /// <summary>
    /// The registers of one history entry, tariff or interval, keyed by their column order.
    /// </summary>
    public class DLMS_RegisterCollection
    {
        public Dictionary<int, DLMS_RegisterDataParam> dicRegisterData { get; set; }

        public DLMS_RegisterCollection()
        {
            dicRegisterData = new Dictionary<int, DLMS_RegisterDataParam>();
        }
    }
}
