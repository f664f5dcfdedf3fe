/*
 * Groups length and range limits for user fields. ValidationParameter members hold min/max ranges
 * with increments and defaults. Byte fields cap a limit at 255, while int fields allow larger
 * values.
 */
using System;
namespace RalleRex.Common.Contracts.Users
{
    public class UserValidationParameters
    {
        public ValidationParameter PasswordLength;
        public ValidationParameter CallCentreCodeLength;
        public Byte CallCentreDetailsMaxLength;
        public Byte UserIdLength;
        public Byte RoleTypeMaxLength;
        public Byte RoleDetailsMaxLength;
        public Byte UserNameMaxLength;
        public Byte AdditionalInfoMaxLength;
        public Byte LoginDeviceIDLength;
        public ValidationParameter SessionTimeout;
        public ValidationParameter TimeZoneOffset;
        public int EmailMaxLength { get; set; }
        public int PhoneMaxLength { get; set; }
        public ValidationParameter PasswordExpiryDays;
        public int UserMessageMaxLength;
        public int OTPLength;
        /// <summary>
        /// This is the only VASCO value exposed as a property; the other two are plain fields.
        /// </summary>
        public String VASCO_APPL_SIGNATURE_MODE { get; set; }
        public String VASCO_APPL_RESPONSE_MODE;
        public String VASCO_APPL_UNLOCK_MODE;
    }
}
