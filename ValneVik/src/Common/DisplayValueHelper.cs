using System;
using System.Collections.Generic;
using Evnevio.Mathematics;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Communication;
using Evnevio.Mathematics.Trigonometry;

namespace ValneVik.Common
{
   /// <summary>
   /// Turns raw readings into display text that keeps a fixed total number of significant digits.
   /// </summary>
   class DisplayValueHelper
   {
      #region Methods      

      /// <summary>
      /// Calculate the correct display value of a given double value.
      /// </summary>
      /// <param name="value">The double value to display.</param>
      /// <returns>The ready to display value as string.</returns>
      internal static string CalculateDisplayValue(double value)
      {
         // Scale range used by every overload that does not pass its own.
         return CalculateDisplayValue(value, 0.0, 18.0);
      }

      /// <summary>
      /// Calculate the correct display value of a given double value.
      /// </summary>
      /// <param name="value">The double value to display.</param>
      /// <param name="minScalar">The minimum scale to display.</param>
      /// <param name="maxScalar">The maximum scale to display.</param>
      /// <returns>The ready to display value as string.</returns>
      internal static string CalculateDisplayValue(double value, double minScalar, double maxScalar)
      {
         PrefixedValue prefixedValue = new PrefixedValue(value, minScalar, maxScalar);

         // DisplayDigits is the total digit count, so the decimal places left over shrink as the
         // integer part grows.
         decimal decimalPlaces = Properties.Settings.Default.DisplayDigits;
         decimal fixedPointShift = 0;         

         // Each branch subtracts the number of integer digits in the scaled value. For example,
         // with 5 digits and a scaled value of 123.456, the shift is 2 and the text is "123.46".
         if (Math.Abs(prefixedValue.ScaledValue) >= 100000)
         {
            fixedPointShift = decimalPlaces - 6;
         }
         else if (Math.Abs(prefixedValue.ScaledValue) >= 10000)
         {
            fixedPointShift = decimalPlaces - 5;
         }
         else if (Math.Abs(prefixedValue.ScaledValue) >= 1000)
         {
            fixedPointShift = decimalPlaces - 4;
         }
         else if (Math.Abs(prefixedValue.ScaledValue) >= 100)
         {
            fixedPointShift = decimalPlaces - 3;
         }
         else if (Math.Abs(prefixedValue.ScaledValue) >= 10)
         {
            fixedPointShift = decimalPlaces - 2;
         }
         else
         {
            fixedPointShift = decimalPlaces - 1;
         }

         // Clamped so large values with more integer digits than DisplayDigits still give a valid
         // format string ("F0") and not a negative one.
         if (fixedPointShift < 0)
         {
            fixedPointShift = 0;
         }

         // The prefix is followed directly by the unit the callers append, so the two read as one
         // unit.
         return string.Format("{0} {1}", prefixedValue.ScaledValue.ToString("F" + fixedPointShift.ToString()), prefixedValue.Prefix);
      }

      /// <summary>
      /// Format the value read from the transducer according to the specified values.
      /// </summary>
      /// <param name="values">The list of values read from the transducer.</param>
      /// <param name="transducer">The transducer the values were read from.</param>
      /// <param name="inputRegister">The input register to read the value for formatting from.</param>
      /// <returns>The formatted value with its unit.</returns>
      internal static string FormatDisplayValue(List<float> values, ProTransducer transducer, ModBusInputRegister inputRegister)
      {
         // The list is in reader order, so the register is mapped to its index. It throws if that
         // index is out of range.
         double value = values[transducer.InstantValuesReader.GetIndexFromModBusInputRegister(inputRegister)];

         // Convert to degrees from radians ...
         switch (inputRegister)
         {
            // Only the L1 harmonic angles are converted. Every register not listed below is shown
            // unchanged.
            case ModBusInputRegister.PhaseAngleVoltageCurrent:
            case ModBusInputRegister.PhaseAngleVoltageCurrentL1:
            case ModBusInputRegister.PhaseAngleVoltageCurrentL2:
            case ModBusInputRegister.PhaseAngleVoltageCurrentL3:
            case ModBusInputRegister.PhaseAngleVoltageL1:
            case ModBusInputRegister.PhaseAngleVoltageL2:
            case ModBusInputRegister.PhaseAngleVoltageL3:
            case ModBusInputRegister.PhaseAngleCurrentL1:
            case ModBusInputRegister.PhaseAngleCurrentL2:
            case ModBusInputRegister.PhaseAngleCurrentL3:
            case ModBusInputRegister.PhaseAngleVoltageL1L2:
            case ModBusInputRegister.PhaseAngleVoltageL2L3:
            case ModBusInputRegister.PhaseAngleVoltageL3L1:
               {
                  value = AngleConverter.DegreesFromRadians(value);
                  break;
               }
            // Convert to percent from ratio ...
            case ModBusInputRegister.THDVoltageL1N:
            // Converted before scaling, so a ratio of 0.05 is shown as 5 percent.
            case ModBusInputRegister.THDVoltageL2N:
            case ModBusInputRegister.THDVoltageL3N:            
            case ModBusInputRegister.THDCurrentL1:
            case ModBusInputRegister.THDCurrentL2:
            case ModBusInputRegister.THDCurrentL3:
            case ModBusInputRegister.THDVoltageL1L2:
            case ModBusInputRegister.THDVoltageL2L3:
            case ModBusInputRegister.THDVoltageL3L1:
               {
                  value *= 100.0;
                  break;
               }
         }

         // Get the unit ...
         string unit = UnitHelper.GetUnit(inputRegister);

         return string.Format("{0}{1}", CalculateDisplayValue(value), unit);
      }

      internal static string FormatDisplayValue(double value, string unit)
      {
         return string.Format("{0}{1}", CalculateDisplayValue(value), unit);
      }

      internal static string FormatDisplayValue(double value, string unit, double minScalar, double maxScalar)
      {
         return string.Format("{0}{1}", CalculateDisplayValue(value, minScalar, maxScalar), unit);
      }

      #endregion
   }
}
