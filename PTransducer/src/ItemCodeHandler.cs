/*
 * Translates between transducer item codes and a GeneralConfig. Dashes are stripped first, then
 * each character position of the remaining string selects one setting: three-character prefix,
 * auxiliary supply, output count or type, hardware, a fixed digit, accuracy and function.
 * ValidateItemCode_New checks the digits against the combinations allowed for each prefix without
 * touching any config. SetTransducerInfo_New decodes a code into the handler's config and records
 * failures in IsValidIteCode, and GetItemCode_New encodes the config back into a code.
 * CheckCompatibility_New chains these: it validates both codes, decodes each into its own config,
 * then compares their fields.
 */
using System;

namespace PTransducer
{
   public class ItemCodeHandler
   {
      #region Internal Propertie

      /// <summary>
      /// Config that SetTransducerInfo_New writes into and GetItemCode_New reads from; it must be
      /// assigned, through the constructor taking a Transducer or through GenConfig, before either
      /// of them is called.
      /// </summary>
      private GeneralConfig _genConfig;
      public GeneralConfig GenConfig
      {
         get { return _genConfig; }
         set { _genConfig = value; }
      }
      /// <summary>
      /// Result of the last SetTransducerInfo_New call; false when any position of that code was
      /// unrecognized or the decoded fields conflict.
      /// </summary>
      public bool IsValidIteCode { get; internal set; }

