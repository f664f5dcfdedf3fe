/*
 * Converts passive event settings to and from five bit maps: HAN notification, WAN notification,
 * logging, supply disconnect and warning. Pack sets one bit per event and flag, using the event
 * code as the bit index. It writes each map as a length byte followed by the map bytes, in that
 * fixed order. Unpack reads the five maps back in the same order and rebuilds one EvtDefinition
 * for every name of ZbEventCode. Both return how far they moved the offset, so callers can chain
 * further blocks after this one.
 */
using System;
using System.Linq;
using Spark.Extensions;
using System.Collections.Generic;

using NorriLia.Interpretation.ZSep;

namespace NorriLiaMeters.Common.ConfigurationData
{
    /// <summary>
    /// <para>Passive event configuration</para>
    /// <para>Refer - GBC Non SEPL Meter Passive Events Indicator for Bit Mapping</para>
    /// </summary>
    public class EvtConfiguration
    {
        /// <summary>
        /// Event Configurations
        /// </summary>
        public EvtDefinition[] Events { get; set; }
        /// <summary>
        /// Pack into byte buffer
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="eventConfig">event profile configuration</param>
        /// <returns>packed bytes</returns>
        public static int Pack(byte[] buffer, int offset, EvtConfiguration eventConfig)
        {
            // ArgumentException is raised when ZsepUtils.IsValidArray rejects the buffer and
            // offset, before anything is written.
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }

            int lstartIndex = offset;

            // A null configuration or a null Events array is rejected before the first write, so
            // these checks leave the buffer untouched.
            if (eventConfig == null)
            {
                throw new ArgumentNullException("aConfiguration");
            }
            else
            {
                if (eventConfig.Events == null)
                {
                    throw new ArgumentException(string.Format("Invalid input Argument : {0}", "aConfiguration"));
                }
            }

            // sort the event definition based on event code. 
            EvtDefinition[] processEvents = eventConfig.Events.OrderBy<EvtDefinition, byte>(o => (byte)o.EventCode).ToArray<EvtDefinition>();

            // Each map holds 512 bits in 64 bytes, so event codes 0 to 511 fit. A code of 512 or
            // more gives an index past the array and throws IndexOutOfRangeException.
            byte[] sEventNotifyHan = new byte[(512 / 8)];
            byte[] sEventNotifyWan = new byte[(512 / 8)];
            byte[] sEventLog = new byte[(512 / 8)];
            byte[] sEventDisconnectSupply = new byte[(512 / 8)];
            byte[] sEventWarning = new byte[512 / 8];

            int lQuotient = 0;
            int lReminder = 0;

            // Bits are combined with OR, so the maps come out the same in any event order. A
            // repeated event code only sets the same bits again, and a false flag never clears a
            // bit another entry set.
            for (int i = 0; i < processEvents.Length; i++)
            {
                // Code 19 gives quotient 2 and remainder 3, so byte 2 gets mask 0x08; code 8 gives
                // byte 1, mask 0x01.
                lQuotient = Math.DivRem((int)processEvents[i].EventCode, 8, out lReminder);
                if (processEvents[i].NotifyHan)
                {
                    sEventNotifyHan[lQuotient] |= (byte)(1 << lReminder);
                }
                if (processEvents[i].NotifyWan)
                {
                    sEventNotifyWan[lQuotient] |= (byte)(1 << lReminder);
                }
                if (processEvents[i].LogEvent)
                {
                    sEventLog[lQuotient] |= (byte)(1 << lReminder);
                }
                if (processEvents[i].DisconnectSupply)
                {
                    sEventDisconnectSupply[lQuotient] |= (byte)(1 << lReminder);
                }
                if (processEvents[i].Warning)
                {
                    sEventWarning[lQuotient] |= (byte)(1 << lReminder);
                }
            }

            //1. Event control actions - Notify HAN
            buffer[offset++] = (byte)sEventNotifyHan.Length;
			// Each block is the one-byte length 64 followed by the map itself. Unpack relies on
			// this length byte to know how many bytes to read, and on the HAN, WAN, log,
			// disconnect, warning order.
			BufferUtils.WriteArray(buffer, ref offset, sEventNotifyHan);           

