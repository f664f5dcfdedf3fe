/*
 * Decodes a measurement unit record and returns the total bytes consumed. It reads the type, a
 * signed scaling, the register value, and a 32-bit status mask that is expanded into status
 * values. An error code and a serial number string follow.
 */
using Spark.Extensions;
using System.Collections.Generic;

namespace NorriLia.Interpretation.ZSep
{
    public class MrasurementUnitInfo
    {
        public ZbMeasurementUnitType MeasurementUnitType { get; set; }
        public sbyte Scaling { get; set; }
        public ulong RegisterValue { get; set; }
        public ZbMeasurementUnitStatus[] MeasurementUnitStatus { get; set; }
        public ushort MeasurementUnitErrorCode { get; set; }
        public string MeasurementUnitSerialNo { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;
            List<ZbMeasurementUnitStatus> vecStatus = new List<ZbMeasurementUnitStatus>();
            
            
            MeasurementUnitType =(ZbMeasurementUnitType)buffer[offset++];
            // Scaling is an sbyte, so it can hold a negative value, unlike the other numeric
            // fields.
            Scaling = BufferUtils.ReadInt8(buffer, ref offset);
            RegisterValue = BufferUtils.ReadUInt48_LE(buffer, ref offset);
            var value = BufferUtils.ReadUInt32(buffer, ref offset);
            // All bits from 0 to 31 are tested, and bit n adds status n. For example, mask
            // 0x80000001 yields statuses 0 and 31.
            for (int iBit = 0; iBit <= 31; iBit++)
            {
                if (((value >> iBit) & 1) == 1)
                    vecStatus.Add((ZbMeasurementUnitStatus)((byte)iBit));
            }
            MeasurementUnitStatus = vecStatus.ToArray();
            // The status loop only inspects the mask it already read, so the error code read
            // starts right after the mask.
            MeasurementUnitErrorCode = BufferUtils.ReadUInt16_LE(buffer, ref offset);
            MeasurementUnitSerialNo = ZsepUtils.ReadShortString(buffer, ref offset);

            return offset - iOffset;
        }
    }
}
