/*
 * Decodes the supply-state section: a state byte, the UTC time of the last state change, then a
 * reason byte. It returns the bytes consumed for the caller's section loop.
 */
using System;

namespace NorriLia.Interpretation.ZSep
{

    public class SupplyStateInformationSectionType
    {
        public ZbSupplyState SupplyState { get; set; }

        public DateTime LastSupplyStateChangeTime { get; set; }

        public ZbSupplyStateReasonCode SupplyStateChangeReasonCode { get; set; }

        public static int UnpackSupplyStateInformation(byte[] buffer, int offset, out SupplyStateInformationSectionType dataset)
        {
            if (!ZsepUtils.IsValidArray(buffer, offset))
            {
                throw new ArgumentException(string.Format("Null or Invalid input Argument : {0}", "buffer"));
            }
            int originalOffset = offset;
            dataset = new SupplyStateInformationSectionType();

            dataset.SupplyState = (ZbSupplyState)buffer[offset++];
            // The time reader advances offset by itself, so the reason byte is read wherever it
            // leaves off.
            dataset.LastSupplyStateChangeTime = ZsepUtils.ReadUtcTime((buffer), ref offset);
            dataset.SupplyStateChangeReasonCode = (ZbSupplyStateReasonCode)buffer[offset++];

            return offset - originalOffset;
        }
    }
} 
