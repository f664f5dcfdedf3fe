/*
 * Holds one meter record: the profile's OBIS code, an optional billing time, a history number, and
 * register values keyed by OBIS code.
 */
using System;
using System.Collections.Generic;

namespace DLMS
{
    public class MeterData
    {
        public DataStructure.ObisCode ProfileObisCode
        {
            get;
            set;
        }
        public DateTime? BillingPeriodData
        {
            get;
            set;
        }

        public int HistoryNumber
        {
            get;
            set;
        }

        /// <summary>
        /// ObisCode keys compare all six bytes, so adding the same code twice throws.
        /// </summary>
        public Dictionary<DataStructure.ObisCode ,DataStructure.RegisterData> RegisterDataDic;
        public MeterData()
        {
            RegisterDataDic = new Dictionary<DataStructure.ObisCode, DataStructure.RegisterData>();
        }

    }
}
