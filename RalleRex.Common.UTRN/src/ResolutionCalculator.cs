using System;
using System.Linq;
using Spark.Extensions;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// A class that performs resolution calculations for different tariff types
    /// </summary>
    public class ResolutionCalculator
    {
        /// <summary>
        /// Method to divide a value by 10 if the division leaves no remainder
        /// </summary>
        /// <param name="initial">Value needs to divided</param>
        /// <param name="Mod">Modulus of value divided</param>
        /// <returns>Value divided by 10</returns>
        public int StillDivide(int initial, out int Mod)
        {
            // Mod stays zero only when the value divides by 10; callers loop on that to strip
            // trailing zeros one at a time.
            Mod = 0;
            int FinalValue = 0;
            if (initial % 10 == 0)
            {
                // Example: 120 gives 12 with Mod 0; 123 is returned unchanged with Mod 3.
                FinalValue = initial / 10;
            }
            else
            {
                FinalValue = initial;
                Mod = initial % 10;
            }
            return FinalValue;
        }

        /// <summary>
        /// Method to calculate debt recovery resolution
        /// </summary>
        /// <param name="Price">Value needs to divided</param>
        /// <param name="FinalPriceValue">Effective value</param>
        /// <returns>Resolution value</returns>
        public int DebtRecoveryPriceCalulator(string Price, out int FinalPriceValue)
        {
            int Resolution = 0;
            FinalPriceValue = 0;

            int Main = 0;
            // Convert.ToInt32 throws on null-free text that is not a whole number, so "12.5" fails
            // here rather than being rounded.
            Main = Convert.ToInt32(Price);

            //Value doesn't divide by 10
            if (Main == 0 || Main % 10 != 0)
            {
                FinalPriceValue = Main;
                Resolution = 0;
            }
            else //Numeric Value round up
            {
                int Remaining = Main;
                int Mod = -99;
                int iter = 0;
                // Each pass strips one trailing zero; the pass that finds a non-zero digit also
                // counts, hence the decrement after the loop.
                do
                {
                    Remaining = StillDivide(Remaining, out Mod);
                    iter += 1;
                }
                while (Mod == 0);
                // Example: 5000 divides to 500, 50, 5, then 5 leaves Mod 5; iter is 4, corrected
                // to 3 trailing zeros.
                iter -= 1;
                switch (iter)
                {
                    case 1:
                        FinalPriceValue = Remaining;
                        Resolution = 1;
                        break;
                    case 2:
                        FinalPriceValue = Remaining;
                        Resolution = 2;
                        break;
                    case 3:
                        FinalPriceValue = Remaining;
                        Resolution = 3;
                        break;
                    // Four or more trailing zeros are capped at resolution 3, so the value keeps
                    // the extra zeros: 50000 becomes 50 at resolution 3.
                    default:
                        FinalPriceValue = (int)(Main / Math.Pow(10, 3));
                        Resolution = 3;
                        break;
                }
            }
            return Resolution;
        }

        /// <summary>
        /// Method to get effective Government Subsidy value
        /// </summary>
        /// <param name="Price">Price Value</param>
        /// <param name="FinalPriceValue">Effective value with resolution</param>
        /// <returns>Resolution value</returns>
        public int GovtSubsidyPriceCalulator(string Price, out int FinalPriceValue)
        {
            int Resolution = 0;
            FinalPriceValue = 0;

            int Main = 0;
            Main = Convert.ToInt32(Price);

            //Value doesn't divide by 10
            if (Main == 0 || Main % 10 != 0)
            {
                FinalPriceValue = Main;
                Resolution = 3;
            }
            else //Numeric Value round up
            {
                int Remaining = Main;
                int Mod = -99;
                int iter = 0;
                do
                {
                    Remaining = StillDivide(Remaining, out Mod);
                    iter += 1;
                }
                while (Mod == 0);
                iter -= 1;
                switch (iter)
                {
                    case 1:
                        FinalPriceValue = Remaining;
                        Resolution = 4;
                        break;
                    case 2:
                        FinalPriceValue = Remaining;
                        Resolution = 5;
                        break;
                    case 3:
                        // Example: 7000 becomes 7 with resolution 6; 70000 falls to the default
                        // and becomes 70, also resolution 6.
                        FinalPriceValue = Remaining;
                        Resolution = 6;
                        break;
                    default:
                        FinalPriceValue = (int)(Main / Math.Pow(10, 3));
                        Resolution = 6;
                        break;
                }
            }

            return Resolution;
        }

        /// <summary>
        /// Method to calculate effective Fixed Charge resolution
        /// </summary>
        /// <param name="Price">Price Value</param>
        /// <param name="FinalPriceValue">Effective value with resolution</param>
        /// <returns>Resolution value</returns>
        public int D1FCPriceCalulator(string Price, out int FinalPriceValue)
        {
            FinalPriceValue = 0;
            // Candidate step sizes; the returned resolution is the index into this array, so
            // reordering it changes the code sent.
            var factorOf = new[] { 0.001, 0.01, 1, 10, 100, 1000 };

            // From largest to smallest.
            var smallestFactor = factorOf.Select((value, index) => new { value, index })
                            .OrderByDescending(vi => vi.value)
                            .Where(vi => (Convert.ToInt64(Convert.ToDouble(Price) * 1000) % Convert.ToInt64(vi.value * 1000) == 0))
                            .First();

            // Example: "2500" matches 100 (index 4) and yields 25; "0.25" matches 0.01 (index 1)
            // and yields 25.
            FinalPriceValue = (int)Math.Round(Convert.ToDouble(Price) / smallestFactor.value, 0);
            return smallestFactor.index;
        }

        /// <summary>
        /// Method to get effective Rate Price value
        /// </summary>
        /// <param name="Price">Price Value</param>
        /// <param name="FinalPriceValue">Effective value with resolution</param>
        /// <returns>Resolution value</returns>
        /// <remarks>This method uses currency value is in Paisa</remarks>
        public int D1RatePriceCalulator(string Price, out int FinalPriceValue)
        {
            //Convert string value to Paisa

            if (Price.Contains("."))
            {
                // Decimal input is treated as rupees and cast to whole paisa, truncating any
                // fraction: "12.345" becomes 1234. Input without a point is taken as paisa
                // already.
                Price = ((int)((decimal)Convert.ToDouble(Price) * 100)).ToString();
            }           

            int Resolution = 0;
            FinalPriceValue = 0;

            int Main = 0;
            // After the paisa conversion the rest follows the subsidy calculator: base resolution
            // 3, one more per trailing zero, capped at 6.
            Main = Convert.ToInt32(Price);

            //Value doesn't divide by 10
            if (Main == 0 || Main % 10 != 0)
            {
                FinalPriceValue = Main;
                Resolution = 3;
            }
            else //Numeric Value round up
            {
                int Remaining = Main;
                int Mod = -99;
                int iter = 0;
                do
                {
                    Remaining = StillDivide(Remaining, out Mod);
                    iter += 1;
                }
                while (Mod == 0);
                iter -= 1;
                switch (iter)
                {
                    case 1:
                        FinalPriceValue = Remaining;
                        Resolution = 4;
                        break;
                    case 2:
                        FinalPriceValue = Remaining;
                        Resolution = 5;
                        break;
                    case 3:
                        FinalPriceValue = Remaining;
                        Resolution = 6;
                        break;
                    default:
                        // Example: 1250 paisa has one trailing zero, so it becomes 125 at
                        // resolution 4.
                        FinalPriceValue = (int)(Main / Math.Pow(10, 3));
                        Resolution = 6;
                        break;
                }
            }

            return Resolution;
        }
    }
}
