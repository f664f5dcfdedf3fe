/*
 * Decodes a local configuration control record and returns the bytes consumed. It reads the
 * originating device, a Utrn string, a validity byte, and one mask byte that is expanded into the
 * command groups whose bits are set.
 */
using Spark.Extensions;
using System.Collections.Generic;

namespace NorriLia.Interpretation.ZSep
{
    public class LocalConfigurationControlInfo
    {
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public string Utrn { get; set; }
        public byte ValidityDuration { get; set; }
        public ZbCommandGroups[] CommandGroups { get; set; }
        

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;

            OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            Utrn = ZsepUtils.ReadShortString(buffer, ref offset);
            ValidityDuration = buffer[offset++];
            // The command groups come from a single mask byte, and this is the last read, so the
            // bit loop below does not move the offset.
            var value = buffer[offset++];

            var vecCommandGroups = new List<ZbCommandGroups>();

            // When bit i is set, command group i is added. For example, mask 0x06 sets bits 1 and
            // 2 and gives groups 1 and 2. Mask 0 gives an empty array.
            for (int iBit = 0; iBit < 8; iBit++)
            {
                if (((value >> iBit) & 1) == 1)
                    vecCommandGroups.Add((ZbCommandGroups)((byte)iBit));
            }
            CommandGroups = vecCommandGroups.ToArray();

            return offset - iOffset;
        }
    }
}
