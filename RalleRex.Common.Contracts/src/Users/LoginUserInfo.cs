/*
 * Carries a signed-in user's identity, session settings, role and utility configuration as a data
 * contract. Every string property trims its value on set and keeps null as null, so stored strings
 * never have surrounding whitespace. Only members marked DataMember take part in data-contract
 * serialization. Json.NET applies the same opt-in rule to DataContract classes. JsonIgnore
 * additionally drops Password from JSON output while leaving it in data-contract output.
 */
using System;
using System.Runtime.Serialization;
using RalleRex.Common.Contracts.Utility;

namespace RalleRex.Common.Contracts.Users
{
    [DataContract]
    public class LoginUserInfo
    {
        private String userId;
        private String userName;
        private String ipAddress;
        private String password;
        private String callCentreCode;
        private String loginDeviceID;
        private String msgString;

        /// <summary>
        /// These two have no DataMember, so CallCentreRefNo and UserRefNo are left out of
        /// serialized output.
        /// </summary>
        public int CallCentreRefNo { get; set; }
        public int UserRefNo { get; set; }

        [DataMember]
        [Newtonsoft.Json.JsonIgnore]
        public String Password
        {
            get
            {
                return password;
            }
            set
            {
                // Null passes through unchanged; otherwise surrounding whitespace is removed, so "
                // abc " becomes "abc" and an all-space value becomes an empty string.
                password = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public String UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public String UserID
        {
            get
            {
                return userId;
            }
            set
            {
                userId = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public RoleInfo RoleInfo { get; set; }

        [DataMember]
        public String CallCentreCode
        {
            get
            {
                return callCentreCode;
            }
            set
            {
                callCentreCode = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public int SessionTimeout { get; set; }

        [DataMember]
        public int TimezoneOffset { get; set; }

        /// <summary>
        /// IPAddress has no DataMember, so, like the two reference numbers, it is not serialized.
        /// </summary>
        public String IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public long ClientTransNo { get; set; }

        [DataMember]
        public DateTime? PasswordUpdateDate { get; set; }

        [DataMember]
        public DateTime? LastLoginDate { get; set; }

        [DataMember]
        public int PasswordExpirtyPeriod { get; set; }

        [DataMember]
        public DateTime? AccountExpiryDate { get; set; }

        [DataMember]
        public DateTime? DatabaseDate { get; set; }

        [DataMember]
        public UtilityInfo UtilityInfo { get; set; }

        [DataMember]
        public String UserMessage
        {
            get
            {
                return msgString;
            }
            set
            {
                msgString = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public bool IsHWSecurityEnabled { get; set; }

        [DataMember]
        public String LoginDevice
        {
            get
            {
                return loginDeviceID;
            }
            set
            {
                loginDeviceID = (value == null) ? value : value.Trim();
            }
        }

        [DataMember]
        public bool IsPasswordExpired { get; set; }

        [DataMember]
        public string DateTimeFormat { get; set; }

        [DataMember]
        public string DateFormat { get; set; }
    }
}