      #endregion
      #region Constructor
      /// <summary>
      /// Default Constructor for ItemCodeHandler Class
      /// </summary>
      public ItemCodeHandler()
      {

      }
      /// <summary>
      /// Uses the transducer's GeneralConfig as the config to decode into and encode from.
      /// </summary>
      public ItemCodeHandler(Transducer transducer)
      {
         _genConfig = transducer.GeneralConfig;
      }
      #endregion
      #region Set Transduer info(New Item code)
      /// <summary>
      /// SetTransducerInfo_New method is used to set the transducer configuration that belong to ynew item code series.
      /// </summary>
      /// <param name="itemCode">transducer Item code</param>
      public void SetTransducerInfo_New(string itemCode)
      {
         // Starts true and is cleared by each unrecognized position; decoding does not stop early,
         // so later positions are still decoded after a bad one.
         IsValidIteCode = true;
         // After the dashes are removed the code needs at least nine characters; a shorter string
         // makes Substring throw ArgumentOutOfRangeException and a null code throws too, and
         // neither is caught here, unlike in ValidateItemCode_New.
         itemCode = itemCode.Replace("-", "");
         // The prefix chooses brand and measurement type: PT1 and PT3 are Secure, DPT is TALSAVIA,
         // and any other prefix marks the code invalid.
         switch (itemCode.Substring(0, 3).Trim())
         {
            case "PT1":
               // A sixth character of 4 marks a resistance unit; for any other digit a ninth
               // character of 2 (DC current) picks DC hardware.
               if (itemCode.Substring(5, 1) == "4")
               {
                  _genConfig.MeasurmentType = Enum_MeasurementType.ResistanceT;
                  _genConfig.HWConfig = Enum_HWConfiguration.Resistance;
               }
               else
               {
                  _genConfig.MeasurmentType = Enum_MeasurementType.SinglePhase;
                  _genConfig.HWConfig = itemCode.Substring(8, 1) == "2" ? Enum_HWConfiguration.DC : Enum_HWConfiguration.Default;
               }

               _genConfig.Brand = Enum_Brand.Secure;
               break;
            case "PT3":
               _genConfig.MeasurmentType = Enum_MeasurementType.ThreePhase;
               _genConfig.Brand = Enum_Brand.Secure;
               _genConfig.HWConfig = Enum_HWConfiguration._3P;
               break;
            // For DPT the sixth character alone picks three-phase (3), resistance (4) or
            // single-phase, whereas PT3 is always three-phase.
            case "DPT":
               if (itemCode.Substring(5, 1) == "3")
               {
                  _genConfig.MeasurmentType = Enum_MeasurementType.ThreePhase;
                  _genConfig.HWConfig = Enum_HWConfiguration._3P;
               }
               else if (itemCode.Substring(5, 1) == "4")
               {
                  _genConfig.MeasurmentType = Enum_MeasurementType.ResistanceT;
                  _genConfig.HWConfig = Enum_HWConfiguration.Resistance;
               }
               else
               {
                  _genConfig.MeasurmentType = Enum_MeasurementType.SinglePhase;
                  _genConfig.HWConfig = itemCode.Substring(8, 1) == "2" ? Enum_HWConfiguration.DC : Enum_HWConfiguration.Default;
               }

               _genConfig.Brand = Enum_Brand.TALSAVIA;

               break;
            default:
               // An unknown prefix leaves MeasurmentType and Brand at whatever the config held
               // before.
               IsValidIteCode = false;
               break;
         }
         // Fourth character: 6 is a high, 7 a low and 8 a self-powered auxiliary supply.
         switch (itemCode.Substring(3, 1))
         {
            case "6":
               _genConfig.AuxType = Enum_AuxPowerSupply.High;
               break;
            case "7":
               _genConfig.AuxType = Enum_AuxPowerSupply.Low;
               break;
            case "8":
               _genConfig.AuxType = Enum_AuxPowerSupply.Self;
               break;
            default:
               _genConfig.AuxType = Enum_AuxPowerSupply.None;
               IsValidIteCode = false;
               break;
         }
         // The fifth character is the number of outputs (2 or 4) for three-phase units, which
         // always get current outputs; otherwise it is the output type (1 current, 2 voltage, 3
         // both) and the output count is fixed at two.
         if (_genConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
         {
            _genConfig.OutputType = Enum_OutputType.Current;
                      
            switch (itemCode.Substring(4, 1))
            {
               case "2":
                  _genConfig.NrOfOutput = Enum_NoOfOutput.Two;
                  break;
               case "4":
                  _genConfig.NrOfOutput = Enum_NoOfOutput.Four;
                  break;
               default:
                  _genConfig.NrOfOutput = Enum_NoOfOutput.None;
                  IsValidIteCode = false;
                  break;
            }

         }
         else
         {
            _genConfig.NrOfOutput = Enum_NoOfOutput.Two;
            switch (itemCode.Substring(4, 1))
            {
               case "1":
                  _genConfig.OutputType = Enum_OutputType.Current;
                  break;
               case "2":
                  _genConfig.OutputType = Enum_OutputType.Voltage;
                  break;
               case "3":
                  _genConfig.OutputType = Enum_OutputType.Both;
                  break;
               default:
                  _genConfig.OutputType = Enum_OutputType.Current;
                  IsValidIteCode = false;
                  break;
            }
         }
         // The sixth character sets the hardware again, replacing the value chosen under the
         // prefix; an unknown digit clears Brand rather than HWConfig, so the prefix's hardware
         // choice stays.
         switch (itemCode.Substring(5, 1))
         {
            case "1":
               _genConfig.HWConfig =Enum_HWConfiguration.Default;
               break;
            case "2":
               _genConfig.HWConfig = Enum_HWConfiguration.DC;
               break;
            case "3":
               _genConfig.HWConfig = Enum_HWConfiguration._3P;
               break;
            case "4":
               _genConfig.HWConfig = Enum_HWConfiguration.Resistance;
               break;
            default:
               _genConfig.Brand = Enum_Brand.None;
               IsValidIteCode = false;
               break;
         }
         // The eighth character is the accuracy; the seventh character is not read by this method.
         switch (itemCode.Substring(7, 1))
         {
            case "1":
               _genConfig.MeasurementAccuracy = Enum_MeasurementAccuracy.class1;
               break;
            case "2":
               _genConfig.MeasurementAccuracy = Enum_MeasurementAccuracy.Pt2;
               break;
            case "5":
               _genConfig.MeasurementAccuracy = Enum_MeasurementAccuracy.Pt5;
               break;
            case "7":
               _genConfig.MeasurementAccuracy = Enum_MeasurementAccuracy.classOpen;
               break;
            default:
               _genConfig.MeasurementAccuracy = Enum_MeasurementAccuracy.None;
               IsValidIteCode = false;
               break;
         }
         // Ninth character is the function, one decimal digit or F/f for multi-function. Example:
         // DPT611115 decodes to single-phase TALSAVIA, high auxiliary supply, current output,
         // default hardware, class1 and current function, and stays valid.
         switch (itemCode.Substring(8, 1))
         {
            case "1":
               _genConfig.FunctionType = Enum_FunctionType.Voltage;
               break;
            case "2":
               _genConfig.FunctionType = Enum_FunctionType.DCCurrent;
               break;
            case "3":
               _genConfig.FunctionType = Enum_FunctionType.Frequency;
               break;
            case "5":
               _genConfig.FunctionType = Enum_FunctionType.Current;
               break;
            case "6":
               _genConfig.FunctionType = Enum_FunctionType.ActivePower;
               break;
            case "7":
               _genConfig.FunctionType = Enum_FunctionType.ReactivePower;
               break;
            case "8":
               _genConfig.FunctionType = Enum_FunctionType.PowerFactor;
               break;
            case "9":
               _genConfig.FunctionType = Enum_FunctionType.ApparentPower;
               break;
            case "0":
               _genConfig.FunctionType = Enum_FunctionType.Resistance;
               break;
            case "F":
            case "f":
               _genConfig.FunctionType = Enum_FunctionType.MultiFunction;
               break;
            default:
               _genConfig.FunctionType = Enum_FunctionType.None;
               IsValidIteCode = false;
               break;
         }
         // DC hardware is only valid together with the DC-current function.
         if ((_genConfig.HWConfig == Enum_HWConfiguration.DC) && (_genConfig.FunctionType != Enum_FunctionType.DCCurrent))
         {
            IsValidIteCode = false;
         }
         // A self-powered unit is only valid with the voltage function, or, when three-phase, with
         // any function except current.
         if ((_genConfig.AuxType == Enum_AuxPowerSupply.Self) && (_genConfig.FunctionType != Enum_FunctionType.Voltage)
            && !(_genConfig.MeasurmentType == Enum_MeasurementType.ThreePhase && _genConfig.FunctionType != Enum_FunctionType.Current))
         {
            IsValidIteCode = false;
         }

      }
      /// <summary>
      /// ValidateItemCode_New method is used to validate the new item code series(i.e. DPTnnnnnn-SPnn) and known item codes also.
      /// </summary>
      /// <param name="itemCode">transducer Item code</param>
      /// <returns>true if valid item code else false</returns>
      public static bool ValidateItemCode_New(string itemCode)
      {
         // Any exception, such as a null code, a non-digit where a decimal digit is expected, or
         // fewer than nine characters, returns false through the catch.
         try
         {
            itemCode = itemCode.Replace("-", "");

            // The fourth to eighth characters are parsed as decimal digits; the ninth is parsed as
            // hexadecimal, so F or f becomes 15, the value SetTransducerInfo_New treats as
            // multi-function.
            byte b_Aux = Convert.ToByte(itemCode.Substring(3, 1));
            byte b_Out = Convert.ToByte(itemCode.Substring(4, 1));
            byte b_HwNum = Convert.ToByte(itemCode.Substring(5, 1));
            // The seventh character must be 1 in every accepted branch; GetItemCode_New always
            // writes 1 there.
            byte b_Accuracy = Convert.ToByte(itemCode.Substring(6, 1));
            // This eighth character is the one SetTransducerInfo_New decodes as accuracy; every
            // branch accepts only 1, 2, 5 and 7.
            byte b_Frx = Convert.ToByte(itemCode.Substring(7, 1));
            byte b_Output = Convert.ToByte(itemCode.Substring(8, 1),16);

            switch (itemCode.Substring(0, 3).Trim())
            {
               case "DPT":
                  // DPT accepts hardware digits 1 to 4 and then applies the same rules as the
                  // matching PT1 or PT3 family.
                  if (b_HwNum < 1 || b_HwNum > 4)
                  {
                     return false;
                  }
                  // Hardware 3 is the three-phase family: auxiliary 6 to 8 and an output count of
                  // 2 or 4.
                  if (b_HwNum == 3)
                  {
                     if (b_Aux > 8 || b_Aux < 6)
                     {
                        return false;
                     }
                     switch (b_Out)
                     {
                        case 2:
                        case 4:
                           if (b_Accuracy != 1)
                           {
                              return false;
                           }
                           switch (b_Frx)
                           {
                              case 2:
                              case 5:
                              case 1:
                              case 7:
                                 // Allowed three-phase function digits are 1, 3, 5 to 9 and 15.
                                 // Example: 2 fails the first test (below 5 and neither 1 nor 3)
                                 // and 10 fails the second (above 9 and not 15).
                                 if (b_Output < 5 && b_Output != 1 && b_Output != 3 || b_Output > 9 && b_Output != 15)
                                 {
                                    return false;
                                 }
                                 // A self-powered (8) three-phase unit additionally excludes
                                 // function 5, in line with the self-powered rule in
                                 // SetTransducerInfo_New.
                                 if (b_Aux == 8 && !(b_Output == 1 || b_Output == 3 || b_Output == 6 || b_Output == 7 || b_Output == 8 || b_Output == 9 || b_Output == 15))
                                 {
                                    return false;
                                 }
                                 break;
                              default:
                                 return false;
                           }
                           break;
                        default:
                           return false;
                     }
                  }
                  else if (b_HwNum == 4)
                  {
                     // Resistance hardware needs auxiliary 6 or 7, output digit 1 and function
                     // digit 0.
                     if (b_Aux > 7 || b_Aux < 6)
                     {
                        return false;
                     }

                     if (b_Out != 1)
                     {
                        return false;
                     }
                     if (b_HwNum != 4)
                     {
                        return false;
                     }
                     if (b_Accuracy != 1)
                     {
                        return false;
                     }
                     switch (b_Frx)
                     {
                        case 2:
                        case 5:
                        case 1:
                        case 7:
                           if (b_Output != 0)
                           {
                              return false;
                           }
                           break;
                        default:
                           return false;
                     }
                  }
                  else
                  {
                     // Hardware 1 or 2 is the single-phase family: auxiliary 6 to 8 and output
                     // type 1 or 2.
                     if (b_Aux > 8 || b_Aux < 6)
                     {
                        return false;
                     }
                     if (b_Out != 1 && b_Out != 2)
                     {
                        return false;
                     }
                     if (b_Accuracy != 1)
                     {
                        return false;
                     }
                     switch (b_Frx)
                     {
                        case 2:
                        case 5:
                        case 1:
                        case 7:
                           // Allowed function digits are 1, 2, 3, 5, 6 and 15; a self-powered unit
                           // accepts only 1.
                           if (b_Output < 1 || b_Output == 4 || b_Output > 6 && b_Output != 15)
                           {
                              return false;
                           }
                           if (b_Aux == 8 && b_Output != 1)
                           {
                              return false;
                           }
                           // Hardware 2 requires function 2 and hardware 1 forbids it, so within
                           // this branch function 2 and DC hardware go together; output type 2
                           // with function 2 is rejected as well.
                           if ((b_HwNum == 2 && b_Output != 2) || (b_HwNum == 1 && b_Output == 2) || b_HwNum == 3)
                           {
                              return false;
                           }
                           if (b_Out == 2 && b_Output == 2)
                           {
                              return false;
                           }
                           break;
                        default:
                           return false;
                     }
                  }
                  break;
                case "PT1":
                  // PT1 repeats DPT's single-phase and resistance rules; any other hardware digit,
                  // including 3, is rejected at the final else.
                  if (b_HwNum == 1 || b_HwNum == 2)
                  {
                   #region PT1 1n or PT1 2n
                   if (b_Aux > 8 || b_Aux < 6)
                   {
                      return false;
                   }
                   if (b_Out != 1 && b_Out != 2)
                   {
                      return false;
                   }
                   if (b_HwNum != 1 && b_HwNum != 2)
                   {
                      return false;
                   }
                   if (b_Accuracy != 1)
                   {
                      return false;
                   }
                   switch (b_Frx)
                   {
                      case 2:
                      case 5:
                      case 1:
                      case 7:
                         if (b_Output < 1 || b_Output == 4 || b_Output > 6 && b_Output != 15)
                         {
                            return false;
                         }
                         if (b_Aux == 8 && b_Output != 1)
                         {
                            return false;
                         }
                         if ((b_HwNum == 2 && b_Output != 2) || (b_HwNum == 1 && b_Output == 2) || b_HwNum == 3)
                         {
                            return false;
                         }
                         if (b_Out == 2 && b_Output == 2)
                         {
                            return false;
                         }
                         break;
                      default:
                         return false;
                   }
                   #endregion
                  }
                  else if (b_HwNum == 4)
                  {
                     #region PT1n4n
                     if (b_Aux > 7 || b_Aux < 6)
                     {
                        return false;
                     }

                     if (b_Out != 1)
                     {
                        return false;
                     }
                     if (b_HwNum != 4)
                     {
                        return false;
                     }
                     if (b_Accuracy != 1)
                     {
                        return false;
                     }
                     switch (b_Frx)
                     {
                        case 2:
                        case 5:
                        case 1:
                        case 7:
                           if (b_Output != 0)
                           {
                              return false;
                           }
                           break;
                        default:
                           return false;
                     }
                   #endregion
                  }
                   else
                   {
                     return false;
                  }
                  break;
               // PT3 repeats DPT's three-phase rules, but the hardware digit is a requirement
               // (must be 3) instead of a selector.
               case "PT3":
                  if (b_Aux > 8 || b_Aux < 6)
                  {
                     return false;
                  }
                  switch (b_Out)
                  {
                     case 2:
                     case 4:
                        if (b_HwNum != 3)
                        {
                           return false;
                        }
                        if (b_Accuracy != 1)
                        {
                           return false;
                        }
                        switch (b_Frx)
                        {
                           case 2:
                           case 5:
                           case 1:
                           case 7:
                              if (b_Output < 5 && b_Output != 1 && b_Output != 3 || b_Output > 9 && b_Output != 15)
                              {
                                 return false;
                              }
                              if (b_Aux == 8 && !(b_Output == 1 || b_Output == 3 || b_Output == 6 || b_Output == 7 || b_Output == 8 || b_Output == 9 || b_Output == 15))
                              {
                                 return false;
                              }
                              break;
                           default:
                              return false;
                        }
                        break;
                     default:
                        return false;
                  }
                  break;
               default:
                  return false;
            }

         }
         catch
         {
            return false;
         }
         // Reached only when no rule in the selected branch rejected the code.
         return true;
      }
      /// <summary>
      /// GetItemCode_New Method create new item code series based on transducer configuration.
      /// </summary>
      /// <returns>New item code</returns>
      public string GetItemCode_New()
      {
         // Starts null; a Secure config whose measurement type is none of the listed ones keeps it
         // null, and C# string concatenation then treats it as empty.
         string itemCode = null;
         // Any brand other than Secure, including None, produces the DPT prefix.
         if (_genConfig.Brand == Enum_Brand.Secure)
         {
            switch (_genConfig.MeasurmentType)
            {
               case Enum_MeasurementType.ResistanceT:
               case Enum_MeasurementType.SinglePhase:
                  itemCode = "PT1"; 
                  break;
               case Enum_MeasurementType.ThreePhase:
                  itemCode = "PT3";
                  break;
            }
         }
         else
         {
            switch (_genConfig.MeasurmentType)
            {
               case Enum_MeasurementType.ResistanceT:
               case Enum_MeasurementType.SinglePhase:
               case Enum_MeasurementType.ThreePhase:
                  itemCode = "DPT";
                  break;
            }
         }
         // Each unmapped value resets the code to empty, but later steps still append, so an
         // unmapped value leaves only the characters appended after it.
         switch (_genConfig.AuxType)
         {
            case Enum_AuxPowerSupply.High:
               itemCode += "6";
               break;
            case Enum_AuxPowerSupply.Low:
               itemCode += "7";
               break;
            case Enum_AuxPowerSupply.Self:
               itemCode += "8";
               break;
            default:
               itemCode = "";
               break;
         }
         // Fifth character: output count for three-phase, output type otherwise, mirroring the
         // decoding in SetTransducerInfo_New.
         if (_genConfig.MeasurmentType == Enum_MeasurementType.ThreePhase)
         {
            switch (_genConfig.NrOfOutput)
            {
               case Enum_NoOfOutput.Two:
                  itemCode += "2";
                  break;
               case Enum_NoOfOutput.Four:
                  itemCode += "4";
                  break;
               default:
                  itemCode = "";
                  break;
            }
         }
         else
         {
            switch (_genConfig.OutputType)
            {
               case Enum_OutputType.Current:
                  itemCode += "1";
                  break;
               case Enum_OutputType.Voltage:
                  itemCode += "2";
                  break;
               case Enum_OutputType.Both:
                  itemCode += "3";
                  break;
               default:
                  itemCode = "";
                  break;
            }
         }
         // Sixth character: hardware digit 1 to 4.
         switch (_genConfig.HWConfig)
         {
            case Enum_HWConfiguration.Default:
               itemCode += "1";
               break;
            case Enum_HWConfiguration.DC:
               itemCode += "2";
               break;
            case Enum_HWConfiguration._3P:
               itemCode += "3";
               break;
            case Enum_HWConfiguration.Resistance:
               itemCode += "4";
               break;
            default:
               itemCode = "";
               break;
         }
         // The seventh character is always 1, the only value ValidateItemCode_New accepts there.
         itemCode += "1";
         switch (_genConfig.MeasurementAccuracy)
         {
            case Enum_MeasurementAccuracy.Pt2:
               itemCode += "2";
               break;
            case Enum_MeasurementAccuracy.Pt5:
               itemCode += "5";
               break;
            case Enum_MeasurementAccuracy.class1:
               itemCode += "1";
               break;
            case Enum_MeasurementAccuracy.classOpen:
               itemCode += "7";
               break;
            default:
               itemCode = "";
               break;
         }
         // The ninth character is F for multi-function, else the enum's integer value in uppercase
         // hex with at least one digit, so decoding gives back the same function only where that
         // value equals the digit SetTransducerInfo_New maps. Example: a single-phase TALSAVIA
         // config with high aux, current output, default hardware and class1 builds DPT61111
         // followed by this digit.
         if (_genConfig.FunctionType == Enum_FunctionType.MultiFunction)
         {
            itemCode += "F";
         }
         else
         {
            itemCode += ((int)_genConfig.FunctionType).ToString("X1");
         }

         return itemCode;
      }
      /// <summary>
      /// Check whether target transducer item code is compatible to transducer which have passed functtion
      /// </summary>
      /// <param name="targetItemCode">Transducer which help to verify the passed transducer</param>
      /// <param name="currentItemCode">Transducer that need to verify</param>
      /// <returns>true if compatible else false</returns>
      public static bool CheckCompatibility_New(string targetItemCode, string currentItemCode)
      {
         // Both codes must pass validation first, so decoding only runs on codes with at least
         // nine readable characters.
         if (ValidateItemCode_New(targetItemCode) && ValidateItemCode_New(currentItemCode))
         {
            // Each code decodes into its own new config so the two results can be compared field
            // by field.
            ItemCodeHandler targetItemCodeHandler = new ItemCodeHandler();
            ItemCodeHandler currentItemCodeHandler = new ItemCodeHandler();
            GeneralConfig target = new GeneralConfig();
            GeneralConfig current = new GeneralConfig();
            targetItemCodeHandler.GenConfig = target;
            currentItemCodeHandler.GenConfig = current;
            targetItemCodeHandler.SetTransducerInfo_New(targetItemCode);
            currentItemCodeHandler.SetTransducerInfo_New(currentItemCode);
            // Measurement type, auxiliary supply and brand must match exactly in every family.
            if (current.MeasurmentType != target.MeasurmentType)
            {
               return false;
            }
            if (current.AuxType != target.AuxType)
            {
               return false;
            }
            if (current.Brand != target.Brand)
            {
               return false;
            }
            switch (current.MeasurmentType)
            {
               case Enum_MeasurementType.SinglePhase:
                  if (current.OutputType != target.OutputType)
                  {
                     return false;
                  }
                  // Single-phase hardware may differ only when the current unit is multi-function
                  // and the target is DC current.
                  if (current.HWConfig != target.HWConfig
                     && !(current.FunctionType == Enum_FunctionType.MultiFunction && target.FunctionType == Enum_FunctionType.DCCurrent))
                  {
                     return false;
                  }
                  // The check is one-way: a multi-function current unit can replace a target with
                  // voltage, current, frequency, active power or DC current, but not the reverse.
                  // Example: current DPT61111F against target DPT611115 is compatible; swapping
                  // the two returns false.
                  if (current.FunctionType != target.FunctionType)
                  {
                     if (current.FunctionType != Enum_FunctionType.MultiFunction)
                        {
                            return false;
                        }
                     else
                     {
                        switch (target.FunctionType)
                        {
                           case Enum_FunctionType.Voltage:
                              break;
                           case Enum_FunctionType.Current:
                              break;
                           case Enum_FunctionType.Frequency:
                              break;
                           case Enum_FunctionType.ActivePower:
                              break;
                           case Enum_FunctionType.DCCurrent:
                              // A DC-current target also needs the multi-function unit to have
                              // default hardware.
                              if (current.HWConfig != Enum_HWConfiguration.Default)
                              {
                                 return false;
                              }
                              break;
                           default:
                              return false;
						}
                     }
                  }
                  break;
               case Enum_MeasurementType.ThreePhase:
                  // Three-phase units need the same output count; a count not listed here is
                  // rejected.
                  switch (current.NrOfOutput)
                  {
                     case Enum_NoOfOutput.Four:
                        if (target.NrOfOutput != current.NrOfOutput)
                        {
                           return false;
                        }
                        break;
                     case Enum_NoOfOutput.Two:
                        if (target.NrOfOutput != current.NrOfOutput)
                        {
                           return false;
                        }
                        break;
                     case Enum_NoOfOutput.One:
                        if (target.NrOfOutput != current.NrOfOutput)
                        {
                           return false;
                        }
                        break;
                     default:
                        return false;
                  }
                  // A multi-function three-phase unit covers voltage, current, frequency, active,
                  // reactive and apparent power and power factor, except current when it is
                  // self-powered.
                  if (current.FunctionType != target.FunctionType)
                  {
                     if (current.FunctionType != Enum_FunctionType.MultiFunction)
                     {
                        return false;
                     }
                     else
                     {
                        switch (target.FunctionType)
                        {
                            case Enum_FunctionType.Voltage:
                              break;
                           case Enum_FunctionType.Current:
                              if (current.AuxType == Enum_AuxPowerSupply.Self)
                              {
                                 return false;
                              }
                              break;
                           case Enum_FunctionType.Frequency:
                              break;
                           case Enum_FunctionType.ActivePower:
                              break;
                           case Enum_FunctionType.ReactivePower:
                              break;
                           case Enum_FunctionType.PowerFactor:
                              break;
                           case Enum_FunctionType.ApparentPower:
                              break;
                           default:
                              return false;
                        }
                     }
                  }
                  break;
               case Enum_MeasurementType.ResistanceT:
                  // Resistance units allow no substitution: output type, output count (one or two)
                  // and function must all match.
                  if (current.OutputType != target.OutputType)
                  {
                     return false;
                  }
                  switch (current.NrOfOutput)
                  {
                     case Enum_NoOfOutput.One:
                     case Enum_NoOfOutput.Two:
                        if (target.NrOfOutput != current.NrOfOutput)
                        {
                           return false;
                        }
                        break;
                     default:
                        return false;
                  }
                  if (current.FunctionType != target.FunctionType)
                  {
                     return false;
                  }
                  break;
               // Any other measurement type is rejected.
               default:
                  return false;
            }
            return true;
         }
         return false;
      }
      #endregion
   }
}
