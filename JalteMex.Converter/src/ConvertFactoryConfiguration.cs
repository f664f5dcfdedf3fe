/*
 * Fills a factory-data configuration object from one binary section. ConvertTariff marks the
 * section visited and splits the raw bytes into numbered subsections. ExtractSubSectionData turns
 * each subsection's hex strings back into bytes and sends them to a loader by subsection number.
 * Subsection 1 gives four single-byte settings, and subsection 2 gives 4-byte floats that are
 * written into the tamper-limit options whose option number the switch recognises. Each step
 * catches and logs its own exceptions, so a bad subsection or a short buffer leaves whatever was
 * already assigned in place, and the object is updated in place rather than returned.
 */
using System;
using System.Collections.ObjectModel;
using Secure.Configuration.Commissioning;
using VelriNex;
using ObteVan;

namespace JalteMex.Converter
{
    /// <summary>
    /// Reached only through the IConvertTariff interface, because both the entry point and the
    /// helpers are an explicit implementation or private; the caller keeps all state in the
    /// Cfg_ConfigurationData it passes in.
    /// </summary>
    public class ConvertFactoryConfiguration : IConvertTariff
    {
        /// <summary>
        /// Gets the whole section as raw bytes and writes results straight into AObjCfgData.
        /// Nothing is returned, and exceptions are logged rather than rethrown, so the caller
        /// cannot see from here whether parsing worked.
        /// </summary>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // This is set before any parsing, so the section counts as visited even when
                // extraction throws or yields no subsections at all.
                AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FIsVisited = true;
                // Each pair is a subsection number with its data as a collection of strings. The
                // meaning of the 0 and -1 arguments belongs to LibraryTariff and is not decided
                // here.
                foreach (var data in LibraryTariff.ExtractSubSectionsIDWithData(temp, 0,
                    AObjCfgData.FDicSecNodicSSNoSize, -1))
                {
                    // ExtractSubSectionData catches its own exceptions, so one malformed
                    // subsection does not stop the loop. Only a failure inside the enumeration
                    // itself reaches the catch below.
                    ExtractSubSectionData(data.Key, data.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                // The method name and the exception message are joined with no separator, so the
                // logged text reads as one run-on word followed by the message.
                Spark.Extensions.Logger.Log("ConvertFactoryConfiguration", "ConvertTariff" + ex.Message);
            }
        }

