/*
 * Static helpers for the byte work of an AES-style key schedule: XOR and rotation of four-byte
 * words, copying between strings and byte arrays one character per byte, and converting between
 * lowercase hex digits and bytes. The methods share no state. hexToByte builds on hexToBit, and
 * hexToString builds on hexChar.
 */
namespace DLMS
{
    public class SecureBTAESUTILClass
    {


        public static byte[] xorWord(byte[] a, byte[] b)
        {
            // The result takes the length of a, so b must be at least as long as a.
            byte[] c = new byte[a.Length];
            for (int i = 0; i < a.Length; i++)
            {
                c[i] = (byte)(a[i] ^ b[i]);
            }
            return c;
        }

        /// <summary>
        /// Only indexes 0 to 3 are written, so fo_word needs at least four elements; any later
        /// bytes are left unchanged.
        /// </summary>
        public static void setWord(byte a, byte b, byte c, byte d, ref byte[] fo_word)
        {
            fo_word[0] = a;
            fo_word[1] = b;
            fo_word[2] = c;
            fo_word[3] = d;
        }

        /// <summary>
        /// Rotates the first four bytes left by one, so {1,2,3,4} becomes {2,3,4,1}. Any positions
        /// after the fourth stay zero in the new array.
        /// </summary>
        public static byte[] rotWord(byte[] f_in)
        {
            byte[] word = new byte[f_in.Length];
            word[0] = f_in[1];
            word[1] = f_in[2];
            word[2] = f_in[3];
            word[3] = f_in[0];
            return word;
        }

        public static void StringToBytes(ref string text, ref byte[] Bytes)
        {
            int len = text.Length;
            int i;
            // Copying stops at the shorter of the two lengths, and bytes past the end of the text
            // keep their old values.
            if (Bytes.Length < len)
            {
                len = Bytes.Length;
            }
            for (i = 0; i < len; i++)
            {
                // The cast keeps only the low eight bits of each character.
                Bytes[i] = (byte)(text[i]);
            }
            return;
        }

        public static string BytesToString(ref byte[] Bytes) //for debug..
        {
            string text = "";
            for (int i = 0; i < Bytes.Length; i++)
            {
                // Each byte becomes the character with the same code, from 0 to 255.
                text += (((char)Bytes[i])).ToString();
            }
            return text;
        }

        public static byte hexToBit(char a)
        {
            // Only '0' to '9' and lowercase 'a' to 'f' are mapped; any other character, including
            // uppercase, leaves 0xFF.
            byte i = 0xFF;
            switch (a)
            {
                case '0':
                    i = 0x00;
                    break;
                case '1':
                    i = 0x01;
                    break;
                case '2':
                    i = 0x02;
                    break;
                case '3':
                    i = 0x03;
                    break;
                case '4':
                    i = 0x04;
                    break;
                case '5':
                    i = 0x05;
                    break;
                case '6':
                    i = 0x06;
                    break;
                case '7':
                    i = 0x07;
                    break;
                case '8':
                    i = 0x08;
                    break;
                case '9':
                    i = 0x09;
                    break;
                case 'a':
                    i = 0x0a;
                    break;
                case 'b':
                    i = 0x0b;
                    break;
                case 'c':
                    i = 0x0c;
                    break;
                case 'd':
                    i = 0x0d;
                    break;
                case 'e':
                    i = 0x0e;
                    break;
                case 'f':
                    i = 0x0f;
                    break;
                default: break;
            }
            return i;
        }
        public static byte hexToByte(string y)
        {
            char a = y[0]; char b = y[1];
            
            /* convert a 2-digit hex string to an eight-bit byte */
            byte i = hexToBit(a);
            // The high digit moves into the top nibble, which leaves the low nibble zero, so the
            // XOR acts as an OR. For "a5", 0x0a becomes 0xa0, and XOR with 0x05 gives 0xa5.
            i <<= 4;
            i ^= hexToBit(b);
            return i;
        }

        public static char hexChar(byte x)
        {
            switch (x)
            {
                case 0x00: return '0';
                case 0x01: return '1';
                case 0x02: return '2';
                case 0x03: return '3';
                case 0x04: return '4';
                case 0x05: return '5';
                case 0x06: return '6';
                case 0x07: return '7';
                case 0x08: return '8';
                case 0x09: return '9';
                case 0x0a: return 'a';
                case 0x0b: return 'b';
                case 0x0c: return 'c';
                case 0x0d: return 'd';
                case 0x0e: return 'e';
                case 0x0f: return 'f';
                default:
                    string str = "";
                    return str[1];
            }
        }
       

        public static string hexToString(byte a)
        {
            string str;
            //* convert an eight-bit byte to a 2-digit hex string */
            int i = a;
            int j;
            if (i < 0)
            {
                i >>= 4;
                i ^= 0xf0;
            }
            else
            {
                // For a = 0x3C this gives 3, the high nibble.
                i >>= 4;
            }

            // Shifting left and masking drops the high nibble. For 0x3C, 0x3C0 & 0xff is 0xC0, and
            // the shift below gives 0x0C, so the result is "3c".
            j = (a << 4) & 0xff;
            if (j < 0)
            {
                j >>= 4;
                j ^= 0xf0;
            }
            else
            {
                j >>= 4;
            }
            str = hexChar((byte)(i)).ToString() + hexChar((byte)(j)).ToString();
            return str;
        }
    }
}
