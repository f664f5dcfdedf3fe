/*
 * Decodes a 64-bit mask into the proposed action controls whose bits are set, and returns the
 * bytes consumed.
 */
using Spark.Extensions;
using System.Collections.Generic;

namespace NorriLia.Interpretation.ZSep
{
    public class CosCotSnapshotInfo
    {
        public ZbProposedActionControl[] ProposedActionControl { get; set; }

        internal int Unpack(byte[] buffer, int offset)
        {
            int iOffset = offset;
            List<ZbProposedActionControl> vecProposdActionControl = new List<ZbProposedActionControl>();

            var value = BufferUtils.ReadUInt64(buffer, ref offset);
            // When bit n is set, the loop adds enum value n, in ascending order. For example, mask
            // 9 has bits 0 and 3 set and gives values 0 and 3. A zero mask gives an empty array.
            for (int iBit = 0; iBit < 64; iBit++)
            {
                if (((value >> iBit) & 1) == 1)
                    vecProposdActionControl.Add((ZbProposedActionControl)((byte)iBit));
            }
            ProposedActionControl = vecProposdActionControl.ToArray();

            return offset - iOffset;
        }
    }
}