        /// <summary>
        /// Routes a subsection by number: 1 goes to LoadMiscData and 2 goes to LoadEventData. Any
        /// other number falls through the switch and is ignored without logging.
        /// </summary>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray,
            Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                switch (Akey)
                {
                    case 1:
                        // An empty subsection returns before conversion, so the four single-byte
                        // settings keep their previous values instead of being overwritten.
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        // The hex strings are parsed into 64-bit values and then flattened into a
                        // byte array. The loaders below index that array by byte position.
                        byte[] temp = ValueDataArray.HexStringFormatToArray().UInt64CollectionToByteArray();
                        LoadMiscData(temp, ACfgObjData);
                        break;
                    // Like case 1, an empty subsection 2 returns early, so FIsConfigured and
                    // FIsSupported stay untouched and every limit option keeps its current value.
                    case 2:
                        if (ValueDataArray.Count == 0)
                        {
                            return;
                        }
                        // temp was declared in case 1, but C# scopes it to the whole switch block;
                        // it is assigned here before use, which is what makes the reuse legal.
                        temp = ValueDataArray.HexStringFormatToArray().UInt64CollectionToByteArray();
                        LoadEventData(temp, ACfgObjData);
                        break;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertFactoryConfiguration", "ExtractSubSectionData" + ex.Message);
            }
        }
        /// <summary>
        /// Copies the first four bytes, one per field and in fixed order, with each field taking
        /// the whole byte value from 0 to 255.
        /// </summary>
        private void LoadMiscData(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // If temp holds fewer than four bytes, the first missing index throws. The fields
                // assigned before it keep their new values and the rest keep their old ones.
                AObjCfgData.FObjFactoryDataProQ.IEC61850 = temp[0];
                AObjCfgData.FObjFactoryDataProQ.MarketType = temp[1];
                AObjCfgData.FObjFactoryDataProQ.Freelicensing = temp[2];
                AObjCfgData.FObjFactoryDataProQ.SVKlog = temp[3];
            }
            catch (Exception ex)
            {
                // This catch is the only guard against a short buffer, so a truncated subsection 1
                // is logged and otherwise passes silently.
                Spark.Extensions.Logger.Log("ConvertFactoryConfiguration", "LoadMiscData" + ex.Message);
            }
        }

        /// <summary>
        /// Writes one float into each recognised limit option, read from temp at a fixed offset
        /// chosen by the option's number. Options whose number is not listed, for example 4 to 8,
        /// 16 and 19 to 24, keep their current value.
        /// </summary>
        private void LoadEventData(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Both flags are set before any float is read. A buffer too short for later
                // offsets still leaves the section marked configured and supported, with only the
                // options reached before the exception updated.
                AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FIsConfigured = true;
                AObjCfgData.FObjFactoryDataProQ.FObjSectionInfo.FIsSupported = true;

                // Every limit group and every option in it is visited. An option number that
                // occurs in more than one group gets the same value in each.
                for (int i = 0; i < AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Count; i++)
                {
                    for (int j = 0; j < AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions.Count; j++)
                    {
                        // Offsets follow the order of the cases below, not the option number
                        // itself. Each case takes the next 4-byte slot, and BitConverter reads the
                        // slot in the platform's byte order.
                        switch (AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i].FObjListFactoryLimitOptions[j].FOptionNo)
                        {
                            // First slot, bytes 0 to 3. Options 9 to 15 then take consecutive
                            // slots, so option 15 lands at 7 × 4 = 28.
                            case 3:  //Under Voltage Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 0);
                                break;

                            case 9:  //Low Voltage Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 4);
                                break;

                            case 10:  //High Voltage Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 8);
                                break;

                            case 11:  //Over Voltage Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 12);
                                break;

                            case 12:  //Earth ELCB Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 16);
                                break;

                            case 13:  //Low Current Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 20);
                                break;

                            case 14:  //No Current Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 24);
                                break;

                            case 15:  //Reverse Load Power Factor Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 28);
                                break;

                            // Option 16 has no case, so 17 takes the slot right after 15, at
                            // offset 32, and 18 takes offset 36.
                            case 17:  //Leading Power Factor Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 32);
                                break;

                            case 18:  //Low Power Factor Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 36);
                                break;

                            // From option 25 to option 70 every number has a case and the slots
                            // run on without gaps, so offset = 40 + (option − 25) × 4. For
                            // example, 25 is at 40 and 34 is at 40 + 9 × 4 = 76.
                            case 25:  //Under Frequency Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 40);
                                break;

                            case 26:  //High Frequency Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 44);
                                break;

                            case 27:  //Over Frequency Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 48);
                                break;

                            case 28:  //Voltage Unbalance Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 52);
                                break;

                            case 29:  //Current Unbalance Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 56);
                                break;

                            case 30:  //High Current Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 60);
                                break;

                            case 31:  //Low Power Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 64);
                                break;

                            case 32:  //High Power Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 68);
                                break;

                            case 33:  //Key not inserted Time Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 72);
                                break;

                            // With the formula, option 34 is the twentieth slot: 40 + 9 × 4 = 76,
                            // matching the offset read here.
                            case 34: //Tamper Limit(all others)
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 76);
                                break;

                            case 35: //Low Battery Voltage Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 80);
                                break;

                            case 36:  //Over Frequency Duration Limit 
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 84);
                                break;

                            case 37: //Under Frequency Duration Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 88);
                                break;

                            // Option 38 sits at 40 + 13 × 4 = 92, the same contiguous rule.
                            case 38: //Power ON Dealy Limit
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 92);
                                break;

                            case 39: //Over load threshold
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 96);
                                break;

                            case 40: //over load Duration
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 100);
                                break;

                            case 41: //AFD THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 104);
                                break;

                            case 42: //AFD SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 108);
                                break;

                            case 43://RESIDUAL_OVER_THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 112);
                                break;

                            case 44://RESIDUAL_UNDER_THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 116);
                                break;

                            case 45://RESIDUAL_OVER_DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 120);
                                break;

                            case 46://RESIDUAL_UNDER_DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 124);
                                break;

                            case 47://RESIDUAL_OVER_SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 128);
                                break;

                            case 48://RESIDUAL_UNDER_SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 132);
                                break;

                            // Option 49 sits at 40 + 24 × 4 = 136. The threshold, duration and
                            // samples triples from here onwards each occupy three neighbouring
                            // 4-byte slots.
                            case 49://POSITIVE KW THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 136);
                                break;

                            case 50://POSITIVE KW DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 140);
                                break;

                            case 51://POSSITIVE KW SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 144);
                                break;

                            case 52://NEGATIVE KW THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 148);
                                break;

                            case 53://NEGATIVE KW DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 152);
                                break;

                            case 54://NEGATIVE KW SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 156);
                                break;

                            case 55://POSITIVE KVAR THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 160);
                                break;

                            case 56://POSITIVE KVAR DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 164);
                                break;

                            case 57://POSITIVE KVAR SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 168);
                                break;

                            case 58://NEGATIVE KVAR THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 172);
                                break;

                            case 59://NEGATIVE KVAR DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 176);
                                break;

                            case 60://NEGATIVE KVAR SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 180);
                                break;

                            case 61://POSITIVE KVA THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 184);
                                break;

                            case 62://POSITIVE KVA DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 188);
                                break;

                            case 63://POSITIVE KVA SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 192);
                                break;

                            case 64://AVERAGE PF THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 196);
                                break;

                            case 65://AVERAGE PF DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 200);
                                break;

                            case 66://AVG PF SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 204);
                                break;

                            // Options 67 to 69 sit at offsets 208, 212 and 216, one slot each in
                            // order.
                            case 67://INBUILT MAGNET DETECTION THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue = BitConverter.ToSingle(temp, 208);
                                break;

                            case 68://INBUILT MAGNET DETECTION DURATION
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 212);
                                break;

                            case 69://INBUILT MAGNET DETECTION SAMPLES
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 216);
                                break;

                            // This is the last slot, 40 + 45 × 4 = 220, so a full subsection 2
                            // must hold at least 224 bytes. A shorter one makes BitConverter throw
                            // at the first option whose slot runs past the end.
                            case 70://PNS THRESHOLD
                                AObjCfgData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[i]
                                    .FObjListFactoryLimitOptions[j].FOptionValue= BitConverter.ToSingle(temp, 220);
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here ends both loops at once. Options already visited keep their
                // new values, and options later in the lists keep their old ones.
                Spark.Extensions.Logger.Log("ConvertFactoryConfiguration", "LoadEventData" + ex.Message);
            }
        }
    }
}
