/*
 * Holds the attributes of an X.509 distinguished name as a map from attribute OID to a primitive
 * ASN.1 string node, with a string property for each common attribute. Getters go through
 * _GetItem, which decodes a node's bytes according to its tag. Setters go through _SetItem, which
 * encodes the text under a fixed tag for each property (IA5String for Email, PrintableString for
 * the rest) and replaces the entry. Items is public, so nodes placed there directly are read the
 * same way. The map holds one value per OID.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Spark.Security.X509
{
    /// <summary>
    /// Maps attribute OIDs to raw ASN.1 string values; only the string types handled below
    /// round-trip as text.
    /// </summary>
    public class X509Name
    {
        /// <summary>
        /// The reference is fixed, but callers can edit the contents; _GetItem reads each value as
        /// the slice Buffer[Offset, Length).
        /// </summary>
        public readonly Dictionary<Oid, Asn1> Items;

        public X509Name()
        {
            this.Items = new Dictionary<Oid, Asn1>();
        }

        /// <summary>
        /// T61String, UniversalString and unknown tags return null even when a value is stored, so
        /// null does not always mean absent.
        /// </summary>
        private string _GetItem(Oid aOid)
        {
            Asn1 lItem;
            if (!this.Items.ContainsKey(aOid))
            {
                // An absent OID gives null.
                return (null);
            }
            lItem = this.Items[aOid];
            // The decoding is chosen by Tag alone; Class and Type are not checked.
            switch ((UniversalTag)lItem.Tag)
            {
                case UniversalTag.T61String:
                    return (null);
                case UniversalTag.PrintableString:
                    // Encoding.ASCII turns bytes above 0x7F into '?'.
                    return (Encoding.ASCII.GetString(lItem.Buffer, lItem.Offset, lItem.Length));                    
                case UniversalTag.UniversalString:
                    return (null);
                case UniversalTag.Utf8String:
                    return (Encoding.UTF8.GetString(lItem.Buffer, lItem.Offset, lItem.Length));
                case UniversalTag.BmpString:
                    // BmpString is decoded with Encoding.BigEndianUnicode, which reads UTF-16
                    // big-endian.
                    return (Encoding.BigEndianUnicode.GetString(lItem.Buffer, lItem.Offset, lItem.Length));
                case UniversalTag.IA5String:
                    return (Encoding.ASCII.GetString(lItem.Buffer, lItem.Offset, lItem.Length));
                default:
                    break;
            }
            return (null);
        }

        /// <summary>
        /// A null value removes the attribute. For a type with no encoder the call does nothing,
        /// and an existing value is kept.
        /// </summary>
        private void _SetItem(Oid aOid, string aValue, UniversalTag aType)
        {
            byte[] lBuf;
            // Setting a property to null deletes its entry rather than storing an empty string.
            if (aValue == null)
            {
                if (this.Items.ContainsKey(aOid))
                {
                    this.Items.Remove(aOid);
                }
                return;
            }
            lBuf = null;
            switch (aType)
            {
                case UniversalTag.T61String:
                    lBuf = null;
                    break;
                case UniversalTag.PrintableString:
                    // Encoding.ASCII replaces characters outside ASCII with '?', so such text is
                    // silently changed; no check is made against the PrintableString character
                    // set.
                    lBuf = Encoding.ASCII.GetBytes(aValue);
                    break;
                case UniversalTag.UniversalString:
                    lBuf = null;
                    break;
                case UniversalTag.Utf8String:
                    lBuf = Encoding.UTF8.GetBytes(aValue);
                    break;
                case UniversalTag.BmpString:
                    lBuf = Encoding.BigEndianUnicode.GetBytes(aValue);
                    break;
                case UniversalTag.IA5String:
                    lBuf = Encoding.ASCII.GetBytes(aValue);
                    break;
                default:
                    lBuf = null;
                    break;
            }
            if (lBuf != null) 
            {
                // The indexer replaces any earlier value, and the tag is the one this property
                // fixes. For example, setting Country over a stored Utf8String value leaves a
                // PrintableString. The node wraps the whole encoded array.
                this.Items[aOid] = new Asn1(AsnClass.Universal, AsnType.Primitive, aType).SetData(lBuf);
            }
        }

        /// <summary>
        /// For example, "DE" is stored as the two bytes 44 45 under tag 19 (PrintableString).
        /// </summary>
        public string Country
        {
            get
            {
                return (this._GetItem(Oid.CountryName));
            }
            set
            {
                this._SetItem(Oid.CountryName, value, UniversalTag.PrintableString);
            }
        }

        public string State
        {
            get
            {
                return (this._GetItem(Oid.StateOrProvinceName));
            }
            set
            {
                this._SetItem(Oid.StateOrProvinceName, value, UniversalTag.PrintableString);
            }
        }

        public string Locality
        {
            get
            {
                return (this._GetItem(Oid.LocalityName));
            }
            set
            {
                this._SetItem(Oid.LocalityName, value, UniversalTag.PrintableString);
            }
        }
        public string Organisation
        {
            get
            {
                return (this._GetItem(Oid.OrganisationName));
            }
            set
            {
                this._SetItem(Oid.OrganisationName, value, UniversalTag.PrintableString);
            }
        }

        public string OrganisationUnit
        {
            get
            {
                return (this._GetItem(Oid.OrganisationUnitName));
            }
            set
            {
                this._SetItem(Oid.OrganisationUnitName, value, UniversalTag.PrintableString);
            }
        }
        public string CommonName
        {
            get
            {
                return (this._GetItem(Oid.CommonName));
            }
            set
            {
                this._SetItem(Oid.CommonName, value, UniversalTag.PrintableString);
            }
        }
        /// <summary>
        /// The only property stored as IA5String; like PrintableString, it is written with
        /// Encoding.ASCII.
        /// </summary>
        public string Email
        {
            get
            {
                return (this._GetItem(Oid.EmailAddress));
            }
            set
            {
                this._SetItem(Oid.EmailAddress, value, UniversalTag.IA5String);
            }
        }

        /// <summary>
        /// Stored as PrintableString under Oid.SerialNo, so it is read back as ASCII text.
        /// </summary>
        public string SerialNo
        {
            get
            {
                return (this._GetItem(Oid.SerialNo));
            }
            set
            {
                this._SetItem(Oid.SerialNo, value, UniversalTag.PrintableString);
            }
        }
    }
}
