/*
 * Holds ushort occurrence and restoration settings for high, low and average voltage, sag, swell,
 * current reversal, no voltage and over-current, and copies them to and from a fixed block. Pack
 * and Unpack walk the same 18 fields in the same order, two bytes each, so the block is always 36
 * bytes and both return 36. The order on the wire differs from the declaration order, so any
 * change to one method must be mirrored in the other.
 */
using Spark.Extensions;

namespace NorriLiaMeters.Common.ConfigurationData
{

    public class LimitsConfiguration
    {

        public ushort highvoltoccurrence { get; set; }

        public ushort highvoltrestoration { get; set; }

        public ushort lowvoltoccurrence { get; set; }

        public ushort lowvoltrestoration { get; set; }

        public ushort novoltoccurrence { get; set; }

        public ushort novoltrestoration { get; set; }

        public ushort currentrevoccurrence { get; set; }

        public ushort currentrevrestoration { get; set; }

        public ushort sagoccurrence { get; set; }
      
        public ushort sagrestoration { get; set; }
       
        public ushort swelloccurrence { get; set; }
      
        public ushort swellrestoration { get; set; }

        public ushort avghighvoltoccurrence { get; set; }

        public ushort avghighvoltrestoration { get; set; }

        public ushort avglowvoltoccurrence { get; set; }

        public ushort avglowvoltrestoration { get; set; }

        public ushort ovrCurrOccurrence { get; set; }

        public ushort ovrCurrRestoration { get; set; }

        public ushort ovrTempOccurrence { get; set; }

        public ushort ovrTempRestoration { get; set; }

        public uint reconnectloadlimit { get; set; }

        /// <summary>
        /// A null config throws NullReferenceException at the first property read, before anything
        /// is written.
        /// </summary>
        public static int Pack(byte[] buff, int startindex, LimitsConfiguration config)
        {
            // The write helpers take a plain index rather than a ref, so the local index is
            // advanced by 2 after every field. A missed increment would make the next field
            // overwrite this one.
            int lstartIndex = startindex;

            // Offsets from startindex: high voltage pair at 0 and 2, low voltage at 4 and 6, swell
            // at 8 and 10, sag at 12 and 14.
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.highvoltoccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.highvoltrestoration);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.lowvoltoccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.lowvoltrestoration);
            lstartIndex += 2;

            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.swelloccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.swellrestoration);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.sagoccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.sagrestoration);
            lstartIndex += 2;

            // The average high and low voltage pairs occupy offsets 16 to 22.
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.avghighvoltoccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.avghighvoltrestoration);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.avglowvoltoccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.avglowvoltrestoration);
            lstartIndex += 2;

            // Current reversal and then no voltage follow at 24 to 30; the no-voltage pair comes
            // after current reversal on the wire although it is declared earlier.
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.currentrevoccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.currentrevrestoration );
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.novoltoccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.novoltrestoration);
            lstartIndex += 2;

            // The over-current pair at 32 and 34 ends the block.
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.ovrCurrOccurrence);
            lstartIndex += 2;
            BufferUtils.WriteUInt16_LE(buff, lstartIndex, config.ovrCurrRestoration);
            lstartIndex += 2;
            // Returns 36, the 18 two-byte fields written.
            return (lstartIndex - startindex);
        }

        /// <summary>
        /// Reads the block Pack writes, field for field at the same offsets; startindex must point
        /// at the high voltage occurrence field.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out LimitsConfiguration limitsConfiguration)
        {

            int lstartIndex = startindex;

            // A new object is created on each call; properties outside the 18 read fields keep
            // their default of zero.
            limitsConfiguration = new LimitsConfiguration();
            limitsConfiguration.highvoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.highvoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.lowvoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.lowvoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;

            // Swell is read before sag, matching Pack. Swapping these would silently exchange the
            // two pairs, since both are ushort.
            limitsConfiguration.swelloccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.swellrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.sagoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.sagrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;

            limitsConfiguration.avghighvoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.avghighvoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.avglowvoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.avglowvoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;

            // Current reversal precedes no voltage here too, unlike the declaration order.
            limitsConfiguration.currentrevoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.currentrevrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.novoltoccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.novoltrestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;

            limitsConfiguration.ovrCurrOccurrence = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            limitsConfiguration.ovrCurrRestoration = BufferUtils.ReadUInt16_LE(buff, lstartIndex);
            lstartIndex += 2;
            // Returns 36, so the caller can continue at startindex plus 36.
            return (lstartIndex - startindex);
        }
    }
}
