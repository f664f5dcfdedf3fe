/*
 * Decodes the device-information section field by field in a fixed order, with each reader
 * advancing the shared offset. It returns how many bytes it consumed so the caller's section loop
 * can resume after it.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class DeviceInforamtionSectionType
    {
        /// <summary>
        /// A string containing the meter serial number
        /// </summary>
        public string SerialNumber { get; set; }

        public string ManufacturerSerialNumber { get; set; }

        public ZbMeterType MeterType { get; set; }

        public ZbCommodityType CommodityType { get; set; }

        public ushort HardwareType { get; set; }

        public string ProgramName { get; set; }

        public string FirmwareVersion { get; set; }

        public DateTime CurrentTime { get; set; }

        public int TimeZoneOffset { get; set; }

        public short DstShift { get; set; }

        public Int32? ModuleTemperature { get; set; }

        public static int UnpackDeviceInformation(byte[] buffer, int offset, out DeviceInforamtionSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int originalOffset = offset;
            dataset = new DeviceInforamtionSectionType();

            // The order of these reads is the wire layout; moving or dropping any one line shifts
            // every later field.
            dataset.SerialNumber = ZsepUtils.ReadShortString(buffer, ref offset);
            dataset.ManufacturerSerialNumber = ZsepUtils.ReadShortHexString(buffer, ref offset);
            // Meter and commodity types are plain byte casts, so an undefined value is kept as a
            // numeric enum value without error.
            dataset.MeterType = (ZbMeterType)buffer[offset++];
            dataset.CommodityType = (ZbCommodityType)buffer[offset++];
            dataset.HardwareType = BufferUtils.ReadUInt16(buffer, ref offset);
            dataset.ProgramName = ZsepUtils.ReadShortString(buffer, ref offset);
            dataset.FirmwareVersion = ZsepUtils.ReadShortString(buffer, ref offset);
            dataset.CurrentTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            dataset.TimeZoneOffset = BufferUtils.ReadInt32(buffer, ref offset);
            dataset.DstShift = BufferUtils.ReadInt16(buffer, ref offset);

            dataset.ModuleTemperature = null;
            byte tmp = buffer[offset++];
            // The final byte is read as signed: 0x80 becomes null, and any other value is
            // reinterpreted as sbyte, so 0x19 gives 25 and 0xF6 gives -10.
            dataset.ModuleTemperature = (tmp == 0x80) ? null : (int?) (sbyte) (tmp);

            return offset - originalOffset;
        }
    }
}
