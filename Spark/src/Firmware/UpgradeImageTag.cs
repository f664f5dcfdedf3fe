using System;
using System.Collections.Generic;

namespace Spark.Firmware
{
    /// <summary>
    /// Models the 'upgrade image' OTA Image Tag
    /// </summary>
    public class UpgradeImageTag
    {
        // Keep all these in one file because they are all closely related.

        /// <summary>
        /// Image partition type.
        /// </summary>
        public const ushort PART_IMG_1 = 0;

        /// <summary>
        /// Image partition type.
        /// </summary>
        public const ushort PART_IMG_2 = 1;

        /// <summary>
        /// Image partition type.
        /// </summary>
        public const ushort PART_IMG_3 = 2;

        /// <summary>
        /// Data partition type.
        /// </summary>
        public const ushort PART_DATA_1 = 3;   // data partition type

        /// <summary>
        /// Data partition type.
        /// </summary>
        public const ushort PART_DATA_2 = 4;   // data partition type

        /// <summary>
        /// Data partition type.
        /// </summary>
        public const ushort PART_DATA_3 = 5;   // data partition type

        /// <summary>
        /// Unlock commmand partition type.
        /// </summary>
        public const ushort PART_UNLOCK = 6;    // unlock partition type

        /// <summary>
        /// Lock command partiton type.
        /// </summary>
        public const ushort PART_LOCK = 7;      // lock partition type

        /// <summary>
        /// Rollback command.
        /// </summary>
        public const ushort PART_ROLLBACK = 8;

        /// <summary>
        /// Number of AddPartition calls since the last Clear. Data holds two segments per
        /// partition, so this is half of Data.Count.
        /// </summary>
        private int PartitionCount;
        /// <summary>
        /// Segments reference the caller's arrays without copying, so changes to those arrays
        /// before serialization show up in the output.
        /// </summary>
        private List<ArraySegment<byte>> Data;

        /// <summary>
        /// Constructs a new UpgradeImageTag.
        /// </summary>
        public UpgradeImageTag()
        {
            Data = new List<ArraySegment<byte>>();
            Clear();
        }

        /// <summary>
        /// Clears the partition list.
        /// </summary>
        public void Clear()
        {
            PartitionCount = 0;
            Data.Clear();
        }

        /// <summary>
        /// Adds a new partition.
        /// </summary>
        /// <param name="partitionType"></param>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public void AddPartition(ushort partitionType, byte[] data, int index, int count)
        {
            // Each partition starts with a 6-byte header: a 4-byte little-endian length, then a
            // 2-byte type. For example, 100 data bytes of PART_DATA_1 give 64 00 00 00 03 00.
            byte[] partitionHeader = new byte[6];
            Extensions.BufferUtils.WriteInt32_LE(partitionHeader, 0, count);
            Extensions.BufferUtils.WriteUInt16_LE(partitionHeader, 4, partitionType);

            Data.Add(new ArraySegment<byte>(partitionHeader, 0, partitionHeader.Length));
            // No range check is made here. A bad index or count only fails when the segment is
            // created or copied.
            Data.Add(new ArraySegment<byte>(data, index, count));

            // SerializeTo writes this as one byte, so more than 255 partitions would wrap the
            // count.
            PartitionCount++;
        }

        /// <summary>
        /// Must match what SerializeTo writes. For example, one 100-byte partition gives 6 + 1 + 6
        /// + 100 = 113.
        /// </summary>
        internal int GetTotalLength()
        {
            // 6 bytes for tag header, 1 byte for partition count, then add the total
            // length of each partition
            int valueLength = 1;
            foreach (ArraySegment<byte> data in Data)
            {
                valueLength += data.Count;
            }

            // The 6 bytes are the tag id and length field. They are not included in the value
            // length written in SerializeTo.
            return 6 + valueLength;
        }

        internal void SerializeTo(byte[] output, ref int offset)
        {
            Extensions.BufferUtils.WriteUInt16_LE(output, ref offset, 0x0000);    // upgrade image tag id
            int lengthOffset = offset;
            // Reserve the 4-byte length field and fill it in after the value has been written and
            // its size is known.
            offset += 4;

            int valueLength = 1;
            Extensions.BufferUtils.WriteUInt8(output, ref offset, (byte)PartitionCount);
            foreach (ArraySegment<byte> part in Data)
            {
                Buffer.BlockCopy(part.Array, part.Offset, output, offset, part.Count);
                offset += part.Count;
                valueLength += part.Count;
            }

            // The length field counts the partition-count byte plus every partition header and
            // body, but not the 6-byte tag header.
            Extensions.BufferUtils.WriteUInt32_LE(output, lengthOffset, (uint)valueLength);
        }
    }
}
