/*
 * Temporary connection details held as public fields instead of properties. DataContract
 * serialization handles fields marked DataMember just like properties. Only ActivationDate may be
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Tariff
{

    [DataContract]
    public class TemporaryConnectionInfo
    {
        [DataMember]
        public DateTime? ActivationDate;

        [DataMember]
        public TempConnectionType ConnectionType;

        [DataMember]
        public TempConnectionDayMode DayMode;

        [DataMember]
        public Int32 ConnectionDays;
    }
}
