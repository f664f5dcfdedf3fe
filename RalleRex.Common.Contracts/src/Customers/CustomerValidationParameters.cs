/*
 * Plain holder of limits for customer input: maximum text lengths as ints, and ValidationParameter
 * values for the previous charge, recovery rate, meter number and the load limits split into _1P
 * and _3P. It has no data-contract attributes, and its int fields read 0 until something assigns
 * them.
 */
using RalleRex.Common.Contracts;

namespace RalleRex.Common.Contracts.Customers
{
    public class CustomerValidationParameters
    {
        public int TitleMaxLength;
        public int FirstnameMaxLength;
        public int LastnameMaxLength;
        public int HousenoMaxLength;
        public int Addrs1MaxLength;
        public int Addrs2MaxLength;
        public int Addrs3MaxLength;
        public int Addrs4MaxLength;
        public int PhoneMaxLength;
        public int FaxMaxLength;
        public int EmailMaxLength;
        public int AdditionalInfoMaxLength;
        public ValidationParameter PreviousCharge;
        public ValidationParameter RecoveryRate;
        public int MessageCodeMaxLength;
        public int MessageStringMaxLength;
        public int InstallerInfoMaxLength;
        public ValidationParameter MeterNo;
        public ValidationParameter LoadLimit_1P;
        public ValidationParameter LoadLimit_3P;
        public int TemporaryConnectionDays;
    }
}
