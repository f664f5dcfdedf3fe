/*
 * Holds ushort occurrence and restoration settings for voltage, swell, sag, current reversal, no
 * voltage and over-current, and copies them to and from a fixed 44-byte block. The block has an
 * occurrence group and a restoration group, each made of six two-byte fields followed by six zero
 * bytes. The no-voltage and over-current pairs come last. Pack and Unpack use the same offsets,
 * with Unpack stepping over the zero bytes instead of reading them.
 */
using System;

using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{
    public class PTimeConfiguration
    {
        public ushort highvoltoccurrence { get; set; }

        public ushort lowvoltoccurrence { get; set; }

        public ushort novoltoccurrence { get; set; }

        public ushort normalvoltoccurrence { get; set; }

        public ushort currentrevoccurrence { get; set; }

        public ushort highvoltrestoration { get; set; }

        public ushort lowvoltrestoration { get; set; }

        public ushort novoltrestoration { get; set; }

        public ushort normalvoltrestoration { get; set; }

        public ushort currentrevrestoration { get; set; }

        public ushort swelloccurrence { get; set; }

        public ushort sagoccurrence { get; set; }

        public ushort swellrestoration { get; set; }

        public ushort sagrestoration { get; set; }

        public ushort ovrCurrOccurrence { get; set; }

        public ushort ovrCurrRestoration { get; set; }

        public ushort ovrTempOccurrence { get; set; }

        public ushort ovrTempRestoration { get; set; }

        public uint activetime { get; set; }

        public uint persistencetime { get; set; }

        /// <summary>
        /// A null config throws NullReferenceException at the first property read, before anything
        /// is written.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, PTimeConfiguration config)
        {
            // The write helpers take a plain index, so the local index is advanced after each
            // field. A missed increment would make the next field overwrite this one.
            int lstartindex = startindex;

            // Occurrence group offsets: high voltage 0, low voltage 2, swell 4, sag 6, normal
            // voltage 8, current reversal 10.
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.highvoltoccurrence);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.lowvoltoccurrence);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.swelloccurrence);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.sagoccurrence);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.normalvoltoccurrence);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.currentrevoccurrence);
            // After this step, offsets 12 to 17 are filled with zero words regardless of
            // activetime and persistencetime. The existing labels mark four bytes for ActiveTime
            // and two for persistence time.
            lstartindex += 2;
            //ActiveTime
            BufferUtils.WriteUInt16_LE(buff, lstartindex, (UInt16)0);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, (UInt16)0);
            lstartindex += 2;
            //persistencetime
            BufferUtils.WriteUInt16_LE(buff, lstartindex, (UInt16)0);
            lstartindex += 2;

            // The restoration group sits at offsets 18 to 29 in the same field order, followed by
            // zero bytes at 30 to 35.
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.highvoltrestoration);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.lowvoltrestoration);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.swellrestoration);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.sagrestoration);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.normalvoltrestoration);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.currentrevrestoration);
            lstartindex += 2;
            //ActiveTime
            BufferUtils.WriteUInt16_LE(buff, lstartindex, (UInt16)0);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, (UInt16)0);
            lstartindex += 2;
            //persistencetime
            BufferUtils.WriteUInt16_LE(buff, lstartindex, (UInt16)0);
            lstartindex += 2;

            // The final pairs are no-voltage occurrence and restoration at 36 and 38, then
            // over-current occurrence and restoration at 40 and 42.
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.novoltoccurrence);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff,lstartindex,config.novoltrestoration);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.ovrCurrOccurrence);
            lstartindex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartindex, config.ovrCurrRestoration);
            lstartindex += 2;

            // Returns 44: 36 bytes for the two groups and 8 for the final four fields.
            return (lstartindex - startindex);
        }

        /// <summary>
        /// Mirrors Pack offset for offset; startindex must point at the high voltage occurrence
        /// field.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out PTimeConfiguration ptimeConfiguration)
        {
            int lstartindex = startindex;

            // activetime, persistencetime and the over-temperature fields are not read here and
            // stay zero.
            ptimeConfiguration = new PTimeConfiguration();
            ptimeConfiguration.highvoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.swelloccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.sagoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.normalvoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.currentrevoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            // Lands on offset 18, the start of the restoration group.
            lstartindex += 8; //currentrevoccurrence(2) + ActiveTime(4) + persistenceTime(2)

            ptimeConfiguration.highvoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.lowvoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.swellrestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.sagrestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.normalvoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.currentrevrestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            // Lands on offset 36, the no-voltage occurrence field.
            lstartindex += 8; //currentrevrestoration(2) + ActiveTime(4) + persistenceTime(2)
            ptimeConfiguration.novoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.novoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.ovrCurrOccurrence = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            ptimeConfiguration.ovrCurrRestoration = BufferUtils.ReadUInt16_LE(buff, lstartindex);
            lstartindex += 2;
            // Returns 44, matching Pack, so a caller can read the next block at startindex plus
            // 44.
            return lstartindex - startindex;
        }


    }
}
