/*
 * Decodes a hex command token into one of seventeen typed request objects. Decoder takes a
 * two-character class code and a one-byte length from the front of the token. It unpacks the
 * remaining hex payload two ways: as little-endian 64-bit words, and as one BigInteger built from
 * the same bytes. It then hands both to the decoder for that class. The short fixed layouts mask
 * and shift the first word in place, while the tariff layouts walk the BigInteger field by field,
 * and each presence flag decides whether a block is read and so where every later field starts.
 * Every decoder finishes by attaching the controller's two shared key arrays, the meter number "0"
 * and the two false authentication and encryption switches.
 */
using System;
using System.Linq;
using System.Text;
using Spark.Security;
using Spark.Extensions;
using System.Numerics;
using System.Security.Cryptography;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// Turns a hex command token back into the matching request object. Auth keys, meter number and
    /// the auth/encryption switches are filled from the fixed values below, not from the token.
    /// </summary>
    public class Lib150TokenDecodeController
    {
        /// <summary>
        /// No decoder reads a meter number from the token bits, so every returned request carries
        /// this same "0" in MeterNo, whichever class was decoded.
        /// </summary>
        private const string METERNO = "0";
        /// <summary>
        /// Transaction numbers on the decoded requests come from the token's own 10-bit field where
        /// a layout has one, not from this constant.
        /// </summary>
        private const uint TXNNO = 0;
        /// <summary>
        /// Both switches are compile-time false, so every request leaves this controller marked as
        /// needing neither authentication nor encryption, whatever the token held.
        /// </summary>
        private const bool PerformAuth = false;
        private const bool PerformEnc = false;

        /// <summary>
        /// Every decoded request gets these same two array instances, so writing into a returned
        /// request's key array changes the key on all requests from this controller.
        /// </summary>
        private byte[] AUTH = new byte[16];
        private byte[] ENC = new byte[16];
        /// <summary>
        /// Token layout: two hex characters of command class, two hex characters of pattern length,
        /// then the little-endian payload. A token shorter than four characters makes Substring
        /// throw.
        /// </summary>
        public object Decoder(string token)
        {
            // The class code is compared as a literal string, so the classes after "09" use the
            // codes "10" to "15" and "17", not "0A" to "0F" and "11".
            Lib150TokenRequestType TT = GetTokenType(token.Substring(0, 2));//Select Command class from first byte

            // The second byte holds a byte count, which sets how many 64-bit words are read from
            // the payload.
            byte[] Pattern = new byte[1];
            // Only Pattern[0] is read from this conversion. A length byte of 0 gives zero words,
            // and then any decoder that reads Tokens[0] would throw an index-out-of-range
            // exception.
            Pattern = BufferUtils.HexToByteArray(token.Substring(2, 2));
            // This rounds the count up to whole groups of eight. For example, 17 gives 2 + 1 = 3
            // words and 16 gives exactly 2.
            int PatternLen = Convert.ToInt32(Pattern[0] / 8);
            // The largest length byte, 255, gives 31 + 1 = 32 words, so the padded word buffer is
            // at most 256 bytes long.
            PatternLen += (Pattern[0] % 8) == 0 ? 0 : 1;

            // From here on only the payload is left, so all later bit offsets start at the first
            // payload byte.
            token = token.Substring(4);

            // The words are read from a zero-filled copy of 8 * PatternLen bytes, so a payload
            // that ends inside its last word (a tariff's bit stream) still reads.
            byte[] ba = BufferUtils.HexToByteArray(token);
            // If the payload is longer than 8 * PatternLen bytes, the extra bytes never reach
            // Tokens but still reach the BigInteger below. So the length byte limits only the
            // word-based decoders, not the bit-stream ones.
            byte[] words = new byte[8 * PatternLen];
            // Math.Min keeps the copy inside both arrays. A short payload leaves trailing zero
            // bytes in words, and a long one is cut at the buffer size.
            Buffer.BlockCopy(ba, 0, words, 0, Math.Min(ba.Length, words.Length));
            // Tokens is local to this call, so the word-based decoders can shift Tokens[0] in
            // place without affecting any other decode.
            ulong[] Tokens = new ulong[PatternLen];
            for (int i = 0; i < Tokens.Length; i++)
            {
                // Words are read little-endian, so bit 0 of Tokens[0] is the lowest bit of the
                // first payload byte. The word-based decoders rely on this.
                Tokens[i] = BufferUtils.ReadUInt64_LE(words, 8 * i);
            }
            // The BigInteger is built from the same little-endian bytes, so its bit 0 matches
            // Tokens[0] bit 0. The sign comes from the high bit of the last byte.
            BigInteger b = new BigInteger(ba);


            // The decoders return different request classes, so the result is held as object and
            // the caller must cast it.
            object TokenDecode = null;
            // Word-based decoders (Vend, E1–E4, meter health, refund) read only Tokens[0], so they
            // see at most the first 64 bits. The others walk the whole BigInteger. An unmatched
            // class returns null.
            switch (TT)
            {
                // Each of the seventeen values that GetTokenType can return has a case in this
                // switch, so a decode that completes without throwing always returns a non-null
                // request.
                case Lib150TokenRequestType.Vend:
                    TokenDecode = DecodeVendToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffA:
                    TokenDecode = DecodeTariffAToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffC:
                    TokenDecode = DecodeTariffCToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffD1:
                    TokenDecode = DecodeTariffD1Token(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffD2:
                    TokenDecode = DecodeTariffD2Token(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffG:
                    TokenDecode = DecodeTariffGToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffF:
                    TokenDecode = DecodeTariffFToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffE:
                    TokenDecode = DecodeTariffEToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffR:
                    TokenDecode = DecodeTariffRToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffE1:
                    TokenDecode = DecodeE1Token(Tokens);
                    break;
                case Lib150TokenRequestType.TariffE2:
                    TokenDecode = DecodeE2Token(Tokens);
                    break;
                case Lib150TokenRequestType.TariffE3:
                    TokenDecode = DecodeE3Token(Tokens);
                    break;
                case Lib150TokenRequestType.TariffE4:
                    TokenDecode = DecodeE4Token(Tokens);
                    break;
                case Lib150TokenRequestType.TariffMeterHealth:
                    TokenDecode = DecodeMeterHealthToken(Tokens);
                    break;
                case Lib150TokenRequestType.TariffABC:
                    TokenDecode = DecodeABCCodeToken(Tokens, b);
                    break;
                case Lib150TokenRequestType.TariffRefundCode:
                    TokenDecode = DecodeRefundCodeToken(Tokens);
                    break;
                case Lib150TokenRequestType.TariffSettlementCode:
                    TokenDecode = DecodeSettlementCodeToken(Tokens, b);
                    break;
            }

            // The caller has to cast to the class that matches the class code. For example, a
            // token starting with "00" comes back as a Lib150VendCodeRequest, and one starting
            // with "16" comes back as a Lib150TariffABCCodeRequest.
            return TokenDecode;
        }
        /// <summary>
        /// Maps the two-character class code to a request type. Any code not listed, including an
        /// empty or malformed one, is decoded as TariffABC.
        /// </summary>
        private Lib150TokenRequestType GetTokenType(String tt)
        {
            // Matching uses exact string equality, so it is case-sensitive. For example, "0a" and
            // " 1" match no case and fall to the default.
            switch (tt)
            {
                case "00":
                    return Lib150TokenRequestType.Vend;
                case "01":
                    return Lib150TokenRequestType.TariffA;
                case "02":
                    return Lib150TokenRequestType.TariffC;
                case "03":
                    return Lib150TokenRequestType.TariffD1;
                case "04":
                    return Lib150TokenRequestType.TariffD2;
                case "05":
                    return Lib150TokenRequestType.TariffG;
                case "06":
                    return Lib150TokenRequestType.TariffF;
                case "07":
                    return Lib150TokenRequestType.TariffE;
                case "08":
                    return Lib150TokenRequestType.TariffR;
                case "09":
                    return Lib150TokenRequestType.TariffE1;
                // The codes continue after "09" as "10", "11" and so on. They are compared as
                // text, not as hex numbers.
                case "10":
                    return Lib150TokenRequestType.TariffE2;
                case "11":
                    return Lib150TokenRequestType.TariffE3;
                case "12":
                    return Lib150TokenRequestType.TariffMeterHealth;
                case "13":
                    return Lib150TokenRequestType.TariffABC;
                case "14":
                    return Lib150TokenRequestType.TariffSettlementCode;
                case "15":
                    return Lib150TokenRequestType.TariffRefundCode;
                // Code "16" has no case of its own, so like every other unlisted code it reaches
                // the default below.
                case "17":
                    return Lib150TokenRequestType.TariffE4;
                // The default gives the same result as "13". An unrecognised class code is
                // therefore decoded as an ABC request rather than raising an error.
                default:
                    return Lib150TokenRequestType.TariffABC;
            }
        }

        /// <summary>
        /// Chains the words from the highest index down, shifting 62 bits per step. Each word is
        /// ORed in whole, so its top two bits overlap the low bits of the next word up. Lengths
        /// outside 1 to 10 return zero.
        /// </summary>
        private BigInteger GetBigIntFromTokenArr(ulong[] Tokens)
        {
            // A new BigInteger is zero, and that zero is what comes back for an empty array or one
            // longer than ten words.
            BigInteger b = new BigInteger();

            if (Tokens.Length == 1)
            {
                // A single word needs no shifting, so the result is the word itself, from 0 to
                // 2^64 - 1.
                b = Tokens[0];
            }
            else if (Tokens.Length == 2)
            {
                // Example: for Tokens {1, 1}, 1 << 62 gives 2^62, and ORing in 1 gives 2^62 + 1. A
                // Tokens[0] with bit 62 set would land on the same bit as Tokens[1] bit 0.
                b = Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 3)
            {
                // After both shifts, Tokens[2] sits at bit 124 and Tokens[1] at bit 62. In general
                // word i is placed at bit 62 * i.
                b = Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 4)
            {
                // Same pattern with four words: Tokens[3] ends up starting at bit 186, after three
                // 62-bit shifts.
                b = Tokens[3];
                b = b << 62;
                b = b | Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 5)
            {
                // With five words, Tokens[4] ends up starting at bit 248 after four shifts.
                b = Tokens[4];
                b = b << 62;
                b = b | Tokens[3];
                b = b << 62;
                b = b | Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 6)
            {
                // With six words, Tokens[5] ends up starting at bit 310.
                b = Tokens[5];
                b = b << 62;
                b = b | Tokens[4];
                b = b << 62;
                b = b | Tokens[3];
                b = b << 62;
                b = b | Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 7)
            {
                // With seven words, Tokens[6] ends up starting at bit 372.
                b = Tokens[6];
                b = b << 62;
                b = b | Tokens[5];
                b = b << 62;
                b = b | Tokens[4];
                b = b << 62;
                b = b | Tokens[3];
                b = b << 62;
                b = b | Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 8)
            {
                // With eight words, Tokens[7] ends up starting at bit 434.
                b = Tokens[7];
                b = b << 62;
                b = b | Tokens[6];
                b = b << 62;
                b = b | Tokens[5];
                b = b << 62;
                b = b | Tokens[4];
                b = b << 62;
                b = b | Tokens[3];
                b = b << 62;
                b = b | Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 9)
            {
                // With nine words, Tokens[8] ends up starting at bit 496.
                b = Tokens[8];
                b = b << 62;
                b = b | Tokens[7];
                b = b << 62;
                b = b | Tokens[6];
                b = b << 62;
                b = b | Tokens[5];
                b = b << 62;
                b = b | Tokens[4];
                b = b << 62;
                b = b | Tokens[3];
                b = b << 62;
                b = b | Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            else if (Tokens.Length == 10)
            {
                // With ten words, the largest case handled, Tokens[9] ends up starting at bit 558.
                b = Tokens[9];
                b = b << 62;
                b = b | Tokens[8];
                b = b << 62;
                b = b | Tokens[7];
                b = b << 62;
                b = b | Tokens[6];
                b = b << 62;
                b = b | Tokens[5];
                b = b << 62;
                b = b | Tokens[4];
                b = b << 62;
                b = b | Tokens[3];
                b = b << 62;
                b = b | Tokens[2];
                b = b << 62;
                b = b | Tokens[1];
                b = b << 62;
                b = b | Tokens[0];
            }
            // Because word i starts at bit 62 * i here, this value differs in general from the
            // BigInteger that Decoder builds from the payload bytes. In that BigInteger, word i
            // starts at bit 64 * i.
            return b;
        }
        /// <summary>
        /// Vend layout from bit 0: 5 bits type, 10 bits number, 27 skipped bits, 3 bits vend type,
        /// 14 bits amount, 3 bits resolution. Shifting Tokens[0] in place changes the caller's
        /// array.
        /// </summary>
        public object DecodeVendToken(ulong[] Tokens, BigInteger b)
        {
            // Every field comes from Tokens[0] alone, so the whole vend layout has to fit in the
            // first 62 bits of the payload.
            Lib150VendCodeRequest v = new Lib150VendCodeRequest();
            // Convert.ToUInt64 on a ulong returns the same value. The int mask (1 << 5) - 1 = 31
            // widens to ulong before the AND, so TxnType is 0 to 31.
            v.TxnType = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 5) - 1));
            // Each shift moves the next field down to bit 0, which is why every read masks at
            // offset 0. Changing any width changes every later field.
            Tokens[0] = Tokens[0] >> 5;
            // The whole 10-bit field reaches TxnNo. For example, a field of 300 stays 300.
            v.TxnNo = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 10) - 1));
            // TxnNo occupied bits 5 to 14, so after this shift the 24-bit field that starts at bit
            // 15 is at the bottom.
            Tokens[0] = Tokens[0] >> 10;
            // The 24 skipped bits and the 3 skipped bits after them carry nothing this decoder
            // uses. They must still be shifted off to line up the vend type.
            Tokens[0] = Tokens[0] >> 24;
            // After this shift 42 bits are gone, so Tokens[0] is below 2^22. The Convert.ToInt32
            // calls in the branches below therefore cannot overflow.
            Tokens[0] = Tokens[0] >> 3;

            // Vend type codes 3 to 7 match no branch and leave VendTypeV at its default.
            if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 0)
                v.VendTypeV = VendTypeForVend.Set;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 1)
                v.VendTypeV = VendTypeForVend.Add;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 2)
                v.VendTypeV = VendTypeForVend.Subtract;
            // The 3-bit vend type ended at bit 44, so the amount starts at bit 45 of the original
            // word.
            Tokens[0] = Tokens[0] >> 3;

            // Amount is a raw count. The real value is this count scaled by the resolution read
            // next. For example, amount 250 with LC100 means 250 units of 100.
            v.Amount = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 14) - 1));
            // The amount covered bits 45 to 58, at most 16383. The resolution code occupies bits
            // 59 to 61.
            Tokens[0] = Tokens[0] >> 14;

            // The code is 3 bits, so each of the eight possible values has a branch and Resolution
            // is always set here.
            if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 0)
                v.Resolution = Lib150AmountResolution.LC1;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 1)
                v.Resolution = Lib150AmountResolution.LC10;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 2)
                v.Resolution = Lib150AmountResolution.LC100;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 3)
                v.Resolution = Lib150AmountResolution.LC1000;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 4)
                v.Resolution = Lib150AmountResolution.LC10000;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 5)
                v.Resolution = Lib150AmountResolution.LC100000;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 6)
                v.Resolution = Lib150AmountResolution.LC1000000;
            else if (((Convert.ToInt32(Tokens[0]) >> 0) & ((1 << 3) - 1)) == 7)
                v.Resolution = Lib150AmountResolution.LC10000000;
            // 62 bits have now been consumed. Bits 62 and 63 of the first word are never examined
            // by this decoder.
            Tokens[0] = Tokens[0] >> 3;

            // All decoders end with the same block. It gives the request the shared AUTH and ENC
            // array instances and the fixed meter number and switches from the constants above.
            v.Lib150AuthKey = AUTH;
            v.Lib150EncKey = ENC;
            v.MeterNo = METERNO;
            v.PerformLib150Authentication = PerformAuth;
            v.PerformEncryption = PerformEnc;
            // The request type is set by the decoder itself and not read from the token, so it
            // always names this decoder. That holds even when an unknown class code was routed
            // here.
            v.Lib150TokenRequestType = Lib150TokenRequestType.Vend;
            return v;
        }
        /// <summary>
        /// Tariff A layout: 39-bit header, HasVend, 4 reserved bits, an optional 18-bit vend block,
        /// 9 bits activation month, FAC type, frequency, count and 11-bit FAC values.
        /// </summary>
        public object DecodeTariffAToken(ulong[] Tokens, BigInteger b)
        {
            // This layout is read from the BigInteger, so with a vend block and several FAC values
            // it can run well past the first 64 payload bits.
            Lib150TariffACodeRequest t = new Lib150TariffACodeRequest();
            // BigInteger is immutable, so shifting tempVal never changes the b passed in. If the
            // payload's last byte has its high bit set, b is negative, and right shifts then fill
            // with ones, so fields past the payload end read as all ones.
            BigInteger tempVal = b;

            // Each read ANDs with a positive int mask before the cast. The value is then
            // non-negative and within the mask width, so the explicit BigInteger casts do not
            // overflow even when b is negative.
            t.TxnType = (byte)(tempVal >> 0 & (1 << 5) - 1);
            tempVal = tempVal >> 5;
            t.TxnNo = (uint)(tempVal >> 0 & (1 << 10) - 1);
            tempVal = tempVal >> 10;
            // This 24-bit field is read but never used. The shift after it is what matters for
            // alignment.
            BigInteger reserved0 = tempVal >> 0 & (1 << 24) - 1;
            tempVal = tempVal >> 24;

            // HasVend is bit 39 of the payload, the first bit after the 5 + 10 + 24 bit header.
            t.HasVend = (byte)(tempVal >> 0 & (1 << 1) - 1);
            tempVal = tempVal >> 1;
            // Skips the 4 reserved bits after HasVend. Dropping this shift would misalign
            // everything after it.
            tempVal = tempVal >> 4;

            // Without a vend block the activation month starts at bit 44. With one it starts at 44
            // + 18 = 62, so every later field moves by 18 bits.
            if (Convert.ToBoolean(t.HasVend))
            {
                // Here the vend type is a single bit, so only Set or Add can result.
                BigInteger vendType = tempVal >> 0 & (1 << 1) - 1;
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                tempVal = tempVal >> 1;
                // A 14-bit amount, so 0 to 16383, stored unscaled like the vend token's amount.
                t.Amount = (uint)(tempVal >> 0 & (1 << 14) - 1);
                tempVal = tempVal >> 14;
                BigInteger amntres = tempVal >> 0 & (1 << 3) - 1;
                // Every 3-bit code from "0" to "7" has a branch, so Resolution is always set
                // whenever the vend block is present.
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                tempVal = tempVal >> 3;
            }

            // The activation month is read whether or not a vend block was present.
            BigInteger activationMonth = tempVal >> 0 & (1 << 9) - 1;
            // 9 bits, so the activation month is 0 to 511.
            t.ActivationMonth = (ushort)activationMonth;
            tempVal = tempVal >> 9;

            // A single bit, and both of its values are mapped, so FACType is always set.
            if ((int)(tempVal >> 0 & (1 << 1) - 1) == 0)
                t.FACType = FACType.FACinPaisa;
            else if ((int)(tempVal >> 0 & (1 << 1) - 1) == 1)
                t.FACType = FACType.Reserved;
            tempVal = tempVal >> 1;

            // Frequency codes 4 to 7 match no branch and leave FACFrequency at its default.
            if ((int)(tempVal >> 0 & (1 << 3) - 1) == 0)
                t.FACFrequency = FACFrequency.Monthly;
            else if ((int)(tempVal >> 0 & (1 << 3) - 1) == 1)
                t.FACFrequency = FACFrequency.Bimonthly;
            else if ((int)(tempVal >> 0 & (1 << 3) - 1) == 2)
                t.FACFrequency = FACFrequency.Quarterly;
            else if ((int)(tempVal >> 0 & (1 << 3) - 1) == 3)
                t.FACFrequency = FACFrequency.Sixmonthly;
            tempVal = tempVal >> 3;

            // The stored count is one less than the number of values. A count of 0 still carries
            // one value, and 7 carries eight.
            t.FACValueCount = (byte)(tempVal >> 0 & (1 << 3) - 1);
            tempVal = tempVal >> 3;

            // The array holds the stored count plus one, so 1 to 8 entries. At 11 bits each, that
            // is up to 88 bits.
            t.FACValues = new short[t.FACValueCount + 1];
            for (int i = 0; i < (t.FACValueCount + 1); i++)
            {
                // The mask limits the raw value to 0 to 2047 before it is cast to int.
                int value = (int)(tempVal >> 0 & (1 << 11) - 1);
                // Raw values above 1000 are read as 11-bit two's complement. For example, raw 2047
                // becomes -1 and raw 2040 becomes -8. The raw range 1001 to 2047 maps to -1047 to
                // -1, and 0 to 1000 stay positive.
                if (value > 1000)
                {
                    // Inverting then masking to 11 bits gives magnitude - 1, so the next step adds
                    // 1 and negates.
                    value = ~value;
                    short value1 = Convert.ToInt16(value & (1 << 11) - 1);
                    // Example: raw 1500 inverts and masks to 2047 - 1500 = 547, and (547 + 1) * -1
                    // gives -548, which equals 1500 - 2048.
                    value1 = Convert.ToInt16((value1 + 1) * -1);
                    t.FACValues[i] = value1;
                }
                else
                    t.FACValues[i] = Convert.ToInt16(value);
                // Each value advances the stream by its full 11 bits, whether it was read as
                // positive or negative.
                tempVal = tempVal >> 11;
            }
            // The request gets the same shared key arrays and fixed settings as every other
            // decoder.
            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffA;

            return t;
        }

        /// <summary>
        /// Tariff C layout: 39-bit header, five presence flags, then in this order the optional
        /// vend, consumer category, electrical limits, monetary limits, and either temp connection
        /// or activation month.
        /// </summary>
        public object DecodeTariffCToken(ulong[] Tokens, BigInteger b)
        {
            // As in tariff A, the layout is read from the BigInteger so the optional blocks can
            // extend beyond 64 bits.
            Lib150TariffCCodeRequest t = new Lib150TariffCCodeRequest();
            BigInteger nTokens = b;

            t.TxnType = (byte)(nTokens >> 0 & (1 << 5) - 1);
            nTokens = nTokens >> 5;
            t.TxnNo = (uint)(nTokens >> 0 & (1 << 10) - 1);
            nTokens = nTokens >> 10;
            // The header is the same 39 bits as in the other tariff decoders. Type is 5 bits,
            // number is 10 bits, and the 24-bit field is consumed only to reach bit 39.
            BigInteger reserved0 = nTokens >> 0 & (1 << 24) - 1;
            nTokens = nTokens >> 24;

            // The five presence flags occupy bits 39 to 43, so whichever optional block comes
            // first starts at bit 44.
            t.HasVend = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasConsumerCategory = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasElectricalLimits = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasMonetoryLimits = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasTempConn = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;

            // Each optional block is read only if its flag is set. The block order is fixed,
            // because each one starts where the previous block ended.
            if (Convert.ToBoolean(t.HasVend))
            {
                // The vend block has the same 18-bit shape as in tariff A: 1 bit type, 14 bits
                // amount and 3 bits resolution.
                BigInteger vendType = nTokens >> 0 & (1 << 1) - 1;
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                nTokens = nTokens >> 1;
                // The amount is 0 to 16383, stored as the raw count without applying the
                // resolution that follows.
                t.Amount = (uint)(nTokens >> 0 & (1 << 14) - 1);
                nTokens = nTokens >> 14;
                BigInteger amntres = nTokens >> 0 & (1 << 3) - 1;
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                nTokens = nTokens >> 3;
            }


            if (Convert.ToBoolean(t.HasConsumerCategory))
            {
                // Four sub-flags come first, then their optional fields in the same order as the
                // flags.
                t.mConsumerCategory = new ConsumerCategory();
                // The sub-flags are read in the order category, accounting info, group, mask, and
                // their fields follow in that same order.
                t.mConsumerCategory.CategoryFlag = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;
                t.mConsumerCategory.AccInfoFlag = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;
                t.mConsumerCategory.GroupFlag = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;
                t.mConsumerCategory.IsActiveTariffParameterMask = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;

                if (Convert.ToBoolean(t.mConsumerCategory.CategoryFlag))
                {
                    // The raw 3-bit value 0 to 7 is cast straight to CategoryC. A value with no
                    // named member is kept as its plain number.
                    t.mConsumerCategory.Category = (CategoryC)(byte)(
                       nTokens >> 0 & (1 << 3) - 1);
                    nTokens = nTokens >> 3;
                }

                if (Convert.ToBoolean(t.mConsumerCategory.AccInfoFlag))
                {
                    // Accounting energy code 3 matches no branch and leaves the default.
                    BigInteger accenergy = (nTokens >> 0 & (1 << 2) - 1);
                    if (accenergy == 0)
                        t.mConsumerCategory.AccountingEnergy = AccountingEnergy.ActiveType1;
                    else if (accenergy == 1)
                        t.mConsumerCategory.AccountingEnergy = AccountingEnergy.ActiveType2;
                    else if (accenergy == 2)
                        t.mConsumerCategory.AccountingEnergy = AccountingEnergy.Apparant;
                    nTokens = nTokens >> 2;

                    // Here the shift comes before the value mapping. The result is the same
                    // because slab already holds the three bits.
                    BigInteger slab = (nTokens >> 0 & (1 << 3) - 1);
                    nTokens = nTokens >> 3;

                    // Slab reset codes 5 to 7 match no branch and leave the default.
                    if (slab == 0)
                        t.mConsumerCategory.SlabResetPeriod = SlabResetPeriod.Daily;
                    else if (slab == 1)
                        t.mConsumerCategory.SlabResetPeriod = SlabResetPeriod.Weekly;
                    else if (slab == 2)
                        t.mConsumerCategory.SlabResetPeriod = SlabResetPeriod.Monthly;
                    else if (slab == 3)
                        t.mConsumerCategory.SlabResetPeriod = SlabResetPeriod.Bimonthly;
                    else if (slab == 4)
                        t.mConsumerCategory.SlabResetPeriod = SlabResetPeriod.Quarterly;

                    // MeterRent is 12 bits, 0 to 4095, which makes the accounting block 2 + 3 + 12
                    // = 17 bits.
                    t.mConsumerCategory.MeterRent = (int)(nTokens >> 0 & (1 << 12) - 1);
                    nTokens = nTokens >> 12;
                }

                if (Convert.ToBoolean(t.mConsumerCategory.GroupFlag))
                {
                    // 16 bits, so the group number is 0 to 65535.
                    t.mConsumerCategory.GroupNo = (uint)(nTokens >> 0 & (1 << 16) - 1);
                    nTokens = nTokens >> 16;
                }

                if (Convert.ToBoolean(t.mConsumerCategory.IsActiveTariffParameterMask))
                {
                    // All seven entries are created whenever the mask flag is set, and each holds
                    // 0 or 1.
                    t.mConsumerCategory.ActiveTariffParameterMask = new ushort[7];
                    // Seven mask bits, one per position, then 9 padding bits, for 16 bits in
                    // total.
                    for (int i = 0; i < 7; i++)
                    {
                        t.mConsumerCategory.ActiveTariffParameterMask[i] = (ushort)(nTokens >> 0 & (1 << 1) - 1);
                        nTokens = nTokens >> 1;
                    }

                    // Padding that completes the 16-bit mask field. It must be skipped to reach
                    // the next block.
                    nTokens = nTokens >> 9;
                }
            }

            if (Convert.ToBoolean(t.HasElectricalLimits))
            {
                // This block is always 10 + 10 + 8 = 28 bits wide.
                t.mElectricalLimits = new ElectricalLimits();
                // Stored in tenths. For example, raw 55 gives 5.5 and the 10-bit maximum 1023
                // gives 102.3.
                t.mElectricalLimits.SanctionedLoad = (double)(nTokens >> 0 & (1 << 10) - 1) / 10.0;
                nTokens = nTokens >> 10;

                // Also stored in tenths. For example, raw 200 gives 20.0.
                t.mElectricalLimits.MaxLoadLimit = (double)(nTokens >> 0 & (1 << 10) - 1) / 10.0;
                nTokens = nTokens >> 10;

                // A whole number with no scaling, 0 to 255.
                t.mElectricalLimits.MaxCurrentLimit = (int)(nTokens >> 0 & (1 << 8) - 1);
                nTokens = nTokens >> 8;
            }

            if (Convert.ToBoolean(t.HasMonetoryLimits))
            {
                // This block is always 20 + 17 + 1 = 38 bits wide.
                t.mMonetoryLimits = new MonetoryLimits();

                // A 20-bit field, so the value ranges from 0 to 1048575.
                t.mMonetoryLimits.MaxCurrentLimitValue = (int)(nTokens >> 0 & (1 << 20) - 1);
                nTokens = nTokens >> 20;

                // 17 bits, so 0 to 131071. The sign is not part of this field.
                t.mMonetoryLimits.ECLimitValue = (int)(nTokens >> 0 & (1 << 17) - 1);
                nTokens = nTokens >> 17;

                // The positive or negative sense comes from this separate bit, and ECLimitValue
                // itself stays non-negative.
                if ((nTokens >> 0 & (1 << 1) - 1) == 0)
                    t.mMonetoryLimits.ECType = ECType.NegativeEC;
                else if ((nTokens >> 0 & (1 << 1) - 1) == 1)
                    t.mMonetoryLimits.ECType = ECType.PositiveEC;
                nTokens = nTokens >> 1;
            }

            if (Convert.ToBoolean(t.HasTempConn))
            {
                // This block is 1 + 14 = 15 bits for Add and 1 + 1 + 19 + 14 = 35 bits for Set.
                t.mTempConn = new TempConn();

                // Bit 0 means Set and 1 means Add. Only Set carries the connection type and
                // activation time fields.
                t.mTempConn.ConnectionDaysSetting = (ushort)(nTokens >> 0 & (1 << 1) - 1) == 0 ? Lib150ConnectionDaysSetting.Set : Lib150ConnectionDaysSetting.Add;
                nTokens = nTokens >> 1;

                // This compares the enum's underlying value with 0, which assumes Set is the zero
                // member.
                if (Convert.ToByte(t.mTempConn.ConnectionDaysSetting) == 0)
                {
                    // Bit 0 gives ShortTerm and 1 gives LongTerm.
                    t.mTempConn.ConnType = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? Lib150ConnType.ShortTerm : Lib150ConnType.LongTerm;
                    nTokens = nTokens >> 1;


                    // A 19-bit activation value, so the range is 0 to 524287.
                    t.mTempConn.ActivationDateTime = (uint)(nTokens >> 0 & (1 << 19) - 1);
                    nTokens = nTokens >> 19;
                }

                // ConnectionDays is read for both Set and Add, 14 bits, so 0 to 16383.
                t.mTempConn.ConnectionDays = (ushort)(nTokens >> 0 & (1 << 14) - 1);
                nTokens = nTokens >> 14;
            }
            else if (Convert.ToBoolean(t.HasVend))
            {
                // Because of the else, a token with both HasTempConn and HasVend set has no
                // activation month read here. The month is read only with a vend and no temp
                // connection block.
                BigInteger activationMonth = (nTokens >> 0 & (1 << 9) - 1);
                t.ActivationMonth = (ushort)activationMonth;
                nTokens = nTokens >> 9;
            }

            // The request gets the same shared key arrays and fixed settings as every other
            // decoder.
            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffC;
            return t;
        }
        /// <summary>
        /// Tariff D1 layout: 39-bit header, four flags plus 1 reserved bit, then the optional vend,
        /// slabs, rate prices, minimum and fixed charge, and finally the activation month when a
        /// vend is present.
        /// </summary>
        public object DecodeTariffD1Token(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffD1CodeRequest t = new Lib150TariffD1CodeRequest();
            BigInteger nTokens = b;

            t.TxnType = (byte)(nTokens >> 0 & (1 << 5) - 1);
            nTokens = nTokens >> 5;
            t.TxnNo = (uint)(nTokens >> 0 & (1 << 10) - 1);
            nTokens = nTokens >> 10;
            BigInteger reserved0 = nTokens >> 0 & (1 << 24) - 1;
            nTokens = nTokens >> 24;

            // Flags sit at bits 39 to 42 and bit 43 is reserved, so the first optional block again
            // starts at bit 44.
            t.HasVend = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasSlab = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasRatePrice = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasMinCHandFCH = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            // Only this reserved bit's shift affects decoding. Without the shift every later field
            // would be read one bit low.
            BigInteger reserved01 = nTokens >> 0 & (1 << 1) - 1;
            nTokens = nTokens >> 1;

            if (Convert.ToBoolean(t.HasVend))
            {
                BigInteger vendType = nTokens >> 0 & (1 << 1) - 1;
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                nTokens = nTokens >> 1;
                t.Amount = (uint)(nTokens >> 0 & (1 << 14) - 1);
                nTokens = nTokens >> 14;
                BigInteger amntres = nTokens >> 0 & (1 << 3) - 1;
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                nTokens = nTokens >> 3;
            }

            if (Convert.ToBoolean(t.HasSlab))
            {
                // A 4-bit slab count, so up to 15 slabs. A count of zero reads no resolution, size
                // or telescopic bits.
                BigInteger slabCount = nTokens >> 0 & (1 << 4) - 1;
                t.mSlabs = new Slabs();
                // The raw count is cast to D1SlabCount. Its numeric value still sizes the array
                // and drives the loops.
                t.mSlabs.SlabCount = (D1SlabCount)(ushort)slabCount;
                nTokens = nTokens >> 4;

                // The array is created before the nonzero check, so a count of zero leaves an
                // empty array and only the 4 count bits are consumed.
                t.mSlabs.SlabValues = new int[(int)slabCount];
                if (t.mSlabs.SlabCount != 0)
                {
                    // The 2-bit resolution sets the multiplier: code 0 gives 1, 1 gives 5 and 2
                    // gives 10.
                    BigInteger slabRes = nTokens >> 0 & (1 << 2) - 1;
                    // Codes 3 in the resolution field match no branch and leave mul at 0, which
                    // turns every slab value into 0.
                    int mul = 0;
                    if (slabRes.ToString() == "0")
                    {
                        t.mSlabs.mSlabResolution = SlabResolutionD1.OnekWhperOnekVAh;
                        mul = 1;
                    }
                    else if (slabRes.ToString() == "1")
                    {
                        t.mSlabs.mSlabResolution = SlabResolutionD1.FivekWhperFivekVAh;
                        mul = 5;
                    }
                    else if (slabRes.ToString() == "2")
                    {
                        t.mSlabs.mSlabResolution = SlabResolutionD1.TenkWhperTenkVAh;
                        mul = 10;
                    }
                    nTokens = nTokens >> 2;

                    // The width of every slab value that follows: code 0 is 6 bits, 1 is 7, 2 is 9
                    // and 3 is 12.
                    BigInteger slabSizeType = nTokens >> 0 & (1 << 2) - 1;
                    if (slabSizeType.ToString() == "0")
                    {
                        t.mSlabs.BitSizeText = 6;
                        t.mSlabs.SlabBitSize = BitSize.Bit6;
                    }
                    else if (slabSizeType.ToString() == "1")
                    {
                        t.mSlabs.BitSizeText = 7;
                        t.mSlabs.SlabBitSize = BitSize.Bit7;
                    }
                    else if (slabSizeType.ToString() == "2")
                    {
                        t.mSlabs.BitSizeText = 9;
                        t.mSlabs.SlabBitSize = BitSize.Bit9;
                    }
                    else if (slabSizeType.ToString() == "3")
                    {
                        t.mSlabs.BitSizeText = 12;
                        t.mSlabs.SlabBitSize = BitSize.Bit12;
                    }
                    nTokens = nTokens >> 2;

                    // Decides whether one telescopic bit per slab follows after all slab values.
                    BigInteger telescopicPresent = nTokens >> 0 & (1 << 1) - 1;
                    t.mSlabs.SlabTypeInToken = (int)telescopicPresent == 0 ? SlabTypeInToken.TelMaskBits_Not_Present_In_Token : SlabTypeInToken.TelMaskBits_Present_In_Token;
                    nTokens = nTokens >> 1;


                    // Example: count 3 with size code 1 reads 21 bits of values. With telescopic
                    // bits, the whole slab block is 4 + 2 + 2 + 1 + 21 + 3 = 33 bits.
                    for (int i = 0; i < slabCount; i++)
                    {
                        BigInteger value = 0;
                        if (slabSizeType.ToString() == "0")
                            value = nTokens >> 0 & (1 << 6) - 1;
                        else if (slabSizeType.ToString() == "1")
                            value = nTokens >> 0 & (1 << 7) - 1;
                        else if (slabSizeType.ToString() == "2")
                            value = nTokens >> 0 & (1 << 9) - 1;
                        else if (slabSizeType.ToString() == "3")
                            value = nTokens >> 0 & (1 << 12) - 1;

                        // Slabs are sent as increments and stored as running totals. For example,
                        // with mul 5, raw values 10, 20 and 4 become 50, 150 and 170.
                        if (i == 0)
                        {
                            // A slab value is at most 4095, and 4095 * 10 plus fifteen such
                            // increments still fits an int.
                            t.mSlabs.SlabValues[i] = Convert.ToInt32((int)value * mul);
                        }
                        else
                        {
                            t.mSlabs.SlabValues[i] = Convert.ToInt32(Convert.ToInt32((int)value * mul) + t.mSlabs.SlabValues[i - 1]);
                        }
                        // The advance uses BitSizeText, which is set together with the mask width
                        // above, so the read width and the advance width stay equal.
                        nTokens = nTokens >> t.mSlabs.BitSizeText;
                    }
                    if (t.mSlabs.SlabTypeInToken == SlabTypeInToken.TelMaskBits_Present_In_Token)
                    {
                        // One bit per slab, in slab order, read only after all slab values.
                        t.mSlabs.TelescopicorNot = new ushort[(int)slabCount];
                        for (int i = 0; i < slabCount; i++)
                        {
                            BigInteger tels = nTokens >> 0 & (1 << 1) - 1;
                            t.mSlabs.TelescopicorNot[i] = (ushort)tels;
                            nTokens = nTokens >> 1;
                        }
                    }
                }
            }

            if (Convert.ToBoolean(t.HasRatePrice))
            {
                // The price count is one less than the number of prices. For example, a count of 3
                // means four prices follow.
                BigInteger priceCount = nTokens >> 0 & (1 << 4) - 1;
                t.mRatePrice = new RatePrice();

                // PriceCount keeps the stored value, not the number of prices read.
                t.mRatePrice.PriceCount = (ushort)priceCount;
                nTokens = nTokens >> 4;

                // The 3-bit price resolution is recorded on the request, but the prices below are
                // read without using it.
                BigInteger resolu = nTokens >> 0 & (1 << 3) - 1;
                // Resolution code 7 matches no branch and leaves the default.
                if (resolu.ToString() == "0")
                    t.mRatePrice.PriceResolution = D1AmountResolution.LCP001;
                else if (resolu.ToString() == "1")
                    t.mRatePrice.PriceResolution = D1AmountResolution.LCP01;
                else if (resolu.ToString() == "2")
                    t.mRatePrice.PriceResolution = D1AmountResolution.LCP1;
                else if (resolu.ToString() == "3")
                    t.mRatePrice.PriceResolution = D1AmountResolution.LC1;
                else if (resolu.ToString() == "4")
                    t.mRatePrice.PriceResolution = D1AmountResolution.LC10;
                else if (resolu.ToString() == "5")
                    t.mRatePrice.PriceResolution = D1AmountResolution.LC100;
                else if (resolu.ToString() == "6")
                    t.mRatePrice.PriceResolution = D1AmountResolution.LC1000;
                nTokens = nTokens >> 3;

                // The 2-bit code always matches one of the four branches, so PriceBitText is set
                // before the loop advances by it.
                BigInteger priceSize = nTokens >> 0 & (1 << 2) - 1;
                if (priceSize.ToString() == "0")
                {
                    t.mRatePrice.PriceBitText = 11;
                    t.mRatePrice.PriceBitSize = d1BitSize.Bit11;
                }
                else if (priceSize.ToString() == "1")
                {
                    t.mRatePrice.PriceBitText = 12;
                    t.mRatePrice.PriceBitSize = d1BitSize.Bit12;
                }
                else if (priceSize.ToString() == "2")
                {
                    t.mRatePrice.PriceBitText = 13;
                    t.mRatePrice.PriceBitSize = d1BitSize.Bit13;
                }
                else if (priceSize.ToString() == "3")
                {
                    t.mRatePrice.PriceBitText = 14;
                    t.mRatePrice.PriceBitSize = d1BitSize.Bit14;
                }
                nTokens = nTokens >> 2;

                // The array holds the count plus one, so 1 to 16 prices.
                t.mRatePrice.Prices = new double[(int)priceCount + 1];
                for (int i = 0; i < (priceCount + 1); i++)
                {
                    BigInteger value = 0;
                    if (priceSize.ToString() == "0")
                        value = nTokens >> 0 & (1 << 11) - 1;
                    else if (priceSize.ToString() == "1")
                        value = nTokens >> 0 & (1 << 12) - 1;
                    else if (priceSize.ToString() == "2")
                        value = nTokens >> 0 & (1 << 13) - 1;
                    else if (priceSize.ToString() == "3")
                        value = nTokens >> 0 & (1 << 14) - 1;

                    // The raw count is stored without applying PriceResolution.
                    t.mRatePrice.Prices[i] = (double)value;
                    // The advance uses PriceBitText, which was set together with the mask width,
                    // so each price is consumed whole.
                    nTokens = nTokens >> t.mRatePrice.PriceBitText;
                }
            }

            if (Convert.ToBoolean(t.HasMinCHandFCH))
            {
                t.mMinimumCharge = new MinimumCharge();
                // Two flags, MinCh then FC. The minimum-charge fields, when present, come before
                // the fixed-charge fields.
                t.mMinimumCharge.IsMinCh = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;
                t.mMinimumCharge.IsFC = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;

                if (Convert.ToBoolean(t.mMinimumCharge.IsMinCh))
                {
                    // Any nonzero code in this 2-bit field selects the per kW or kVA type.
                    if ((byte)(nTokens >> 0 & (1 << 2) - 1) == 0)
                        t.mMinimumCharge.MinimumChargeType = MinChargeType.HighcurrencyPerBillingPeriod;
                    else
                        t.mMinimumCharge.MinimumChargeType = MinChargeType.HighcurrencPerkW_or_KVAPerBillingPeriod;
                    nTokens = nTokens >> 2;

                    BigInteger mincharges = nTokens >> 0 & (1 << 2) - 1;
                    // Code 0 means a 10-bit value. Codes 1 to 3 all mean 14 bits.
                    if (mincharges.ToString() == "0")
                    {
                        t.mMinimumCharge.MinimumChargeBitText = 10;
                        t.mMinimumCharge.MinimumChargeBitSize = d1MinChBitSize.Bit10;
                    }
                    else
                    {
                        t.mMinimumCharge.MinimumChargeBitText = 14;
                        t.mMinimumCharge.MinimumChargeBitSize = d1MinChBitSize.Bit14;
                    }
                    nTokens = nTokens >> 2;

                    // The formula field sits between the size code and the value, so the value is
                    // read only after it.
                    t.mMinimumCharge.MinimumChargeFormula = (MinimumChargeFormula)(byte)(nTokens >> 0 & (1 << 3) - 1);
                    nTokens = nTokens >> 3;

                    if (mincharges.ToString() == "0")
                    {
                        // 10 bits, so 0 to 1023.
                        t.mMinimumCharge.MinimumChargeValue = (int)(nTokens >> 0 & (1 << 10) - 1);
                        nTokens = nTokens >> 10;
                    }
                    else
                    {
                        // 14 bits, so 0 to 16383. This applies to size codes 1, 2 and 3 alike.
                        t.mMinimumCharge.MinimumChargeValue = (int)(nTokens >> 0 & (1 << 14) - 1);
                        nTokens = nTokens >> 14;
                    }
                }

                if (Convert.ToBoolean(t.mMinimumCharge.IsFC))
                {
                    t.mMinimumCharge.mFixedCharge = new FixedCharge();
                    // The count is one less than the number of fixed-charge prices, but the
                    // telescopic bits below use the count itself. For example, a count of 3 gives
                    // 3 telescopic bits and 4 prices.
                    t.mMinimumCharge.mFixedCharge.FCPriceCount = (ushort)(nTokens >> 0 & (1 << 4) - 1);
                    nTokens = nTokens >> 4;

                    // Resolution codes 6 and 7 match no branch and leave the default.
                    if ((int)(nTokens >> 0 & (1 << 3) - 1) == 0)
                        t.mMinimumCharge.mFixedCharge.FixedChargeResolution = D1FCResolution.LCP001;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 1)
                        t.mMinimumCharge.mFixedCharge.FixedChargeResolution = D1FCResolution.LCP01;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 2)
                        t.mMinimumCharge.mFixedCharge.FixedChargeResolution = D1FCResolution.LC1;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 3)
                        t.mMinimumCharge.mFixedCharge.FixedChargeResolution = D1FCResolution.LC10;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 4)
                        t.mMinimumCharge.mFixedCharge.FixedChargeResolution = D1FCResolution.LC100;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 5)
                        t.mMinimumCharge.mFixedCharge.FixedChargeResolution = D1FCResolution.LC1000;
                    nTokens = nTokens >> 3;

                    // The 2-bit width code is mapped for all four values: 8, 10, 12 or 16 bits per
                    // fixed-charge price.
                    BigInteger fcBitSize = nTokens >> 0 & (1 << 2) - 1;
                    if (fcBitSize.ToString() == "0")
                    {
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitSize = d1FCBitSize.Bit8;
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitText = 8;
                    }
                    else if (fcBitSize.ToString() == "1")
                    {
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitSize = d1FCBitSize.Bit10;
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitText = 10;
                    }
                    else if (fcBitSize.ToString() == "2")
                    {
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitSize = d1FCBitSize.Bit12;
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitText = 12;
                    }
                    else if (fcBitSize.ToString() == "3")
                    {
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitSize = d1FCBitSize.Bit16;
                        t.mMinimumCharge.mFixedCharge.FixedChargeBitText = 16;
                    }
                    nTokens = nTokens >> 2;

                    // Fixed-charge type codes 4 to 7 match no branch and leave the default.
                    if ((int)(nTokens >> 0 & (1 << 3) - 1) == 0)
                        t.mMinimumCharge.mFixedCharge.FixedChargeType = FCType.Currency_Slab_Month;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 1)
                        t.mMinimumCharge.mFixedCharge.FixedChargeType = FCType.Currency_kWORkVA_Month;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 2)
                        t.mMinimumCharge.mFixedCharge.FixedChargeType = FCType.Currency_Slab_Billingperiod;
                    else if ((int)(nTokens >> 0 & (1 << 3) - 1) == 3)
                        t.mMinimumCharge.mFixedCharge.FixedChargeType = FCType.Currency_kWORkVA_Billingperiod;
                    nTokens = nTokens >> 3;

                    // When this bit is 0, no telescopic bits are read and TelescopicorNot is left
                    // unset.
                    t.mMinimumCharge.mFixedCharge.IsTelescopic = (byte)(nTokens >> 0 & (1 << 1) - 1);
                    nTokens = nTokens >> 1;

                    // The telescopic bits come before the prices in the token.
                    if (Convert.ToBoolean(t.mMinimumCharge.mFixedCharge.IsTelescopic))
                    {
                        // With FCPriceCount 0 and IsTelescopic 1, the array is empty and no
                        // telescopic bits are consumed.
                        t.mMinimumCharge.mFixedCharge.TelescopicorNot = new ushort[Convert.ToInt32(t.mMinimumCharge.mFixedCharge.FCPriceCount)];
                        for (int i = 0; i < t.mMinimumCharge.mFixedCharge.FCPriceCount; i++)
                        {
                            t.mMinimumCharge.mFixedCharge.TelescopicorNot[i] = (ushort)(nTokens >> 0 & (1 << 1) - 1);
                            nTokens = nTokens >> 1;
                        }
                    }

                    // Example: count 3 at width code 2 reads 4 prices of 12 bits, 48 bits in all.
                    t.mMinimumCharge.mFixedCharge.FCPrice = new double[t.mMinimumCharge.mFixedCharge.FCPriceCount + 1];
                    for (int i = 0; i < (t.mMinimumCharge.mFixedCharge.FCPriceCount + 1); i++)
                    {
                        // The width is chosen from fcBitSize for each price rather than from
                        // FixedChargeBitText. Both come from the same code, so they agree.
                        if (fcBitSize.ToString() == "0")
                        {
                            t.mMinimumCharge.mFixedCharge.FCPrice[i] = (double)(nTokens >> 0 & (1 << 8) - 1);
                            nTokens = nTokens >> 8;
                        }
                        else if (fcBitSize.ToString() == "1")
                        {
                            t.mMinimumCharge.mFixedCharge.FCPrice[i] = (double)(nTokens >> 0 & (1 << 10) - 1);
                            nTokens = nTokens >> 10;
                        }
                        else if (fcBitSize.ToString() == "2")
                        {
                            t.mMinimumCharge.mFixedCharge.FCPrice[i] = (double)(nTokens >> 0 & (1 << 12) - 1);
                            nTokens = nTokens >> 12;
                        }
                        else if (fcBitSize.ToString() == "3")
                        {
                            t.mMinimumCharge.mFixedCharge.FCPrice[i] = (double)(nTokens >> 0 & (1 << 16) - 1);
                            nTokens = nTokens >> 16;
                        }
                    }
                }
            }

            // In D1 the activation month trails every other block and exists only when a vend is
            // present.
            if (Convert.ToBoolean(t.HasVend))
            {
                // Example: with only HasVend set, the month starts at 44 + 18 = 62 and runs to bit
                // 70.
                BigInteger activationMonth = (nTokens >> 0 & (1 << 9) - 1);
                t.ActivationMonth = (ushort)activationMonth;
                nTokens = nTokens >> 9;
            }

            // The request gets the same shared key arrays and fixed settings as every other
            // decoder.
            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffD1;
            return t;
        }

        /// <summary>
        /// Tariff D2 layout: 39-bit header, HasVend, HasTimeZone, 3 reserved bits, an optional vend
        /// block, an optional time-zone block, then the activation month when a vend is present.
        /// </summary>
        public object DecodeTariffD2Token(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffD2CodeRequest t = new Lib150TariffD2CodeRequest();
            BigInteger nTokens = b;

            t.TxnType = (byte)(nTokens >> 0 & (1 << 5) - 1);
            nTokens = nTokens >> 5;
            t.TxnNo = (uint)(nTokens >> 0 & (1 << 10) - 1);
            nTokens = nTokens >> 10;
            BigInteger reserved0 = nTokens >> 0 & (1 << 24) - 1;
            nTokens = nTokens >> 24;

            // HasVend is bit 39 and HasTimeZone is bit 40, then 3 reserved bits run to bit 43.
            BigInteger HasVend = nTokens >> 0 & (1 << 1) - 1;
            t.HasVend = (byte)HasVend;
            nTokens = nTokens >> 1;
            BigInteger Hastimezone = nTokens >> 0 & (1 << 1) - 1;
            t.HasTimeZone = (byte)Hastimezone;
            nTokens = nTokens >> 1;
            BigInteger Reserved = nTokens >> 0 & (1 << 3) - 1;
            nTokens = nTokens >> 3;

            if (Convert.ToBoolean(t.HasVend))
            {
                BigInteger vendType = nTokens >> 0 & (1 << 1) - 1;
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                nTokens = nTokens >> 1;
                t.Amount = (uint)(nTokens >> 0 & (1 << 14) - 1);
                nTokens = nTokens >> 14;
                BigInteger amntres = nTokens >> 0 & (1 << 3) - 1;
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                nTokens = nTokens >> 3;
            }

            // The flag comes from a 1-bit mask, so comparing it with 1 is equivalent to the
            // boolean checks used elsewhere.
            if (t.HasTimeZone == 1)
            {
                // The raw 4-bit count is cast to the TimeZoneCount enum. The arrays below are
                // sized from the enum's numeric value.
                BigInteger tzCount = nTokens >> 0 & (1 << 4) - 1;
                nTokens = nTokens >> 4;

                t.mTimeZoneSettings = new TimeZoneSettings();
                // The count is 0 to 15 and is stored through a byte cast into the enum.
                t.mTimeZoneSettings.TimeZoneCount = (TimeZoneCount)(byte)tzCount;


                // Seven one-bit day flags, one per weekday position.
                t.mTimeZoneSettings.WeekDefinition = new ushort[7];
                for (int i = 0; i < 7; i++)
                {

                    BigInteger weekDefId = nTokens >> 0 & (1 << 1) - 1;
                    t.mTimeZoneSettings.WeekDefinition[i] = (ushort)weekDefId;
                    nTokens = nTokens >> 1;
                }

                // A single bit with both values mapped, so the resolution is always set and
                // exactly one of the two boundary loops below runs.
                BigInteger tzRes = nTokens >> 0 & (1 << 1) - 1;

                if (tzRes.ToString() == "0")
                    t.mTimeZoneSettings.mTimeZoneResolution = TimeZoneResolution.ThirtyMinute;
                else if (tzRes.ToString() == "1")
                    t.mTimeZoneSettings.mTimeZoneResolution = TimeZoneResolution.SixtyMinute;

                nTokens = nTokens >> 1;

                // The 2-bit day-type count is cast raw to D2DayType. Below, only whether it is
                // nonzero affects decoding.
                BigInteger daysType = nTokens >> 0 & (1 << 2) - 1;
                t.mTimeZoneSettings.NumofDayType = (D2DayType)(byte)daysType;
                nTokens = nTokens >> 2;

                // A count of 0 gives an empty boundary array, no boundary bits, and still one rate
                // register per set.
                t.mTimeZoneSettings.TimeZoneValues = new int[Convert.ToUInt16(t.mTimeZoneSettings.TimeZoneCount)];

                // Boundaries are 6 bits at 30-minute resolution and 5 bits at 60-minute
                // resolution. 6 bits cover 0 to 63, enough for 48 half-hour slots; 5 bits cover 0
                // to 31, enough for 24 hours.
                if (t.mTimeZoneSettings.mTimeZoneResolution == TimeZoneResolution.ThirtyMinute)
                {
                    // Example: 3 boundaries at 30-minute resolution take 3 x 6 = 18 bits.
                    for (int i = 0; i < Convert.ToUInt16(t.mTimeZoneSettings.TimeZoneCount); i++)
                    {
                        BigInteger value = nTokens >> 0 & (1 << 6) - 1;
                        t.mTimeZoneSettings.TimeZoneValues[i] = (int)value;
                        nTokens = nTokens >> 6;

                    }
                }
                else
                {
                    // Example: 3 boundaries at 60-minute resolution take 3 x 5 = 15 bits.
                    for (int i = 0; i < Convert.ToUInt16(t.mTimeZoneSettings.TimeZoneCount); i++)
                    {
                        BigInteger value = nTokens >> 0 & (1 << 5) - 1;
                        t.mTimeZoneSettings.TimeZoneValues[i] = (int)value;
                        nTokens = nTokens >> 5;

                    }
                }

                // One more rate register than boundaries, at 4 bits each. For example, 3
                // boundaries give 4 registers.
                t.mTimeZoneSettings.TimeZoneRateReg1 = new string[Convert.ToUInt16(((TimeZoneCount)(byte)(t.mTimeZoneSettings.TimeZoneCount + 1)))];
                for (int i = 0; i < Convert.ToUInt16(((TimeZoneCount)(byte)(t.mTimeZoneSettings.TimeZoneCount + 1))); i++)
                {
                    // Each register number is 0 to 15 and is stored as its decimal string, for
                    // example "12".
                    BigInteger reg1 = nTokens >> 0 & (1 << 4) - 1;
                    t.mTimeZoneSettings.TimeZoneRateReg1[i] = reg1.ToString();
                    nTokens = nTokens >> 4;
                }

                // The second register set is present only when the day-type count is above zero.
                // It has the same length as the first set.
                if ((byte)t.mTimeZoneSettings.NumofDayType > 0)
                {
                    // This second set mirrors the first, count + 1 entries at 4 bits each.
                    t.mTimeZoneSettings.TimeZoneRateReg2 = new string[Convert.ToUInt16(((TimeZoneCount)(byte)(t.mTimeZoneSettings.TimeZoneCount + 1)))];
                    for (int i = 0; i < Convert.ToUInt16(((TimeZoneCount)(byte)(t.mTimeZoneSettings.TimeZoneCount + 1))); i++)
                    {
                        BigInteger reg2 = nTokens >> 0 & (1 << 4) - 1;
                        t.mTimeZoneSettings.TimeZoneRateReg2[i] = reg2.ToString();
                        nTokens = nTokens >> 4;
                    }
                }
            }

            // Example: count 3 at 30-minute with a nonzero day type uses 4 + 7 + 1 + 2 + 18 + 16 +
            // 16 = 64 bits before this month.
            if (Convert.ToBoolean(t.HasVend))
            {
                BigInteger activationMonth = (nTokens >> 0 & (1 << 9) - 1);
                t.ActivationMonth = (ushort)activationMonth;
                nTokens = nTokens >> 9;
            }

            // The request gets the same shared key arrays and fixed settings as every other
            // decoder.
            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffD2;
            return t;
        }
        /// <summary>
        /// Tariff E layout: 39-bit header, four flags plus 1 reserved bit, an optional vend block,
        /// the activation month (always present), then the optional electricity duty, urban cess
        /// and water cess blocks.
        /// </summary>
        public object DecodeTariffEToken(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffECodeRequest t = new Lib150TariffECodeRequest();
            BigInteger nTokens = b;

            t.TxnType = (byte)(nTokens >> 0 & (1 << 5) - 1);
            nTokens = nTokens >> 5;
            t.TxnNo = (uint)(nTokens >> 0 & (1 << 10) - 1);
            nTokens = nTokens >> 10;
            BigInteger Reserved = nTokens >> 0 & (1 << 24) - 1;
            nTokens = nTokens >> 24;

            // Flags sit at bits 39 to 42 and bit 43 is reserved.
            t.HasVend = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasED = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasUrbanCess = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            t.HasWaterConsrvtnCess = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            BigInteger reserved1 = nTokens >> 0 & (1 << 1) - 1;
            nTokens = nTokens >> 1;


            if (Convert.ToBoolean(t.HasVend))
            {
                BigInteger vendType = nTokens >> 0 & (1 << 1) - 1;
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                nTokens = nTokens >> 1;
                t.Amount = (uint)(nTokens >> 0 & (1 << 14) - 1);
                nTokens = nTokens >> 14;
                BigInteger amntres = nTokens >> 0 & (1 << 3) - 1;
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                nTokens = nTokens >> 3;
            }

            // Unlike C, D1, D2 and G, tariff E always carries the activation month, right after
            // the vend block.
            t.ActivationMonth = (ushort)(nTokens >> 0 & (1 << 9) - 1);
            // Without a vend block the month occupies bits 44 to 52. With one it occupies bits 62
            // to 70.
            nTokens = nTokens >> 9;

            // Example: 2 slabs, all prices, boundary code 0, telescopic sent and value code 1 make
            // 8 + 4 + 3 + 2 + 20 + 2 + 2 + 36 = 77 bits.
            if (Convert.ToBoolean(t.HasED))
            {
                t.mED = new ED();
                // Eight one-bit fields follow in a fixed order. Of these, only SendData and
                // mOnlyEDPrices decide which later fields are read.
                t.mED.mEDType = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? EDType.Multiply : EDType.Divide;
                nTokens = nTokens >> 1;
                t.mED.mDiffEDSlabs = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? DiffEDSlabs.Same_Slabs_as_D1 : DiffEDSlabs.Different_Slabs;
                nTokens = nTokens >> 1;
                t.mED.SendData = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? SendTelescopicData.Data_Not_Sent : SendTelescopicData.Data_Sent;
                nTokens = nTokens >> 1;
                t.mED.mOnlyEDPrices = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? OnlyEDPrices.All_ED_Prices : OnlyEDPrices.Only_Difference_in_ED_Prices;
                nTokens = nTokens >> 1;
                t.mED.ApplyonEnergyCharge = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? (byte)0 : (byte)1;
                nTokens = nTokens >> 1;
                t.mED.ApplyonDemandCharge = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? (byte)0 : (byte)1;
                nTokens = nTokens >> 1;
                t.mED.ApplyonMinimumCharge = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? (byte)0 : (byte)1;
                nTokens = nTokens >> 1;
                t.mED.ApplyonFAC = (int)(nTokens >> 0 & (1 << 1) - 1) == 0 ? (byte)0 : (byte)1;
                nTokens = nTokens >> 1;
                // These 4 reserved bits must be skipped before the slab count.
                BigInteger reserved11 = nTokens >> 0 & (1 << 4) - 1;
                nTokens = nTokens >> 4;
                // The 3-bit count is 0 to 7. It is cast through ushort and byte into EDSlabCount,
                // and its numeric value sizes the arrays.
                t.mED.SlabCount = (EDSlabCount)(byte)(ushort)(nTokens >> 0 & (1 << 3) - 1);
                nTokens = nTokens >> 3;
                // Slab boundaries are read only when the slab count is nonzero and all duty prices
                // are sent. Telescopic bits need only a nonzero count.
                if (Convert.ToByte(t.mED.SlabCount) != 0)
                {
                    // When only price differences are sent, no boundary width or boundaries are
                    // read, and Slabs stays unset even with a nonzero count.
                    if (t.mED.mOnlyEDPrices == OnlyEDPrices.All_ED_Prices)
                    {
                        // The boundary width: code 0 is 10 bits, 1 is 11, 2 is 14 and 3 is 16.
                        BigInteger edsize = nTokens >> 0 & (1 << 2) - 1;
                        if ((ushort)edsize == 0)
                        {
                            t.mED.SlabBitSize = EDSlabBitSize.Bit10;
                            t.mED.SlabBitText = 10;
                        }
                        else if ((ushort)edsize == 1)
                        {
                            t.mED.SlabBitSize = EDSlabBitSize.Bit11;
                            t.mED.SlabBitText = 11;
                        }
                        else if ((ushort)edsize == 2)
                        {
                            t.mED.SlabBitSize = EDSlabBitSize.Bit14;
                            t.mED.SlabBitText = 14;
                        }
                        else if ((ushort)edsize == 3)
                        {
                            t.mED.SlabBitSize = EDSlabBitSize.Bit16;
                            t.mED.SlabBitText = 16;
                        }
                        nTokens = nTokens >> 2;

                        // The array is sized from the count's numeric value, so 1 to 7 boundaries
                        // are read here.
                        t.mED.Slabs = new int[Convert.ToByte(t.mED.SlabCount)];
                        for (int i = 0; i < Convert.ToUInt16(t.mED.SlabCount); i++)
                        {
                            // This checks the enum's underlying value against 0, which is taken to
                            // be the 10-bit member.
                            if (Convert.ToByte(t.mED.SlabBitSize) == 0)
                            {
                                int value = (int)(nTokens >> 0 & (1 << 10) - 1);
                                if (i == 0)
                                {
                                    // Boundaries are stored as running totals of the sent
                                    // increments. For example, 100 then 50 gives 100 and 150.
                                    t.mED.Slabs[i] = value;
                                }
                                else
                                {
                                    t.mED.Slabs[i] = value + t.mED.Slabs[i - 1];
                                }
                                nTokens = nTokens >> 10;
                            }
                            else if (t.mED.SlabBitSize == EDSlabBitSize.Bit11)
                            {
                                // The 11-bit branch follows the same running-total rule and
                                // advances 11 bits.
                                int value = (int)(nTokens >> 0 & (1 << 11) - 1);
                                if (i == 0)
                                {
                                    t.mED.Slabs[i] = value;
                                }
                                else
                                {
                                    t.mED.Slabs[i] = value + t.mED.Slabs[i - 1];
                                }
                                nTokens = nTokens >> 11;
                            }
                            else if (t.mED.SlabBitSize == EDSlabBitSize.Bit14)
                            {
                                int value = (int)(nTokens >> 0 & (1 << 14) - 1);
                                if (i == 0)
                                {
                                    t.mED.Slabs[i] = value;
                                }
                                else
                                {
                                    t.mED.Slabs[i] = value + t.mED.Slabs[i - 1];
                                }
                                nTokens = nTokens >> 14;
                            }
                            else if (t.mED.SlabBitSize == EDSlabBitSize.Bit16)
                            {
                                int value = (int)(nTokens >> 0 & (1 << 16) - 1);
                                if (i == 0)
                                {
                                    t.mED.Slabs[i] = value;
                                }
                                else
                                {
                                    t.mED.Slabs[i] = value + t.mED.Slabs[i - 1];
                                }
                                nTokens = nTokens >> 16;
                            }
                        }
                    }

                    // The telescopic bits follow the boundaries, or follow the count directly when
                    // no boundaries were sent.
                    if (t.mED.SendData == SendTelescopicData.Data_Sent)
                    {
                        t.mED.Telescopic = new ushort[Convert.ToUInt16(t.mED.SlabCount)];
                        for (int i = 0; i < Convert.ToUInt16(t.mED.SlabCount); i++)
                        {
                            t.mED.Telescopic[i] = (ushort)(nTokens >> 0 & (1 << 1) - 1);
                            nTokens = nTokens >> 1;
                        }
                    }
                }

                // Value width: code 0 is 10 bits, 1 is 12 and 2 is 14. Code 3 matches no branch
                // and leaves the earlier value.
                if ((int)(nTokens >> 0 & (1 << 2) - 1) == 0)
                    t.mED.EDBitSize = EDValueBitSize.Bit10;
                else if ((int)(nTokens >> 0 & (1 << 2) - 1) == 1)
                    t.mED.EDBitSize = EDValueBitSize.Bit12;
                else if ((int)(nTokens >> 0 & (1 << 2) - 1) == 2)
                    t.mED.EDBitSize = EDValueBitSize.Bit14;
                nTokens = nTokens >> 2;

                // edValueBitSize only fills EDBitText. The loop below checks EDBitSize again to
                // choose the width.
                BigInteger edValueBitSize = 0;
                if (Convert.ToByte(t.mED.EDBitSize) == 0)
                {
                    edValueBitSize = 10;
                    t.mED.EDBitText = (ushort)edValueBitSize;
                }
                else if (t.mED.EDBitSize == EDValueBitSize.Bit12)
                {
                    edValueBitSize = 12;
                    t.mED.EDBitText = (ushort)edValueBitSize;
                }
                else if (t.mED.EDBitSize == EDValueBitSize.Bit14)
                {
                    edValueBitSize = 14;
                    t.mED.EDBitText = (ushort)edValueBitSize;
                }

                // One more duty value than slabs. With no slabs, a single value is read.
                t.mED.EDValues = new double[Convert.ToByte(t.mED.SlabCount) + 1];
                // Example: slab count 2 with width code 1 reads 3 values of 12 bits, 36 bits.
                for (int i = 0; i < Convert.ToUInt16(((EDSlabCount)(byte)(t.mED.SlabCount + 1))); i++)
                {
                    if (Convert.ToByte(t.mED.EDBitSize) == 0)
                    {
                        t.mED.EDValues[i] = (double)(nTokens >> 0 & (1 << 10) - 1);
                        nTokens = nTokens >> 10;
                    }
                    else if (t.mED.EDBitSize == EDValueBitSize.Bit12)
                    {
                        t.mED.EDValues[i] = (double)(nTokens >> 0 & (1 << 12) - 1);
                        nTokens = nTokens >> 12;
                    }
                    else if (t.mED.EDBitSize == EDValueBitSize.Bit14)
                    {
                        t.mED.EDValues[i] = (double)(nTokens >> 0 & (1 << 14) - 1);
                        nTokens = nTokens >> 14;
                    }
                }
            }

            if (Convert.ToBoolean(t.HasUrbanCess))
            {
                t.mUrbanCess = new UrbanCess();
                // Bit 0 means the cess is a rate and 1 means a fixed amount.
                t.mUrbanCess.mUrbanCessType = (ushort)(nTokens >> 0 & (1 << 1) - 1) == 0 ? UrbanCessType.UrbanCess_Applied_as_Rate : UrbanCessType.UrbanCess_Applied_as_Fixed_Amount;
                nTokens = nTokens >> 1;
                // The threshold flag is read here, but its 10-bit value comes only after the cess
                // value.
                t.mUrbanCess.ConsumptionThresholdCheck = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;

                // Cess value width: code 0 is 10 bits, 1 is 12 and 2 is 14. Code 3 matches no
                // branch.
                if ((nTokens >> 0 & (1 << 2) - 1) == 0)
                {
                    t.mUrbanCess.UrbanCessValueBitSize = UCBitSize.Bit10;
                    t.mUrbanCess.UrbanCessValueBitText = 10;
                }
                else if ((nTokens >> 0 & (1 << 2) - 1) == 1)
                {
                    t.mUrbanCess.UrbanCessValueBitSize = UCBitSize.Bit12;
                    t.mUrbanCess.UrbanCessValueBitText = 12;
                }
                else if ((nTokens >> 0 & (1 << 2) - 1) == 2)
                {
                    t.mUrbanCess.UrbanCessValueBitSize = UCBitSize.Bit14;
                    t.mUrbanCess.UrbanCessValueBitText = 14;
                }
                nTokens = nTokens >> 2;

                // The first branch tests the enum's underlying value against 0, which takes Bit10
                // to be the zero member.
                if (Convert.ToByte(t.mUrbanCess.UrbanCessValueBitSize) == 0)
                {
                    t.mUrbanCess.UrbanCessValue = (double)(nTokens >> 0 & (1 << 10) - 1);
                    nTokens = nTokens >> 10;
                }
                else if (t.mUrbanCess.UrbanCessValueBitSize == UCBitSize.Bit12)
                {
                    t.mUrbanCess.UrbanCessValue = (double)(nTokens >> 0 & (1 << 12) - 1);
                    nTokens = nTokens >> 12;
                }
                else if (t.mUrbanCess.UrbanCessValueBitSize == UCBitSize.Bit14)
                {
                    t.mUrbanCess.UrbanCessValue = (double)(nTokens >> 0 & (1 << 14) - 1);
                    nTokens = nTokens >> 14;
                }

                // The 10-bit threshold follows the value, and only when the check flag is set.
                if (Convert.ToBoolean(t.mUrbanCess.ConsumptionThresholdCheck))
                {
                    // 10 bits, so 0 to 1023.
                    t.mUrbanCess.ConsumptionThresholdValue = (int)(nTokens >> 0 & (1 << 10) - 1);
                    nTokens = nTokens >> 10;
                }
            }

            // Same layout as the urban cess block: type bit, threshold flag, 2-bit width, value,
            // then an optional 10-bit threshold.
            if (Convert.ToBoolean(t.HasWaterConsrvtnCess))
            {
                // Example: a water cess with the threshold flag set and width code 1 takes 1 + 1 +
                // 2 + 12 + 10 = 26 bits.
                t.mWaterConsrvtnCess = new WaterConsrvtnCess();
                t.mWaterConsrvtnCess.mWaterCessType = (ushort)(nTokens >> 0 & (1 << 1) - 1) == 0 ? WaterCessType.Cess_Applied_as_Rate : WaterCessType.Cess_Applied_As_Fixed_Amount;
                nTokens = nTokens >> 1;
                t.mWaterConsrvtnCess.ConsumptionThresholdCheck = (byte)(nTokens >> 0 & (1 << 1) - 1);
                nTokens = nTokens >> 1;

                if ((nTokens >> 0 & (1 << 2) - 1) == 0)
                {
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize = WCCBitSize.Bit10;
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitText = 10;
                }
                else if ((nTokens >> 0 & (1 << 2) - 1) == 1)
                {
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize = WCCBitSize.Bit12;
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitText = 12;
                }
                else if ((nTokens >> 0 & (1 << 2) - 1) == 2)
                {
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize = WCCBitSize.Bit14;
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitText = 14;
                }
                nTokens = nTokens >> 2;

                if (Convert.ToByte(t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize) == 0)
                {
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValue = (double)(nTokens >> 0 & (1 << 10) - 1);
                    nTokens = nTokens >> 10;
                }
                else if (t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize == WCCBitSize.Bit12)
                {
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValue = (double)(nTokens >> 0 & (1 << 12) - 1);
                    nTokens = nTokens >> 12;
                }
                else if (t.mWaterConsrvtnCess.WaterConsrvtnCessValueBitSize == WCCBitSize.Bit14)
                {
                    t.mWaterConsrvtnCess.WaterConsrvtnCessValue = (double)(nTokens >> 0 & (1 << 14) - 1);
                    nTokens = nTokens >> 14;
                }

                if (Convert.ToBoolean(t.mWaterConsrvtnCess.ConsumptionThresholdCheck))
                {
                    // The same 10-bit range, 0 to 1023, as the urban cess threshold.
                    t.mWaterConsrvtnCess.ConsumptionThresholdValue = (ushort)(nTokens >> 0 & (1 << 10) - 1);
                    nTokens = nTokens >> 10;
                }
            }


            // The request gets the same shared key arrays and fixed settings as every other
            // decoder.
            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffE;
            return t;
        }
        /// <summary>
        /// Tariff F layout: 39-bit header, five flags, an optional vend block, the activation month
        /// (always present), then the optional fixed days, varying days, daily time and week-off
        /// blocks.
        /// </summary>
        public object DecodeTariffFToken(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffFCodeRequest t = new Lib150TariffFCodeRequest();
            BigInteger nTokens = b;

            t.TxnType = (byte)(nTokens >> 0 & (1 << 5) - 1);
            nTokens = nTokens >> 5;
            t.TxnNo = (uint)(nTokens >> 0 & (1 << 10) - 1);
            nTokens = nTokens >> 10;
            BigInteger reserved0 = nTokens >> 0 & (1 << 24) - 1;
            nTokens = nTokens >> 24;

            // The five flags HasVend, fixed days, varying days, daily time and week off fill bits
            // 39 to 43, with no reserved bit after them.
            BigInteger HasVend = nTokens >> 0 & (1 << 1) - 1;
            t.HasVend = (byte)HasVend;
            nTokens = nTokens >> 1;

            BigInteger hasFixedDays = nTokens >> 0 & (1 << 1) - 1;
            t.HasFixedFCDays = (byte)hasFixedDays;
            nTokens = nTokens >> 1;

            BigInteger hasVarDays = nTokens >> 0 & (1 << 1) - 1;
            t.HasVaryingFCDays = (byte)hasVarDays;
            nTokens = nTokens >> 1;

            BigInteger hasFCtime = nTokens >> 0 & (1 << 1) - 1;
            t.HasDailyFCTime = (byte)hasFCtime;
            nTokens = nTokens >> 1;

            BigInteger haswkoffdef = nTokens >> 0 & (1 << 1) - 1;
            t.HasWeekOffDef = (byte)haswkoffdef;
            nTokens = nTokens >> 1;

            if (Convert.ToBoolean(t.HasVend))
            {
                BigInteger vendType = nTokens >> 0 & (1 << 1) - 1;
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                nTokens = nTokens >> 1;
                t.Amount = (uint)(nTokens >> 0 & (1 << 14) - 1);
                nTokens = nTokens >> 14;
                BigInteger amntres = nTokens >> 0 & (1 << 3) - 1;
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                nTokens = nTokens >> 3;
            }

            // The activation month is always read. It sits at bits 44 to 52 without a vend block
            // and at bits 62 to 70 with one.
            BigInteger aMonth = nTokens >> 0 & (1 << 9) - 1;
            t.ActivationMonth = (ushort)aMonth;
            nTokens = nTokens >> 9;

            if (Convert.ToBoolean(t.HasFixedFCDays))
            {
                // A 5-bit count, so up to 31 entries of 9 bits each. A count of zero yields an
                // empty array.
                BigInteger fcCount = nTokens >> 0 & (1 << 5) - 1;
                t.mFixedFCDays = new FixedFCDays();
                t.mFixedFCDays.FixedFCCount = (ushort)fcCount;
                nTokens = nTokens >> 5;

                t.mFixedFCDays.FixedFCDay = new uint[(int)fcCount];
                // Example: count 2 reads two 9-bit days after the 5-bit count, 23 bits in all.
                for (int i = 0; i < fcCount; i++)
                {
                    BigInteger day = nTokens >> 0 & (1 << 9) - 1;
                    t.mFixedFCDays.FixedFCDay[i] = (uint)day;
                    nTokens = nTokens >> 9;
                }
            }

            if (Convert.ToBoolean(t.HasVaryingFCDays))
            {
                // Same shape as the fixed-day block: a 5-bit count, 0 to 31, then 9 bits per
                // entry.
                BigInteger aMonthCount = nTokens >> 0 & (1 << 5) - 1;
                t.mVaryingFCDays = new VaryingFCDays();
                t.mVaryingFCDays.VaryingFCCount = (ushort)aMonthCount;
                nTokens = nTokens >> 5;

                t.mVaryingFCDays.VaryingFCDay = new uint[(int)aMonthCount];
                for (int i = 0; i < aMonthCount; i++)
                {
                    BigInteger day = nTokens >> 0 & (1 << 9) - 1;
                    t.mVaryingFCDays.VaryingFCDay[i] = (uint)day;
                    nTokens = nTokens >> 9;
                }
            }

            // This block is always 10 bits: start then end.
            if (Convert.ToBoolean(t.HasDailyFCTime))
            {
                // Start and end are 5 bits each, so each ranges from 0 to 31.
                BigInteger fcstarttime = nTokens >> 0 & (1 << 5) - 1;
                t.mDailyFCTime = new DailyFCTime();
                t.mDailyFCTime.DailyFCStartTime = (int)fcstarttime;
                nTokens = nTokens >> 5;

                BigInteger fcendtime = nTokens >> 0 & (1 << 5) - 1;
                t.mDailyFCTime.DailyFCEndTime = (int)fcendtime;
                nTokens = nTokens >> 5;
            }

            if (Convert.ToBoolean(t.HasWeekOffDef))
            {
                // The seven day flags take exactly 7 bits, and the array always has seven entries
                // when this block is present.
                t.mWeekOffDefinition = new WeekOffDefinition();
                t.mWeekOffDefinition.WeekOffDays = new ushort[7];
                // Seven one-bit flags, one per weekday position.
                for (int i = 0; i < 7; i++)
                {
                    BigInteger month = nTokens >> 0 & (1 << 1) - 1;
                    t.mWeekOffDefinition.WeekOffDays[i] = (ushort)month;
                    nTokens = nTokens >> 1;
                }
            }



            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffF;
            return t;
        }
        /// <summary>
        /// Tariff G layout: 39-bit header, four flags plus 1 reserved bit, optional vend,
        /// energy-charge subsidy, fixed and demand charge subsidy and rebate blocks, then the
        /// activation month when a vend is present.
        /// </summary>
        public object DecodeTariffGToken(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffGCodeRequest t = new Lib150TariffGCodeRequest();
            BigInteger Tokens1 = b;

            t.TxnType = (byte)((Tokens1 >> 0) & ((1 << 5) - 1));
            Tokens1 = Tokens1 >> 5;
            t.TxnNo = (uint)((Tokens1 >> 0) & ((1 << 10) - 1));
            Tokens1 = Tokens1 >> 10;
            BigInteger reserved = (Tokens1 >> 0) & ((1 << 24) - 1);
            Tokens1 = Tokens1 >> 24;

            t.HasVend = (byte)((Tokens1 >> 0) & ((1 << 1) - 1));
            Tokens1 = Tokens1 >> 1;
            // Flags sit at bits 39 to 42 and bit 43 is reserved.
            t.HasEnergyChargeGS = (byte)((Tokens1 >> 0) & ((1 << 1) - 1));
            Tokens1 = Tokens1 >> 1;
            t.HasFCDCGovtSub = (byte)((Tokens1 >> 0) & ((1 << 1) - 1));
            Tokens1 = Tokens1 >> 1;
            t.HasRebateOnGS = (byte)((Tokens1 >> 0) & ((1 << 1) - 1));
            Tokens1 = Tokens1 >> 1;
            BigInteger reserved1 = (Tokens1 >> 0) & ((1 << 1) - 1);
            Tokens1 = Tokens1 >> 1;

            if (Convert.ToBoolean(t.HasVend))
            {
                BigInteger vendType = (Tokens1 >> 0) & ((1 << 1) - 1);
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                Tokens1 = Tokens1 >> 1;
                t.Amount = (uint)((Tokens1 >> 0) & ((1 << 14) - 1));
                Tokens1 = Tokens1 >> 14;
                BigInteger amntres = (Tokens1 >> 0) & ((1 << 3) - 1);
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                Tokens1 = Tokens1 >> 3;
            }

            if (Convert.ToBoolean(t.HasEnergyChargeGS))
            {
                t.mEnergyChargeGS = new EnergyChargeGS();
                // Resolution code 7 matches no branch and leaves the default.
                if ((int)((Tokens1 >> 0) & ((1 << 3) - 1)) == 0)
                    t.mEnergyChargeGS.mEngyChGSResolution = FCDCResolution.LCP001;
                else if ((int)((Tokens1 >> 0) & ((1 << 3) - 1)) == 1)
                    t.mEnergyChargeGS.mEngyChGSResolution = FCDCResolution.LCP01;
                else if ((int)((Tokens1 >> 0) & ((1 << 3) - 1)) == 2)
                    t.mEnergyChargeGS.mEngyChGSResolution = FCDCResolution.LCP1;
                else if ((int)((Tokens1 >> 0) & ((1 << 3) - 1)) == 3)
                    t.mEnergyChargeGS.mEngyChGSResolution = FCDCResolution.LC1;
                else if ((int)((Tokens1 >> 0) & ((1 << 3) - 1)) == 4)
                    t.mEnergyChargeGS.mEngyChGSResolution = FCDCResolution.LC10;
                else if ((int)((Tokens1 >> 0) & ((1 << 3) - 1)) == 5)
                    t.mEnergyChargeGS.mEngyChGSResolution = FCDCResolution.LC100;
                else if ((int)((Tokens1 >> 0) & ((1 << 3) - 1)) == 6)
                    t.mEnergyChargeGS.mEngyChGSResolution = FCDCResolution.LC1000;
                Tokens1 = Tokens1 >> 3;

                // The 4-bit count, 0 to 15, is cast raw into ECGSSlabCount.
                t.mEnergyChargeGS.ECSlabCount = (ECGSSlabCount)(int)((Tokens1 >> 0) & ((1 << 4) - 1));
                Tokens1 = Tokens1 >> 4;

                // The 2-bit width code maps all four values, giving 11, 12, 13 or 14 bits per
                // value.
                if ((int)((Tokens1 >> 0) & ((1 << 2) - 1)) == 0)
                {
                    t.mEnergyChargeGS.ECSupportedBitSize = ECGSBitSize.Bit11;
                    t.mEnergyChargeGS.ECSupportedBitText = 11;
                }
                else if ((int)((Tokens1 >> 0) & ((1 << 2) - 1)) == 1)
                {
                    t.mEnergyChargeGS.ECSupportedBitSize = ECGSBitSize.Bit12;
                    t.mEnergyChargeGS.ECSupportedBitText = 12;
                }
                else if ((int)((Tokens1 >> 0) & ((1 << 2) - 1)) == 2)
                {
                    t.mEnergyChargeGS.ECSupportedBitSize = ECGSBitSize.Bit13;
                    t.mEnergyChargeGS.ECSupportedBitText = 13;
                }
                else if ((int)((Tokens1 >> 0) & ((1 << 2) - 1)) == 3)
                {
                    t.mEnergyChargeGS.ECSupportedBitSize = ECGSBitSize.Bit14;
                    t.mEnergyChargeGS.ECSupportedBitText = 14;
                }
                Tokens1 = Tokens1 >> 2;

                // The slab count is one less than the number of values. For example, a count of 2
                // reads 3 values.
                t.mEnergyChargeGS.ECSlabValues = new double[Convert.ToUInt16(t.mEnergyChargeGS.ECSlabCount + 1)];
                // Example: count 2 at width code 1 reads 3 x 12 = 36 bits, so the block is 3 + 4 +
                // 2 + 36 = 45 bits.
                for (int i = 0; i < Convert.ToUInt16(t.mEnergyChargeGS.ECSlabCount + 1); i++)
                {
                    if (Convert.ToByte(t.mEnergyChargeGS.ECSupportedBitSize) == 0)
                    {
                        t.mEnergyChargeGS.ECSlabValues[i] = (double)((Tokens1 >> 0) & ((1 << 11) - 1));
                        Tokens1 = Tokens1 >> 11;
                    }
                    else if (t.mEnergyChargeGS.ECSupportedBitSize == ECGSBitSize.Bit12)
                    {
                        t.mEnergyChargeGS.ECSlabValues[i] = (double)((Tokens1 >> 0) & ((1 << 12) - 1));
                        Tokens1 = Tokens1 >> 12;
                    }
                    else if (t.mEnergyChargeGS.ECSupportedBitSize == ECGSBitSize.Bit13)
                    {
                        t.mEnergyChargeGS.ECSlabValues[i] = (double)((Tokens1 >> 0) & ((1 << 13) - 1));
                        Tokens1 = Tokens1 >> 13;
                    }
                    else if (t.mEnergyChargeGS.ECSupportedBitSize == ECGSBitSize.Bit14)
                    {
                        t.mEnergyChargeGS.ECSlabValues[i] = (double)((Tokens1 >> 0) & ((1 << 14) - 1));
                        Tokens1 = Tokens1 >> 14;
                    }
                }
            }

            if (Convert.ToBoolean(t.HasFCDCGovtSub))
            {
                t.mFixedChargeGS = new FCDCGovtSubsidy();
                // The type code is 3 bits with four codes mapped. Codes 4 to 7 leave the default.
                if ((ushort)(Tokens1 >> 0 & (1 << 3) - 1) == 0)
                    t.mFixedChargeGS.FCDCGovtSubsidyType = FCDCGovtSubsidyType.high_currency_month;
                else if ((ushort)(Tokens1 >> 0 & (1 << 3) - 1) == 1)
                    t.mFixedChargeGS.FCDCGovtSubsidyType = FCDCGovtSubsidyType.high_currencyPer_kWorkVA_PerMonth;
                else if ((ushort)(Tokens1 >> 0 & (1 << 3) - 1) == 2)
                    t.mFixedChargeGS.FCDCGovtSubsidyType = FCDCGovtSubsidyType.high_currencyPer_Billing_Period;
                else if ((ushort)(Tokens1 >> 0 & (1 << 3) - 1) == 3)
                    t.mFixedChargeGS.FCDCGovtSubsidyType = FCDCGovtSubsidyType.high_currencyPer_kWorkVA_PerBilling_Period;
                Tokens1 = Tokens1 >> 3;

                // A 3-bit count, so 1 to 8 values follow.
                t.mFixedChargeGS.FCDCSlabCount = (byte)(Tokens1 & ((1 << 3) - 1));
                Tokens1 = Tokens1 >> 3;

                // Width code 3 matches no branch. It then behaves as 8 bits only if the default
                // member has the value 0.
                if ((ushort)(Tokens1 >> 0 & (1 << 2) - 1) == 0)
                    t.mFixedChargeGS.FCDCSupportedBitSize = FCGSBitSize.Bit8;
                else if ((ushort)(Tokens1 >> 0 & (1 << 2) - 1) == 1)
                    t.mFixedChargeGS.FCDCSupportedBitSize = FCGSBitSize.Bit10;
                else if ((ushort)(Tokens1 >> 0 & (1 << 2) - 1) == 2)
                    t.mFixedChargeGS.FCDCSupportedBitSize = FCGSBitSize.Bit11;
                Tokens1 = Tokens1 >> 2;

                // Example: count 2 with width code 1 reads three 10-bit values, 30 bits.
                t.mFixedChargeGS.FCDCSlabValue = new double[t.mFixedChargeGS.FCDCSlabCount + 1];

                for (int i = 0; i < (t.mFixedChargeGS.FCDCSlabCount + 1); i++)
                {
                    if (Convert.ToInt32(t.mFixedChargeGS.FCDCSupportedBitSize) == 0)
                    {
                        // FCDCSupportedBitText is set inside the loop, so it stays unset when
                        // there are no values. Here at least one value is always read.
                        t.mFixedChargeGS.FCDCSupportedBitText = 8;
                        t.mFixedChargeGS.FCDCSlabValue[i] = (double)((Tokens1 >> 0) & ((1 << 8) - 1));
                        Tokens1 = Tokens1 >> 8;
                    }
                    else if (t.mFixedChargeGS.FCDCSupportedBitSize == FCGSBitSize.Bit10)
                    {
                        t.mFixedChargeGS.FCDCSupportedBitText = 10;
                        t.mFixedChargeGS.FCDCSlabValue[i] = (double)((Tokens1 >> 0) & ((1 << 10) - 1));
                        Tokens1 = Tokens1 >> 10;
                    }
                    else if (t.mFixedChargeGS.FCDCSupportedBitSize == FCGSBitSize.Bit11)
                    {
                        t.mFixedChargeGS.FCDCSupportedBitText = 11;
                        t.mFixedChargeGS.FCDCSlabValue[i] = (double)((Tokens1 >> 0) & ((1 << 11) - 1));
                        Tokens1 = Tokens1 >> 11;
                    }
                }
            }

            if (Convert.ToBoolean(t.HasRebateOnGS))
            {
                t.mRebateOnGS = new RebateOnGS();
                // Rebate type code 3 matches no branch and leaves the default.
                if ((byte)((Tokens1 >> 0) & ((1 << 2) - 1)) == 0)
                    t.mRebateOnGS.GSRebateECType = GSECType.LowCurrency_kWhorkVAh;
                else if ((byte)((Tokens1 >> 0) & ((1 << 2) - 1)) == 1)
                    t.mRebateOnGS.GSRebateECType = GSECType.PercentOnEC;
                else if ((byte)((Tokens1 >> 0) & ((1 << 2) - 1)) == 2)
                    t.mRebateOnGS.GSRebateECType = GSECType.HighCurrency_Month;
                Tokens1 = Tokens1 >> 2;

                // 14 bits, 0 to 16383, stored raw and not scaled by the rebate type.
                t.mRebateOnGS.GSRebateValue = (double)((Tokens1 >> 0) & ((1 << 14) - 1));
                Tokens1 = Tokens1 >> 14;

            }

            if (Convert.ToBoolean(t.HasVend))
            {
                // When a vend is present, the month follows the rebate block, or the last block
                // that was present.
                BigInteger activationMonth = (Tokens1 >> 0) & ((1 << 9) - 1);
                t.ActivationMonth = (ushort)activationMonth;
                Tokens1 = Tokens1 >> 9;
            }

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffG;
            return t;
        }
        /// <summary>
        /// Tariff R layout: 39-bit header, HasVend, 4 reserved bits, an optional vend block, 2 bits
        /// frequency, 1 bit type, a 3-bit unit (fixed type only) and a 14-bit amount.
        /// </summary>
        public object DecodeTariffRToken(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffRCodeRequest t = new Lib150TariffRCodeRequest();
            BigInteger nTokens = b;

            t.TxnType = (byte)(nTokens >> 0 & (1 << 5) - 1);
            nTokens = nTokens >> 5;
            t.TxnNo = (uint)(nTokens >> 0 & (1 << 10) - 1);
            nTokens = nTokens >> 10;
            BigInteger reserved0 = nTokens >> 0 & (1 << 24) - 1;
            nTokens = nTokens >> 24;

            t.HasVend = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            // 4 reserved bits at 40 to 43. They are consumed so that the vend block or frequency
            // starts at bit 44.
            BigInteger reserved1 = nTokens >> 0 & (1 << 4) - 1;
            nTokens = nTokens >> 4;


            if (Convert.ToBoolean(t.HasVend))
            {
                BigInteger vendType = nTokens >> 0 & (1 << 1) - 1;
                if (vendType.ToString() == "0")
                    t.VendTypeV = VendTypeForVend.Set;
                else if (vendType.ToString() == "1")
                    t.VendTypeV = VendTypeForVend.Add;
                else if (vendType.ToString() == "2")
                    t.VendTypeV = VendTypeForVend.Subtract;
                nTokens = nTokens >> 1;
                t.Amount = (uint)(nTokens >> 0 & (1 << 14) - 1);
                nTokens = nTokens >> 14;
                BigInteger amntres = nTokens >> 0 & (1 << 3) - 1;
                if (amntres.ToString() == "0")
                    t.Resolution = Lib150AmountResolution.LC1;
                else if (amntres.ToString() == "1")
                    t.Resolution = Lib150AmountResolution.LC10;
                else if (amntres.ToString() == "2")
                    t.Resolution = Lib150AmountResolution.LC100;
                else if (amntres.ToString() == "3")
                    t.Resolution = Lib150AmountResolution.LC1000;
                else if (amntres.ToString() == "4")
                    t.Resolution = Lib150AmountResolution.LC10000;
                else if (amntres.ToString() == "5")
                    t.Resolution = Lib150AmountResolution.LC100000;
                else if (amntres.ToString() == "6")
                    t.Resolution = Lib150AmountResolution.LC1000000;
                else if (amntres.ToString() == "7")
                    t.Resolution = Lib150AmountResolution.LC10000000;
                nTokens = nTokens >> 3;
            }

            // A 2-bit frequency. Code 3 matches no branch and leaves the default.
            BigInteger adjustmentType = nTokens >> 0 & (1 << 2) - 1;
            if ((int)adjustmentType == 0)
                t.DebtRecoveryFrequency = AdjustmentDuration.Daily;
            else if ((int)adjustmentType == 1)
                t.DebtRecoveryFrequency = AdjustmentDuration.Monthly;
            else if ((int)adjustmentType == 2)
                t.DebtRecoveryFrequency = AdjustmentDuration.AtSlabResetDuration;
            nTokens = nTokens >> 2;

            // Bit 0 gives Fixed and 1 gives Percentage. This bit decides whether the 3-bit unit is
            // present.
            t.DebtRecoveryType = (ushort)(nTokens >> 0 & (1 << 1) - 1) == 0 ? AdjustmentType.Fixed : AdjustmentType.Percentage;
            nTokens = nTokens >> 1;

            // Only the fixed type carries the 3-bit unit. With the percentage type the amount
            // follows directly.
            if (Convert.ToInt32(t.DebtRecoveryType) == 0)
            {
                BigInteger res = nTokens >> 0 & (1 << 3) - 1;
                // Unit codes 4 to 7 match no branch and leave the default.
                if ((int)res == 0)
                    t.DebtRecoveryTypeUnit = Lib150AmountResolution.LC1;
                else if ((int)res == 1)
                    t.DebtRecoveryTypeUnit = Lib150AmountResolution.LC10;
                else if ((int)res == 2)
                    t.DebtRecoveryTypeUnit = Lib150AmountResolution.LC100;
                else if ((int)res == 3)
                    t.DebtRecoveryTypeUnit = Lib150AmountResolution.LC1000;
                nTokens = nTokens >> 3;
            }

            // Example: with no vend and the fixed type, frequency is bits 44 to 45, type is bit
            // 46, unit is bits 47 to 49 and amount is bits 50 to 63. With the percentage type the
            // amount starts at bit 47.
            t.DebtRecoveryAmount = (double)(nTokens >> 0 & (1 << 14) - 1);
            nTokens = nTokens >> 14;

            // The request gets the same shared key arrays and fixed settings as every other
            // decoder.
            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffR;
            return t;
        }
        /// <summary>
        /// E1 layout within the first word: 39-bit header, 20 bits activation time, 1 bit
        /// connect/disconnect, 2 trailing bits.
        /// </summary>
        public object DecodeE1Token(ulong[] Tokens)
        {
            Lib150TariffE1CodeRequest t = new Lib150TariffE1CodeRequest();
            // Shifting Tokens[0] in place changes the caller's array.
            t.TxnType = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 5) - 1));
            Tokens[0] = Tokens[0] >> 5;
            t.TxnNo = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 10) - 1));
            Tokens[0] = Tokens[0] >> 10;
            // The 24-bit field after the number is shifted away without being read.
            Tokens[0] = Tokens[0] >> 24;

            // A 20-bit value, so the range is 0 to 1048575.
            t.SupplyControlActivationTime = (Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 20) - 1);
            // The activation time occupied bits 39 to 58, so the connect bit is bit 59.
            Tokens[0] = Tokens[0] >> 20;

            // Bit 0 means disconnect and 1 means connect.
            if (((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1)) == 0)
                t.ConnectDisconnectType = ConnectDisconnect.Disconnect;
            else
                t.ConnectDisconnectType = ConnectDisconnect.Connect;
            Tokens[0] = Tokens[0] >> 1;

            // Bits 60 and 61 are passed over, ending the 62-bit layout.
            Tokens[0] = Tokens[0] >> 2;

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffE1;
            return t;
        }
        /// <summary>
        /// E2 layout: 39-bit header, 1 bit generation type, 14 bits retained amount, 3 bits
        /// resolution, 5 trailing bits.
        /// </summary>
        public object DecodeE2Token(ulong[] Tokens)
        {
            Lib150TariffE2CodeRequest t = new Lib150TariffE2CodeRequest();
            t.TxnType = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 5) - 1));
            Tokens[0] = Tokens[0] >> 5;
            t.TxnNo = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 10) - 1));
            Tokens[0] = Tokens[0] >> 10;
            Tokens[0] = Tokens[0] >> 24;

            // The generation type is bit 39: 0 means refund code and 1 means settlement code.
            if (((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1)) == 0)
                t.GenerationType = GenerationType.GenerateRefundCode;
            else
                t.GenerationType = GenerationType.GenerateSettlementCode;
            Tokens[0] = Tokens[0] >> 1;

            // The retained amount occupies bits 40 to 53, 0 to 16383.
            t.RetainAmoun = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 14) - 1));
            Tokens[0] = Tokens[0] >> 14;

            int res = Convert.ToInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 3) - 1));
            // Resolution codes 4 to 7 match no branch and leave the default.
            if (res == 0)
                t.Resolution = E2Resolution.LC1;
            else if (res == 1)
                t.Resolution = E2Resolution.LC10;
            else if (res == 2)
                t.Resolution = E2Resolution.LC100;
            else if (res == 3)
                t.Resolution = E2Resolution.LC1000;
            Tokens[0] = Tokens[0] >> 3;

            // Five trailing bits, 57 to 61, are passed over.
            Tokens[0] = Tokens[0] >> 5;

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffE2;
            return t;
        }
        /// <summary>
        /// E3 layout: 39-bit header, five one-bit switches, then 18 trailing bits.
        /// </summary>
        public object DecodeE3Token(ulong[] Tokens)
        {
            Lib150TariffE3CodeRequest t = new Lib150TariffE3CodeRequest();
            t.TxnType = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 5) - 1));
            Tokens[0] = Tokens[0] >> 5;
            t.TxnNo = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 10) - 1));
            Tokens[0] = Tokens[0] >> 10;
            Tokens[0] = Tokens[0] >> 24;

            // The switches occupy bits 39 to 43 in the order TamperReset, overload reset, then the
            // three load switches.
            t.TamperReset = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1));
            Tokens[0] = Tokens[0] >> 1;
            t.OverLoadResetCountFlag = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1));
            Tokens[0] = Tokens[0] >> 1;
            t.ConnectLoadSwitch = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1));
            Tokens[0] = Tokens[0] >> 1;
            t.ConnectLoadSwitch3 = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1));
            Tokens[0] = Tokens[0] >> 1;
            t.ConnectLoadSwitch4 = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1));
            Tokens[0] = Tokens[0] >> 1;

            // The 18 trailing bits, 44 to 61, are passed over.
            Tokens[0] = Tokens[0] >> 18;

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffE3;
            return t;
        }
        /// <summary>
        /// E4 reads 14 bits at offset 39, 6 bits at offset 53 and one bit each at offsets 59 and 60,
        /// the widths the generator writes.
        /// </summary>
        public object DecodeE4Token(ulong[] Tokens)
        {
            Lib150TariffE4CodeRequest t = new Lib150TariffE4CodeRequest();
            t.TxnType = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 5) - 1));
            Tokens[0] = Tokens[0] >> 5;
            t.TxnNo = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 10) - 1));
            Tokens[0] = Tokens[0] >> 10;
            Tokens[0] = Tokens[0] >> 24;
            // ExpiryTime is 14 bits, 0 to 16383.
            t.ExpiryTime = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 14) - 1));
            Tokens[0] = Tokens[0] >> 14;
            // ValidityInMin is 6 bits, 0 to 63.
            t.ValidityInMin = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 6) - 1));
            Tokens[0] = Tokens[0] >> 6;
            t.TestModeState = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1));
            Tokens[0] = Tokens[0] >> 1;
            t.Previleges = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 1) - 1));
            Tokens[0] = Tokens[0] >> 1;
            // Bit 61 is passed over, matching the 62 bits the other word layouts use.
            Tokens[0] = Tokens[0] >> 1;

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffE4;
            return t;
        }
        /// <summary>
        /// The meter-health token has no type and number header. It holds 4 bits month, 16 bits
        /// energy, 1 skipped bit (17 - 16) and 7 bits auth.
        /// </summary>
        public object DecodeMeterHealthToken(ulong[] Tokens)
        {
            Lib150MeterHealthEnergyAudit t = new Lib150MeterHealthEnergyAudit();
            // The month is in bits 0 to 3, 0 to 15.
            t.TokenGenerationMonth = Convert.ToUInt16((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 4) - 1));
            Tokens[0] = Tokens[0] >> 4;
            // The mask keeps the value at or below 65535, so Convert.ToUInt16 cannot overflow.
            // Energy occupies bits 4 to 19.
            t.CumulativeEnergy = Convert.ToUInt16((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 16) - 1));
            Tokens[0] = Tokens[0] >> 17;
            // Auth is in bits 21 to 27, 0 to 127.
            t.Auth = Convert.ToUInt16((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 7) - 1));
            Tokens[0] = Tokens[0] >> 7;

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffMeterHealth;
            return t;
        }
        /// <summary>
        /// Refund layout: 4 bits identifier, 10 bits counter, 24 bits auth, 7 skipped bits, 14 bits
        /// amount, 3 bits unit. It sits within the first 62 bits of Tokens[0].
        /// </summary>
        public object DecodeRefundCodeToken(ulong[] Tokens)
        {
            Lib150TariffRefundCodeRequest t = new Lib150TariffRefundCodeRequest();
            // Identifier codes 3 to 15 match no branch and leave the default.
            if (((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 4) - 1)) == 0)
                t.CodeIdentifier = RefundCodeIdentifier.ABC;
            else if (((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 4) - 1)) == 1)
                t.CodeIdentifier = RefundCodeIdentifier.SettlementCode;
            else if (((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 4) - 1)) == 2)
                t.CodeIdentifier = RefundCodeIdentifier.RefundCode;
            // The identifier occupies bits 0 to 3, with no type and number header before it.
            Tokens[0] = Tokens[0] >> 4;

            // The counter occupies bits 4 to 13, 0 to 1023.
            t.RefundCounter = Convert.ToUInt16((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 10) - 1));
            Tokens[0] = Tokens[0] >> 10;
            // Auth occupies bits 14 to 37.
            t.Auth = Convert.ToUInt32((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 24) - 1));
            Tokens[0] = Tokens[0] >> 24;
            // These 7 bits are skipped so the amount starts at bit 45.
            Tokens[0] = Tokens[0] >> 7;
            t.RefundAmount = Convert.ToUInt16((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 14) - 1));
            Tokens[0] = Tokens[0] >> 14;
            // All eight 3-bit codes have a branch, so RefundAmountUnit is always set.
            int value = Convert.ToByte((Convert.ToUInt64(Tokens[0]) >> 0) & ((1 << 3) - 1));
            if (value == 0)
                t.RefundAmountUnit = Lib150AmountResolution.LC1;
            else if (value == 1)
                t.RefundAmountUnit = Lib150AmountResolution.LC10;
            else if (value == 2)
                t.RefundAmountUnit = Lib150AmountResolution.LC100;
            else if (value == 3)
                t.RefundAmountUnit = Lib150AmountResolution.LC1000;
            else if (value == 4)
                t.RefundAmountUnit = Lib150AmountResolution.LC10000;
            else if (value == 5)
                t.RefundAmountUnit = Lib150AmountResolution.LC100000;
            else if (value == 6)
                t.RefundAmountUnit = Lib150AmountResolution.LC1000000;
            else if (value == 7)
                t.RefundAmountUnit = Lib150AmountResolution.LC10000000;
            Tokens[0] = Tokens[0] >> 3;

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffRefundCode;
            return t;
        }
        /// <summary>
        /// Settlement layout: 4 bits identifier, 9 bits month, 1 bit health, 24 bits auth, 5 bits
        /// day, 1 bit sign, 18 bits magnitude. The magnitude is unsigned and the sign is kept
        /// apart.
        /// </summary>
        public object DecodeSettlementCodeToken(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffSettlementCodeRequest t = new Lib150TariffSettlementCodeRequest();
            // Like the ABC decoder, this one starts with a 4-bit identifier rather than the type
            // and number header used by the tariff decoders.
            BigInteger nTokens = b;
            // Only identifier codes 0 and 1 are mapped. Others leave the default.
            if ((ushort)(nTokens >> 0 & (1 << 4) - 1) == 0)
                t.CodeIdentifier = CodeIdentifier.ABC;
            else if ((ushort)(nTokens >> 0 & (1 << 4) - 1) == 1)
                t.CodeIdentifier = CodeIdentifier.SettlementCode;
            nTokens = nTokens >> 4;

            // 9 bits at 4 to 12, so the month is 0 to 511.
            t.TokenGenerationMonth = (ushort)(nTokens >> 0 & (1 << 9) - 1);
            nTokens = nTokens >> 9;
            t.MeterHealthStatus = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;

            // Auth occupies bits 14 to 37.
            t.Auth = (uint)(nTokens >> 0 & (1 << 24) - 1);
            nTokens = nTokens >> 24;

            // The day occupies bits 38 to 42, 0 to 31.
            t.DeActivationDayNo = (ushort)(nTokens >> 0 & (1 << 5) - 1);
            nTokens = nTokens >> 5;
            // The sign is bit 43. For example, sign 1 with magnitude 500 comes back as two fields,
            // 1 and 500.
            t.SettlementAmtSign = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;
            // The magnitude occupies bits 44 to 61, 0 to 262143.
            t.SettlementAmtValue = (uint)(nTokens >> 0 & (1 << 18) - 1);
            nTokens = nTokens >> 18;

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffSettlementCode;
            return t;
        }
        /// <summary>
        /// ABC layout: the same 38-bit lead-in as settlement, then 20 bits energy, two presence
        /// flags, and the optional 20-bit money and 17-bit debt fields in flag order.
        /// </summary>
        public object DecodeABCCodeToken(ulong[] Tokens, BigInteger b)
        {
            Lib150TariffABCCodeRequest t = new Lib150TariffABCCodeRequest();
            BigInteger nTokens = b;

            // Identifiers 2 to 15 match no branch and leave the default.
            if ((ushort)(nTokens >> 0 & (1 << 4) - 1) == 0)
                t.CodeIdentifier = CodeIdentifier.ABC;
            else if ((ushort)(nTokens >> 0 & (1 << 4) - 1) == 1)
                t.CodeIdentifier = CodeIdentifier.SettlementCode;
            nTokens = nTokens >> 4;

            t.TokenGenerationMonth = (ushort)(nTokens >> 0 & (1 << 9) - 1);
            nTokens = nTokens >> 9;
            t.MeterHealthStatus = (byte)(nTokens >> 0 & (1 << 1) - 1);
            nTokens = nTokens >> 1;

            t.Auth = (uint)(nTokens >> 0 & (1 << 24) - 1);
            nTokens = nTokens >> 24;

            // Energy occupies bits 38 to 57, 0 to 1048575.
            t.CumulativeEnergy = (uint)(nTokens >> 0 & (1 << 20) - 1);
            nTokens = nTokens >> 20;
            // The two presence flags are bits 58 and 59.
            t.IsCumulativeMoneyConsumed = (byte)(nTokens >> 0 & 1);
            nTokens = nTokens >> 1;
            t.IsRemainingDebt = (byte)(nTokens >> 0 & 1);
            nTokens = nTokens >> 1;

            // If the money field is absent, the debt field starts right after the two flags.
            if (Convert.ToBoolean(t.IsCumulativeMoneyConsumed))
            {
                // When present, money occupies bits 60 to 79.
                t.CumulativeMoneyConsumed = (uint)(nTokens >> 0 & ((1 << 20) - 1));
                nTokens = nTokens >> 20;
            }

            if (Convert.ToBoolean(t.IsRemainingDebt))
            {
                // Debt occupies bits 80 to 96 after money, or bits 60 to 76 without it. The
                // longest layout is 97 bits, 13 payload bytes. Bits past a shorter payload read as
                // zeros, or as ones if b is negative.
                t.RemainingDebt = (uint)(nTokens >> 0 & ((1 << 17) - 1));
                nTokens = nTokens >> 17;
            }

            t.Lib150AuthKey = AUTH;
            t.Lib150EncKey = ENC;
            t.MeterNo = METERNO;
            t.PerformLib150Authentication = PerformAuth;
            t.PerformEncryption = PerformEnc;
            t.Lib150TokenRequestType = Lib150TokenRequestType.TariffABC;
            return t;
        }
    }
}
