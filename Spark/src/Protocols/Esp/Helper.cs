using Spark.Connections;

namespace Spark.Protocols.Esp
{
    /// <summary>
    /// This class provides extension methods for simple transformation/conversion.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// This method converts an integer reference into its equivalent enum value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static EncryptionType ToEncryptionType(this int value)
        {
            // Wire value 0 is no encryption and 1 is TripleDES; any other number throws instead of
            // being cast, so an unknown code never becomes an enum value.
            switch (value)
            {
                case 0: return EncryptionType.None;
                case 1: return EncryptionType.TripleDES;
                default: throw new UnknownEncryptionTypeException("Given encryption type is not supported.", value.ToString());
            }
        }

        /// <summary>
        /// This method converts an enum value reference into its equivalent integer value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static int ToInt32(this EncryptionType value)
        {
            // Inverse of ToEncryptionType; the two switches must be kept in step when a type is
            // added.
            switch (value)
            {
                case EncryptionType.None: return 0;
                case EncryptionType.TripleDES: return 1;
                default: throw new UnknownEncryptionTypeException("Given encryption type is not supported.", value.ToString());
            }
        }

        /// <summary>
        /// This method converts an integer reference into its equivalent enum value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static FrameClass ToEspClass(this int value)
        {
            // Frame class codes 0 to 5 map in declaration order; anything else throws
            // UnknownFrameClassException.
            switch (value)
            {
                case 0: return FrameClass.GetParameter;
                case 1: return FrameClass.ParameterData;
                case 2: return FrameClass.SetParameter;
                case 3: return FrameClass.ParameterAck;
                case 4: return FrameClass.PushParameterData;
                case 5: return FrameClass.StatusNotification;
                default: throw new UnknownFrameClassException("Given ESP class is not supported.", value.ToString());
            }
        }

        /// <summary>
        /// This method converts an enum value into its equivalent integer value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static int ToInt32(this FrameClass value)
        {
            // Inverse of ToEspClass; both tables must change together so a round trip returns the
            // same number.
            switch (value)
            {
                case FrameClass.GetParameter: return 0;
                case FrameClass.ParameterData: return 1;
                case FrameClass.SetParameter: return 2;
                case FrameClass.ParameterAck: return 3;
                case FrameClass.PushParameterData: return 4;
                case FrameClass.StatusNotification: return 5;
                default: throw new UnknownFrameClassException("Given ESP class is not supported.", value.ToString());
            }
        }

        /// <summary>
        /// This method converts an integer reference into its equivalent enum value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static SessionStatus ToSessionStatus(this int value)
        {
            // Session status codes 0 to 3 map to Start, Ongoing, End and Closed; other values
            // throw.
            switch (value)
            {
                case 0: return SessionStatus.Start;
                case 1: return SessionStatus.Ongoing;
                case 2: return SessionStatus.End;
                case 3: return SessionStatus.Closed;
                default: throw new UnknownSessionStatusException("Given session status is not supported.", value.ToString());
            }
        }

        /// <summary>
        /// This method converts an enum value into its equivalent integer value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static int ToInt32(this SessionStatus value)
        {
            // Inverse of ToSessionStatus; keep both mappings identical.
            switch (value)
            {
                case SessionStatus.Start: return 0;
                case SessionStatus.Ongoing: return 1;
                case SessionStatus.End: return 2;
                case SessionStatus.Closed: return 3;
                default: throw new UnknownSessionStatusException("Given session status is not supported.", value.ToString());
            }
        }

        /// <summary>
        /// This method converts an EspStatus value into its AsyncError equivalent or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static AsyncError ToAsyncError(this EspStatus value)
        {
            // Unlike the other converters this never throws: any status without a matching error,
            // including Unknown, becomes AsyncError.Unknown.
            switch (value)
            {
                case EspStatus.Ok: return AsyncError.None;
                case EspStatus.ExtendedFramesNotSupported: return AsyncError.ExtendedFramesNotSupported;
                case EspStatus.MultipleParametersNotSupported: return AsyncError.MultipleParametersNotSupported;
                case EspStatus.SystemBusy: return AsyncError.SystemBusy;
                case EspStatus.SharedResourceBusy: return AsyncError.SharedResourceBusy;
                case EspStatus.InsufficientResources: return AsyncError.InsufficientResources;
                case EspStatus.ProtocolViolation: return AsyncError.ProtocolViolation;
                case EspStatus.FrameClassNotSupported: return AsyncError.FrameClassNotSupported;
                case EspStatus.EncryptionNotSupported: return AsyncError.EncryptionNotSupported;
                default: return AsyncError.Unknown;
            }
        }

        /// <summary>
        /// This method converts an AsyncError value into its EspStatus equivalent or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static EspStatus ToEspStatus(this AsyncError value)
        {
            // Errors with no protocol status, such as TimeOut or ConnectionBusy, fall through to
            // EspStatus.Unknown, so a round trip through ToAsyncError loses them.
            switch (value)
            {
                case AsyncError.None: return EspStatus.Ok;
                case AsyncError.ExtendedFramesNotSupported: return EspStatus.ExtendedFramesNotSupported;
                case AsyncError.MultipleParametersNotSupported: return EspStatus.MultipleParametersNotSupported;
                case AsyncError.SystemBusy: return EspStatus.SystemBusy;
                case AsyncError.SharedResourceBusy: return EspStatus.SharedResourceBusy;
                case AsyncError.InsufficientResources: return EspStatus.InsufficientResources;
                case AsyncError.ProtocolViolation: return EspStatus.ProtocolViolation;
                case AsyncError.FrameClassNotSupported: return EspStatus.FrameClassNotSupported;
                case AsyncError.EncryptionNotSupported: return EspStatus.EncryptionNotSupported;
                default: return EspStatus.Unknown;
            }
        }

        /// <summary>
        /// This method converts a byte into its equivalent enum value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static EspStatus ToEspStatus(this byte value)
        {
            // Bytes 0 to 8 are the defined status codes; every other byte maps to
            // EspStatus.Unknown rather than throwing.
            switch (value)
            {
                case 0: return EspStatus.Ok;
                case 1: return EspStatus.ExtendedFramesNotSupported;
                case 2: return EspStatus.MultipleParametersNotSupported;
                case 3: return EspStatus.SystemBusy;
                case 4: return EspStatus.SharedResourceBusy;
                case 5: return EspStatus.InsufficientResources;
                case 6: return EspStatus.ProtocolViolation;
                case 7: return EspStatus.FrameClassNotSupported;
                case 8: return EspStatus.EncryptionNotSupported;
                default: return EspStatus.Unknown;
            }
        }

        /// <summary>
        /// This method converts an enum value into its equivalent byte value or throws an exception.
        /// </summary>
        /// <param name="value">The input value to convert.</param>
        public static byte ToByte(this EspStatus value)
        {
            switch (value)
            {
                case EspStatus.Ok: return 0;
                case EspStatus.ExtendedFramesNotSupported: return 1;
                case EspStatus.MultipleParametersNotSupported: return 2;
                case EspStatus.SystemBusy: return 3;
                case EspStatus.SharedResourceBusy: return 4;
                case EspStatus.InsufficientResources: return 5;
                case EspStatus.ProtocolViolation: return 6;
                case EspStatus.FrameClassNotSupported: return 7;
                case EspStatus.EncryptionNotSupported: return 8;
                // Unknown and any other unmapped status are written as 255, which ToEspStatus
                // reads back as Unknown, so the round trip holds.
                default: return 255;
            }
        }
    }
}
