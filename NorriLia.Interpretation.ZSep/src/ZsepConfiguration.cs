/*
 * Base classes for configuration sections and subsections that share a tag-length-value framing.
 * Packing writes a one-byte tag and reserves two length bytes. It then lets the derived class
 * write its data through PackData, and goes back to fill in the length. A section also carries a
 * 4-byte activation time and a 4-byte issuer id ahead of its data, and the stored length counts
 * them. The unpack methods start at the length field, so the caller must already have read the tag
 * byte before handing over the remaining byte count to UnpackData.
 */
using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    #region Base classes
    public abstract class AConfigSection
    {
        public UInt32 IssuerId { get; protected set; }
        public DateTime ActivationTime { get; protected set; }
        internal ZbMeterconfigSectionType SectionType { get; set; }

        protected AConfigSection(ZbMeterconfigSectionType sectionType)
        {
            this.SectionType = sectionType;
            this.IssuerId = 0;
            this.ActivationTime = ZsepUtils.UtcTime;
        }

        /// <summary>
        /// Activation times before the ZSEP epoch are refused, because WriteUtcTime stores them as
        /// unsigned seconds from that epoch.
        /// </summary>
        protected AConfigSection(ZbMeterconfigSectionType sectionType, DateTime activationTime, UInt32 issuerId)
        {
            if (!ZsepUtils.IsValidUtcTime(activationTime))
                throw new ArgumentException("Invalid UTC time value");

            this.ActivationTime = activationTime;
            this.IssuerId = issuerId;
            this.SectionType = sectionType;
        }

        /// <summary>
        /// Example with PackData writing 10 bytes from offset 0: the tag goes at 0, the length at
        /// 1–2, the time and issuer run up to 11, and the data up to 21. The stored length is 18.
        /// Once the length write has moved lenOffsetStart to 3, the return value is 21, which is
        /// the full section size including the tag and length bytes.
        /// </summary>
        public UInt16 PackSection(byte[] buffer, ref int offset)
        {
            buffer[offset++] = (byte) SectionType;
            int lenOffsetStart = offset;

            offset += 2; //To skip length bytes

            ZsepUtils.WriteUtcTime(buffer, ref offset, ActivationTime);
            buffer.WriteUInt32(ref offset, IssuerId);

            this.PackData(buffer, ref offset);

            //Write Len value for this section. 
            buffer.WriteUInt16(ref lenOffsetStart, (UInt16) (offset - lenOffsetStart - 2));

            //Return total bytes consumed by this Configuration section (includes subsections too)
            return (UInt16) (offset - lenOffsetStart + 3);
        }

        public void UnpackSection(byte[] buffer, ref int offset)
        {
            UInt16 actualLength = buffer.ReadUInt16(ref offset);
            this.ActivationTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            this.IssuerId = buffer.ReadUInt32(ref offset);
            // The stored length includes the 4-byte time and 4-byte issuer id just read, so 8 is
            // removed to leave the data size: 18 becomes 10.
            actualLength -= 8;

            this.UnpackData(buffer, ref offset, actualLength);
        }

        public void SetActivationTime(DateTime activationTime, UInt32 issuerId)
        {
            if (!ZsepUtils.IsValidUtcTime(activationTime))
                throw new ArgumentException("Invalid UTC time value");
            
            this.ActivationTime = activationTime;
            this.IssuerId = issuerId;
        }

        protected abstract void PackData(byte[] buffer, ref int offset);

        protected abstract void UnpackData(byte[] buffer, ref int offset, int length);
        
    }

    public abstract class AConfigSubSection
    {
        internal byte SubSectionId { get; set; }

        protected AConfigSubSection()
        {
        }

        /// <summary>
        /// Uses the same framing as a section but without time or issuer, so the stored length
        /// covers only the PackData output. The id is recorded on the object before it is written.
        /// </summary>
        public UInt16 PackSubSection(byte[] buffer, ref int offset, byte subSectionId)
        {
            this.SubSectionId = subSectionId;
            buffer[offset++] = SubSectionId;

            int lenOffsetStart = offset;
            offset += 2; //To skip length bytes

            this.PackData(buffer, ref offset);

            //Write Len value for this subsection. 
            buffer.WriteUInt16(ref lenOffsetStart, (UInt16) (offset - lenOffsetStart - 2));

            //Return total bytes consumed by this SubSection 
            return (UInt16) (offset - lenOffsetStart + 3);
        }

        public void UnpackSubSection(byte[] buffer, ref int offset)
        {
            var actualLength = buffer.ReadUInt16(ref offset);

            this.UnpackData(buffer, ref offset, actualLength);
        }

        protected abstract void PackData(byte[] buffer, ref int offset);
        protected abstract void UnpackData(byte[] buffer, ref int offset, int length);
    }
    #endregion
}
