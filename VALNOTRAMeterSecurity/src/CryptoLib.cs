// The maker's meter-security library: password and key decryption for the meter-security database.
// Its algorithm is not in the repository, so this library refuses: it gives no password and no key.
// It never passes stored values through as if decrypted and never makes up a key; the callers' no-key paths apply.
using EvreRia;

namespace VALNOTRAMeterSecurity
{
    public static class CryptoLib
    {
        /// <summary>The meter-security database password for a customer: none is known, so an empty string.</summary>
        public static string GenerateMeterSecurityPassord(int customerCode)
        {
            return string.Empty;
        }

        /// <summary>Decrypts the DLMS key of the record: no algorithm is known, so the record is left with no key.</summary>
        public static void DecryptAES256Keys(string customerCode, ref DLMSCOP5KeyInformation keyInformation)
        {
            keyInformation.Key = string.Empty;
        }

        /// <summary>Decrypts the meter keys of the record: no algorithm is known, so the record is left with no keys.</summary>
        public static void DecryptKeys(string customerCode, ref MeterKeyInformation keyInformation)
        {
            keyInformation.HighKey = string.Empty;
            keyInformation.LowKey = string.Empty;
        }
    }
}