            //2. Event control actions - Notify WAN
            buffer[offset++] = (byte)sEventNotifyWan.Length;
			BufferUtils.WriteArray(buffer, ref offset, sEventNotifyWan);            

            //3. Event control actions - Notify Log
            buffer[offset++] = (byte)sEventLog.Length;
			BufferUtils.WriteArray(buffer, ref offset, sEventLog);            

            //4. Event control actions - Disconnect Supply
            buffer[offset++] = (byte)sEventDisconnectSupply.Length;
			BufferUtils.WriteArray(buffer, ref offset, sEventDisconnectSupply);

            //5. Warning Event
            buffer[offset++] = (byte)sEventWarning.Length;
            BufferUtils.WriteArray(buffer, ref offset, sEventWarning);

            return (offset - lstartIndex);
        }

        /// <summary>
        /// UnPack from byte buffer
        /// </summary>
        /// <param name="buffer">byte buffer</param>
        /// <param name="offset">starting offset</param>
        /// <param name="eventConfig">event profile configuration</param>
        /// <returns>packed bytes</returns>
        public static int Unpack(byte[] buffer, int offset, out EvtConfiguration eventConfig)
        {
            // Same buffer check as Pack; the offset taken here must be the start of the HAN block.
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int lstartIndex = offset;

            // The out value is set to null first, so the caller's variable holds null if a read
            // below throws before the result is built.
            eventConfig = null;

            int lReminder = 0;
            int lQuotient = 0;

            // Event control actions - Notify HAN
			byte[] sEventNotifyHan = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);
            // Event control actions - Notify WAN
			byte[] sEventNotifyWan = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);
            // Event control actions - Notify Log
			byte[] sEventLog = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);
			// Event control actions - Disconnect Supply
			byte[] sEventDisconnectSupply = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);
			//Warning Event
			byte[] sEventWarning = BufferUtils.ReadArray(buffer, ref offset, (int)buffer[offset++]);            

            // In each read above, buffer[offset++] consumes the length byte before ReadArray runs.
            // Because offset is passed by ref, ReadArray starts just after that byte.
            int lZBEventCodeLength = Enum.GetNames(typeof(ZbEventCode)).Length;
            List<EvtDefinition> processEvents = new List<EvtDefinition>();

            // Exactly one definition is built per ZbEventCode name, with EventCode set to the loop
            // index, whatever bits the buffer holds. Bits at indices past the name count are
            // ignored.
            for (int i = 0; i < lZBEventCodeLength; i++)
            {
                EvtDefinition newEvents = new EvtDefinition();

                lReminder = 0;
                lQuotient = 0;

                newEvents.EventCode = (ZbEventCode)i;
                lQuotient = Math.DivRem(i, 8, out lReminder);
                // A map shorter than the index needs leaves the flag false instead of throwing.
                // With a 2-byte map, index 20 gives quotient 2, which is skipped.
                if (lQuotient < sEventNotifyHan.Length)
                {
                    newEvents.NotifyHan = (((sEventNotifyHan[lQuotient] >> lReminder) & (byte)1) == 1);
                }
                if (lQuotient < sEventNotifyWan.Length)
                {
                    newEvents.NotifyWan = (((sEventNotifyWan[lQuotient] >> lReminder) & (byte)1) == 1);
                }
                if (lQuotient < sEventLog.Length)
                {
                    newEvents.LogEvent = (((sEventLog[lQuotient] >> lReminder) & (byte)1) == 1);
                }
                if (lQuotient < sEventDisconnectSupply.Length)
                {
                    newEvents.DisconnectSupply = (((sEventDisconnectSupply[lQuotient] >> lReminder) & (byte)1) == 1);
                }
                if (lQuotient < sEventWarning.Length)
                {
                    newEvents.Warning = (((sEventWarning[lQuotient] >> lReminder) & (byte)1) == 1);
                }
                processEvents.Add(newEvents);
            }
           
            // The count returned covers the five length bytes and maps consumed, so the caller can
            // continue at offset plus this value.
            eventConfig = new EvtConfiguration();
            eventConfig.Events = processEvents.ToArray();
            return (offset - lstartIndex);
        }
    }
}
