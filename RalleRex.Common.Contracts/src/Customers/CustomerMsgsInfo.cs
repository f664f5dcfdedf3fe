/*
 * Customer message entry whose setters turn null into empty text, while Clear resets the fields to
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace RalleRex.Common.Contracts.Customers
{
    [DataContract]
    public class CustomerMsgsInfo
    {
        private string messageCode;
        [DataMember]
        public string MessageCode
        {
            get { return messageCode; }
            // Null, "" and "  " all end up as ""; " ab " becomes "AB".
            set { messageCode = string.IsNullOrEmpty(value) ? String.Empty : value.Trim().ToUpper(); }
        }

        private string messageString;
        [DataMember]
        public string MessageString
        {
            get { return messageString; }
            set { messageString = string.IsNullOrEmpty(value) ? String.Empty : value.Trim(); }
        }

        [DataMember]
        public long TransControlNo { get; set; }

        /// <summary>
        /// Writes null straight to the backing fields, bypassing the setters, and keeps
        /// TransControlNo.
        /// </summary>
        public void Clear()
        {
            messageCode = null;
            messageString = null;
        }
    }
}
