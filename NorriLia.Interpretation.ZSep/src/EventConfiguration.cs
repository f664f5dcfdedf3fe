/*
 * Converts per-event flag settings to and from four bitmaps: HAN notification, WAN notification,
 * logging and supply disconnect. On the wire, each bitmap is a length byte followed by that many
 * bytes, and event code N maps to byte N / 8, bit N % 8. Pack and PackLongEvent differ only in
 * bitmap size, 32 or 64 bytes, and both pass the shared encoding to SetMask. Unpack reads whatever
 * bitmap lengths arrive and rebuilds one definition per ZbEventCode name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    public class EventConfiguration
    {
        public EventDefinition[] Events
        {
            get; set;
        }

        /// <summary>
        /// Sets one bit per flagged event in the four caller-allocated masks, then writes each mask
        /// as a length byte plus its bytes starting at aoffset. It returns the offset just past the
        /// last mask. Bits are ORed in, so entries that share an event code merge and any flag set
        /// by either entry stays set.
        /// </summary>
        private static int SetMask(byte[] hanMask, byte[] wanMask, byte[] logMask, byte[] disconnectMask, byte[] buffer,
                                    int aoffset, EventConfiguration eventConfig)
        {
            EventDefinition[] ordered = eventConfig.Events.OrderBy(o => (ushort)o.EventCode).ToArray<EventDefinition>();
            int offset = aoffset;
            ushort eventCode = 0;
            int octet=0, bit=0;
            for (int i = 0; i < ordered.Length; i++)
            {
                eventCode = (ushort)ordered[i].EventCode;
                // Example: event code 13 gives octet 1 and bit 5, so the flag sets bit 0x20 of
                // mask byte 1; a code at or beyond 8 × mask length indexes past the mask and
                // throws.
                octet = Math.DivRem((int)eventCode, 8, out bit);
                if (ordered[i].NotifyHan == true)
                {
                    hanMask[octet] |= (byte)(1 << bit);
                }
                if (ordered[i].NotifyWan == true)
                {
                    wanMask[octet] |= (byte)(1 << bit);
                }
                if (ordered[i].LogEvent == true)
                {
                    logMask[octet] |= (byte)(1 << bit);
                }
                if (ordered[i].DisconnectSupply == true)
                {
                    disconnectMask[octet] |= (byte)(1 << bit);
                }
            }

            // The length prefix is the full mask size, 32 or 64, not the highest byte in use, so
            // the receiver always gets whole fixed-size bitmaps.
            buffer[offset++] = (byte)hanMask.Length;
            buffer.WriteArray(ref offset, hanMask);
            buffer[offset++] = (byte)wanMask.Length;
            buffer.WriteArray(ref offset, wanMask);
            buffer[offset++] = (byte)logMask.Length;
            buffer.WriteArray(ref offset, logMask);
            buffer[offset++] = (byte)disconnectMask.Length;
            buffer.WriteArray(ref offset, disconnectMask);
            
            return offset;
        }


        /// <summary>
        /// Writes the short form with 32-byte masks, covering event codes 0 to 255, and returns 4 +
        /// 4 × 32 = 132 as the byte count written.
        /// </summary>
        public static int Pack(byte[] buffer, int offset, EventConfiguration eventConfig)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer")); }
            int oldOffset = offset;

            if (eventConfig == null)
            {
                throw new ArgumentNullException("aConfiguration");
            }
            else if (eventConfig.Events == null)
            {
                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "aConfiguration"));
            }

            byte[] hanMask = new byte[32];
            byte[] wanMask = new byte[32];
            byte[] logMask = new byte[32];
            byte[] discMask = new byte[32];

            int err = SetMask(hanMask, wanMask, logMask, discMask, buffer, offset, eventConfig);
           
            return err - oldOffset;
        }


        /// <summary>
        /// Same as Pack but with 64-byte masks, covering event codes 0 to 511, and returns 4 + 4 ×
        /// 64 = 260 bytes written.
        /// </summary>
        public static int PackLongEvent(byte[] buffer, int offset, EventConfiguration eventConfig)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer")); }
            int oldOffset = offset;

            if (eventConfig == null)
            {
                throw new ArgumentNullException("aConfiguration");
            }
            else if (eventConfig.Events == null)
            {
                throw new ArgumentException(string.Format("Invalid input Argument : {0}", "aConfiguration"));
            }

            byte[] hanMask = new byte[64];
            byte[] wanMask = new byte[64];
            byte[] logMask = new byte[64];
            byte[] discMask = new byte[64];

            int err = SetMask(hanMask, wanMask, logMask, discMask, buffer, offset, eventConfig);

            return err - oldOffset;
        }


        /// <summary>
        /// Reads four length-prefixed masks and expands them into one EventDefinition per
        /// ZbEventCode name, using the loop index as the code; returns the bytes consumed.
        /// </summary>
        public static int Unpack(byte[] buffer, int offset, out EventConfiguration eventConfig)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset)) { throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer")); }
            int oldOffset = offset;
            eventConfig = null;
            int bit = 0;
            int octet = 0;

            // Arguments are evaluated left to right and offset is passed by reference, so the
            // length byte is read and offset has moved past it before ReadArray runs and reads
            // that many bytes.
            byte[] hanMask = buffer.ReadArray(ref offset, buffer[offset++]);
            byte[] wanMask = buffer.ReadArray(ref offset, buffer[offset++]);
            byte[] logMask = buffer.ReadArray(ref offset, buffer[offset++]);
            byte[] discMask = buffer.ReadArray(ref offset, buffer[offset++]);

            int VALID_EVENT_COUNT = Enum.GetNames(typeof(ZbEventCode)).Length;
            List<EventDefinition> list = new List<EventDefinition>();
            for (int i = 0; i < VALID_EVENT_COUNT; ++i)
            {
                EventDefinition configuration = new EventDefinition();
                octet = 0;
                bit = 0;
                configuration.EventCode = (ZbEventCode)(ushort)i;
                octet = Math.DivRem(i, 8, out bit);
                // A mask shorter than the event range leaves that flag false instead of throwing,
                // so both 32- and 64-byte encodings decode; e.g. i = 300 gives octet 37, beyond a
                // 32-byte mask.
                if (octet < hanMask.Length)
                {
                    configuration.NotifyHan = ((hanMask[octet] >> bit) & 0x01) == 1;
                }
                if (octet < wanMask.Length)
                {
                    configuration.NotifyWan = ((wanMask[octet] >> bit) & 0x01) == 1;
                }
                if (octet < logMask.Length)
                {
                    configuration.LogEvent = ((logMask[octet] >> bit) & 0x01) == 1;
                }
                if (octet < discMask.Length)
                {
                    configuration.DisconnectSupply = ((discMask[octet] >> bit) & 0x01) == 1;
                }

                list.Add(configuration);
            }

            eventConfig = new EventConfiguration();
            eventConfig.Events = list.ToArray();

            return offset - oldOffset;

        }
    }
}
