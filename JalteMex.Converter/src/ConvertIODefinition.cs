/*
 * Loads a meter's IO type definition from a raw tariff byte block into the shared
 * Cfg_ConfigurationData object, turning pin, function and mask codes into display strings on the
 * fixed output, input, configurable and alarm LED records. ConvertTariff first resets the output,
 * input and configurable records to "---". It then splits the block into numbered subsections, and
 * ExtractSubSectionData decodes each one's hex strings and hands the values to a Load method that
 * calls a Set helper per entry. Pin indices past the fixed range are redirected into the
 * configurable list. Alarm subsections also add or update EventAlarmRecord entries.
 */
namespace JalteMex.Converter
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using VelriNex;
    using VelriNex.ConfigurationData;
    using PririNo;
    using ObteVan;
    using Spark.Extensions;
    using System.Collections.Generic;


    /// <summary>
    /// IO-TD Parsing
    /// </summary>
    public class ConvertIODefinition : IConvertTariff
    {
        #region GlobalMethods

        /// <summary>
        /// To clear IO Records
        /// </summary>
        /// <param name="AObjCfgData"></param>
        private void ClearIORecord(Cfg_ConfigurationData AObjCfgData)
        {
            // Writes "---" into every text field of each fixed output record, so a pin that no
            // subsection mentions still shows a placeholder rather than values left over from an
            // earlier load. FPinNo and FPinType are not touched here; later Set helpers assign
            // them only for the pins they decode.
            for (int i = 0; i < AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Count; i++)
            {
                AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubOptionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPulseLength = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted = "---";
            }

            // Input records get the same placeholder reset. SetSS1IPFunctionAndSubFunctionName,
            // SetSS1IPHistoricalPeriodFunction and SetPusleInputFunction later fill only the input
            // pins they find in the tariff.
            for (int i = 0; i < AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Count; i++)
            {
                AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FFunctionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FSubFunctionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FSubOptionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FPulseLength = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[i].FIsInverted = "---";
            }
            // Configurable records are reset like the others. They are shared by output helpers
            // and input helpers, because either kind of helper redirects an out-of-range pin index
            // into this list.
            for (int i = 0; i < AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord.Count; i++)
            {
                AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FFunctionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FSubFunctionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FSubOptionName = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FPulseLength = "---";
                AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FIsInverted = "---";
                // Besides the placeholders, each configurable record is flagged as configurable
                // again, so that flag holds for every entry before any subsection runs.
                AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[i].FIsConfigurable = true;
            }
        }

        /// <summary>
        /// To convert tariff to configuration data
        /// </summary>
        /// <param name="temp">Byte array</param>
        /// <param name="AObjCfgData">Configuration Data</param>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Any exception that escapes the steps below is only logged. Those steps include the
            // hex decoding inside ExtractSubSectionData, which has no handler of its own. The
            // foreach then stops, so later subsections are not loaded and FDisableIOConfiguration
            // keeps its previous value.
            try
            {
                //make sure doesn't update in meter selection
                AObjCfgData.FObjEventEnable.IsEventAndIOInitiallyRelated = false;

                // Marks the IO section as visited, whatever the tariff data turns out to contain.
                AObjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FIsVisited = true;

                // Copies the IO variant code read from the meter header into the selected variant,
                // so the records UpdateIORecords works on match the meter that produced this
                // tariff.
                AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode = AObjCfgData.FObjHeaderData.FIOVariantCodeInMeter;

                // UpdateIORecords runs before ClearIORecord, so the placeholders are written into
                // whatever record lists exist after it returns.
                ConfigurationUtility.UpdateIORecords(AObjCfgData);
                // Clearing must happen before the subsection loop. Several helpers write only the
                // pins they decode, and SetPulseLengthForEachPulseOutput compares function names,
                // so stale names from a previous load would change its result.
                ClearIORecord(AObjCfgData);
                // Subsections are handled in the order the extractor yields them. The order
                // matters: subsection 9 reads function names set by subsections 1 and 2, and
                // subsection 11 rewrites alarm records that subsections 1, 6 and 12 create.
                foreach (var item in LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1))
                {
                    // Each key is a subsection number and each value is that subsection's list of
                    // hex strings. Keys that match no case in ExtractSubSectionData are ignored.
                    ExtractSubSectionData(item.Key, item.Value, AObjCfgData);
                }
                // Stores the inverse of SetIsDisableIOValue. That call runs only after every
                // subsection has been applied, so it sees the fully loaded IO records.
                AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration = !ConfigurationUtility.SetIsDisableIOValue(AObjCfgData);
            }
            catch (Exception ex)
            {
                // The log text carries only the exception message, not the subsection being
                // processed when it happened.
                Logger.Log("ConvertIODefintion", "ConvertTariff :" + ex.Message);
            }
        }

        /// <summary>
        /// To extract sub section data
        /// </summary>
        /// <param name="Akey">Sub section number</param>
        /// <param name="ValueDataArray">List of values</param>
        /// <param name="ACfgObjData">Configuration Data</param>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            // Scratch holders for the decoded words. Each case overwrites them, so nothing decoded
            // for one subsection carries over into another call.
            Collection<ulong> listULongData = null;
            List<float> listFloatData = null;
            // Dispatches on the subsection number. Subsections 5 and 7 are matched but do nothing,
            // and numbers with no case fall through silently.
            switch (Akey)
            {
                case (int)SubSections.IOTypeDefinition_SS1_Header:
                    {//subsection 1 header
                        // An empty subsection returns at once, leaving the placeholder values from
                        // ClearIORecord in place. Every non-empty case below repeats this guard.
                        if (ValueDataArray.Count == 0) return;
                        // Turns each hex string into a ulong. Subsection 1 is then flattened into
                        // bytes, because its header is read by byte offset rather than by word.
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // The byte order of the flattened header is whatever
                        // UInt64CollectionToByteArray produces. LoadFirstSubSection_Header depends
                        // on fixed offsets within it, from 0 through 27.
                        byte[] strHeaderValues = LibraryBitsNBytes.UInt64CollectionToByteArray(listULongData);
                        // Header parsing happens inside LoadFirstSubSection_Header, whose own
                        // catch keeps a short or malformed header from stopping the other
                        // subsections.
                        LoadFirstSubSection_Header(strHeaderValues, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS2_EnergypulseDefinition:
                    {//subsection 2 energy pulse definition
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Each ulong is one packed energy pulse entry: pin in byte 0, channel in
                        // byte 1, multiplier in byte 2.
                        LoadSecondSubSection_EnergyPulse(listULongData, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS3_MD_MaskRegister:
                    {//SubSection 3 MD Mask Register
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Each word holds a pin index in its low byte and a 16-bit mask above it.
                        // The mask bits become the listed sub function numbers.
                        LoadThirdSubSection_MDMask(listULongData, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefination_SS4_Rate_MaskRegister:
                    {//SubSection 4 Rate Mask Register
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Same packed layout as subsection 3, but the pin is given the function
                        // code 4 master entry instead of code 3.
                        LoadFourthSubSection_RateMask(listULongData, ACfgObjData);
                    }
                    break;
                // Subsection 5 is consumed and discarded; no record changes when it is present.
                case (int)SubSections.IOTypeDefination_SS5_AlarmO_P_SetFrozen:
                    {//SubSection 5 Alarm O/p usage for setting Frozen
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS6_AlarmO_P_:
                    {//SubSection 6 Alarm O/p usage
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Like the header, subsection 6 is flattened into bytes. Each byte
                        // position stands for an alarm code and its value is an output pin index,
                        // with 0xFF meaning none.
                        var strAlarmOPValues = LibraryBitsNBytes.UInt64CollectionToByteArray(listULongData);
                        LoadSixthSubSection_AlarmOutPut(strAlarmOPValues, ACfgObjData);
                    }
                    break;
                // Subsection 7, like subsection 5, is read and ignored.
                case (int)SubSections.IOTypeDefinition_SS7_AlarmO_P_ResetFrozen:
                    {//SubSection 7 Alarm O/p usage for Resetting frozen
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS8_HealthyStatus:
                    {//SubSection 8 Healthy status
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Each word packs a pin index in byte 0 and a source code in byte 1. The
                        // source code selects the sub function of master function code 8.
                        LoadEighthSubSection_HealthyCondn(listULongData, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS9_PulseLengthForEachPulseOutputChannel:
                    {//SubSection 9 Pulse Length for each Pulse Output Channel
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // The list position of each word is used as the output pin index, so entry
                        // 0 belongs to output pin 1.
                        LoadNinthSubSection_OutputPulseLength(listULongData, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS10_PulseInput:
                    {//SubSection 10 Pulse Input
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Only the low byte of each word is used, as an input pin index.
                        LoadTenthSubSection_PulseInput(listULongData, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS11_AlarmObjToOutput:
                    {//SubSection 11
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Words are indexed by digital output number minus one, and each one is a
                        // bitmask of the pins that output maps to.
                        LoadEleventhSubSection_AlarmOutPutLinked(listULongData, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS12_AlarmO_P_FromEventAlarmMatric:
                    {//subsection 12
                        if (ValueDataArray.Count == 0) return;
                        listULongData = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // The list position plus one is taken as the alarm code, and the word is a
                        // bitmask of output pins.
                        LoadTwelvethSubSection_AlarmOutPutMetrix(listULongData, ACfgObjData);
                    }
                    break;
                case (int)SubSections.IOTypeDefinition_SS13_EnergyPulseForProQ:
                    {//subsection 13 Pulse constant
                        // Each hex string holds an 8-character float followed by packed integer
                        // fields. A string shorter than 8 characters throws here, outside any Load
                        // method's handler, and ends the whole conversion.
                        if (ValueDataArray.Count == 0) return;
                        listFloatData = new List<float>();
                        var PulseRestDataList = new List<ulong>();
                        // Splits every string in two, so the float list and the ulong list stay
                        // aligned by index.
                        for (int i = 0; i < ValueDataArray.Count; i++)
                        {
                            string StrPulseConstant = ValueDataArray[i];
                            // The first 8 hex characters encode a 32-bit value that
                            // HexStringFormatToFloatArray reads as the float pulse constant.
                            string PulseConstant = StrPulseConstant.Substring(0, 8);
                            // Everything after the first 8 characters is parsed as one unsigned
                            // word holding pin, energy number, pulse length and unit fields.
                            string PulseRestData = StrPulseConstant.Substring(8);
                            Collection<string> myList1 = new Collection<string>();
                            Collection<string> myList2 = new Collection<string>();
                            myList1.Add(PulseConstant);
                            myList2.Add(PulseRestData);
                            // Each half is wrapped in a one-element collection because the
                            // converters take collections. Index [0] then takes the single result.
                            var PulseConstantData = LibraryStringManipulation.HexStringFormatToFloatArray(myList1)[0];
                            var Data = LibraryStringManipulation.HexStringFormatToArray(myList2)[0];

                            listFloatData.Add(PulseConstantData);
                            PulseRestDataList.Add(Data);
                        }
                        // The two parallel lists are handed over together. The Load method indexes
                        // both with the same i, so they must have equal counts.
                        LoadThirteenSubSection_EnergyPulseProQ(PulseRestDataList, listFloatData, ACfgObjData);
                    }
                    break;
            }
        }

        #endregion GlobalMethods

        /// <summary>
        /// SS1OPFunctionAndSubFunctionNameSet
        /// </summary>
        /// <param name="AObjCfgData"></param>
        /// <param name="APinNo"></param>
        /// <param name="AFnCode"></param>
        /// <param name="ASbFnCode"></param>
        private void SetSS1OPFunctionAndSubFunctionName(Cfg_ConfigurationData AObjCfgData, int APinNo, int AFnCode, int ASbFnCode)
        {
            // Sets function and sub function names on one output pin from master function AFnCode
            // and sub function ASbFnCode. Any failure, such as an unknown code or an index past
            // both lists, is logged and leaves the pin partly updated.
            try
            {   //start:DefaultPinNosAreSet   
                // Pin indices are 0-based. Anything past the last fixed output goes to the
                // configurable list. For example, with FMaxIOOutputPin 4, index 5 becomes
                // configurable[1] with FPinNo 2.
                if (APinNo > AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)
                {
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo - AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin].FPinNo = APinNo + 1 - AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin;
                }
                else
                {
                    // A fixed output's displayed pin number is its index plus one, e.g. index 0
                    // shows as pin 1.
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[APinNo].FPinNo = APinNo + 1;
                }
                // FirstOrDefault returns null when no master row has this code. The following
                // query then dereferences null, throws, and the catch logs it before any names are
                // written.
                var vCfg_IOMaster = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster
                                     where row.FIOFunctionCode == AFnCode
                                     select row).FirstOrDefault();
                // Looks up the sub function by numeric code within the chosen master function. A
                // missing code leaves this null, and the name assignment below throws into the
                // catch.
                var vCfg_IOMasterSubFn = (from row in vCfg_IOMaster.FListIOSubFunction
                                          where row.FSubFunctionCode == ASbFnCode
                                          select row).FirstOrDefault();
                //start:FunctionNameAndSubFunctionNameSet   
                if (APinNo > AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)
                {
                    // The pin test is repeated because the pin number was written before the
                    // lookups. If a lookup fails, the record keeps its new pin number but its
                    // "---" names.
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo - AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo - AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin].FSubFunctionName = vCfg_IOMasterSubFn.FSubFunctionName;
                    // Only configurable records get a pin type string. Fixed output records are
                    // left with whatever pin type they already had.
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo - AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin].FPinType = "Configurable Output";
                }
                else
                {
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[APinNo].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[APinNo].FSubFunctionName = vCfg_IOMasterSubFn.FSubFunctionName;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetSS1OPFunctionAndSubFunctionName:" + ex.Message);
            }
        }

        /// <summary>
        /// SS1IPFunctionAndSubFunctionNameSet
        /// </summary>
        /// <param name="AObjCfgdata"></param>
        /// <param name="temp"></param>
        /// <param name="APOS"></param>
        /// <param name="AFnCode"></param>
        private void SetSS1IPFunctionAndSubFunctionName(Cfg_ConfigurationData AObjCfgdata, byte[] temp, int APOS, int AFnCode)
        {
            try
            {
                //start:DefaultPinNosAreSet
                int ACode = 6;
                // Input pin placement compares temp[APOS] with FMaxIOInputPin. The only caller
                // passes APOS 6, so temp[ACode] and temp[APOS] refer to the same byte.
                if (temp[APOS] > AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin - 1)
                {
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[ACode] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FPinNo = temp[ACode] + 1 - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin;
                }
                else
                {
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOInputCfgRecord[temp[ACode]].FPinNo = temp[ACode] + 1;
                }

                // Looks up the master row for AFnCode; the header passes 9. A missing row makes
                // the sub function queries below throw into the catch.
                var vCfg_IOMaster = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                     where row.FIOFunctionCode == AFnCode
                                     select row).FirstOrDefault();
                Cfg_IOSubFunction ObjCfgIOSubFnRecord = null;
                // The sub function is matched by name text, not by code. The byte after the pin is
                // turned into its decimal string, so a value of 3 selects the first name that
                // contains "3" anywhere.
                if (temp[APOS + 1] != 0)
                {
                    ObjCfgIOSubFnRecord = (from row in vCfg_IOMaster.FListIOSubFunction
                                           where row.FSubFunctionName.Contains(temp[APOS + 1].ToString())
                                           select row).FirstOrDefault();
                }
                else
                {
                    // When the byte after the pin is zero, header byte 13 supplies the text used
                    // to find the sub function instead.
                    ObjCfgIOSubFnRecord = (from row in vCfg_IOMaster.FListIOSubFunction
                                           where row.FSubFunctionName.Contains(temp[13].ToString())
                                           select row).FirstOrDefault();
                }
                //start:FunctionNameAndSubFunctionNameSet
                if (temp[APOS] > AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin - 1)
                {
                    // Configurable entries reached through an input pin get the input pin type,
                    // while output helpers mark them "Configurable Output".
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[APOS] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[APOS] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FSubFunctionName = ObjCfgIOSubFnRecord.FSubFunctionName;
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[APOS] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FPinType = "Configurable Input";
                }
                else
                {
                    // A sub function lookup that found nothing throws here, after the pin number
                    // and function name are written. The catch logs it and the record keeps the
                    // earlier values.
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOInputCfgRecord[temp[APOS]].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOInputCfgRecord[temp[APOS]].FSubFunctionName = ObjCfgIOSubFnRecord.FSubFunctionName;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetSS1IPFunctionAndSubFunctionName:" + ex.Message);
            }
        }

        /// <summary>
        /// To set energy pulse function data
        /// </summary>
        /// <param name="AObjCfgData">configuration data object</param>
        /// <param name="AParameterCode">parameter value</param>
        private void SetEnergyPulseFunction(Cfg_ConfigurationData AObjCfgData, ulong AParameterCode)
        {
            try
            {
                int PinNo = 0;
                int ChannelNo = 0;
                int Multiplier = 0;
                // Unpacks three byte fields from the word. For example, 0x030205 gives pin 5,
                // channel 2 and multiplier 3.
                PinNo = (int)(AParameterCode & 0xFF);
                ChannelNo = (int)((AParameterCode >> 8) & 0xFF);
                Multiplier = (int)((AParameterCode >> 16) & 0xFF);
                string StrMultiply;
                // Channel and multiplier are looked up by parameter code in their own lists. An
                // unknown code yields null, which the concatenation below shows as an empty text.
                string ParamName = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListEnergyPulseParam where row.FParameterCode == ChannelNo select row.FParameterName).AsEnumerable<string>().FirstOrDefault<string>();
                StrMultiply = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListMultiplier where row.FParameterCode == Multiplier select row.FParameterName).AsEnumerable<string>().FirstOrDefault<string>();
                // Worked example: FMaxIOOutputPin 4 and pin 5 give configurable index 1, shown as
                // pin 2.
                if (PinNo > AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)//start:DefaultdataSetToOutsidePinNos
                {
                    int PinNo1 = PinNo - AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FPinNo = PinNo1 + 1;
                    // The function name comes from master code 2. SetPulseLengthForEachPulseOutput
                    // also reads code 2 to decide whether a pin gets a pulse length in
                    // milliseconds.
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FFunctionName = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 2 select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                    // With high resolution support the multiplier text is labelled as pulse
                    // weight; only the label differs between the two branches.
                    if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                    {
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName = "ENERGY TYPE : " + ParamName + ", PULSE WEIGHT : " + StrMultiply;
                    }
                    else
                    {
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName = "ENERGY TYPE : " + ParamName + ", MULTIPLIER : " + StrMultiply;
                    }
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FPinType = "Configurable Output";
                }
                else
                {
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FPinNo = (PinNo + 1);
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FFunctionName = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 2 select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                    if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                    {
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName = "ENERGY TYPE : " + ParamName + ", PULSE WEIGHT : " + StrMultiply;
                    }
                    else
                    {
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName = "ENERGY TYPE : " + ParamName + ", MULTIPLIER : " + StrMultiply;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetEnergyPulseFunction:" + ex.Message);
            }
        }

        /// <summary>
        /// To set MD register function
        /// </summary>
        /// <param name="ACfgObjData">configuration data object</param>
        /// <param name="AParamCode">parameter value</param>
        private void SetMDRegisterFunction(Cfg_ConfigurationData ACfgObjData, ulong AParamCode)
        {
            try
            {
                int PinNo = 0;
                int AData = 0;
                // Low byte is the pin index, and the next 16 bits are a mask. For 0x000A05 that is
                // pin 5 with mask 0x000A.
                PinNo = (int)(AParamCode & 0xFF);
                AData = (int)((AParamCode >> 8) & 0xFFFF);
                if (PinNo > ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)
                {
                    int PinNo1 = PinNo - ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FPinNo = (PinNo1 + 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FFunctionName = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 3 select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName = "";
                    // The sub function becomes the positions of the mask's set bits, as reported
                    // by GetBitsPositionOfOne, joined with commas. If it reports 1 and 3, the text
                    // becomes "1,3".
                    var BitPairNo = LibraryBitsNBytes.GetBitsPositionOfOne((long)AData);
                    for (int j = 0; j < BitPairNo.Count; j++)
                    {
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName = ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName
                                                                                        + BitPairNo[j].ToString() + ",";
                    }
                    // Drops the trailing comma. With a zero mask the text is empty, Substring(0,
                    // -1) throws, and the catch logs it, leaving the pin with its function name
                    // and an empty sub function.
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName =
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName.Substring(0, ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName.Length - 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FPinType = "Configurable Output";
                }
                else
                {
                    // The fixed output branch builds the same comma list on
                    // FObjListIOOutputCfgRecord instead of the configurable list.
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FPinNo = (PinNo + 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FFunctionName = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 3 select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName = "";
                    var BitPairNo = LibraryBitsNBytes.GetBitsPositionOfOne((long)AData);
                    for (int j = 0; j < BitPairNo.Count; j++)
                    {
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName = ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName
                                                                                        + BitPairNo[j].ToString() + ",";
                    }
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName =
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName.Substring(0, ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName.Length - 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetMDRegisterFunction:" + ex.Message);
            }
        }

        /// <summary>
        /// To set rate register function
        /// </summary>
        /// <param name="ACfgObjData">configuration data object</param>
        /// <param name="AParamCode">parameter value</param>
        private void SetRateRegisterFunction(Cfg_ConfigurationData ACfgObjData, ulong AParamCode)
        {
            try
            {
                int PinNo = 0;
                int AData = 0;
                // Decoded exactly as in SetMDRegisterFunction; only the master function code, 4
                // here, is different.
                PinNo = (int)(AParamCode & 0xFF);
                AData = (int)((AParamCode >> 8) & 0xFFFF);
                if (PinNo > ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)
                {
                    int PinNo1 = PinNo - ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FPinNo = (PinNo1 + 1);
                    // A zero mask behaves as in SetMDRegisterFunction: the Substring after the
                    // loop throws and only the catch below runs.
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FFunctionName = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 4 select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName = "";
                    var BitPairNo = LibraryBitsNBytes.GetBitsPositionOfOne((long)AData);
                    for (int j = 0; j < BitPairNo.Count; j++)
                    {
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName = ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName
                                                                                        + BitPairNo[j].ToString() + ",";
                    }
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName =
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName.Substring(0, ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FSubFunctionName.Length - 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo1].FPinType = "Configurable Output";
                }
                else
                {
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FPinNo = (PinNo + 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FFunctionName = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 4 select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName = "";
                    var BitPairNo = LibraryBitsNBytes.GetBitsPositionOfOne((long)AData);
                    for (int j = 0; j < BitPairNo.Count; j++)
                    {
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName = ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName
                                                                                        + BitPairNo[j].ToString() + ",";
                    }
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName =
                        ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName.Substring(0, ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[PinNo].FSubFunctionName.Length - 1);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetRateRegisterFunction :" + ex.Message);
            }
        }

        /// <summary>
        /// To set alarm operation sub function
        /// </summary>
        /// <param name="ACfgObjData">configuration data object</param>
        /// <param name="AOutPinNo">pin value</param>
        /// <param name="AlarmOutputSubFunctionCode">sub function code</param>
        private void SetAlarmOutPutSubFunction(Cfg_ConfigurationData ACfgObjData, int AOutPinNo, int AlarmOutputSubFunctionCode)
        {
            try
            {
                // Holds the key text saved on the alarm record, such as "Config Output:2" or
                // "Fixed Output:3". It stays empty when the range check fails.
                String AStrConfigurable = "";
                if (AOutPinNo > ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)
                {
                    int PinNo = AOutPinNo - ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo].FPinNo = PinNo + 1;
                    // The key names the configurable pin as a 1-based number within the
                    // configurable list, not the overall output index.
                    if (ACfgObjData.FObjIOTypeDefinition.FMaxIOConfigurablePin >= PinNo + 1) AStrConfigurable = "Config Output:" + (PinNo + 1);
                    // Sub function lookup result is never written to a record; only the master
                    // function's name is used below.
                    var vCfg_IOMaster = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 6 select row).FirstOrDefault();
                    var vCfg_IOMasterSubFunction = (from row in vCfg_IOMaster.FListIOSubFunction where row.FSubFunctionCode == AlarmOutputSubFunctionCode select row).FirstOrDefault();
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinNo].FPinType = "Configurable Output";

                    // Finds the one event enable row whose alarm code bit equals this subsection 6
                    // code and that allows a digital output. SingleOrDefault throws if several
                    // rows match, and the catch skips the rest of this pin's processing.
                    var ObjEventEnb = (from row in ACfgObjData.FObjEventEnable.FObjListEventEnb
                                       where row.FIsDigitalOPApplicable
                                       && row.FAlarmCodeBit != null && row.FAlarmCodeBit.Value == AlarmOutputSubFunctionCode
                                       select row).SingleOrDefault();
                    if (ObjEventEnb != null)
                    {
                        // At most one alarm record per parameter code is expected. An existing one
                        // is updated in place, so repeated links for the same parameter overwrite
                        // the earlier pin.
                        var Objrec = (from row in ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord where row.FParameterCode == ObjEventEnb.FParameterCode select row).SingleOrDefault();
                        if (Objrec == null)
                        {
                            EventAlarmRecord ObjEventAlarmTable;
                            // The new record copies the event's identity fields. Offsets and units
                            // come from the first limit detail whose type, upper-cased and
                            // trimmed, is OCCURRENCE or RESTORATION, and they are left at default
                            // when no such detail exists.
                            ObjEventAlarmTable = new EventAlarmRecord
                            {
                                FMainParameterCode = (ObjEventEnb.FMainParameterCode),
                                FParameterCode = ObjEventEnb.FParameterCode,
                                FAlarmCodeBit = ObjEventEnb.FAlarmCodeBit,
                                FEventAlarmName = (ObjEventEnb.FParameterName),
                                FCategory = ObjEventEnb.FCategory,
                                FOccurrenceOffset = (from  e in
                              ObjEventEnb.FEventAlarmLimitDetails
                                                     where
                              e.FLimitType.ToUpper().Trim() == "OCCURRENCE"

                                                     select e.FOffsetSection).FirstOrDefault(),
                                FRestorationOffset = (from  e in
                                   ObjEventEnb.FEventAlarmLimitDetails
                                                      where
                                   e.FLimitType.ToUpper().Trim() == "RESTORATION"

                                                      select e.FOffsetSection).FirstOrDefault(),
                                FEventCodeBit = ObjEventEnb.FEventCodeBit,
                                FAlarmOffset = ObjEventEnb.FAlarmOffset,
                                FDigitalOutput = Convert.ToString((AOutPinNo + 1)),
                                FDigitalOPKey = AStrConfigurable,
                                FIsBISEvent = ObjEventEnb.FIsBISEvent,
                                FUnitOcc = (from  e in
                          ObjEventEnb.FEventAlarmLimitDetails
                                            where
                          e.FLimitType.ToUpper().Trim() == "OCCURRENCE"
                                            select e.FUnitValue).FirstOrDefault(),
                                FUnitRest = (from  e in
                          ObjEventEnb.FEventAlarmLimitDetails
                                             where
                          e.FLimitType.ToUpper().Trim() == "RESTORATION"
                                             select e.FUnitValue).FirstOrDefault()
                            };
                            // The record is added to the shared list that SetAlarmLEDSubFunction,
                            // LoadEleventhSubSection_AlarmOutPutLinked and
                            // SetMutlipleAlarmMultipleOutputMetrixSubFunction also search and
                            // change.
                            ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord.Add(ObjEventAlarmTable);
                        }
                        else
                        {
                            // FDigitalOutput stores the overall 1-based output number.
                            // LoadEleventhSubSection_AlarmOutPutLinked later uses that number
                            // minus one as its list index.
                            Objrec.FDigitalOutput = Convert.ToString((AOutPinNo + 1));
                            Objrec.FDigitalOPKey = AStrConfigurable;
                        }
                        // Setting this flag records that the loaded tariff tied an event to an
                        // output. ConvertTariff cleared it before the subsections ran.
                        ACfgObjData.FObjEventEnable.IsEventAndIOInitiallyRelated = true;
                    }
                }
                else
                {
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[AOutPinNo].FPinNo = AOutPinNo + 1;
                    // Fixed pins are keyed as "Fixed Output:N" with the same 1-based number that
                    // is stored in FDigitalOutput.
                    if (ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin >= AOutPinNo + 1) AStrConfigurable = "Fixed Output:" + (AOutPinNo + 1);
                    var vCfg_IOMaster = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 6 select row).FirstOrDefault();
                    var vCfg_IOMasterSubFunction = (from row in vCfg_IOMaster.FListIOSubFunction where row.FSubFunctionCode == AlarmOutputSubFunctionCode select row).FirstOrDefault();
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[AOutPinNo].FFunctionName = vCfg_IOMaster.FIOFunctionName;

                    var ObjEventEnb = (from row in ACfgObjData.FObjEventEnable.FObjListEventEnb
                                       where row.FIsDigitalOPApplicable
                                       && row.FAlarmCodeBit != null && row.FAlarmCodeBit.Value == AlarmOutputSubFunctionCode
                                       select row).SingleOrDefault();
                    if (ObjEventEnb != null)
                    {
                        var Objrec = (from row in ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord where row.FParameterCode == ObjEventEnb.FParameterCode select row).SingleOrDefault();
                        if (Objrec == null)
                        {
                            EventAlarmRecord ObjEventAlarmTable;
                            ObjEventAlarmTable = new EventAlarmRecord
                            {
                                FMainParameterCode = (ObjEventEnb.FMainParameterCode),
                                FParameterCode = ObjEventEnb.FParameterCode,
                                FAlarmCodeBit = ObjEventEnb.FAlarmCodeBit,
                                FEventAlarmName = (ObjEventEnb.FParameterName),
                                FCategory = ObjEventEnb.FCategory,
                                FOccurrenceOffset = (from  e in
                              ObjEventEnb.FEventAlarmLimitDetails
                                                     where
                              e.FLimitType.ToUpper().Trim() == "OCCURRENCE"

                                                     select e.FOffsetSection).FirstOrDefault(),
                                FRestorationOffset = (from  e in
                                   ObjEventEnb.FEventAlarmLimitDetails
                                                      where
                                   e.FLimitType.ToUpper().Trim() == "RESTORATION"

                                                      select e.FOffsetSection).FirstOrDefault(),
                                FEventCodeBit = ObjEventEnb.FEventCodeBit,
                                FAlarmOffset = ObjEventEnb.FAlarmOffset,
                                FDigitalOutput = Convert.ToString((AOutPinNo + 1)),
                                FDigitalOPKey = AStrConfigurable,
                                FIsBISEvent = ObjEventEnb.FIsBISEvent,
                                FUnitOcc = (from  e in
                          ObjEventEnb.FEventAlarmLimitDetails
                                            where
                          e.FLimitType.ToUpper().Trim() == "OCCURRENCE"
                                            select e.FUnitValue).FirstOrDefault(),
                                FUnitRest = (from  e in
                          ObjEventEnb.FEventAlarmLimitDetails
                                             where
                          e.FLimitType.ToUpper().Trim() == "RESTORATION"
                                             select e.FUnitValue).FirstOrDefault()
                            };
                            ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord.Add(ObjEventAlarmTable);
                        }
                        else
                        {
                            Objrec.FDigitalOutput = Convert.ToString((AOutPinNo + 1));
                            Objrec.FDigitalOPKey = AStrConfigurable;
                        }
                        ACfgObjData.FObjEventEnable.IsEventAndIOInitiallyRelated = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "SetAlarmOutPutSubFunction" + ex.Message);
            }
        }

        /// <summary>
        /// SetHealthyConditionFunction
        /// </summary>
        /// <param name="ACfgObjData"></param>
        /// <param name="AparamCode"></param>
        private void SetHealthyConditionFunction(Cfg_ConfigurationData ACfgObjData, ulong AparamCode)
        {
            try
            {
                // Byte 0 is the pin index and byte 1 the source code. For example, 0x0305 puts
                // source 3 on pin 5.
                int APinNo = (int)(AparamCode & 0xFF);
                int ASourceCode = (int)((AparamCode >> 8) & 0xFF);
                var vCfg_IOMaster = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster
                                     where row.FIOFunctionCode == 8
                                     select row).FirstOrDefault();

                // A source code with no matching sub function leaves this null. The configurable
                // or fixed branch then throws while setting names, after the pin number is
                // written.
                var vCfg_IOMastersubFn = (from row in vCfg_IOMaster.FListIOSubFunction
                                          where row.FSubFunctionCode == ASourceCode
                                          select row).FirstOrDefault();

                //start:DefaultData
                if (APinNo > ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)
                {
                    int APinNo1 = APinNo - ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FPinNo = (APinNo1 + 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FSubFunctionName = vCfg_IOMastersubFn.FSubFunctionName;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FPinType = "Configurable Output";
                }
                else
                {
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[APinNo].FPinNo = (APinNo + 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[APinNo].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[APinNo].FSubFunctionName = vCfg_IOMastersubFn.FSubFunctionName;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "SetHealthyConditionFunction :" + ex.Message);
            }
        }
        #region AllSubSections

        /// <summary>
        /// To load first sub section data into tool
        /// </summary>
        /// <param name="temp">byte array</param>
        /// <param name="AObjCfgData">configuration data</param>
        private void LoadFirstSubSection_Header(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {   //LoadPulseChannels          
                // The header is read by fixed byte offsets. A byte of 0xFF marks a slot as unused
                // and skips it.
                int POS = 0;

                // Bytes 0 to 3 are output pins that take sub functions 2 to 5 of master function
                // 1, in that order.
                if (temp[POS] != 0xFF)
                {
                    SetSS1OPFunctionAndSubFunctionName(AObjCfgData, temp[POS], 1, 2);
                }
                if (temp[POS + 1] != 0xFF)
                {
                    SetSS1OPFunctionAndSubFunctionName(AObjCfgData, temp[POS + 1], 1, 3);
                }
                if (temp[POS + 2] != 0xFF)
                {
                    SetSS1OPFunctionAndSubFunctionName(AObjCfgData, temp[POS + 2], 1, 4);
                }
                if (temp[POS + 3] != 0xFF)
                {
                    SetSS1OPFunctionAndSubFunctionName(AObjCfgData, temp[POS + 3], 1, 5);
                }

                // Byte 6 is an input pin for master function 9. Its sub function text comes from
                // byte 7, or from byte 13 when byte 7 is zero.
                if (temp[POS + 6] != 0xFF)
                {
                    SetSS1IPFunctionAndSubFunctionName(AObjCfgData, temp, POS + 6, 9);
                }

                // Byte 12 is another output pin, given sub function 1 of master function 1.
                if (temp[POS + 12] != 0xFF)
                {
                    SetSS1OPFunctionAndSubFunctionName(AObjCfgData, temp[POS + 12], 1, 1);
                }
                // Moves to byte 14, an output pin for sub function 6. Only this read checks the
                // array length, because a shorter header can end around here.
                POS = POS + 12 + 2;//LoadAlarmChannels
                if (POS < temp.Length && temp[POS] != 0xFF)
                {
                    SetSS1OPFunctionAndSubFunctionName(AObjCfgData, temp[POS], 1, 6);
                }
                long AlarmLEDBits = 0;//load alarm LED ACTION 
                POS = POS + 1;
                // Bytes 15 to 18 and then 19 to 22 hold alarm LED bitmasks for LED 1 and LED 2.
                // Each is read only when four bytes remain, and POS advances only after a read.
                if (POS + 4 <= temp.Length)
                {
                    AlarmLEDBits = LibraryListOperations.ReadLongDataType(temp, POS);
                    SetAlarmLEDSubFunction(AObjCfgData, AlarmLEDBits, 1);
                    POS = POS + 4;
                }
                if (POS + 4 <= temp.Length)
                {
                    AlarmLEDBits = LibraryListOperations.ReadLongDataType(temp, POS);
                    SetAlarmLEDSubFunction(AObjCfgData, AlarmLEDBits, 2);
                    POS = POS + 4;
                }
                //LoadHistoricalIntervalPeriodfunctionChannels
                if (POS <= temp.Length && temp[POS] != 0xFF)
                {
                    // After both LED masks, POS is 23. The historical period helper reads the pin
                    // at that byte and two words at 24 and 26.
                    SetSS1IPHistoricalPeriodFunction(AObjCfgData, temp, POS);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadFirstSubSection_Headere :" + ex.Message);
            }
        }

        /// <summary>
        /// To load second sub section data into tool
        /// </summary>
        /// <param name="_ColOfInt64">array of long values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadSecondSubSection_EnergyPulse(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Each word is applied in list order, so a later entry for the same pin overwrites
                // an earlier one.
                for (int i = 0; i < _ColOfInt64.Count; i++)
                {
                    SetEnergyPulseFunction(ACfgObjData, _ColOfInt64[i]);
                }
                if (ACfgObjData.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                {
                    //Get Pulse Weighting
                    ConfigurationUtility.GetScalingDiagnosedValue(ACfgObjData);
                    // Scaling and pulse weight options are recalculated only after every pin has
                    // its energy pulse text.
                    ConfigurationUtility.CalculatePulseWeightOptions(ACfgObjData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadSecondSubSection_EnergyPulse :" + ex.Message);
            }
        }

        /// <summary>
        /// To load third sub section data into tool
        /// </summary>
        /// <param name="_ColOfInt64">array of long values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadThirdSubSection_MDMask(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // One SetMDRegisterFunction call per word. A failing entry is logged inside that
                // helper, and the loop goes on to the next.
                for (int i = 0; i < _ColOfInt64.Count; i++)
                {
                    SetMDRegisterFunction(ACfgObjData, _ColOfInt64[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadThirdSubSection_MDMask :" + ex.Message);
            }
        }

        /// <summary>
        /// To load fourth sub section data into tool
        /// </summary>
        /// <param name="_ColOfInt64">array of long values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadFourthSubSection_RateMask(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Same per-word loop as subsection 3, passing each word to
                // SetRateRegisterFunction.
                for (int i = 0; i < _ColOfInt64.Count; i++)
                {
                    SetRateRegisterFunction(ACfgObjData, _ColOfInt64[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadFourthSubSection_RateMask :" + ex.Message);
            }
        }

        /// <summary>
        /// To load sixth sub section data into tool
        /// </summary>
        /// <param name="temp">byte array</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadSixthSubSection_AlarmOutPut(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // The loop runs over every byte of the flattened subsection, including bytes that
                // are padding, since 0xFF bytes are skipped.
                for (int i = 0; i < temp.Length; i++)
                {
                    if (temp[i] != 0xFF)
                    {
                        // The byte position plus one is the alarm code. For example, byte 2
                        // holding 5 links alarm code 3 to output index 5.
                        SetAlarmOutPutSubFunction(ACfgObjData, temp[i], i + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadSixthSubSection_AlarmOutPut :" + ex.Message);
            }
        }

        /// <summary>
        /// To load subsection eleven data into tool
        /// </summary>
        /// <param name="_ColOfInt64">collection of ulong value</param>
        /// <param name="ACfgObjData">configuration data obj</param>
        private void LoadEleventhSubSection_AlarmOutPutLinked(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            //Alarm Output Linked

            try
            {
                // Master function 6 supplies the function name given to every pin found below.
                var vCfg_IOMaster = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster
                                     where row.FIOFunctionCode == 6
                                     select row).FirstOrDefault();
                int PinNumber;
                ulong Pins;
                int Pin = 0;
                // Only alarm records already in the list are visited. A mask for an output number
                // that no record carries is never read.
                foreach (var EventRecord in ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord)
                {
                    if (!string.IsNullOrEmpty(EventRecord.FDigitalOutput))
                    {
                        // FDigitalOutput holds a single 1-based output number at this point. It is
                        // converted to a 0-based index into the mask list, and a non-numeric or
                        // out-of-range value throws and ends the whole method.
                        PinNumber = Convert.ToInt32(EventRecord.FDigitalOutput) - 1;
                        Pins = _ColOfInt64[PinNumber];
                        // The single number is replaced by the list of pins set in the mask. Only
                        // bits 0 through Count minus 1 are tested, so a 4-entry list checks 4
                        // pins.
                        EventRecord.FDigitalOutput = "";
                        //Loop for getting active pins from converted ulong number. This loop will run for the count of total pins that will be active.
                        for (int i = 1; i <= _ColOfInt64.Count; i++)
                        {
                            //Bitwise AND operaION with 1 at position 0. if pin is low then 0 will come else 1 will come.
                            if (((Pins >> (i - 1)) & 1) == 1)
                                EventRecord.FDigitalOutput += i + ",";//Add the pin in string as comma separated values
                        }
                        //Trim the trailing comma.
                        EventRecord.FDigitalOutput = EventRecord.FDigitalOutput.Trim(',');
                        // The key is rebuilt from scratch. For example, FMaxIOOutputPin 2 with
                        // pins "1,3" gives "Fixed Output: 1 Config Output: 1".
                        EventRecord.FDigitalOPKey = "";

                        //loop for populating the fixed and configurable pins of trusted device.

                        foreach (var DigitalOutPin in EventRecord.FDigitalOutput.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            Pin = Convert.ToInt32(DigitalOutPin);
                            // Pin numbers up to FMaxIOOutputPin are fixed, the next
                            // FMaxIOConfigurablePin numbers are configurable, and anything beyond
                            // is only kept in FDigitalOutput.
                            if (ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin >= Pin)
                            {
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[Pin - 1].FPinNo = Pin;
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[Pin - 1].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                                if (EventRecord.FDigitalOPKey.Contains("Fixed"))
                                    EventRecord.FDigitalOPKey = EventRecord.FDigitalOPKey +
                                                                "," +
                                                                DigitalOutPin;
                                else
                                    EventRecord.FDigitalOPKey =
                                            "Fixed Output: " +
                                            DigitalOutPin;
                            }
                            else if (ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin + ACfgObjData.FObjIOTypeDefinition.FMaxIOConfigurablePin >= Pin)
                            {
                                // Converts the overall pin number into a 1-based configurable
                                // number. For example, pin 6 with FMaxIOOutputPin 4 becomes
                                // configurable 2, at index 1.
                                int PinN = Pin - ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin;
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinN - 1].FPinNo = PinN;
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinN - 1].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinN - 1].FPinType = "Configurable Output";
                                if (EventRecord.FDigitalOPKey.Contains("Config"))
                                    EventRecord.FDigitalOPKey = EventRecord.FDigitalOPKey +
                                                                "," +
                                                                PinN;
                                else
                                    EventRecord.FDigitalOPKey = EventRecord.FDigitalOPKey +
                                                                " Config Output: " +
                                                                PinN;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadEleventhSubSection_AlarmOutPutLinked :" + ex.Message);
            }
            //Alarm Output Linked Over

        }

        /// <summary>
        /// To load twelveth sub section data into tool
        /// </summary>
        /// <param name="_ColOfInt64">array of long values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadTwelvethSubSection_AlarmOutPutMetrix(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                for (int i = 0; i < _ColOfInt64.Count; i++)
                {
                    // A zero mask links no outputs, so that alarm code is skipped and no record is
                    // created for it.
                    if (_ColOfInt64[i] != 0)
                    {
                        // The alarm code is the 1-based list position. The first word belongs to
                        // alarm code 1.
                        SetMutlipleAlarmMultipleOutputMetrixSubFunction(ACfgObjData,
                            _ColOfInt64[i], i + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadTwelvethSubSection_AlarmOutPutMetrix :" + ex.Message);
            }

        }

        /// <summary>
        /// To set Multiple Alarm and Multiple Output Metrix into tool
        /// </summary>
        /// <param name="ACfgObjData">configuration data object</param>
        /// <param name="AOutPins">output pin value</param>
        /// <param name="AlarmOutputSubFunctionCode">sub function code</param>
        private void SetMutlipleAlarmMultipleOutputMetrixSubFunction(Cfg_ConfigurationData ACfgObjData, ulong AOutPins, int AlarmOutputSubFunctionCode)
        {
            try
            {
                int PinN = 0;
                int Pin = 0;
                string DigitalOPKey = string.Empty;
                string DigitalOutput = string.Empty;
                int i = 0;
                // A missing master row for code 6 is only noticed when a set bit tries to read its
                // name, which throws into the catch.
                var vCfg_IOMaster = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster
                                     where row.FIOFunctionCode == 6
                                     select row).FirstOrDefault();
                // Without an event enable row for this alarm code, the mask is ignored entirely
                // and no pin records change.
                var ObjEventEnb = (from row in ACfgObjData.FObjEventEnable.FObjListEventEnb
                                   where row.FIsDigitalOPApplicable
                                   && row.FAlarmCodeBit != null && row.FAlarmCodeBit.Value == AlarmOutputSubFunctionCode
                                   select row).SingleOrDefault();
                // Bits are consumed from the least significant end, and i counts the shifts. Bit i
                // maps to overall pin i + 1.
                if (ObjEventEnb != null)
                {
                    //Loop for getting active bits of set output metrix []
                    while (AOutPins >= 1)
                    {
                        //Bitwise AND operation with 1at position 0. if bit is low then 0 will come else 1 will come.
                        if ((AOutPins & 1) == 1)
                        {
                            ////store the Metrix position in 1 based counting. 
                            Pin = i + 1;
                            //Add the Pin in string as comma separated values.
                            DigitalOutput += "," + Pin;
                            ////if the metrix position is not greater than the total Out pins then the position will come in Logically fixed pins else get the Pin naumber from inner configurable.
                            if (ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin >= Pin)
                            {
                                // Fixed pins are addressed by i directly, because for them the
                                // 0-based bit index equals the list index.
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPinNo = Pin;
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                                if (DigitalOPKey.Contains("Fixed"))
                                    DigitalOPKey = DigitalOPKey + "," + Pin;
                                else
                                    DigitalOPKey = "Fixed Output: " + Pin;
                            }
                            else if (ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin + ACfgObjData.FObjIOTypeDefinition.FMaxIOConfigurablePin >= Pin)
                            {
                                //Get the configurable pin number .
                                PinN = Pin - ACfgObjData.FObjIOTypeDefinition.FMaxIOOutputPin;
                                // A configurable pin's bit index minus FMaxIOOutputPin is its list
                                // index; PinN holds that value plus one.
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinN - 1].FPinNo = PinN;
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinN - 1].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                                ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[PinN - 1].FPinType = "Configurable Output";
                                if (DigitalOPKey.Contains("Config"))
                                    DigitalOPKey = DigitalOPKey + "," + PinN;
                                else
                                    DigitalOPKey = DigitalOPKey +
                                                   " Config Output: " + PinN;
                            }
                        }
                        // Shifting until the mask is zero visits every bit up to the highest set
                        // one. Pins beyond both ranges still appear in DigitalOutput but change no
                        // record.
                        AOutPins = AOutPins >> 1;
                        i = i + 1;
                    }
                    // DigitalOutput was built with a leading comma per pin. For example, mask
                    // 0b1010 yields ",2,4", trimmed to "2,4".
                    DigitalOutput = DigitalOutput.TrimStart(',');
                    // As in SetAlarmOutPutSubFunction, one record per parameter code is created or
                    // updated. Here the stored output is the whole comma list.
                    var Objrec = (from row in ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord where row.FParameterCode == ObjEventEnb.FParameterCode select row).SingleOrDefault();
                    if (Objrec == null)
                    {
                        EventAlarmRecord ObjEventAlarmTable;
                        ObjEventAlarmTable = new EventAlarmRecord
                        {
                            FMainParameterCode = (ObjEventEnb.FMainParameterCode),
                            FParameterCode = ObjEventEnb.FParameterCode,
                            FAlarmCodeBit = ObjEventEnb.FAlarmCodeBit,
                            FEventAlarmName = (ObjEventEnb.FParameterName),
                            FCategory = ObjEventEnb.FCategory,
                            FOccurrenceOffset = (from  e in
                          ObjEventEnb.FEventAlarmLimitDetails
                                                 where
                          e.FLimitType.ToUpper().Trim() == "OCCURRENCE"

                                                 select e.FOffsetSection).FirstOrDefault(),
                            FRestorationOffset = (from  e in
                               ObjEventEnb.FEventAlarmLimitDetails
                                                  where
                               e.FLimitType.ToUpper().Trim() == "RESTORATION"

                                                  select e.FOffsetSection).FirstOrDefault(),
                            FEventCodeBit = ObjEventEnb.FEventCodeBit,
                            FAlarmOffset = ObjEventEnb.FAlarmOffset,
                            FDigitalOutput = DigitalOutput,
                            FDigitalOPKey = DigitalOPKey,
                            FIsBISEvent = ObjEventEnb.FIsBISEvent,
                            FUnitOcc = (from  e in
                      ObjEventEnb.FEventAlarmLimitDetails
                                        where
                      e.FLimitType.ToUpper().Trim() == "OCCURRENCE"
                                        select e.FUnitValue).FirstOrDefault(),
                            FUnitRest = (from  e in
                      ObjEventEnb.FEventAlarmLimitDetails
                                         where
                      e.FLimitType.ToUpper().Trim() == "RESTORATION"
                                         select e.FUnitValue).FirstOrDefault()
                        };
                        ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord.Add(ObjEventAlarmTable);
                    }
                    else
                    {
                        // An existing record has both the output list and key replaced, dropping
                        // any pins an earlier subsection had set for it.
                        Objrec.FDigitalOutput = DigitalOutput;
                        Objrec.FDigitalOPKey = DigitalOPKey;
                    }
                    ACfgObjData.FObjEventEnable.IsEventAndIOInitiallyRelated = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "SetMutlipleAlarmMultipleOutputMetrixSubFunction :" + ex.Message);
            }
        }

        /// <summary>
        /// To load sub section eighth data into tool
        /// </summary>
        /// <param name="ACol">array of long values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadEighthSubSection_HealthyCondn(Collection<ulong> ACol, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // One SetHealthyConditionFunction call per word, each with its own handler, so a
                // bad entry only skips itself.
                for (int i = 0; i < ACol.Count; i++)
                {
                    SetHealthyConditionFunction(ACfgObjData, ACol[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadEighthSubSection_HealthyCondn :" + ex.Message);
            }
        }

        /// <summary>
        /// To set alarm LED sub function
        /// </summary>
        /// <param name="ACfgObjData">configuration data object</param>
        /// <param name="AParamCode">parameter value</param>
        /// <param name="APinNumber">pin number</param>
        private void SetAlarmLEDSubFunction(Cfg_ConfigurationData ACfgObjData, long AParamCode, int APinNumber)
        {
            try
            {
                // The LED number is 1-based, and PinNo is its index in the alarm LED list.
                var PinNo = APinNumber - 1;
                // A missing list or an LED number past its end skips the LED silently, for example
                // LED 2 when only one LED record exists.
                if (ACfgObjData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord == null) return;
                if (ACfgObjData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord.Count <= PinNo) return;
                // The LED's pin number is set even when the mask is zero, so the LED appears with
                // its placeholder function.
                ACfgObjData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[PinNo].FPinNo = APinNumber;
                if (AParamCode == 0) return;
                // Function name comes from the master row whose code is the AlarmLED value of the
                // IOFunctionCode enum.
                ACfgObjData.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord[PinNo].FFunctionName = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == (int)ZalviLin.ConstantDeclaration.IOFunctionCode.AlarmLED select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                // Each set bit position is treated as an alarm code bit and matched against event
                // enable rows.
                var BitPairNo = LibraryBitsNBytes.GetBitsPositionOfOne(AParamCode);
                for (int i = 0; i < BitPairNo.Count; i++)
                {
                    // An event matches when its alarm code bit equals the position and its
                    // applicability count for this LED is above zero. FirstOrDefault takes the
                    // first such row.
                    var ObjEventEnb = (from
                   row in
                   ACfgObjData.FObjEventEnable.FObjListEventEnb
                                       where
                   row.FAlarmCodeBit == BitPairNo[i]

                   && ((row.FIsLED1Applicable > 0 && APinNumber == 1) || (row.FIsLED2Applicable > 0 && APinNumber == 2))
                                       select row).FirstOrDefault();
                    if (ObjEventEnb != null)
                    {
                        // SingleOrDefault throws if two alarm records share the parameter code.
                        // The catch then ends this LED's processing, skipping the remaining bits.
                        var Objrec = (from row in ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord where row.FParameterCode == ObjEventEnb.FParameterCode select row).SingleOrDefault();
                        if (Objrec == null)
                        {
                            EventAlarmRecord ObjEventAlarmTable;
                            // New records carry only the LED flag for this LED; the other LED flag
                            // is null and no digital output is set.
                            ObjEventAlarmTable = new EventAlarmRecord
                            {
                                FMainParameterCode = (ObjEventEnb.FMainParameterCode),
                                FAlarmCodeBit = ObjEventEnb.FAlarmCodeBit,
                                FEventAlarmName = (ObjEventEnb.FParameterName),
                                FCategory = ObjEventEnb.FCategory,
                                FEventCodeBit = ObjEventEnb.FEventCodeBit,
                                FAlarmOffset = ObjEventEnb.FAlarmOffset,
                                FLED1 = (APinNumber == 1) ? true : (bool?)null,
                                FLED2 = (APinNumber == 2) ? true : (bool?)null,
                                FParameterCode = ObjEventEnb.FParameterCode,
                                FIsBISEvent = ObjEventEnb.FIsBISEvent,
                                FOccurrenceOffset = (from  e in
                              ObjEventEnb.FEventAlarmLimitDetails
                                                     where
                              e.FLimitType.ToUpper().Trim() == "OCCURRENCE"

                                                     select e.FOffsetSection).FirstOrDefault(),

                                FRestorationOffset = (from  e in
                                   ObjEventEnb.FEventAlarmLimitDetails
                                                      where
                                   e.FLimitType.ToUpper().Trim() == "RESTORATION"
                                                      select e.FOffsetSection).FirstOrDefault(),
                                FUnitOcc = (from  e in
                          ObjEventEnb.FEventAlarmLimitDetails
                                            where
                          e.FLimitType.ToUpper().Trim() == "OCCURRENCE"
                                            select e.FUnitValue).FirstOrDefault(),

                                FUnitRest = (from  e in
                          ObjEventEnb.FEventAlarmLimitDetails
                                             where
                          e.FLimitType.ToUpper().Trim() == "RESTORATION"
                                             select e.FUnitValue).FirstOrDefault()
                            };
                            ACfgObjData.FObjEventEnable.FObjListEventAlarmRecord.Add(ObjEventAlarmTable);
                        }
                        else
                        {
                            // Updating keeps any flag the other LED already set, so an event tied
                            // to both LEDs ends with both true.
                            Objrec.FLED1 = APinNumber == 1 ? true : Objrec.FLED1;
                            Objrec.FLED2 = APinNumber == 2 ? true : Objrec.FLED2;
                        }
                        ACfgObjData.FObjEventEnable.IsEventAndIOInitiallyRelated = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetAlarmLEDSubFunction :" + ex.Message);
            }
        }

        /// <summary>
        /// SetSS1IPHistoricalPeriodFunction
        /// </summary>
        /// <param name="AObjCfgdata"></param>
        /// <param name="temp"></param>
        /// <param name="APOS"></param>
        private void SetSS1IPHistoricalPeriodFunction(Cfg_ConfigurationData AObjCfgdata, byte[] temp, int APOS)
        {
            try
            {
                //start:DefaultPinNosAreSet   
                if (temp[APOS] > AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin - 1)
                {
                    // The pin at APOS is split by FMaxIOInputPin like the other input helpers. For
                    // example, with FMaxIOInputPin 4, byte 6 goes to configurable[2] with FPinNo
                    // 3.
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[APOS] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FPinNo = temp[APOS] + 1 - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin;
                }
                else
                {
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOInputCfgRecord[temp[APOS]].FPinNo = temp[APOS] + 1;
                }
                var vCfg_IOMaster = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                     where row.FIOFunctionCode == 11
                                     select row).FirstOrDefault();
                String AStr = string.Empty;
                // Each 16-bit word is scaled by 10/1000 with integer division. For example, 500
                // gives 5 and 99 gives 0, so values under 100 show as 0 sec.
                int Temp = LibraryListOperations.ReadWordDataType(temp, APOS + 1) * 10 / 1000;
                int AMin = LibraryListOperations.ReadWordDataType(temp, APOS + 3) * 10 / 1000;
                // The word at APOS+1 is shown as the minimum and the word at APOS+3 as the
                // maximum.
                AStr = "MINIMUM : " + Temp + " sec, MAXIMUM : " + AMin + " sec";

                //start:FunctionNameAndSubFunctionNameSet   
                if (temp[APOS] > AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin - 1)
                {
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[APOS] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[APOS] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FSubFunctionName = AStr;
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[temp[APOS] - AObjCfgdata.FObjIOTypeDefinition.FMaxIOInputPin].FPinType = "Configurable Input";
                }
                else
                {
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOInputCfgRecord[temp[APOS]].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    AObjCfgdata.FObjIOTypeDefinition.FObjListIOInputCfgRecord[temp[APOS]].FSubFunctionName = AStr;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetSS1IPHistoricalPeriodFunction:" + ex.Message);
            }
        }

        /// <summary>
        /// To load tenth sub section data into tool
        /// </summary>
        /// <param name="_ColOfInt64">array of long values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadTenthSubSection_PulseInput(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // Calls SetPusleInputFunction once per word, in list order.
                for (int i = 0; i < _ColOfInt64.Count; i++)
                {
                    SetPusleInputFunction(ACfgObjData, _ColOfInt64[i]);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadTenthSubSection_PulseInput :" + ex.Message);
            }
        }

        /// <summary>
        /// To set pulse input function
        /// </summary>
        /// <param name="ACfgObjData">configuration data</param>
        /// <param name="AparamCode">parameter value</param>
        private void SetPusleInputFunction(Cfg_ConfigurationData ACfgObjData, ulong AparamCode)
        {
            try
            {
                String AStrPulse = string.Empty;
                // Only the low byte is read, as an input pin index. Higher bits are ignored.
                int APinNo = (int)(AparamCode & 0xFF);
                var vCfg_IOMaster = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster
                                     where row.FIOFunctionCode == 12
                                     select row).FirstOrDefault();
                // Every pulse input gets the same fixed sub function text, whatever the word's
                // other bytes hold.
                AStrPulse = "Pulse Input";
                // Input pins past FMaxIOInputPin spill into the configurable list, which output
                // helpers also use.
                if (APinNo > ACfgObjData.FObjIOTypeDefinition.FMaxIOInputPin - 1)
                {
                    int APinNo1 = APinNo - ACfgObjData.FObjIOTypeDefinition.FMaxIOInputPin;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FPinNo = APinNo1 + 1;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FSubFunctionName = AStrPulse;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[APinNo1].FPinType = "Configurable Input";
                }
                else
                {
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[APinNo].FPinNo = APinNo + 1;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[APinNo].FFunctionName = vCfg_IOMaster.FIOFunctionName;
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[APinNo].FSubFunctionName = AStrPulse;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "SetPusleInputFunction :" + ex.Message);
            }
        }

        /// <summary>
        /// To load ninth sub section data into tool
        /// </summary>
        /// <param name="_ColOfInt64">array long values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadNinthSubSection_OutputPulseLength(Collection<ulong> _ColOfInt64, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                for (int i = 0; i < _ColOfInt64.Count; i++)
                {
                    // The list position i is passed as the output pin index, so the ninth
                    // subsection's order decides which pin each length belongs to.
                    SetPulseLengthForEachPulseOutput(ACfgObjData, _ColOfInt64[i], i);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefinition", "LoadNinthSubSection_HistoricalPeriod :" + ex.Message);
            }
        }

        /// <summary>
        /// To set pulse length for each pulse output
        /// </summary>
        /// <param name="AObjCfgData">configuration data object</param>
        /// <param name="AParamCode">parameter value</param>
        /// <param name="APinNo">pin number</param>
        private void SetPulseLengthForEachPulseOutput(Cfg_ConfigurationData AObjCfgData, ulong AParamCode, int APinNo)
        {
            try
            {
                int i = 0;
                int Ainterval = 0;
                int BasicFrequence = 50;
                byte BasicFreqSec1 = 0;
                string StrBasicFrequence;
                string StrInvert = string.Empty;
                string StrEnergyPulse = string.Empty;
                string StrAlarmOutputSeconds = string.Empty;

                i = APinNo;
                // The low 16 bits are the interval code, and bits 16 to 23 form a flag byte. In
                // 0x02012C, for example, the interval is 300 and the flags are 2.
                Ainterval = (int)(AParamCode & 0xFFFF);
                BasicFreqSec1 = (byte)(AParamCode >> 16);
                // Flag bit 0 gives the inverted text. Flag bit 1 later picks the frequency for
                // energy pulse pins.
                StrInvert = LibraryListOperations.GetBit(BasicFreqSec1, 0) ? "Yes" : "No";

                // The pin type 0 master name for code 2 is the name that SetEnergyPulseFunction
                // writes on pins. A pin whose name matches it gets a frequency-based length.
                StrEnergyPulse = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster where (row.FIOPinType == 0 && row.FIOFunctionCode == 2) select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                // The alarm name used to blank the inverted text is looked up only when subsection
                // 8 is supported. Otherwise it stays an empty string.
                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf((int)SubSections.IOTypeDefinition_SS8_HealthyStatus) >= 0)
                {
                    StrAlarmOutputSeconds = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster where (row.FIOPinType == 0 && row.FIOFunctionCode == 8) select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                }
                // Takes sub function 6 of pin type 0 master function 1, the sub function the
                // header gives to byte 14's pin. A pin with that sub function also gets "---" for
                // inverted.
                StrBasicFrequence = (from row in (((from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster where (row.FIOFunctionCode == 1 && row.FIOPinType == 0) select row).FirstOrDefault()).
                                            FListIOSubFunction) where (row.FSubFunctionCode == 6) select row.FSubFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                String StrUnit = " sec";
                int ACoffecient = 1000;
                // A missing sub function name is turned into an empty string so the ToUpper
                // comparisons below do not throw.
                if (StrBasicFrequence == null)
                {
                    StrBasicFrequence = string.Empty;
                }
                // Pin function names read here were set by subsections 1 to 4 and 8. A pin no
                // earlier subsection named still holds "---" from ClearIORecord.
                if (i > AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin - 1)
                {
                    int j = i - AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[j].FPinNo = j + 1;
                    if (AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[j].FFunctionName.ToUpper().Equals(StrEnergyPulse.ToUpper()))
                    {
                        StrUnit = " ms";
                        // The frequency is the Sixty value when flag bit 1 is set, otherwise the
                        // Fifty value, both from BasicFrequencyValues.
                        BasicFrequence = LibraryListOperations.GetBit(BasicFreqSec1, 1) ? ((int)BasicFrequencyValues.Sixty) : ((int)BasicFrequencyValues.Fifty);

                        // An interval code of 0 shows "---". Otherwise the text pairs the
                        // frequency in Hz with the length GetPulseLengthValueByCode returns for
                        // that code, in ms.
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[j].FPulseLength = (Ainterval == 0) ? "---" : (BasicFrequence + " Hz," + ConfigurationUtility.GetPulseLengthValueByCode(AObjCfgData, BasicFrequence, Ainterval).ToString() + StrUnit);
                    }
                    else
                    {
                        // Other functions scale the code by 10/1000 into whole seconds. For
                        // example, 250 gives "2 sec" and 99 gives 0, shown as "---".
                        Ainterval = Ainterval * 10 / ACoffecient;
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[j].FPulseLength = (Ainterval == 0) ? "---" : Ainterval.ToString() + StrUnit;
                    }
                    // Inverted is blanked for the alarm function or the header's sub function 6,
                    // and otherwise keeps flag bit 0's Yes or No.
                    if (AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[j].FFunctionName.ToUpper().Equals(StrAlarmOutputSeconds.ToUpper()) || AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[j].FSubFunctionName.ToUpper().Equals(StrBasicFrequence.ToUpper()))
                    {
                        StrInvert = "---";
                    }
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[j].FIsInverted = StrInvert;
                }
                else
                {
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPinNo = i + 1;
                    if (AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName.ToUpper().Equals(StrEnergyPulse.ToUpper()))
                    {
                        StrUnit = " ms";
                        BasicFrequence = LibraryListOperations.GetBit(BasicFreqSec1, 1) ? ((int)BasicFrequencyValues.Sixty) : ((int)BasicFrequencyValues.Fifty);
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPulseLength = (Ainterval == 0) ? "---" : (BasicFrequence + " Hz," + ConfigurationUtility.GetPulseLengthValueByCode(AObjCfgData, BasicFrequence, Ainterval).ToString() + StrUnit);
                    }
                    else
                    {
                        Ainterval = Ainterval * 10 / ACoffecient;
                        AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FPulseLength = (Ainterval == 0) ? "---" : Ainterval.ToString() + StrUnit;
                    }
                    if (AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FFunctionName.ToUpper().Equals(StrAlarmOutputSeconds.ToUpper()) || AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FSubFunctionName.ToUpper().Equals(StrBasicFrequence.ToUpper()))
                    {
                        StrInvert = "---";
                    }
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[i].FIsInverted = StrInvert;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetPulseLengthForEachPulseOutput :" + ex.Message);
            }
        }

        /// <summary>
        /// To load thirteen sub section data into tool
        /// </summary>
        /// <param name="PulseRestData">array of long values</param>
        /// <param name="PulseConstant">array of float values</param>
        /// <param name="ACfgObjData">configuration data</param>
        private void LoadThirteenSubSection_EnergyPulseProQ(List<ulong> PulseRestData, List<float> PulseConstant, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // The two lists are walked together by index. The per-entry values on
                // FObjIOTypeDefinition are overwritten each time, so the last entry's values
                // remain after the loop.
                for (int i = 0; i < PulseRestData.Count; i++)
                {
                    //Convert the Object to correct data type in respective values (Constant as single, other values ulong).
                    ACfgObjData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ = Convert.ToSingle(PulseConstant[i]);
                    // Worked example: Value 0x30640201 gives pin 1, energy number 2, pulse length
                    // 0x064 = 100 and unit field 3.
                    ulong Value = PulseRestData[i];
                    //Output Pin No is 1st byte so bitwise AND operation with 255 (1 byte max value) will give the value of 1st byte.
                    //right shifting 1 Byte and then performing bitwise AND operation with 255 (1 byte max value) will give the value of 2nd byte.
                    ulong OutPutPinNo = (Value & 255);
                    ulong EnergyNo = ((Value >> 8) & 255);
                    //right shifting 2 Byte and then performing bitwise AND operation with 4095 (12 bits max value)
                    //will give the value of the next 12 bits.
                    ulong PlsLength = ((Value >> 16) & 4095);
                    //right shifting 28 bits and then performing bitwise AND operation with 15 (4 bits value) will give the value of the upper 4 bits.
                    ulong PlsUnit = ((Value >> 28) & 15);

                    //After getting the value of pulse length , convert the ulong value into integer value.
                    ACfgObjData.FObjIOTypeDefinition.FPulseLengthProQ = Convert.ToInt32(PlsLength);
                    // The unit field is compared with PulseValueUnit members. Any other value
                    // leaves the unit text empty.
                    ACfgObjData.FObjIOTypeDefinition.FPulseUnit = Convert.ToInt32(PlsUnit);
                    String StrPulseConsUnit = "";

                    //Pulse unit will have the values as kilo, mega and giga.
                    if (ACfgObjData.FObjIOTypeDefinition.FPulseUnit == (int)PulseValueUnit.kilo)
                    {
                        StrPulseConsUnit = "kilo";
                    }
                    else if (ACfgObjData.FObjIOTypeDefinition.FPulseUnit == (int)PulseValueUnit.mega)
                    {
                        StrPulseConsUnit = "mega";
                    }
                    else if (ACfgObjData.FObjIOTypeDefinition.FPulseUnit == (int)PulseValueUnit.giga)
                    {
                        StrPulseConsUnit = "giga";
                    }
                    //Get the Energy Name from the energy no and ConfigData list and Update
                    String strEnergy = (from row in ACfgObjData.FObjIOTypeDefinition.FObjListEnergyPulseParam where row.FParameterCode == Convert.ToInt32(EnergyNo) select row.FParameterName).AsEnumerable<string>().FirstOrDefault<string>();

                    // Only the fixed output list is written. There is no configurable redirect, so
                    // a pin index at or past that list's count throws and the catch stops the
                    // remaining entries.
                    int OutPin = Convert.ToInt32(OutPutPinNo);
                    // Uses master function code 2, the same name SetEnergyPulseFunction writes and
                    // SetPulseLengthForEachPulseOutput checks.
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[OutPin].FFunctionName = (from row in ACfgObjData.FObjIOTypeDefinition.FListIOMaster where row.FIOFunctionCode == 2 select row.FIOFunctionName).AsEnumerable<string>().FirstOrDefault<string>();
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[OutPin].FPinNo = Convert.ToInt32(OutPutPinNo + 1);
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[OutPin].FSubFunctionName = "ENERGY TYPE : " + strEnergy + ", PULSE CONSTANT : " + ACfgObjData.FObjIOTypeDefinition.FPulseConstantCurrentValueProQ + " " + StrPulseConsUnit;
                    // The 12-bit length field is shown directly in ms with no further scaling, so
                    // its range is 0 to 4095.
                    ACfgObjData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[OutPin].FPulseLength = ACfgObjData.FObjIOTypeDefinition.FPulseLengthProQ + " ms";
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertIODefintion", "SetPulseLengthForEachPulseOutput :" + ex.Message);
            }
        }
        #endregion AllSubSections
    }

}
