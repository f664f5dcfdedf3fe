/*
 * Decodes a meter's event configuration from seven consecutive bit masks into 32 EventDefinition
 * entries, one per bit position. Unpack reads each mask as a one-byte length followed by that many
 * bytes. For every index 0–31 it then takes the same bit from each mask into that entry's seven
 * flags, and gives eleven of the indices a fixed event code. ConfiguredEvent is a separate set of
 * flags with no parsing of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;
namespace LibertyMeters.ConfigurationData
{
    public class ConfiguredEventBitMask
    {
        
        public LibertyMeters.Common.ConstantDeclaration.EventCodes EventCode { get; set; }
        public EventDefinition[] EventDefinition { get; set; }
        /// <summary>
        /// Returns the bytes consumed, counting each length byte and every mask byte, so the caller
        /// can step past this block. EventCode on the returned object stays at its default.
        /// </summary>
        public static int Unpack(byte[] buff, int startindex, out ConfiguredEventBitMask eventConfig)
        {
            int offset = startindex;
            eventConfig = null;
            int rem = 0, d = 0;
            // The ref argument is bound before the length byte is read and startindex incremented,
            // so ReadArray starts just past that byte. The masks must arrive in this order: ENDIS,
            // Display, Fraud, Deficiency, LED, Alarm, Switch.
            byte[] ENDIS = buff.ReadArray(ref startindex, buff[startindex++]);
            byte[] Display = buff.ReadArray(ref startindex, buff[startindex++]);
            byte[] Fraud = buff.ReadArray(ref startindex, buff[startindex++]);
            byte[] Deficiency = buff.ReadArray(ref startindex, buff[startindex++]);
            byte[] LED = buff.ReadArray(ref startindex, buff[startindex++]);
            byte[] Alarm = buff.ReadArray(ref startindex, buff[startindex++]);
            byte[] Switch = buff.ReadArray(ref startindex, buff[startindex++]);

            // The entry count is fixed, so the result always holds 32 entries; a 4-byte mask
            // covers every one of them.
            int count = 32;
            List<EventDefinition> config = new List<EventDefinition>();
            for (int i = 0; i < count; i++)
            {
                EventDefinition e = new EventDefinition();
                rem = d = 0;
                // Only these eleven indices get a code; every other entry keeps EventCode 0. For
                // example, index 24 gets code 3 and reads bit 0 of each mask's fourth byte.
                if (i == 5)
                {
                    e.EventCode = 1;
                }
                else if (i == 7)
                {
                    e.EventCode = 2;
                }
                else if (i == 24)
                {
                    e.EventCode = 3;
                }
                else if (i == 6)
                {
                    e.EventCode = 4;
                }
                else if (i == 31)
                {
                    e.EventCode = 5;
                }
                else if (i == 16)
                {
                    e.EventCode = 12;
                }
                else if (i == 19)
                {
                    e.EventCode = 13;
                }
                else if (i == 15)
                {
                    e.EventCode = 14;
                }
                else if (i == 30)
                {
                    e.EventCode = 17;
                }
                else if (i == 29)
                {
                    e.EventCode = 18;
                }
                else if (i == 13)
                {
                    e.EventCode = 19;
                }
                // Bits are taken low-order first within each byte: index 13 gives d = 1 and rem =
                // 5, so bit 5 of the second byte. When a mask is shorter than d + 1 bytes, the
                // flag stays false instead of throwing.
                d = Math.DivRem(i, 8, out rem);
                if (d < ENDIS.Length)
                    e.EnDisEvent = ((ENDIS[d] >> rem) & 1) == 1;
                if (d < Display.Length)
                    e.displayEvent = ((Display[d] >> rem) & 1) == 1;
                if (d < Fraud.Length)
                    e.fraudEvent = ((Fraud[d] >> rem) & 1) == 1;
                if (d < Deficiency.Length)
                    e.deficiencyEvent = ((Deficiency[d] >> rem) & 1) == 1;
                if (d < LED.Length)
                    e.ledEvent = ((LED[d] >> rem) & 1) == 1;
                if (d < Alarm.Length)
                    e.alarmEvent = ((Alarm[d] >> rem) & 1) == 1;
                if (d < Switch.Length)
                    e.switchEvent = ((Switch[d] >> rem) & 1) == 1;
                config.Add(e);
            }

            // The out parameter stays null until all seven masks have been read.
            eventConfig = new ConfiguredEventBitMask();
            eventConfig.EventDefinition = config.ToArray();
            return startindex - offset;
        }

    }
    public class EventDefinition
    {

        private int eventCode;
        public int EventCode
        {
            set { eventCode = value; }
            get { return eventCode; }
        }
        public bool EnDisEvent { get; set; }
        public bool displayEvent { get; set; }
        public bool fraudEvent { get; set; }
        public bool deficiencyEvent { get; set; }
        public bool ledEvent { get; set; }
        public bool alarmEvent { get; set; }
        public bool switchEvent { get; set; }

    }
    public class ConfiguredEvent
    {
        public bool blnCurrentRelated { get; set; }
        public bool blnPowerRelated { get; set; }
        public bool blnTransactionRelated { get; set; }
        public bool blnOthers { get; set; }
        public bool blnNonRollOver { get; set; }
        public bool blnControlEvent { get; set; }
        public bool blnManuSpSnapshot { get; set; }
        public bool blnManuSpDiagnostic { get; set; }
        public bool blnManuSpToken { get; set; }
    }

}
