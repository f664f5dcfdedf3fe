/*
 * Builds, decodes and encodes ASN.1 values as a mutable tree of Asn1 nodes. Read walks the
 * identifier, length and content octets of a BER buffer recursively and leaves each node as a
 * slice of the source array. The typed constructors turn .NET values into content bytes through
 * SetData, and the As* properties turn those bytes back into values. Write encodes in two passes:
 * EncodedLength sums the child sizes to allocate the output exactly, then Write emits identifier,
 * length and content depth-first into it. Nodes share arrays by reference, so changing a decoded
 * buffer or an array given to SetData changes what later reads and writes see.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using Spark.Extensions;

namespace Spark.Security
{
    /// <summary>
    /// Universal tag numbers of ASN.1 (X.680).
    /// </summary>
    public enum UniversalTag
    {
        Boolean = 1,
        Integer = 2,
        BitString = 3,
        OctetString = 4,
        Null = 5,
        Oid = 6,
        Utf8String = 12,
        Sequence = 16,
        Set = 17,
        PrintableString = 19,
        T61String = 20,
        IA5String = 22,
        UtcTime = 23,
        GeneralizedTime = 24,
        UniversalString = 28,
        BmpString = 30
    }

    /// <summary>
    /// The bits of the X.509 KeyUsage extension, numbered as in its BIT STRING.
    /// </summary>
    public enum KeyUsageType
    {
        /// <summary>
        /// Bit 0 is the most significant bit of the first value byte, so DecipherOnly (8) falls in
        /// a second byte.
        /// </summary>
        DigitalSignature = 0,
        NonRepudiation = 1,
        KeyEncipherment = 2,
        DataEncipherment = 3,
        KeyAgreement = 4,
        KeyCertSign = 5,
        CrlSign = 6,
        EncipherOnly = 7,
        DecipherOnly = 8
    }

    /// <summary>
    /// One node of a BER/DER tree. A primitive node's value is the slice Buffer[Offset, Length)
    /// (decoded nodes point into the source buffer, SetData keeps the caller's array); a
    /// constructed node holds its children. Write encodes in DER (definite lengths).
    /// </summary>
    public class Asn1
    {
        /// <summary>
        /// Used only when Type is Constructed; Write and ContentLength ignore it for primitive
        /// nodes and use Buffer instead.
        /// </summary>
        private readonly List<Asn1> children = new List<Asn1>();

        public AsnClass Class { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public AsnType Type { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int Tag { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public byte[] Buffer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public int Offset { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public int Length { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        public int Count { [MethodImpl(MethodImplOptions.NoInlining)] get { return children.Count; } }

        public Asn1 this[int index] { [MethodImpl(MethodImplOptions.NoInlining)] get { return children[index]; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(AsnClass asnClass, AsnType type, int tag)
        {
            Class = asnClass;
            Type = type;
            Tag = tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(AsnClass asnClass, AsnType type, UniversalTag tag)
            : this(asnClass, type, (int)tag)
        {
        }

        /// <summary>
        /// Decodes the node that starts at the beginning of the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(byte[] buffer)
            : this(buffer, 0)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(byte[] buffer, int index)
        {
            Read(buffer, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(int value)
            : this((long)value)
        {
        }

        /// <summary>
        /// An INTEGER in the fewest two's-complement bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(long value)
            : this(AsnClass.Universal, AsnType.Primitive, UniversalTag.Integer)
        {
            // A leading byte is dropped while it and the top bit of the next byte all equal the
            // sign. For 127 the loop stops at n=1, giving 7F. For 128, at n=2 the shifted value is
            // 1 and the sign is 0, so the result is 00 80. For -129 it gives FF 7F.
            int n = 8;
            while (n > 1 && (value >> (8 * (n - 1) - 1)) == (value >> 63))
                n--;
            var data = new byte[n];
            // Writes the bytes big-endian: byte i takes the bits starting at 8*(n-1-i).
            for (int i = 0; i < n; i++)
                data[i] = (byte)(value >> (8 * (n - 1 - i)));
            SetData(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(bool value)
            : this(AsnClass.Universal, AsnType.Primitive, UniversalTag.Boolean)
        {
            // Writes TRUE as 0xFF, the single byte DER requires; AsBoolean reads back any nonzero
            // byte as true.
            SetData(new byte[] { value ? (byte)0xFF : (byte)0x00 });
        }

        /// <summary>
        /// An OCTET STRING holding the text in UTF-8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(string value)
            : this(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString)
        {
            SetData(Encoding.UTF8.GetBytes(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(Oid value)
            : this(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid)
        {
            // The Oid's Value bytes serve directly as the content octets, and IsOid compares
            // content against them the same way.
            SetData(value.Value);
        }

        /// <summary>
        /// A UTCTime in UTC (YYMMDDHHMMSSZ) for the years 1950 to 2049, as X.509 wants, a
        /// GeneralizedTime (YYYYMMDDHHMMSSZ) for the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1(DateTime value)
        {
            // Converts to UTC first, so 'Z' is correct; a DateTime of Unspecified kind is treated
            // as local time by ToUniversalTime. For example, 2050-01-01 falls outside the window
            // and is written as 20500101000000Z.
            value = value.ToUniversalTime();
            bool utc = value.Year >= 1950 && value.Year < 2050;
            Class = AsnClass.Universal;
            Type = AsnType.Primitive;
            Tag = (int)(utc ? UniversalTag.UtcTime : UniversalTag.GeneralizedTime);
            // The invariant culture keeps the digits ASCII and the calendar Gregorian whatever the
            // thread culture is.
            SetData(Encoding.ASCII.GetBytes(value.ToString(utc ? "yyMMddHHmmss'Z'" : "yyyyMMddHHmmss'Z'", CultureInfo.InvariantCulture)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Is(AsnClass asnClass, AsnType type, int tag)
        {
            // All three must match, so a context-specific tag 2 is never taken for a universal
            // INTEGER.
            return Class == asnClass && Type == type && Tag == tag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Is(AsnClass asnClass, AsnType type, UniversalTag tag)
        {
            return Is(asnClass, type, (int)tag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOid(Oid oid)
        {
            // Checking the lengths first keeps Memcmp within both arrays; only the content bytes
            // are compared.
            return Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid) &&
                Length == oid.Value.Length &&
                BufferUtils.Memcmp(Buffer, Offset, oid.Value, 0, Length);
        }

        #region Values

        /// <summary>
        /// Keeps a reference to the array (no copy), so later changes to its bytes are written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 SetData(byte[] data)
        {
            // A null array fails here on data.Length.
            return SetData(data, 0, data.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 SetData(byte[] data, int offset, int count)
        {
            Buffer = data;
            Offset = offset;
            Length = count;
            return this;
        }

        public int AsInt32
        {
            // The cast keeps only the low 32 bits of AsInt64, so the value must fit in an int to
            // come back unchanged.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int)AsInt64; }
        }

        public long AsInt64
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Length == 0)
                    throw new InvalidOperationException("Integer node is empty.");
                // The first byte is sign-extended through sbyte and the rest are ORed in unsigned.
                // For FF 7F: v = -1, then (-1 << 8) | 0x7F = -129.
                long v = (sbyte)Buffer[Offset];
                for (int i = 1; i < Length; i++)
                    v = (v << 8) | Buffer[Offset + i];
                return v;
            }
        }

        public bool AsBoolean
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Length != 1)
                    throw new InvalidOperationException("Boolean node is invalid.");
                // Any nonzero byte counts as true.
                return Buffer[Offset] != 0;
            }
        }

        public Oid AsOid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.Oid))
                    throw new InvalidOperationException("Node is not an object identifier.");
                return Oid.Get(Buffer, Offset, Length);
            }
        }

        /// <summary>
        /// Reads a UTCTime (two-digit years 50 to 99 are 19xx, 00 to 49 are 20xx, as X.509 says)
        /// or a GeneralizedTime, given in UTC ('Z'), as a UTC DateTime.
        /// </summary>
        public DateTime AsDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Fields are parsed from the front at fixed widths after the trailing 'Z' is
                // removed. For UTCTime "2501311230Z" the text becomes "2501311230": year 25
                // becomes 2025, then month 01, day 31, 12:30. pos then equals the text length, so
                // the seconds default to 0. Characters after the seconds are not read.
                var text = Encoding.ASCII.GetString(Buffer, Offset, Length).TrimEnd('Z');
                int pos = 0;
                int year;
                if (Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.UtcTime))
                {
                    year = Digits(text, ref pos, 2);
                    year += year < 50 ? 2000 : 1900;
                }
                else if (Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.GeneralizedTime))
                    year = Digits(text, ref pos, 4);
                else
                    throw new InvalidOperationException("Node is not a time.");
                int month = Digits(text, ref pos, 2);
                int day = Digits(text, ref pos, 2);
                int hour = Digits(text, ref pos, 2);
                int minute = Digits(text, ref pos, 2);
                int second = pos < text.Length ? Digits(text, ref pos, 2) : 0;
                return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
            }
        }

        private static int Digits(string text, ref int pos, int count)
        {
            // NumberStyles.None rejects signs and spaces. Text that is too short makes Substring
            // throw, and text that is not digits makes int.Parse throw.
            int v = int.Parse(text.Substring(pos, count), NumberStyles.None, CultureInfo.InvariantCulture);
            pos += count;
            return v;
        }

        #endregion

        #region Tree

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Add(Asn1 node)
        {
            // Returns the added child rather than this, so callers can go on building inside it.
            // The node is stored by reference, not copied.
            children.Add(node);
            return node;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Add(AsnClass asnClass, AsnType type, int tag)
        {
            return Add(new Asn1(asnClass, type, tag));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Add(AsnClass asnClass, AsnType type, UniversalTag tag)
        {
            return Add(new Asn1(asnClass, type, tag));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Add(Oid value)
        {
            return Add(new Asn1(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Add(bool value)
        {
            return Add(new Asn1(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Add(int value)
        {
            return Add(new Asn1(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Add(DateTime value)
        {
            return Add(new Asn1(value));
        }

        #endregion

        #region Decoding

        /// <summary>
        /// Decodes the node at offset (its children too) and returns the bytes it takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Read(byte[] buffer, int offset)
        {
            // With no pool, each child is a new Asn1.
            return Read(null, buffer, offset);
        }

        /// <summary>
        /// As Read, taking the child nodes from the pool when one is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Read(Asn1Pool pool, byte[] buffer, int offset)
        {
            int pos = offset;
            byte identifier = buffer[pos++];
            // The class stays as the top two identifier bits in place, which Write ORs back
            // unchanged.
            Class = (AsnClass)(identifier & 0xC0);
            Type = (identifier & 0x20) != 0 ? AsnType.Constructed : AsnType.Primitive;
            int tag = identifier & 0x1F;
            // High-tag form: the following bytes carry 7 bits each, and the high bit marks that
            // more bytes follow. For example, 1F 81 00 gives (1 << 7) | 0 = 128.
            if (tag == 0x1F)
            {
                tag = 0;
                byte b;
                do
                {
                    b = buffer[pos++];
                    tag = (tag << 7) | (b & 0x7F);
                } while ((b & 0x80) != 0);
            }
            Tag = tag;

            // Below 0x80 the byte is the length itself, 0x80 means indefinite, and above 0x80 the
            // low bits count the length bytes that follow. For example, 82 01 2C gives 300. With 4
            // bytes, a value of 0x80000000 or more overflows to a negative int, which the check
            // below rejects.
            int length = buffer[pos++];
            bool indefinite = length == 0x80;
            if (length > 0x80)
            {
                int n = length & 0x7F;
                if (n > 4)
                    throw new InvalidOperationException("ASN.1 length is too large.");
                length = 0;
                for (int i = 0; i < n; i++)
                    length = (length << 8) | buffer[pos++];
            }
            if (indefinite && Type != AsnType.Constructed)
                throw new InvalidOperationException("Indefinite length on a primitive ASN.1 node.");
            if (!indefinite && (length < 0 || pos + length > buffer.Length))
                throw new InvalidOperationException("ASN.1 length exceeds the buffer.");

            // Clearing makes a pooled or re-read node start without the children of its last use.
            children.Clear();
            int start = pos;
            if (Type == AsnType.Constructed)
            {
                // An indefinite node ends at two zero bytes (end-of-contents); a definite one ends
                // exactly at start + length.
                while (indefinite ? !(buffer[pos] == 0 && buffer[pos + 1] == 0) : pos < start + length)
                {
                    var child = pool != null ? pool.Get() : new Asn1();
                    pos += child.Read(pool, buffer, pos);
                    children.Add(child);
                }
                // Length excludes the two end-of-contents bytes, but pos skips them, so the
                // returned count covers them.
                if (indefinite)
                {
                    length = pos - start;
                    pos += 2;
                }
                else if (pos != start + length)
                    throw new InvalidOperationException("ASN.1 children exceed their parent.");
            }
            else
                pos += length;

            // Constructed nodes keep their content slice too, but Write rebuilds their content
            // from the children instead.
            SetData(buffer, start, length);
            // The count includes the identifier and length bytes as well as the content.
            return pos - offset;
        }

        #endregion

        #region Encoding

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] Write()
        {
            // The array is sized by EncodedLength, which uses the same ContentLength, TagBytes and
            // LengthBytes as Write, so the two always agree on the size.
            var r = new byte[EncodedLength()];
            Write(r, 0);
            return r;
        }

        /// <summary>
        /// Writes the DER encoding at obo and returns its length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Write(byte[] ob, int obo)
        {
            int pos = obo;
            byte identifier = (byte)((int)Class | (Type == AsnType.Constructed ? 0x20 : 0));
            if (Tag < 0x1F)
                ob[pos++] = (byte)(identifier | Tag);
            else
            {
                ob[pos++] = (byte)(identifier | 0x1F);
                // Writes the tag in 7-bit groups, most significant first, with the high bit set on
                // every byte but the last. For 128, TagBytes is 2, giving 81 00, which Read
                // decodes back to 128.
                for (int shift = (TagBytes(Tag) - 1) * 7; shift >= 0; shift -= 7)
                    ob[pos++] = (byte)(((Tag >> shift) & 0x7F) | (shift > 0 ? 0x80 : 0));
            }

            // Uses the short form below 128 and otherwise the fewest length bytes. For 300,
            // LengthBytes is 2, giving 82 01 2C.
            int length = ContentLength();
            if (length < 0x80)
                ob[pos++] = (byte)length;
            else
            {
                int n = LengthBytes(length);
                ob[pos++] = (byte)(0x80 | n);
                for (int i = n - 1; i >= 0; i--)
                    ob[pos++] = (byte)(length >> (8 * i));
            }

            if (Type == AsnType.Constructed)
            {
                foreach (var child in children)
                    pos += child.Write(ob, pos);
            }
            else if (length > 0)
            {
                // System.Buffer is named in full because the Buffer property hides the class name.
                System.Buffer.BlockCopy(Buffer, Offset, ob, pos, length);
                pos += length;
            }
            return pos - obo;
        }

        private int ContentLength()
        {
            // A primitive node with no data encodes as empty content, so a NULL built with the tag
            // constructor writes 05 00.
            if (Type != AsnType.Constructed)
                return Buffer == null ? 0 : Length;
            int length = 0;
            foreach (var child in children)
                length += child.EncodedLength();
            return length;
        }

        private int EncodedLength()
        {
            int length = ContentLength();
            // Adds the identifier byte, any high-tag bytes, the length bytes and the content. For
            // INTEGER 300 (content 01 2C) the total is 1 + 0 + 1 + 2 = 4.
            return 1 + (Tag < 0x1F ? 0 : TagBytes(Tag)) + (length < 0x80 ? 1 : 1 + LengthBytes(length)) + length;
        }

        private static int TagBytes(int tag)
        {
            // Counts 7-bit groups; called only for tags of 0x1F or more.
            int n = 1;
            while ((tag >>= 7) != 0)
                n++;
            return n;
        }

        private static int LengthBytes(int length)
        {
            // Counts bytes: 255 needs 1 and 256 needs 2.
            int n = 1;
            while ((length >>= 8) != 0)
                n++;
            return n;
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            if (Type == AsnType.Constructed)
                return string.Format("{0} {1} ({2} items)", Class, Tag, Count);
            if (Class == AsnClass.Universal)
            {
                switch ((UniversalTag)Tag)
                {
                    case UniversalTag.Integer:
                        // INTEGERs longer than 8 bytes are shown in hex, since AsInt64 would shift
                        // out their high bytes.
                        return Length <= 8 ? AsInt64.ToString(CultureInfo.InvariantCulture) : BufferUtils.ToHex(Buffer, Offset, Length);
                    case UniversalTag.Oid:
                        return AsOid.ToString();
                    case UniversalTag.Null:
                        return "Null";
                }
            }
            // A node with no data prints as the empty string.
            return Buffer == null ? string.Empty : BufferUtils.ToHex(Buffer, Offset, Length);
        }
    }
}
