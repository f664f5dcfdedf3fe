/*
 * Integer ids for the exchanged parameters, kept as constants so they can be used in switch cases.
 */
namespace Spark.Protocols.Esp.Parameters
{
    public static class ParamId
    {
        public const int DEVICE_NAME = 2;

        public const int CONNECTION_REASON = 4;

        public const int AUTH_REG = 23;

        public const int DEVICE_TIME = 33;

        public const int METER_DATA_REQUEST = 34;

        public const int FIRMWARE_UPGRADE = 100;

        public const int ACTIVE_TO_TRANSPARENT = 203;

        public const int TRANSPARENT_TO_ACTIVE = 204;

        public const int FORMAL_HANG_UP = 205;

        /// <summary>
        /// The constants are not in numeric order: FILE_TRANSFER (200) comes after 203 to 205.
        /// </summary>
        public const int FILE_TRANSFER = 200;

        public const int GSM_MODULE_STATUS = 302;
    }
}
