/*
 * Request that names a group code and a meter serial number.
 */
namespace RalleRex.Common.Contracts.Tariff
{
    using System;
    using System.Runtime.Serialization;
    using Contracts = RalleRex.Common.Contracts;

    [DataContract]
    public class MeterTariffDataVO : VO
    {
        #region DataMembers

        private string _groupCode;

        [DataMember]
        public string GroupCode
        {
            get
            {
                return _groupCode;
            }
            set
            {
                // Null or empty becomes string.Empty, never null. Other input is trimmed and
                // uppercased, so " g1 " becomes "G1" and input made only of spaces becomes empty.
                _groupCode = string.IsNullOrEmpty(value) ? string.Empty : value.Trim().ToUpper();
            }
        }

        /// <summary>
        /// Stored exactly as given, with no trimming or case change.
        /// </summary>
        [DataMember]
        public string MeterSerialNo { get; set; }

        #endregion
    }
}
