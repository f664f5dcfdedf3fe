/*
 * Holds plain records for meters and their keys: a set of numeric meter identifiers, a
 * serial-numbered pair of keys with an access code, comments and three timestamps, and a single
 * indexed key with a creation time. None of the three types calls another or shares state with it.
 * Each property reads or writes its own value with no checks, so any value, including null, an
 * empty string or a negative number, is stored exactly as given.
 */
using System;

namespace EvreRia
{
    /// <summary>
    /// Five numeric identifiers, all of type long, with no link between them enforced here.
    /// </summary>
    public class MeterInformation
    {
        /// <summary>
        /// Sets every identifier to zero through its setter, which matches the default a long would
        /// have anyway, so a new instance reports 0 for all five.
        /// </summary>
        public MeterInformation()
        {
            FFamilyID = 0;
            FMeterTypeID = 0;
            FClassID = 0;
            FVersionID = 0;
            FClemID = 0;
        }

        public long FFamilyID { get; set; }
        public long FClassID { get; set; }
        public long FVersionID { get; set; }
        public long FMeterTypeID { get; set; }
        public long FClemID { get; set; }
    }

    /// <summary>
    /// Each property wraps one private backing field and passes values straight through, with no
    /// trimming, length check or format check on the key strings.
    /// </summary>
    public class MeterKeyInformation
    {
        string FSerialNumber;
        string FHighKey;
        string FLowKey;
        string FAccessCode;
        string FExtraSecurityInfo;
        DateTime FLastUpdatedTime;
        string FComments;
        DateTime FExpiryTime;
        DateTime FLastUsedTime;

        /// <summary>
        /// Only HighKey and LowKey get starting values, so they read as non-null strings on a fresh
        /// instance, while SerialNumber, AccessCode, ExtraSecurityInfo and Comments stay null and
        /// the three DateTime fields hold DateTime.MinValue until assigned.
        /// </summary>
        public MeterKeyInformation()
        {
            HighKey = "000000000000000000000000";
            LowKey = "000000000000000000000000";
        }

        public string SerialNumber
        {
            get
            {
                return FSerialNumber;
            }
            set
            {
                FSerialNumber = value;
            }
        }

        public string HighKey
        {
            get
            {
                return FHighKey;
            }
            set
            {
                FHighKey = value;
            }
        }

        public string LowKey
        {
            get
            {
                return FLowKey;
            }
            set
            {
                FLowKey = value;
            }
        }

        public string AccessCode
        {
            get
            {
                return FAccessCode;
            }
            set
            {
                FAccessCode = value;
            }
        }

        public string ExtraSecurityInfo
        {
            get
            {
                return FExtraSecurityInfo;
            }
            set
            {
                FExtraSecurityInfo = value;
            }
        }

        public DateTime LastUpdatedTime
        {
            get
            {
                return FLastUpdatedTime;
            }
            set
            {
                FLastUpdatedTime = value;
            }
        }

        public string Comments
        {
            get
            {
                return FComments;
            }
            set
            {
                FComments = value;
            }
        }

        /// <summary>
        /// Nothing keeps ExpiryTime, LastUpdatedTime and LastUsedTime in any order relative to each
        /// other; each one is stored independently.
        /// </summary>
        public DateTime ExpiryTime
        {
            get
            {
                return FExpiryTime;
            }
            set
            {
                FExpiryTime = value;
            }
        }

        public DateTime LastUsedTime
        {
            get
            {
                return FLastUsedTime;
            }
            set
            {
                FLastUsedTime = value;
            }
        }
    }

    /// <summary>
    /// Has no constructor, so a new instance has SerialNumber, Key and Comments null, KeyIndex 0
    /// and CreationTime equal to DateTime.MinValue.
    /// </summary>
    public class DLMSCOP5KeyInformation
    {
        string FSerialNumber;
        string FKey;
        int FKeyIndex;
        string FComments;
        DateTime FCreationTime;

        public string SerialNumber
        {
            get
            {
                return FSerialNumber;
            }
            set
            {
                FSerialNumber = value;
            }
        }

        public string Key
        {
            get
            {
                return FKey;
            }
            set
            {
                FKey = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including negatives, because no range is checked here.
        /// </summary>
        public int KeyIndex
        {
            get
            {
                return FKeyIndex;
            }
            set
            {
                FKeyIndex = value;
            }
        }

        public string Comments
        {
            get
            {
                return FComments;
            }
            set
            {
                FComments = value;
            }
        }

        public DateTime CreationTime
        {
            get
            {
                return FCreationTime;
            }
            set
            {
                FCreationTime = value;
            }
        }
    }
}
