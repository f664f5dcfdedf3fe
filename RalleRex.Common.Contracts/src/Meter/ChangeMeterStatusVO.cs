/*
 * Request to change one meter's status. It carries the meter number and the status being
 * requested.
 */
namespace RalleRex.Common.Contracts.Meter
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class ChangeMeterStatusVO : VO
    {
        private string _meterNo;

        [DataMember]
        public string MeterNo
        {
            get
            {
                return _meterNo;
            }
            set
            {
                // The value is normalized on every set, including during deserialization, so "
                // ab12 " is stored as "AB12". Null stays null.
                _meterNo = (value != null) ? (value.Trim().ToUpper()) : value;
            }
        }

        [DataMember]
        public ChangeMeterStatusType RequestedMeterStatus { get; set; }
    }
}
