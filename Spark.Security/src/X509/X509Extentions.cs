/*
 * Holds a certificate's extensions keyed by Oid and converts them to and from typed objects. Each
 * typed property on X509Extensions builds a new object from the stored item on every read and
 * stores that object's Encode result on every write, so changes to a returned object take effect
 * only once it is assigned back. Assigning null removes the entry. Each extension class resets its
 * fields in Decode, parses the ASN.1 element at the item node's buffer and offset, and throws
 * InvalidOperationException when that element has the wrong shape. Each Encode serializes the
 * inner value, wraps it in an OCTET STRING and pairs it with Critical.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spark.Security.X509
{
    public class X509Extensions
    {
        /// <summary>
        /// Holds one entry per Oid. The reference is fixed, but Set adds, replaces and removes
        /// entries.
        /// </summary>
        public readonly Dictionary<Oid, X509ExtItem> Items;

        public X509Extensions()
        {
            this.Items = new Dictionary<Oid, X509ExtItem>();
        }

        /// <summary>
        /// Returns null for an absent Oid instead of letting the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public X509ExtItem Get(Oid aOid)
        {
            if (!this.Items.ContainsKey(aOid))
            {
                return null;
            }
            return this.Items[aOid];
        }

        /// <summary>
        /// A null value removes the Oid, and does nothing when the Oid is absent; otherwise the
        /// indexer adds the entry or overwrites an existing one.
        /// </summary>
        public void Set(Oid aOid, X509ExtItem aValue)
        {
            if (aValue == null)
            {
                if (this.Items.ContainsKey(aOid))
                {
                    this.Items.Remove(aOid);
                }
                return;
            }
            this.Items[aOid] = aValue;
        }

        /// <summary>
        /// Reading returns null when the extension is absent. The four properties that follow use
        /// the same get-decode and set-encode pattern.
        /// </summary>
        public BasicContraints BasicContraints
        {
            get
            {
                X509ExtItem lItem;
                lItem = this.Get(Oid.BasicConstraints);
                if (lItem != null)
                {
                    return (new BasicContraints(lItem));
                }
                return null;
            }
            set
            {
                this.Set(Oid.BasicConstraints, (value == null) ? null : value.Encode());
            }
        }

        public KeyUsage KeyUsage
        {
            get
            {
                X509ExtItem lItem;
                lItem = this.Get(Oid.KeyUsage);
                if (lItem != null)
                {
                    return (new KeyUsage(lItem));
                }
                return null;
            }
            set
            {
                this.Set(Oid.KeyUsage, (value == null) ? null : value.Encode());
            }
        }

        public SubjectKeyIdentifier SubjectKeyIdentifier
        {
            get
            {
                X509ExtItem lItem;
                lItem = this.Get(Oid.SubjectKeyIdentifier);
                if (lItem != null)
                {
                    return (new SubjectKeyIdentifier(lItem));
                }
                return null;
            }
            set
            {
                this.Set(Oid.SubjectKeyIdentifier, (value == null) ? null : value.Encode());
            }
        }

        public AuthorityKeyIdentifier AuthorityKeyIdentifier
        {
            get
            {
                X509ExtItem lItem;
                lItem = this.Get(Oid.AuthorityKeyIdentifier);
                if (lItem != null)
                {
                    return (new AuthorityKeyIdentifier(lItem));
                }
                return null;
            }
            set
            {
                this.Set(Oid.AuthorityKeyIdentifier, (value == null) ? null : value.Encode());
            }
        }

        public ExtendedKeyUsage ExtendedKeyUsage
        {
            get
            {
                X509ExtItem lItem;
                lItem = this.Get(Oid.ExtendedKeyUsage);
                if (lItem != null)
                {
                    return (new ExtendedKeyUsage(lItem));
                }
                return null;
            }
            set
            {
                this.Set(Oid.ExtendedKeyUsage, (value == null) ? null : value.Encode());
            }
        }
    }

    /// <summary>
    /// Carries the CA flag and an optional path length.
    /// </summary>
    public class BasicContraints : IX509Extension
    {
        public bool Critical { get; set; }
        public bool CA { get; set; }
        public int? PathLength { get; set; }

        /// <summary>
        /// Chains to the item constructor with null, which skips Decode and leaves Critical false,
        /// CA false and PathLength null.
        /// </summary>
        public BasicContraints() : this(null)
        {
        }

        public BasicContraints(X509ExtItem item)
        {
            if (item != null)
            {
                this.Decode(item);
            }
        }

        /// <summary>
        /// CA and PathLength are reset before parsing, so that children missing from the sequence
        /// read as defaults instead of keeping earlier values.
        /// </summary>
        public void Decode(X509ExtItem item)
        {
            Asn1 lItem;

            this.Critical = item.Critical;
            this.CA = false;
            this.PathLength = null;
            lItem = new Asn1(item.Node.Buffer, item.Node.Offset);
            // Only a constructed universal SEQUENCE with zero, one or two children is accepted; an
            // empty sequence leaves CA false.
            if (!lItem.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence) ||
                (lItem.Count > 2))
            {
                throw (new InvalidOperationException("Basic constraints extension node is invalid."));
            }
            // Children are taken by position: index 0 is read as the CA boolean and index 1 as the
            // path length.
            if (lItem.Count > 0)
            {
                this.CA = lItem[0].AsBoolean;
            }
            if (lItem.Count > 1)
            {
                this.PathLength = lItem[1].AsInt32;
            }
        }

        /// <summary>
        /// Nothing is added when CA is false, which gives an empty SEQUENCE even if PathLength is
        /// set. With CA true and PathLength 0, the sequence holds TRUE followed by 0.
        /// </summary>
        public X509ExtItem Encode()
        {
            Asn1 lValue, lItem;

            lValue = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            if (this.CA)
            {
                lValue.Add(this.CA);
                if (this.PathLength != null)
                {
                    lValue.Add((int)this.PathLength);
                }
            }
            // The serialized sequence becomes the content of an OCTET STRING, which is the node
            // the extension item carries.
            lItem = new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(lValue.Write());
            return (new X509ExtItem(this.Critical, lItem));
        }
    }

    /// <summary>
    /// Flags stores the first usage in its top bit: KeyUsageType value n is bit 15 - n, so value 0
    /// is 0x8000 and value 8 is 0x0080.
    /// </summary>
    public class KeyUsage : IX509Extension
    {
        public bool Critical { get; set; }
        public UInt16 Flags;

        /// <summary>
        /// Defined for usage values 0 through 15, the bits a UInt16 holds. A read is true when that
        /// bit is set.
        /// </summary>
        public bool this[KeyUsageType usage]
        {
            get
            {
                return ((((this.Flags) & (1 << (15 - (int)usage))) > 0) ? true : false);
            }
            set
            {
                // Setting ORs the bit in and clearing ANDs with its complement; the UInt16 cast
                // keeps only the low 16 bits of the int result.
                if (value)
                {
                    this.Flags |= (UInt16)(1 << (15 - (int)usage));
                }
                else
                {
                    this.Flags &= (UInt16)~(1 << (15 - (int)usage));
                }
            }
        }

        public KeyUsage()
            : this(null)
        {

        }

        public KeyUsage(X509ExtItem item)
        {
            this.Flags = 0;
            if (item != null)
            {
                this.Decode(item);
            }
        }

        /// <summary>
        /// Accepts a primitive BIT STRING whose content is at most 3 bytes: one unused-bit count
        /// and up to two bytes of flags.
        /// </summary>
        public void Decode(X509ExtItem item)
        {
            Asn1 lItem;
            byte lLeft;
            int lMax, i, j;
            byte lB;

            this.Critical = item.Critical;
            this.Flags = 0;
            lItem = new Asn1(item.Node.Buffer, item.Node.Offset);
            if (!lItem.Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString) ||
                (lItem.Length > 3))
            {
                throw(new InvalidOperationException("KeyUsage extension node is invalid."));
            }
            // lMax is the number of meaningful bits, capped at 16. For example, content 0x05 0xA0
            // gives (2 - 1) * 8 - 5 = 3 bits, read as 1, 0, 1, so usages 0 and 2 are set and Flags
            // becomes 0xA000.
            lLeft = lItem.Buffer[lItem.Offset];
            lMax = Math.Min(16, (((lItem.Length - 1) * 8) - lLeft));
            i = lItem.Offset + 1;
            j = 0;
            // Bytes after the count byte are read most significant bit first, and j numbers the
            // usage that each bit maps to. Bits past lMax are ignored, and because Flags was
            // zeroed, only the set bits matter.
            while (i < (lItem.Offset + lItem.Length))
            {
                lB = lItem.Buffer[i];
                for (int k = 0; (k < 8) && (j < lMax) ; k++)
                {
                    this[(KeyUsageType)(j++)] = ((lB & 0x80) > 0) ? true : false;
                    lB <<= 1;
                }
                i++;
            }
        }

        /// <summary>
        /// Builds the shortest BIT STRING for Flags: byte 0 holds the unused-bit count and bytes 1
        /// and 2 hold Flags, high byte first.
        /// </summary>
        public X509ExtItem Encode()
        {
            int lStart;
            int lLen;
            byte[] lFlags;
            Asn1 lValue, lItem;

            lStart = 0;
            lLen = 3;                    
            lFlags = new byte[lLen];
            Extensions.BufferUtils.WriteUInt16_BE(lFlags, 1, this.Flags);

            // lStart counts the trailing zero bits of Flags, reaching 16 when Flags is 0.
            lStart = 0;
            while ((lStart < 16) && ((this.Flags & (1 << lStart)) == 0))
            {
                lStart++;
            }

            // A trailing zero byte is dropped when lStart is 8 or more, and the remainder is the
            // unused-bit count of the last kept byte. Flags 0xA000 has 13 trailing zeros, giving
            // length 2 and content 0x05 0xA0. Flags 0x0080 gives length 3 and content 0x07 0x00
            // 0x80. Flags 0 gives length 1 and content 0x00, an empty bit string.
            lLen -= (lStart / 8);
            lStart %= 8;
            lFlags[0] = (byte)lStart;
            lValue = new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.BitString).SetData(lFlags, 0, lLen);
            lItem = new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(lValue.Write());
            return (new X509ExtItem(this.Critical, lItem));
        }
    }


    /// <summary>
    /// Holds the key identifier bytes, which Decode copies out of the source buffer into a new
    /// array.
    /// </summary>
    public class SubjectKeyIdentifier : IX509Extension
    {
        public bool Critical { get; set; }
        public byte[] KeyIdentifier;

        public SubjectKeyIdentifier()
            : this(null)
        {
        }

        public SubjectKeyIdentifier(X509ExtItem item)
        {
            this.KeyIdentifier = null;
            if (item != null)
            {
                this.Decode(item);
            }
        }

        public void Decode(X509ExtItem item)
        {
            Asn1 lItem;

            this.Critical = item.Critical;
            this.KeyIdentifier = null;
            lItem = new Asn1(item.Node.Buffer, item.Node.Offset);
            // The element must be a primitive OCTET STRING, and its whole content becomes the
            // identifier.
            if (!lItem.Is(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString))
            {
                throw(new InvalidOperationException("SubjectKeyIdentifier extension node is invalid."));
            }
            this.KeyIdentifier = new byte[lItem.Length];
            Buffer.BlockCopy(lItem.Buffer, lItem.Offset, this.KeyIdentifier, 0, lItem.Length);
        }

        public X509ExtItem Encode()
        {
            Asn1 lItem, lValue;

            // The identifier is written as an OCTET STRING, and that encoding is in turn the
            // content of the outer OCTET STRING carried by the item.
            lItem = new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(this.KeyIdentifier);
            lValue = new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(lItem.Write());
            return (new X509ExtItem(this.Critical, lValue));
        }
    }

    /// <summary>
    /// Holds the optional key identifier, issuer name and serial number; each is null when absent.
    /// </summary>
    public class AuthorityKeyIdentifier : IX509Extension
    {
        public bool Critical { get; set; }
        public byte[] KeyIdentifier;
        public X509Name Name;
        public byte[] SerialNo;

        public AuthorityKeyIdentifier()
            : this(null)
        {
        }

        public AuthorityKeyIdentifier(X509ExtItem item)
        {
            this.KeyIdentifier = null;
            if (item != null)
            {
                this.Decode(item);
            }
        }

        public void Decode(X509ExtItem item)
        {
            Asn1 lItem, lItem2;
            int i, j;

            this.Critical = item.Critical;
            this.KeyIdentifier = null;
            this.Name = null;
            this.SerialNo = null;
            lItem = new Asn1(item.Node.Buffer, item.Node.Offset);
            if (!lItem.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
            {
                throw(new InvalidOperationException("AuthorityKeyIdentifier extension node is invalid."));
            }
            // Fields are matched in the order [0], [1], [2], each only at the current index, so a
            // field that appears out of that order is skipped without error. Key identifier and
            // serial bytes are copied into new arrays.
            i = 0;
            if ((i < lItem.Count) && lItem[i].Is(AsnClass.ContextSpecific, AsnType.Primitive, 0))
            {
                this.KeyIdentifier = new byte[lItem[i].Length];
                Buffer.BlockCopy(lItem[i].Buffer, lItem[i].Offset, this.KeyIdentifier, 0, this.KeyIdentifier.Length);
                i++;
            }
            if ((i < lItem.Count) && lItem[i].Is(AsnClass.ContextSpecific, AsnType.Constructed, 1))
            {
                lItem2 = lItem[i];
                // Inside [1], only entries tagged 4 are used, and the name is read from their
                // first child. Other entries are ignored, and if several carry tag 4, the last one
                // wins.
                for (j = 0; j < lItem2.Count; j++)
                {
                    switch (lItem2[j].Tag)
                    {
                        case 4:
                            this.Name = X509Utils.GetX509Name(lItem2[j][0]);
                            break;
                    }
                }
                i++;
            }
            if ((i < lItem.Count) && lItem[i].Is(AsnClass.ContextSpecific, AsnType.Primitive, 2))
            {
                this.SerialNo = new byte[lItem[i].Length];
                Buffer.BlockCopy(lItem[i].Buffer, lItem[i].Offset, this.SerialNo, 0, this.SerialNo.Length);
                i++;
            }
        }

        /// <summary>
        /// Each non-null field is added in the order [0], [1], [2]. The name is nested as [1]
        /// containing [4] containing the encoded name, the same shape Decode reads.
        /// </summary>
        public X509ExtItem Encode()
        {
            Asn1 lItem, lValue;

            lValue = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            if (this.KeyIdentifier != null)
            {
                lValue.Add(AsnClass.ContextSpecific, AsnType.Primitive, 0).SetData(this.KeyIdentifier);
            }
            if (this.Name != null)
            {
                X509Utils.Add(lValue.Add(AsnClass.ContextSpecific, AsnType.Constructed, 1).Add(AsnClass.ContextSpecific, AsnType.Constructed, 4), this.Name);
            }
            if (this.SerialNo != null)
            {
                lValue.Add(AsnClass.ContextSpecific, AsnType.Primitive, 2).SetData(this.SerialNo);
            }
            lItem = new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(lValue.Write());
            return (new X509ExtItem(this.Critical, lItem));
        }
    }

    /// <summary>
    /// Keeps the purpose Oids as a list.
    /// </summary>
    public class ExtendedKeyUsage : IX509Extension
    {
        public bool Critical { get; set; }
        public List<Oid> Items;

        private bool _Contains(Oid aOid)
        {
            return (this.Items.Contains(aOid));
        }

        /// <summary>
        /// False removes the first matching entry, if there is one. True overwrites a match in
        /// place, keeping its position, or appends, so setting a purpose twice adds no duplicate.
        /// </summary>
        private void _Set(Oid aOid, bool aValue)
        {
            int lPos;
            lPos = this.Items.IndexOf(aOid);

            if (!aValue)
            {
                if (lPos >= 0)
                {
                    this.Items.RemoveAt(lPos);
                }
                return;
            }
            if (lPos >= 0)
            {
                this.Items[lPos] = aOid;
            }
            else
            {
                this.Items.Add(aOid); 
            }
        }

        /// <summary>
        /// Each boolean property reports and toggles membership of one purpose Oid in Items.
        /// </summary>
        public bool ClientAuth
        {
            get
            {
                return (this._Contains(Oid.ClientAuth));
            }
            set
            {
                this._Set(Oid.ClientAuth, value);
            }
        }

        public bool ServerAuth
        {
            get
            {
                return (this._Contains(Oid.ServerAuth));
            }
            set
            {
                this._Set(Oid.ServerAuth, value);
            }
        }

        public bool CodeSigning
        {
            get
            {
                return (this._Contains(Oid.CodeSigning));
            }
            set
            {
                this._Set(Oid.CodeSigning, value);
            }
        }

        public bool EmailProtection
        {
            get
            {
                return (this._Contains(Oid.EmailProtection));
            }
            set
            {
                this._Set(Oid.EmailProtection, value);
            }
        }

        public bool TimeStamping
        {
            get
            {
                return (this._Contains(Oid.TimeStamping));
            }
            set
            {
                this._Set(Oid.TimeStamping, value);
            }
        }

        public bool OCSPSigning
        {
            get
            {
                return (this._Contains(Oid.OCSPSigning));
            }
            set
            {
                this._Set(Oid.OCSPSigning, value);
            }
        }

        public bool AnyExtendedKeyUsage
        {
            get
            {
                return (this._Contains(Oid.AnyExtendedKeyUsage));
            }
            set
            {
                this._Set(Oid.AnyExtendedKeyUsage, value);
            }
        }

        public ExtendedKeyUsage()
            : this(null)
        {

        }

        /// <summary>
        /// Items is created before any Decode, so the list exists even when no item is given.
        /// </summary>
        public ExtendedKeyUsage(X509ExtItem item)
        {
            this.Items = new List<Oid> ();
            if (item != null)
            {
                this.Decode(item);
            }
        }

        /// <summary>
        /// Items is cleared first, then every child of the SEQUENCE is read as an Oid in order,
        /// duplicates included; an empty sequence leaves the list empty.
        /// </summary>
        public void Decode(X509ExtItem item)
        {
            Asn1 lItem;

            this.Critical = item.Critical;
            this.Items.Clear();
            lItem = new Asn1(item.Node.Buffer, item.Node.Offset);
            if (!lItem.Is(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence))
            {
                throw(new InvalidOperationException("ExtendedKeyUsage extension node is invalid."));
            }
            for (int i = 0; i < lItem.Count; i++)
            {
                this.Items.Add(lItem[i].AsOid);
            }
        }

        public X509ExtItem Encode()
        {
            Asn1 lItem, lValue;

            lValue = new Asn1(AsnClass.Universal, AsnType.Constructed, UniversalTag.Sequence);
            // Oids are written in the order Items holds them, and an empty list gives an empty
            // SEQUENCE.
            foreach (Oid lOid in this.Items)
            {
                lValue.Add(lOid);
            }
            lItem = new Asn1(AsnClass.Universal, AsnType.Primitive, UniversalTag.OctetString).SetData(lValue.Write());
            return (new X509ExtItem(this.Critical, lItem));
        }
    }
}
