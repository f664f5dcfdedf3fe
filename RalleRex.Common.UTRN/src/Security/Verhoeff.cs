namespace RalleRex.Common.UTRN.Security
{
    /// <summary>
    /// The Verhoeff check digit (dihedral group D5), used as the last digit of every token block.
    /// </summary>
    public static class Verhoeff
    {
        // Multiplication table of the dihedral group D5.
        private static readonly int[,] d = new int[,]
        {
            { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 },
            { 1, 2, 3, 4, 0, 6, 7, 8, 9, 5 },
            { 2, 3, 4, 0, 1, 7, 8, 9, 5, 6 },
            { 3, 4, 0, 1, 2, 8, 9, 5, 6, 7 },
            { 4, 0, 1, 2, 3, 9, 5, 6, 7, 8 },
            { 5, 9, 8, 7, 6, 0, 4, 3, 2, 1 },
            { 6, 5, 9, 8, 7, 1, 0, 4, 3, 2 },
            { 7, 6, 5, 9, 8, 2, 1, 0, 4, 3 },
            { 8, 7, 6, 5, 9, 3, 2, 1, 0, 4 },
            { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 }
        };

        // Permutation table, applied once per position.
        private static readonly int[,] p = new int[,]
        {
            { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 },
            { 1, 5, 7, 6, 2, 8, 3, 0, 9, 4 },
            { 5, 8, 0, 3, 7, 9, 6, 1, 4, 2 },
            { 8, 9, 1, 6, 0, 4, 3, 5, 2, 7 },
            { 9, 4, 5, 3, 1, 2, 6, 8, 7, 0 },
            { 4, 2, 8, 6, 5, 7, 3, 9, 0, 1 },
            { 2, 7, 9, 3, 8, 0, 6, 4, 1, 5 },
            { 7, 0, 4, 6, 9, 1, 3, 2, 5, 8 }
        };

        // Inverse of each element in D5.
        private static readonly int[] inv = { 0, 4, 3, 2, 1, 5, 6, 7, 8, 9 };

        /// <summary>
        /// Returns the check digit to append to the decimal digits in num.
        /// </summary>
        public static uint GenerateVerhoeff(string num)
        {
            int c = 0;
            for (int i = 0; i < num.Length; i++)
            {
                // Digits are taken from the right; position 0 is the place the check digit will take.
                int digit = num[num.Length - 1 - i] - '0';
                c = d[c, p[(i + 1) % 8, digit]];
            }
            return (uint)inv[c];
        }
    }
}
