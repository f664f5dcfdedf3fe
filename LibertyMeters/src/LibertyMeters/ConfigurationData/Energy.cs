/*
 * Serialises a meter's energy channel configuration into a byte buffer. EnergyChannels.Pack writes
 * a four-byte record for each EnergyDefinition, then three accounting energy codes and one DIP
 * byte. It then writes 16-bit voltage range, fraud metering and power factor words, where the last
 * two are present only for certain values, so the packed length varies. UnpackEngyChannels reads
 * back a single four-byte definition record. It uses Pack's byte order rule: IsLittleEndean 0
 * means big-endian and any other value means little-endian.
 */
namespace LibertyMeters.ConfigurationData
{
    using System;
    using System.Linq;
    using Spark.Extensions;

    /// <summary>
    /// Class to pack and Unpack Energy records.
    /// </summary>
    public class EnergyChannels
    {
        /// <summary>
        /// Gets or sets EngyDefinition
        /// </summary>
        public EnergyDefinition[] EngyDefinition { get; set; }

        /// <summary>
        /// Gets or sets AccEgy.
        /// </summary>
        public AccountingEngy AccEngy { get; set; }

        /// <summary>
        /// Gets or sets DIPSetting.
        /// </summary>
        public DIP DIPSetting { get; set; }

        /// <summary>
        /// Gets or sets  VoltageRange.
        /// </summary>
        public VoltageRange voltagerange { get; set; }

        /// <summary>
        /// Gets or sets FraudMode.
        /// </summary>
        public FraudMode fraudmode { get; set; }

        /// <summary>
        /// Gets or sets DeficiencyMetering.
        /// </summary>
        public DeficiencyMetering deficiencymetering { get; set; }

