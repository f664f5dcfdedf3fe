/*
 * Colours each tariff byte for display, either by comparing the two tariffs position by position
 * or by parsing each into classes. It reads and writes the shared App_o_TariffAnalyzer singleton,
 * so the tariff arrays must be set there before any call. Each mode replaces the colour arrays to
 * match the current tariff lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Spark.Extensions;
using ConfigAutoUnitTest.AppDataObject;

namespace ConfigAutoUnitTest.AppWorker
{
    public class App_w_ViewTariff
    {
        App_o_TariffAnalyzer Obj_o_TA = Singleton<App_o_TariffAnalyzer>.Instance;
        /// <summary>
        /// Both tariff arrays must be set. Each colour array is sized to its own tariff before the
        /// comparison runs.
        /// </summary>
        public void CompareMode()
        {
            Obj_o_TA.FColorArray1 = new Color[Obj_o_TA.FTariffArray1.Count()];
            Obj_o_TA.FColorArray2 = new Color[Obj_o_TA.FTariffArray2.Count()];

            InitializeColorList(Obj_o_TA.FColorArray1);
            InitializeColorList(Obj_o_TA.FColorArray2);

            CompareTariffAndChangeColor();


        }
        /// <summary>
        /// With lengths 5 and 3, indices 0-2 are compared: blue where equal, red where different.
        /// Indices 3-4 of the first colour array then turn red because those bytes have no
        /// counterpart. The method relies on colour arrays sized as CompareMode allocates them.
        /// </summary>
        public void CompareTariffAndChangeColor()
        {
            int lCount = 0;
            if (Obj_o_TA.FTariffArray1.Count() > Obj_o_TA.FTariffArray2.Count())
            {
                lCount = Obj_o_TA.FTariffArray2.Count();
            }
            else
            {
                lCount = Obj_o_TA.FTariffArray1.Count();
            }
            for (int i = 0; i < lCount; i++)
            {
                if (Obj_o_TA.FTariffArray1[i] == Obj_o_TA.FTariffArray2[i])
                {
                    Obj_o_TA.FColorArray1[i] = Color.Blue;
                    Obj_o_TA.FColorArray2[i] = Color.Blue;
                }
                else
                {
                    Obj_o_TA.FColorArray1[i] = Color.Red;
                    Obj_o_TA.FColorArray2[i] = Color.Red;
                }
            }
            if (lCount < Obj_o_TA.FColorArray1.Count())
            {
                for (int i = lCount; i < Obj_o_TA.FColorArray1.Count(); i++)
                {
                    Obj_o_TA.FColorArray1[i] = Color.Red;
                }
            }
            if (lCount < Obj_o_TA.FColorArray2.Count())
            {
                for (int i = lCount; i < Obj_o_TA.FColorArray2.Count(); i++)
                {
                    Obj_o_TA.FColorArray2[i] = Color.Red;
                }
            }

        }
        private void InitializeColorList(Color[] FColor)
        {
            for (int i = 0; i < FColor.Count(); i++) FColor[i] = Color.Black;
        }

        /// <summary>
        /// Each tariff is analysed only if present, so one can be coloured while the other is null.
        /// </summary>
        public void AnalyzeTariff()
        {
            if (Obj_o_TA.FTariffArray1 != null)
            {
                Obj_o_TA.FColorArray1 = new Color[Obj_o_TA.FTariffArray1.Count()];

                InitializeColorList(Obj_o_TA.FColorArray1);
                AnalyzeE300Tariff(Obj_o_TA.FTariffArray1, Obj_o_TA.FColorArray1);
            }
            if (Obj_o_TA.FTariffArray2 != null)
            {
                Obj_o_TA.FColorArray2 = new Color[Obj_o_TA.FTariffArray2.Count()];

                InitializeColorList(Obj_o_TA.FColorArray2);
                AnalyzeE300Tariff(Obj_o_TA.FTariffArray2, Obj_o_TA.FColorArray2);
            }
        }
        /// <summary>
        /// The first eight bytes are marked red as a header. From index 8, each class starts with a
        /// big-endian 16-bit size. Its two size bytes are blue, the next byte is brown, and size-1
        /// further bytes are black. With 00 03 at index 8, bytes 8-9 are blue, 10 is brown and
        /// 11-12 are black, and the next class starts at 13.
        /// </summary>
        public void AnalyzeE300Tariff(byte[] ATarArray, Color[] FColorArray)
        {
            int lIndex = 0;
            for (lIndex = 0; lIndex < 8; lIndex++)
            {
                FColorArray[lIndex] = Color.Red;
            }

            int lTarIndex = 8;
            UInt16 lClassSize = 0;
            while (lTarIndex < ATarArray.Count())
            {
                lClassSize = (UInt16)((ATarArray[lTarIndex] << 8) + ATarArray[lTarIndex + 1]);
                // A size of 0xFFFF ends parsing: its two bytes turn violet and every remaining
                // byte turns tomato.
                if (lClassSize == 0xFFFF)
                {
                    FColorArray[lTarIndex] = Color.Violet;
                    lTarIndex++;
                    FColorArray[lTarIndex] = Color.Violet;
                    lTarIndex++;
                    for (; lTarIndex < ATarArray.Count(); lTarIndex++) FColorArray[lTarIndex] = Color.Tomato;
                    break;
                }
                FColorArray[lTarIndex] = Color.Blue;
                lTarIndex++;
                FColorArray[lTarIndex] = Color.Blue;
                lTarIndex++;
                FColorArray[lTarIndex] = Color.Brown;
                lTarIndex++;
                // A size of 0 or 1 adds no black bytes, so the class still consumes three bytes.
                for (int i = 1; i < lClassSize; i++)
                {
                    FColorArray[lTarIndex] = Color.Black;
                    lTarIndex++;
                }
            }
        }
        public void MarkSubSections()
        {
        }
        Dictionary<int, string> dicTemp = new Dictionary<int, string>();
    }
}
