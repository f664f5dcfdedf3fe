/*
 * Reads and writes a billing section in a byte buffer. BillingSection writes its one BillingPeriod
 * subsection under an ID byte, and when reading it dispatches on each ID byte up to the section's
 * end offset. BillingPeriod holds a start time followed by three bytes. Those bytes carry either a
 * 16-bit duration and a 2-bit mode, or a 0xFF marker when billing is disabled.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep {
    public class BillingPeriod : AConfigSubSection {
        public bool DisableBilling {
            get;
            set;
        }

        public DurationInfo Duration {
            get;
            set;
        }

        protected override void PackData(byte[] buffer, ref int offset) {
            // Start time (4 bytes)
            ZsepUtils.WriteUtcTime(buffer, ref offset, this.Duration.StartTime);

            byte temp;
            // The three 0xFF bytes stand in for duration and mode. A normal write cannot produce
            // them, because the mode byte's low six bits are always zero: Duration 0xFFFF with
            // Mode 3 gives FF FF C0.
            if (this.DisableBilling) {
                buffer[offset++] = 0xFF;
                buffer[offset++] = 0xFF;
                buffer[offset++] = 0xFF;
            } else {
                buffer.WriteUInt16(ref offset, Duration.Duration);
                // Shifting within a byte keeps only the low two bits of Mode, which land in the
                // top two bits of the third byte.
                temp = (byte)Duration.Mode;
                temp <<= 6;
                buffer[offset++] = temp;
            }
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            this.Duration = new DurationInfo();
            this.Duration.StartTime = ZsepUtils.ReadUtcTime(buffer, ref offset);

            uint durationAndMode = buffer.ReadUInt24(ref offset);
            if (durationAndMode == 0xFFFFFF) {
                this.DisableBilling = true;
                return;
            }

            this.DisableBilling = false;
            // The cast to UInt16 keeps the low 16 bits as the duration, and the shift by 22 takes
            // the mode from the top two bits of the 24-bit value.
            this.Duration.Duration = (UInt16)(durationAndMode & 0xFFFFFF);
            this.Duration.Mode = (ZbDurationMode)(byte)(durationAndMode >> 22);
        }
    }

    public class BillingSection : AConfigSection {
        internal BillingSection() : base(ZbMeterconfigSectionType.BillingSection) { }

        public BillingSection(DateTime activationTime, uint issuerId)
            : base(ZbMeterconfigSectionType.BillingSection, activationTime, issuerId) { }

        public BillingPeriod BillingPeriod {
            get;
            set;
        }

        protected override void PackData(byte[] buffer, ref int offset) {
            if (this.BillingPeriod == null) {
                throw new InterpretationException("Billing Period can not be null");
            }

            this.BillingPeriod.PackSubSection(buffer, ref offset, (byte)ZbBillingSubsectionType.BillingPeriod);
        }

        protected override void UnpackData(byte[] buffer, ref int offset, int length) {
            int remaining = offset + length;
            byte subId = 0xFF;

            while (offset < remaining) {
                // The ID byte is consumed here, so UnpackSubSection starts just past it. An
                // unknown ID throws, and a repeated ID replaces the earlier BillingPeriod.
                switch ((subId = buffer[offset++])) {
                    case (byte)ZbBillingSubsectionType.BillingPeriod:
                        this.BillingPeriod = new BillingPeriod();
                        this.BillingPeriod.UnpackSubSection(buffer, ref offset);
                        break;

                    default:
                        throw new InterpretationException(string.Format("Subsection ID {0} not supported", subId));
                }
            }
        }
    }
}
