/*
 * Converts a password to or from hex text with triple DES, using keys derived from a salt array
 * and the upper-cased user name. Six 32-bit words are read from the salt and name bytes, mixed
 * through two rounds of NplMaa.GetAuthenticator, and packed into three 8-byte keys. Mode 0
 * space-pads and encrypts the password to hex. Any other mode decodes hex and decrypts it back to
 * text.
 */
using System.Runtime.CompilerServices;
using System;
using System.Text;


namespace Spark.Security
{
    public static class Cipher
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string ProcessPassword(byte[] salt, string userName, string password, int mode)
        {
            var mesk_sl = salt;
            MaaKey mesk;
            string result;
			// The name is upper-cased so the derived keys do not depend on letter case. The salt
			// must hold at least 54 bytes, because the read at offset 50 takes four bytes.
			var user_pos = Encoding.ASCII.GetBytes("P" + userName.ToUpper() + @"<PASSWORD_SALT>");
            var c0 = BitConverter.ToInt32(mesk_sl, 25) ^ BitConverter.ToInt32(user_pos, 6);
            var c1 = BitConverter.ToInt32(mesk_sl, 15) ^ 353530007;
            var c2 = BitConverter.ToInt32(mesk_sl, 18) & BitConverter.ToInt32(mesk_sl, 50);
            var c3 = BitConverter.ToInt32(mesk_sl, 3) | BitConverter.ToInt32(mesk_sl, 23);
            var c4 = BitConverter.ToInt32(mesk_sl, 39) ^ BitConverter.ToInt32(user_pos, 2);
            var c5 = BitConverter.ToInt32(mesk_sl, 22) ^ BitConverter.ToInt32(mesk_sl, 41);
            mesk.KeyLow = BitConverter.ToInt32(user_pos, 4);
            mesk.KeyHigh = BitConverter.ToInt32(mesk_sl, 35);
            // The first round sums three authenticators and folds the sum into c0 and c5. The
            // second round uses new key words and reads those updated values before setting c3 and
            // c4, so the two rounds must stay in this order.
            var ch = NplMaa.GetAuthenticator(mesk, c0, c1);
            ch += NplMaa.GetAuthenticator(mesk, c2, c3);
            ch += NplMaa.GetAuthenticator(mesk, c4, c5);
            c0 ^= ch;
			c5 = c2 ^ ch;
            mesk.KeyLow = BitConverter.ToInt32(mesk_sl, 7);
            mesk.KeyHigh = BitConverter.ToInt32(user_pos, 5);
            ch = NplMaa.GetAuthenticator(mesk, c0, c1);
            ch += NplMaa.GetAuthenticator(mesk, c2, c3);
            ch += NplMaa.GetAuthenticator(mesk, c4, c5);
            c3 = c5 ^ ch;
          	c4 = c1 ^ ch;
            // Each key is two derived words in BitConverter byte order: c0/c1, c2/c3 and c4/c5.
            var c = new byte[3][];
            c[0] = new byte[8];
            Array.Copy(BitConverter.GetBytes(c0), 0, c[0], 0, 4);
            Array.Copy(BitConverter.GetBytes(c1), 0, c[0], 4, 4);
            c[1] = new byte[8];
            Array.Copy(BitConverter.GetBytes(c2), 0, c[1], 0, 4);
            Array.Copy(BitConverter.GetBytes(c3), 0, c[1], 4, 4);
            c[2] = new byte[8];
            Array.Copy(BitConverter.GetBytes(c4), 0, c[2], 0, 4);
            Array.Copy(BitConverter.GetBytes(c5), 0, c[2], 4, 4);
            byte[] pwd;
            if (mode == 0)
            {
                // The password is space-padded to a multiple of 8, with a minimum of 8: length 5
                // becomes 8, and length 9 becomes (9+7)/8*8 = 16. The hex output is therefore 16
                // or 32 characters for these cases.
                pwd = Encoding.ASCII.GetBytes(password.PadRight(Math.Max(8, (password.Length + 7) / 8 * 8)));
                Des.TrippleDES(CryptoMode.Encrypt, c, pwd);
                result = Extensions.BufferUtils.ToHex(pwd);
            }
            else if ((password.Length % 16 != 0) || (password == string.Empty))
            {
                result = "12345678";
            }
            else
            {
                pwd = Extensions.BufferUtils.HexToByteArray(password);
                Des.TrippleDES(CryptoMode.Decrypt, c, pwd);
                // Trim removes the space padding added when the value was encrypted.
                result = Encoding.ASCII.GetString(pwd).Trim();
            }
            return result;
        }
    }
}
