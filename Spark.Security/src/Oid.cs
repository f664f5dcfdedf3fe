/*
 * Maps object identifiers between dotted text such as "1.2.840.10045.2.1" and the base-128 byte
 * form that ASN.1 BER/DER uses for OID contents, and hands out shared Oid instances for names
 * registered in a static cache. The static constructor fills the cache through UpdateCache, and
 * the named static properties read entries back by their dotted key. Get looks up by name or by
 * encoded bytes and, on a miss, builds a new uncached Oid whose description is "Oid: " plus the
 * name. Two Oid objects are equal when their names match, whatever their bytes or descriptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security;
using System.Collections.Generic;
using Spark.Extensions;

namespace Spark.Security
{
    public class Oid
    {
        /// <summary>
        /// Keyed by dotted name; each value's Name equals its key, and its Value is NameToBuffer of
        /// that key.
        /// </summary>
        private static Dictionary<string, Oid> cache;

        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public byte[] Value { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public string Description { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Oid(string name, byte[] value, string description)
        {
            // Name and value are both required because hashing and equality read Name and the byte
            // lookup in Get reads Value; description may be null.
            if (name == null)
                throw new ArgumentNullException("name");
            if (value == null)
                throw new ArgumentNullException("value");

            Name = name;
            Value = value;
            Description = description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the name only, matching Equals, so an uncached Oid from Get and a cached one
            // with the same name hash alike.
            return
                Name.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return
                Equals(obj as Oid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Oid obj)
        {
            // Compares names only, so two objects built separately for the same dotted name
            // compare equal.
            return
                obj != null &&
                obj.Name == Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return
                string.Format("{0} ({1})", Name, Description);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateCache(string oidName, string oidDescription)
        {
            // Dictionary.Add throws ArgumentException for a name already in the cache, so each
            // name can be registered only once; the byte value is computed here from the name.
            cache.Add(
                oidName,
                new Oid(oidName, NameToBuffer(oidName), oidDescription));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Oid()
        {
            // The dictionary must exist before the first UpdateCache call below, and the named
            // properties further down assume each of these keys is present, otherwise their
            // indexer throws KeyNotFoundException.
            cache = new Dictionary<string, Oid>();

            UpdateCache("1.2.840.10045.4.1", "EcdsaSha1");
            UpdateCache("1.2.840.10045.4.3.2", "EcdsaSha256");
            UpdateCache("1.2.840.10045.2.1", "EcPublicKey");

            // Parameter set secp192r1.
            UpdateCache("1.2.840.10045.3.1.1", "EccCurveSecp192r1");

            // Parameter set secp224r1.
            UpdateCache("1.3.132.0.33", "EccCurveSecp224r1");

            // Parameter set secp256r1.
            UpdateCache("1.2.840.10045.3.1.7", "EccCurveSecp256r1");

            // Parameter set secp384r1.
            UpdateCache("1.3.132.0.34", "EccCurveSecp384r1");
            
            // Attribute type names. X.520.
            UpdateCache("2.5.4.6", "CountryName");
            UpdateCache("2.5.4.8", "StateOrProvinceName");
            UpdateCache("2.5.4.7", "LocalityName");
            UpdateCache("2.5.4.10", "OrganizationName");
            UpdateCache("2.5.4.11", "OrganizationalUnitName");
            UpdateCache("2.5.4.3", "CommonName");
            UpdateCache("1.2.840.113549.1.9.1", "EmailAddress");
            UpdateCache("2.5.4.5", "SerialNumber");

            // X.509 extensions. X.509
            UpdateCache("2.5.29.19", "BasicConstraints");
            UpdateCache("2.5.29.15", "KeyUsage");
            UpdateCache("2.5.29.14", "SubjectKeyIdentifier");
            UpdateCache("2.5.29.35", "AuthorityKeyIdentifier");
            UpdateCache("2.5.29.37", "ExtendedKeyUsage");

            // Extended usage OIDs.
            UpdateCache("1.3.6.1.5.5.7.3.1", "ServerAuth");
            UpdateCache("1.3.6.1.5.5.7.3.2", "ClientAuth");
            UpdateCache("1.3.6.1.5.5.7.3.3", "CodeSigning");
            UpdateCache("1.3.6.1.5.5.7.3.4", "EmailProtection");
            UpdateCache("1.3.6.1.5.5.7.3.8", "TimeStamping");
            UpdateCache("1.3.6.1.5.5.7.3.9", "OcspSigning");
            UpdateCache("2.5.29.37.0", "AnyExtendedKeyUsage");

            // Content type.
            UpdateCache("1.2.840.113549.1.7.1", "Data");
            UpdateCache("1.2.840.113549.1.9.16.1.23", "AuthEnvData");

            // Key wrap.
            UpdateCache("2.16.840.1.101.3.4.1.5", "Aes128KeyWrap");
            UpdateCache("2.16.840.1.101.3.4.1.45", "Aes256KeyWrap");

            // Gcm.
            UpdateCache("2.16.840.1.101.3.4.1.6", "Aes128Gcm");

            // SNMP.
            UpdateCache("1.3.6.1.2.1.1.3.0", "SysUpTime");
            UpdateCache("1.3.6.1.6.3.1.1.4.1.0", "SnmpTrapOid");
        }

        /// <summary>
        /// Each named property returns the shared cached instance for its dotted key, so repeated
        /// reads give the same object.
        /// </summary>
        public static Oid EcdsaSha1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.10045.4.1"]; }
        }

        public static Oid EcdsaSha256
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.10045.4.3.2"]; }
        }

        public static Oid EcPublicKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.10045.2.1"]; }
        }

        public static Oid CurveSec192r1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.10045.3.1.1"]; }
        }

        public static Oid CurveSec224r1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.132.0.33"]; }
        }

        public static Oid CurveSec256r1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.10045.3.1.7"]; }
        }

        public static Oid CurveSec384r1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.132.0.34"]; }
        }

        public static Oid CountryName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.4.6"]; }
        }

        public static Oid StateOrProvinceName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.4.8"]; }
        }

        public static Oid LocalityName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.4.7"]; }
        }

        public static Oid OrganisationName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.4.10"]; }
        }

        public static Oid OrganisationUnitName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.4.11"]; }
        }

        public static Oid CommonName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.4.3"]; }
        }

        public static Oid EmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.113549.1.9.1"]; }
        }

        public static Oid SerialNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.4.5"]; }
        }

        public static Oid BasicConstraints
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.29.19"]; }
        }

        public static Oid KeyUsage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.29.15"]; }
        }

        public static Oid SubjectKeyIdentifier
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.29.14"]; }
        }

        public static Oid AuthorityKeyIdentifier
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.29.35"]; }
        }

        public static Oid ExtendedKeyUsage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.29.37"]; }
        }

        public static Oid ClientAuth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.5.5.7.3.2"]; }
        }

        public static Oid ServerAuth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.5.5.7.3.1"]; }
        }

        public static Oid CodeSigning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.5.5.7.3.3"]; }
        }

        public static Oid EmailProtection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.5.5.7.3.4"]; }
        }

        public static Oid TimeStamping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.5.5.7.3.8"]; }
        }

        public static Oid OCSPSigning
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.5.5.7.3.9"]; }
        }

        public static Oid AnyExtendedKeyUsage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.5.29.37.0"]; }
        }

        public static Oid Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.113549.1.7.1"]; }
        }

        public static Oid AuthEnvData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.2.840.113549.1.9.16.1.23"]; }
        }

        public static Oid Aes128KeyWrap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.16.840.1.101.3.4.1.5"]; }
        }

        public static Oid Aes256KeyWrap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.16.840.1.101.3.4.1.45"]; }
        }

        public static Oid Aes128Gcm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["2.16.840.1.101.3.4.1.6"]; }
        }

        public static Oid SysUpTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.2.1.1.3.0"]; }
        }

        public static Oid SnmpTrapOid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return cache["1.3.6.1.6.3.1.1.4.1.0"]; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Oid Get(string name)
        {
            // An unknown name yields a fresh Oid on every call, and that Oid is not added to the
            // cache; int.Parse inside NameToBuffer throws when an arc is not a number.
            if (!cache.ContainsKey(name))
                return new Oid(name, NameToBuffer(name), "Oid: " + name);
            else
                return cache[name];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Oid Get(byte[] buffer, int offset, int count)
        {
            // Linear scan over the cached values; an entry matches only when its encoded length
            // equals count and Memcmp reports a match against buffer from offset for count bytes.
            foreach (var d in cache.Values)
            {
                if (d.Value.Length == count && BufferUtils.Memcmp(d.Value, 0, buffer, offset, count))
                    return d;
            }

            // On a miss the name is decoded from the bytes and the range is copied into a new
            // array, so the returned Oid does not share the caller's buffer.
            var em = BufferToName(buffer, offset, count);
            var ze = new byte[count];

            Buffer.BlockCopy(buffer, offset, ze, 0, count);

            return new Oid(em, ze, "Oid: " + em);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] NameToBuffer(string oid)
        {
            // Leading and trailing spaces and dots are trimmed before splitting, so " 1.2.840. "
            // gives the arcs 1, 2 and 840.
            var xs = oid.Trim(' ', '.').Split('.');
            var bf = new List<byte>();

            // f first holds the first arc; for each later arc it is reset to 0 and then reused as
            // the index where that arc's leading bytes are inserted.
            int f = default(int);
            int v = default(int);

            for (var i = 0; i < xs.Length; i++)
            {
                if (i == 0)
                {
                    f = int.Parse(xs[0]);
                    continue;
                }
                if (i == 1)
                {
                    // The first two arcs share one byte, 40 * first + second: "1.2" gives 40 * 1 +
                    // 2 = 42. An OID with a single arc returns an empty array, because nothing is
                    // added until the second arc.
                    bf.Add((byte)(40 * f + int.Parse(xs[1])));
                    continue;
                }

                f = 0;
                v = int.Parse(xs[i]);

                // Base-128 encoding: the low 7 bits go in first without the high bit, and each
                // higher 7-bit group is inserted in front of them at index f with the high bit
                // set, so only the arc's last byte has bit 7 clear. For 840 = 6 * 128 + 72, the
                // loop adds 72 (0x48), then inserts 6 | 128 = 134 (0x86), giving 0x86 0x48.
                do
                {
                    // f == 0 marks the first group of an arc; 0 cannot be a real insert index here
                    // because the byte for the first two arcs already sits at position 0, so
                    // bf.Count is at least 1.
                    if (f == 0)
                    {
                        f = bf.Count;
                        bf.Add((byte)(v & 127));
                    }
                    else
                    {
                        bf.Insert(f, (byte)(v & 127 | 128));
                    }

                    v >>= 7;

                } while (v != 0);
            }

            return bf.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BufferToName(byte[] oid, int offset, int count)
        {
            var sb = new StringBuilder();

            var i = offset;

            // A count of zero skips the loop and returns an empty string.
            while (i < offset + count)
            {
                if (i == offset)
                {
                    // The first byte is split back into two arcs by its remainder and quotient by
                    // 40: 42 gives m = 2 and b = 1, so the name starts "1.2".
                    var m = oid[i] % 40;
                    var b = (oid[i++] - m) / 40;

                    sb.AppendFormat("{0}.{1}", b, m);
                    continue;
                }

                var n = 0;

                // Collects 7 bits per byte, most significant group first, until a byte with bit 7
                // clear ends the arc: 0x86 0x48 gives 6, then (6 << 7) | 72 = 840.
                do
                {
                    n <<= 7;
                    n |= oid[i] & 127;
                } while ((oid[i++] & 128) > 0);

                sb.AppendFormat(".{0}", n);
            }

            return sb.ToString();
        }
    }
}