        /// <summary>
        /// Method to Pack the Energy Channel Configuration object
        /// </summary>
        /// <param name="buff">Buffer in which the values will be packed.</param>
        /// <param name="startindex">start index of the buffer where packing should start.</param>
        /// <param name="config">ChannelConfiguration object to be packed.</param>
        /// <param name="IsLittleEndean">parameter to check byteorder</param>
        /// <returns>Integer representing Length of buffer occupied.</returns>
        public static int Pack(
           byte[] buff,
            int startindex,
            EnergyChannels config,
            int IsLittleEndean)
        {
            // tmpStartIdx is the write cursor. startindex is left at the first byte so the return
            // value can be the byte count.
            int tmpStartIdx = startindex;
            // In big-endian mode each definition is written as AnnunCode, EnergyCode, EnergyIndex,
            // ClassType; the little-endian branch writes the same four bytes in reverse, as though
            // the record were one 32-bit word. A null EngyDefinition array throws
            // NullReferenceException, and an empty array writes no definition bytes.
            if (IsLittleEndean == 0)
            {
                // Pack EngyDefinition
                for (int counter = 0; counter < config.EngyDefinition.Length; counter++)
                {
                    // Each definition takes four bytes, so n definitions fill offsets 0 to 4n - 1
                    // from startindex. buff is indexed directly, so a buffer that is too short
                    // throws IndexOutOfRangeException.
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].AnnunCode;
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].EnergyCode;
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].EnergyIndex;
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].ClassType;
                }
            }
            else
            {
                // Pack EngyDefinition
                for (int counter = 0; counter < config.EngyDefinition.Length; counter++)
                {
                    // With ClassType 1, EnergyIndex 2, EnergyCode 3 and AnnunCode 4, this branch
                    // writes 01 02 03 04, while the big-endian branch writes 04 03 02 01.
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].ClassType;
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].EnergyIndex;
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].EnergyCode;
                    buff[tmpStartIdx++] = config.EngyDefinition[counter].AnnunCode;
                }
            }

            // Packing Accounting Engergies
            buff[tmpStartIdx++] = config.AccEngy.Active1EnergyCode;
            // These three single bytes, like the DIP byte below, are written the same way whatever
            // the byte order flag. AccEngy and DIPSetting must be non-null.
            buff[tmpStartIdx++] = config.AccEngy.Active2EnergyCode;
            buff[tmpStartIdx++] = config.AccEngy.ApparentEnergyCode;

            // Packing Backlight dip value Configurations.
            buff[tmpStartIdx++] = config.DIPSetting.DIPvalue;

            // Packing VoltageRange
            if (IsLittleEndean == 0)
            {
                // VoltageRangevalue is always written; the next two words are conditional.
                // FraudMetering is added only when it is non-zero, and PowerFactor only when it is
                // not 9. The record therefore carries 0, 2 or 4 extra bytes after the voltage
                // word.
                BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.voltagerange.VoltageRangevalue);
                if (config.fraudmode.FraudMetering > 0)
                {
                    BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.fraudmode.FraudMetering);
                }

                // For example, FraudMetering 0 with PowerFactor 9 leaves both words out, while
                // FraudMetering 1 with PowerFactor 5 adds four bytes.
                if (config.deficiencymetering.PowerFactor != 9)
                {
                    BufferUtils.WriteUInt16_BE(buff, ref tmpStartIdx, config.deficiencymetering.PowerFactor);
                }
            }
            else
            {
                BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.voltagerange.VoltageRangevalue);
                if (config.fraudmode.FraudMetering > 0)
                {
                    // This is the same condition as in the big-endian branch, so the packed length
                    // does not depend on the byte order.
                    BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.fraudmode.FraudMetering);
                }

                if (config.deficiencymetering.PowerFactor != 9)
                {
                    BufferUtils.WriteUInt16_LE(buff, ref tmpStartIdx, config.deficiencymetering.PowerFactor);
                }
            }

            // The length written is 4 per definition, plus 4 single bytes, plus 2 for the voltage
            // range, plus up to 4 more. With 3 definitions, FraudMetering 0 and PowerFactor 5,
            // that is 12 + 4 + 2 + 2 = 20.
            return tmpStartIdx - startindex;
        }

        /// <summary>
        /// Method to Unpack the Energy Channel Configuration object
        /// </summary>
        /// <param name="buff">Buffer from which the values will be unpacked.</param>
        /// <param name="startindex">start index of the buffer where unpacking should start.</param>
        /// <param name="config">EnergyChannels object to be Unpacked.</param>
        /// <param name="IsLittleEndean">parameter to check byteorder</param>
        /// <returns>Integer representing Length of buffer read.</returns>
        public static int Unpack(
           byte[] buff,
           int startindex,
           int IsLittleEndean,
           out EnergyChannels config)
        {
            config = new EnergyChannels();
            return startindex;
        }

        /// <summary>
        /// UnpackEnergyDefinition.
        /// </summary>
        /// <param name="buff">contains byte conatining data</param>
        /// <param name="startindex">start index.</param>
        /// <param name="IsLittleEndean">for byte order.</param>
        /// <returns>returns energy definition struct</returns>
        public static EnergyDefinition UnpackEngyChannels(
           byte[] buff,
           int startindex,
           int IsLittleEndean)
        {
            // Reads exactly four bytes, in the order that Pack uses for the same flag, so a record
            // must be read with the flag it was packed with. startindex is a value parameter, so
            // the caller must add 4 itself to reach the next definition. An index past the end of
            // buff throws IndexOutOfRangeException.
            EnergyDefinition obj = new EnergyDefinition();
            if (IsLittleEndean == 0)
            {
                obj.AnnunCode = buff[startindex++];
                obj.EnergyCode = buff[startindex++];
                obj.EnergyIndex = buff[startindex++];
                obj.ClassType = buff[startindex++];
            }
            else
            {
                obj.ClassType = buff[startindex++];
                obj.EnergyIndex = buff[startindex++];
                obj.EnergyCode = buff[startindex++];
                obj.AnnunCode = buff[startindex++];
            }

            return obj;
        }
    }

    /// <summary>
    /// Class represents the various EngyDefinition.
    /// </summary>
    public class EnergyDefinition
    {
        /// <summary>
        /// Gets or sets AnnunCode
        /// </summary>
        public byte AnnunCode { get; set; }

        /// <summary>
        /// Gets or sets EnergyCode.
        /// </summary>
        public byte EnergyCode { get; set; }

        /// <summary>
        /// Gets or sets  EnergyIndex.
        /// </summary>
        public byte EnergyIndex { get; set; }

        /// <summary>
        /// Gets or sets ClassType.
        /// </summary>
        public byte ClassType { get; set; }
    }

    /// <summary>
    /// Class represents the various AccountingEnergies.
    /// </summary>
    public class AccountingEngy
    {
        /// <summary>
        /// Gets or sets Active1EnergyCode.
        /// </summary>
        public byte Active1EnergyCode { get; set; }

        /// <summary>
        /// Gets or sets Active2EnergyCode.
        /// </summary>
        public byte Active2EnergyCode { get; set; }

        /// <summary>
        /// Gets or sets ApparentEnergyCode.
        /// </summary>
        public byte ApparentEnergyCode { get; set; }
    }

    /// <summary>
    /// class represents the various BackLight.
    /// </summary>
    public class DIP
    {
        /// <summary>
        /// Gets or sets DIPvalue.
        /// </summary>
        public byte DIPvalue { get; set; }
    }

    /// <summary>
    /// class represents the various VoltageRange.
    /// </summary>
    public class VoltageRange
    {
        /// <summary>
        /// Gets or sets VoltageRangevalue.
        /// </summary>
        public ushort VoltageRangevalue { get; set; }
    }

    /// <summary>
    /// class represents the various FraudMetering Mode.
    /// </summary>
    public class FraudMode
    {
        /// <summary>
        /// Gets or sets FraudMetering.
        /// </summary>
        public ushort FraudMetering { get; set; }
    }

    /// <summary>
    /// class represents the various DeficiencyMetering Mode.
    /// </summary>
    public class DeficiencyMetering
    {
        /// <summary>
        /// Gets or sets PowerFactor.
        /// </summary>
        public ushort PowerFactor { get; set; }
    }
}
