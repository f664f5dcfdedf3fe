/*
 * Packs six lists of typed token entries one after another into a caller-supplied byte buffer and
 * reports how many bytes each list took. Every list is written the same way: first a big-endian
 * 16-bit length, then for each non-null entry a type byte, a size byte and the raw value bytes. A
 * single write cursor runs through all six lists, so they end up back to back in the buffer. A
 * separate per-list counter restarts for each list, and that counter produces the returned sizes.
 */
using Spark.Extensions;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// Holds the six token lists in the fixed order Pack writes them. Every list must be a non-null
    /// array, because Pack reads .Length on each one; entries inside an array may be null.
    /// </summary>
    public class PrepaymentInfo
    {
        /// <summary>
        /// Gets or sets set1config.
        /// </summary>
        public TokenType[] set1config { get; set; }


        /// <summary>
        /// Gets or sets set2config.
        /// </summary>
        public TokenType[] set2config { get; set; }


        /// <summary>
        /// Gets or sets set3config.
        /// </summary>
        public TokenType[] set3config { get; set; }


        /// <summary>
        /// Gets or sets set4config.
        /// </summary>
        public TokenType[] set4config { get; set; }


        /// <summary>
        /// Gets or sets set5config.
        /// </summary>
        public TokenType[] set5config { get; set; }


        /// <summary>
        /// Gets or sets set6config.
        /// </summary>
        public TokenType[] set6config { get; set; }

        /// <summary>
        /// Returns six values, one per list, each equal to startindex plus the bytes that list
        /// occupied. buff must be large enough for all six lists starting at startindex, or the
        /// byte writes go past the end of the array.
        /// </summary>
        public static int[] Pack(byte[] buff, int startindex, PrepaymentInfo config)
        {
            int[] setsizes = new int[6];

            // index is the real write cursor and keeps moving from list to list; position only
            // measures the current list and starts again at startindex for each one.
            int index, position;
            index = position = startindex;

            int totalLength = 0;
            // The prefix counts 2 bytes (type and size) plus the value length for each non-null
            // entry, but not its own 2 bytes. The (ushort) cast later wraps any total above 65535.
            for (int i = 0; i < config.set1config.Length; i++)
            {
                // Null entries are skipped both here and in the write loop, so they add nothing to
                // the prefix and nothing to the output.
                if (config.set1config[i] != null)
                {
                    totalLength += config.set1config[i].tokenvalue.Length;
                    totalLength += 2;
                }
            }

            // do the actual write.
            BufferUtils.WriteUInt16_BE(buff, ref index, (ushort)totalLength);
            // The prefix itself takes 2 bytes, so they are added to this list's measured size.
            position += 2;

            for (int i = 0; i < config.set1config.Length; i++)
            {
                if (config.set1config[i] != null)
                {
                    // Each entry begins with its type byte and then its size byte; both are read
                    // straight from the entry with no check.
                    buff[index++] = config.set1config[i].tokentype;
                    position++;
                    buff[index++] = config.set1config[i].tokensize;
                    position++;

                    // WriteArray gets index by value, which is why index is moved forward by hand
                    // afterwards. The prefix was built from tokenvalue.Length, but the cursor
                    // moves by tokensize, so the prefix matches the bytes written only when the
                    // two are equal.
                    BufferUtils.WriteArray(buff, index, config.set1config[i].tokenvalue);
                    position += config.set1config[i].tokensize;
                    index += config.set1config[i].tokensize;
                }
            }

            // Example: startindex 10 and one entry with a 3-byte value gives a prefix of 5 and 7
            // bytes written (2 + 1 + 1 + 3), so the value stored here is 17.
            setsizes[0] = position;
            // Only the size counter goes back to startindex; index stays put, so the second list
            // is written directly after the first.
            position = startindex;

            totalLength = 0;
            for (int i = 0; i < config.set2config.Length; i++)
            {
                if (config.set2config[i] != null)
                {
                    totalLength += config.set2config[i].tokenvalue.Length;
                    totalLength += 2;
                }
            }

            // do the actual write.
            BufferUtils.WriteUInt16_BE(buff, ref index, (ushort)totalLength);
            // A list whose entries are all null, or that is empty, still writes its 2-byte zero
            // prefix and gets size startindex + 2.
            position += 2;

            for (int i = 0; i < config.set2config.Length; i++)
            {
                if (config.set2config[i] != null)
                {
                    buff[index++] = config.set2config[i].tokentype;
                    position++;
                    buff[index++] = config.set2config[i].tokensize;
                    position++;

                    BufferUtils.WriteArray(buff, index, config.set2config[i].tokenvalue);
                    position += config.set2config[i].tokensize;
                    index += config.set2config[i].tokensize;
                }
            }

            setsizes[1] = position;
            position = startindex;

            totalLength = 0;
            for (int i = 0; i < config.set3config.Length; i++)
            {
                if (config.set3config[i] != null)
                {
                    totalLength += config.set3config[i].tokenvalue.Length;
                    totalLength += 2;
                }
            }

            // do the actual write.
            BufferUtils.WriteUInt16_BE(buff, ref index, (ushort)totalLength);
            position += 2;

            for (int i = 0; i < config.set3config.Length; i++)
            {
                if (config.set3config[i] != null)
                {
                    buff[index++] = config.set3config[i].tokentype;
                    position++;
                    buff[index++] = config.set3config[i].tokensize;
                    position++;

                    BufferUtils.WriteArray(buff, index, config.set3config[i].tokenvalue);
                    position += config.set3config[i].tokensize;
                    index += config.set3config[i].tokensize;
                }
            }

            setsizes[2] = position;
            position = startindex;

            totalLength = 0;
            for (int i = 0; i < config.set4config.Length; i++)
            {
                if (config.set4config[i] != null)
                {
                    totalLength += config.set4config[i].tokenvalue.Length;
                    totalLength += 2;
                }
            }

            // do the actual write.
            BufferUtils.WriteUInt16_BE(buff, ref index, (ushort)totalLength);
            position += 2;

            for (int i = 0; i < config.set4config.Length; i++)
            {
                if (config.set4config[i] != null)
                {
                    buff[index++] = config.set4config[i].tokentype;
                    position++;
                    buff[index++] = config.set4config[i].tokensize;
                    position++;

                    BufferUtils.WriteArray(buff, index, config.set4config[i].tokenvalue);
                    position += config.set4config[i].tokensize;
                    index += config.set4config[i].tokensize;
                }
            }

            setsizes[3] = position;
            position = startindex;

            totalLength = 0;
            for (int i = 0; i < config.set5config.Length; i++)
            {
                if (config.set5config[i] != null)
                {
                    totalLength += config.set5config[i].tokenvalue.Length;
                    totalLength += 2;
                }
            }

            // do the actual write.
            BufferUtils.WriteUInt16_BE(buff, ref index, (ushort)totalLength);
            position += 2;

            for (int i = 0; i < config.set5config.Length; i++)
            {
                if (config.set5config[i] != null)
                {
                    buff[index++] = config.set5config[i].tokentype;
                    position++;
                    buff[index++] = config.set5config[i].tokensize;
                    position++;

                    BufferUtils.WriteArray(buff, index, config.set5config[i].tokenvalue);
                    position += config.set5config[i].tokensize;
                    index += config.set5config[i].tokensize;
                }
            }

            setsizes[4] = position;
            position = startindex;

            totalLength = 0;
            for (int i = 0; i < config.set6config.Length; i++)
            {
                if (config.set6config[i] != null)
                {
                    totalLength += config.set6config[i].tokenvalue.Length;
                    totalLength += 2;
                }
            }

            // do the actual write.
            BufferUtils.WriteUInt16_BE(buff, ref index, (ushort)totalLength);
            position += 2;

            for (int i = 0; i < config.set6config.Length; i++)
            {
                if (config.set6config[i] != null)
                {
                    buff[index++] = config.set6config[i].tokentype;
                    position++;
                    buff[index++] = config.set6config[i].tokensize;
                    position++;

                    BufferUtils.WriteArray(buff, index, config.set6config[i].tokenvalue);
                    position += config.set6config[i].tokensize;
                    index += config.set6config[i].tokensize;
                }
            }

            // The last list is measured in the same way, so every returned value has startindex
            // added rather than being an absolute end offset.
            setsizes[5] = position;

            return setsizes;
        }
    }

    /// <summary>
    /// A single entry in a list. tokentype and tokensize are each written as one byte, and
    /// tokenvalue is copied as is after them.
    /// </summary>
    public class TokenType
    {
        /// <summary>
        /// Gets or sets tokentype.
        /// </summary>
        public byte tokentype { get; set; }


        /// <summary>
        /// Gets or sets tokensize.
        /// </summary>
        public byte tokensize { get; set; }


        /// <summary>
        /// Gets or sets tokenvalue.
        /// </summary>
        public byte[] tokenvalue { get; set; }
    }
}
