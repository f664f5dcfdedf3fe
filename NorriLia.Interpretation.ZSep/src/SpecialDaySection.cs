/*
 * Serializes time-of-use special days. TouSpecialDaySection holds an optional
 * SpecialDaysInformation subsection. That subsection is written as a one-byte count, then for each
 * day a date written by ZsepUtils.WriteZigbeeDate and one DayId byte.
 */
namespace NorriLia.Interpretation.ZSep {

    public class SpecialDaysInformation : AConfigSubSection {
        public SpecialDay[] SpecialDays {
            get;
            set;
        }

        protected override void PackData(byte[] buffer, ref int offset) {
            int iSpecialDayIndex = 0;

            // A null array becomes a count of zero and reads back as an empty array.
            if (SpecialDays == null) {
                buffer[offset++] = 0;
                return;
            }

            // Every array element must be non-null, since its Date and DayId are read without a
            // check.
            buffer[offset++] = (byte)SpecialDays.Length;
            for (iSpecialDayIndex = 0; iSpecialDayIndex < SpecialDays.Length; iSpecialDayIndex++) {
                ZsepUtils.WriteZigbeeDate(buffer, ref offset, SpecialDays[iSpecialDayIndex].Date);
                buffer[offset++] = SpecialDays[iSpecialDayIndex].DayId;
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            int iSpecialDayIndex = 0;

            // Each SpecialDay is created here before its date and DayId are filled in, in the same
            // order they were written.
            SpecialDays = new SpecialDay[buffer[offset++]];
            for (iSpecialDayIndex = 0; iSpecialDayIndex < SpecialDays.Length; iSpecialDayIndex++) {
                SpecialDays[iSpecialDayIndex] = new SpecialDay();
                SpecialDays[iSpecialDayIndex].Date = ZsepUtils.ReadZigbeeDate(buffer, ref offset);
                SpecialDays[iSpecialDayIndex].DayId = buffer[offset++];
            }
        }
    }

    public class TouSpecialDaySection : AConfigSection {
        internal TouSpecialDaySection() : base(ZbMeterconfigSectionType.TouSpecialDaySection) { }

        public TouSpecialDaySection(System.DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.TouSpecialDaySection, activationTime, issuerId) { }

        public SpecialDaysInformation SpecialDays {
            get;
            set;
        }

        protected override void PackData(byte[] buffer, ref int offset) {
            // With SpecialDays null the section body is empty; an empty body makes UnpackData skip
            // its loop and leave SpecialDays null.
            if (this.SpecialDays != null) {
                this.SpecialDays.PackSubSection(buffer, ref offset, (byte)ZbTouSpecialDaySubsectionType.SpecialDays);
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            int remaining = offset + length;
            byte subId = 0xFF;

            while (offset < remaining) {
                // The ID byte is read here, and any ID other than SpecialDays throws
                // InterpretationException.
                switch ((subId = buffer[offset++])) {
                    case (byte)ZbTouSpecialDaySubsectionType.SpecialDays:
                        this.SpecialDays = new SpecialDaysInformation();
                        this.SpecialDays.UnpackSubSection(buffer, ref offset);
                        break;

                    default:
                        throw new InterpretationException(string.Format("Subsection ID {0} not supported", subId));
                }
            }
        }
    }
}
