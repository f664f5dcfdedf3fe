/*
 * Holds public static scratch bytes, arrays and counters, so one copy is shared by every instance
 * and every thread.
 */
using System;

namespace SecureBTAES.Units
{
    public class SecureBTAES
    {
        public SecureBTAES()
        {
        }
        public static byte tempx = 0x00;
        public static byte tempy = 0x00;
        public static Byte[] temp1 = new Byte[4];
        public static Byte[,] temp2 = new Byte[4, 4];

        public static Byte[] key1 = new Byte[4];
        public static int i1 = 0;
        public static int j1 = 0;
    }
}
