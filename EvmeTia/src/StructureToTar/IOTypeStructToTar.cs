/*
 * Turns the IO settings in a Cfg_ConfigurationData into the byte list of one tariff section.
 * ConvertConfigurationToTariff first copies configurable pins into the fixed input and output
 * record lists as temporary records. It then writes the section number, up to thirteen sub
 * sections in a fixed order and the section size, and finally removes the temporary records. Each
 * Save method builds its records in a local list and appends them to the shared SecTariff field;
 * where a sub section is unsupported, disabled or has no records, a single 0 count usually takes
 * its place. The lookup helpers find a master row by function code and pin type, match
 * configuration records by function and sub-function name, and turn one-based pin numbers into
 * zero-based bytes, with 0xFF for an unassigned pin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;
using VelriNex.ConfigurationData;
using VelriNex;
using ObteVan;
using PririNo;
namespace EvmeTia.StructureToTar
{
    /// <summary>
    /// The converter keeps its output in the SecTariff field, so one instance holds the result of
    /// the conversions run on it. The public Temp methods change the configuration's record lists,
    /// and ConvertConfigurationToTariff runs them as a pair around the sub section writers, which
    /// read the temporary records they add.
    /// </summary>
    public class IOTypeStructToTar : EvmeTia.Interface.IConfigurationToTar
    {
        /// <summary>
        /// These values are compared with FIOFunctionCode on master rows. TimeSync and
        /// HistoricalPeriod are passed by name to GetFirstSubSectionInputPinCode; elsewhere the
        /// same numbers appear as literals, such as 0x02 for the energy pulse master and 0x0C for
        /// the pulse input master.
        /// </summary>
        public enum IOFunctionCode : int
        {
            Header = 0x01,
            EnergyPulse = 0x02,
            MDRegister = 0x03,
            RateRegister = 0x04,
            AlarmOutPut = 0x06,
            HealthyCondn = 0x08,
            TimeSync = 0x09,
            AlarmLED = 0x0A,
            HistoricalPeriod = 0x0B,
            PulseInput = 0x0C,
        }
        /// <summary>
        /// Byte values defining byte pos
        /// </summary>
        public enum IOSUBSECTION1FunctionCode : int
        {
            SIPStart = 0x01,
            MDRegLongPulse = 0x02,
            RateRegLongPulse = 0x03,
            BillingActionLongPulse = 0x04,
            DIPStart = 0x05,
            RemoteControl = 0x06
        }
        public enum AlarmOutPutCode : int
        {
            AnyphasePTmiss = 0x01,
            VoltageUnbalance = 0x02,
            CurrentImbalance = 0x03,
            AuxiliarySupply = 0x04,
        }
        /// <summary>
        /// Shared output buffer for the whole section: each sub section writer appends here.
        /// ConvertConfigurationToTariff returns this same list object rather than a copy, so the
        /// caller and this instance hold one list.
        /// </summary>
        List<byte> SecTariff = new List<byte>();

        /// <summary>
        /// Looks up the output master with function code 0x01 and pin type 0x00, then its
        /// sub-function with ASubFunctionCode, then the first output record whose function and
        /// sub-function names both match, and returns that record's pin made zero-based. Example: a
        /// record on pin 3 gives 2. The header sub section calls it once for each of the codes 0x01
        /// to 0x06.
        /// </summary>
        private byte GetFirstSubSectionOutputPinCode(Cfg_ConfigurationData AObjCfgData, int ASubFunctionCode)
        {
            // 0xFF is the result whenever no record matches or a lookup fails, so the header gets
            // an unassigned pin in that slot instead of losing the slot.
            byte lFirstSSRecPinCode = 0xFF;
            try
            {
                var ObjIOMaster = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster
                                   where row.FIOFunctionCode == 0x01
                                   && row.FIOPinType == 0x00
                                   select row).AsEnumerable().FirstOrDefault();
                // If no master is found, ObjIOMaster is null and this throws; the exception is
                // logged and 0xFF is returned.
                var ObjIOSubMaster = (from row in ObjIOMaster.FListIOSubFunction
                                      where row.FSubFunctionCode == ASubFunctionCode
                                      select row).AsEnumerable().FirstOrDefault();

                // The && short-circuits, so a missing sub-function (a null ObjIOSubMaster) throws
                // only when some output record carries the master's function name; otherwise the
                // query returns null and 0xFF comes back with no log entry.
                var lFirstSSRec = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                   where (row.FFunctionName == ObjIOMaster.FIOFunctionName && row.FSubFunctionName == ObjIOSubMaster.FSubFunctionName)
                                   select row).AsEnumerable().FirstOrDefault();
                if (lFirstSSRec != null)
                {
                    // Pin numbers are one-based in the configuration and zero-based in the output;
                    // 0xFF means not assigned.
                    lFirstSSRecPinCode = (byte)(lFirstSSRec.FPinNo - 1);
                }
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "GetFirstSubSectionOutputPinCode" + re.Message);
            }
            return lFirstSSRecPinCode;
        }

        /// <summary>
        /// Returns the first input record whose function name matches the input master (pin type
        /// 0x01) with function code ACode, or null. Callers treat null as no pin assigned and write
        /// 0xFF for the pin.
        /// </summary>
        private IOConfigurationRecord GetFirstSubSectionInputPinCode(Cfg_ConfigurationData AObjCfgData, int ACode)
        {
            IOConfigurationRecord lFirstSSRecPinCode = null;
            try
            {
                // This uses First, not FirstOrDefault: a missing master throws
                // InvalidOperationException, which the catch logs before returning null, so the
                // caller takes the same path as for a master with no input records.
                var ObjIOMaster = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster
                                   where row.FIOFunctionCode == ACode
                                   && row.FIOPinType == 0x01
                                   select row).AsEnumerable().First();

                lFirstSSRecPinCode = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord
                                      where (row.FFunctionName == ObjIOMaster.FIOFunctionName)
                                      select row).AsEnumerable().FirstOrDefault();

            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "GetFirstSubSectionInputPinCode" + re.Message);
            }
            return lFirstSSRecPinCode;
        }
        /// <summary>
        /// Builds sub section 1 as a flat header of single-byte pin slots and settings, with a
        /// longer tail for meter types 1 to 4. All bytes go to a local list and reach SecTariff
        /// only at the end, so an exception anywhere on the way leaves SecTariff without this sub
        /// section and only a log line remains.
        /// </summary>
        private void SaveIOHeaderInfoSS1(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Min holds the parsed minutes and is reused later for the parsed hours.
                int Min = -1;
                List<byte> ListIOHeaderInfoSS = new List<byte>();

                // Header byte order: sub-functions 2, 3, 4 and 5, then a power quality pin and
                // value, then the time sync pin and minutes.
                byte lSubFn1Pin0 = GetFirstSubSectionOutputPinCode(AObjCfgData, 0x02);
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, lSubFn1Pin0);


                // Remote Control for Partial short time
                byte lSubFn2Pin0 = GetFirstSubSectionOutputPinCode(AObjCfgData, 0x03);
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, lSubFn2Pin0);
                // Sub-functions 0x04 and 0x05 follow in the same way. Each call repeats the master
                // and sub-function lookups, and a missing mapping writes 0xFF, so the later fields
                // keep their offsets.
                byte lSubFn3Pin0 = GetFirstSubSectionOutputPinCode(AObjCfgData, 0x04);
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, lSubFn3Pin0);
                byte lSubFn4Pin0 = GetFirstSubSectionOutputPinCode(AObjCfgData, 0x05);
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, lSubFn4Pin0);

                //Zero bytes for power quality triggerring point and Pin Number 0 
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0xff);
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0x00);

                // Source for Register time Sync Input
                IOConfigurationRecord lSubFn9Pin0 = GetFirstSubSectionInputPinCode(AObjCfgData, (int)IOFunctionCode.TimeSync);

                // With no time sync input record, the pin and the period bytes take their
                // unassigned values, 0xFF and 0.
                if (lSubFn9Pin0 == null)
                {
                    LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0xff);
                    LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0x00);
                }
                else
                {
                    // The configured pin number is one-based and the header stores it zero-based,
                    // so input pin 1 becomes 0.
                    LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, (byte)(lSubFn9Pin0.FPinNo - 1));

                    // "15 Minutes" becomes 15. The stored sub-function name is left as it is.
                    if (lSubFn9Pin0.FSubFunctionName.ToUpper().Contains("MINUTE"))
                    {
                        // Trim and ToUpper run before the replaces, so " 30 minutes " becomes
                        // "30". Any other word left beside the number makes Convert.ToInt32 throw,
                        // and the catch then drops the whole header.
                        Min = Convert.ToInt32(lSubFn9Pin0.FSubFunctionName.Trim().ToUpper().Replace("MINUTES", "").Replace("MINUTE", "").Trim());
                        LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, (byte)Min);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0x00);

                    }
                }

                //Zero bytes for Control Command using Serial,SDT,SDC,SCC (if it is not supported)
                LibraryListOperations.AddTwoByteData(ListIOHeaderInfoSS, 0xFF);
                //Zero bytes for Control Command using Serial,SDT,SDC,SCC (if it is not supported)
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0xFF);
                //Zero bytes for Control Command using Serial,SDT,SDC,SCC (if it is not supported)
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0xFF);

                // removing hard core alarm output pin numbers
                byte lRelayOpPin0 = GetFirstSubSectionOutputPinCode(AObjCfgData, 0x01);
                // The relay output pin comes from sub-function 0x01 and is the last byte shared by
                // all meter types; the meter-type switch below adds the remaining fields.
                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, lRelayOpPin0);

                // The extended header fields are written only for meter types 1 to 4, so the
                // header is shorter for other types.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        lSubFn9Pin0 = GetFirstSubSectionInputPinCode(AObjCfgData, (int)IOFunctionCode.TimeSync);
                        if (lSubFn9Pin0 == null)
                        {
                            LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0xFF);
                        }
                        else
                        {
                            // This reads the same time sync record as above, so "2 Hours" gives 2
                            // here, and a name in minutes gives 0.
                            if (lSubFn9Pin0.FSubFunctionName.ToUpper().Contains("HOURS"))
                            {
                                // Only the word HOURS is removed, so a name holding HOUR without
                                // the S takes the else branch and writes 0. Contains runs on the
                                // upper-cased text, so "hours" and "Hours" both match.
                                Min = Convert.ToInt32(lSubFn9Pin0.FSubFunctionName.ToUpper().Replace("HOURS", "").Trim());
                                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, (byte)Min);
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0x00);
                            }
                        }

                        // Sub-function 0x06 of the same output master gives the auxiliary source
                        // pin, with 0xFF when it is not mapped.
                        byte lAuxSource = GetFirstSubSectionOutputPinCode(AObjCfgData, 0x06);
                        LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, lAuxSource);

                        // Two four-byte alarm masks follow, one for LED pin 1 and one for LED pin
                        // 2. GetAlarmLEDCodeSS1 returns 0 when no alarm is linked or a lookup
                        // fails.
                        UInt32 lLedCode = GetAlarmLEDCodeSS1(AObjCfgData, 1);
                        LibraryListOperations.AddFourByteData(ListIOHeaderInfoSS, lLedCode);
                        lLedCode = GetAlarmLEDCodeSS1(AObjCfgData, 2);
                        LibraryListOperations.AddFourByteData(ListIOHeaderInfoSS, lLedCode);

                        // The same local variable is reused for the historical period input. Its
                        // pin and two pulse limits form the last fields of the header.
                        lSubFn9Pin0 = GetFirstSubSectionInputPinCode(AObjCfgData, (int)IOFunctionCode.HistoricalPeriod);
                        if (lSubFn9Pin0 == null)
                        {
                            // Without a historical period input, the pin is 0xFF and both two-byte
                            // limits are 0.
                            LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, 0xFF);
                            LibraryListOperations.AddTwoByteData(ListIOHeaderInfoSS, 0);
                            LibraryListOperations.AddTwoByteData(ListIOHeaderInfoSS, 0);
                        }
                        else
                        {
                            LibraryListOperations.AddOneByteData(ListIOHeaderInfoSS, (byte)(lSubFn9Pin0.FPinNo - 1));
                            double lV = 0;
                            double lI = 0;
                            // With text like "Minimum : 5 sec, Maximum : 10 sec", the split gives
                            // two parts. A text without exactly one comma skips the parse, and
                            // both limits stay 0.
                            String[] lPulseLengthSplit = lSubFn9Pin0.FSubFunctionName.Split(',');
                            // The text is expected as "Minimum : x sec, Maximum : y sec". Any
                            // other form writes 0 for both fields.
                            if (lPulseLengthSplit.Length == 0x02)
                            {
                                // The value in seconds is multiplied by 1000 and divided by 10,
                                // giving units of 10 ms. Example: 5 sec becomes 500.
                                lV = Convert.ToInt32(lPulseLengthSplit[0x00].Replace(" sec", "").ToUpper().Replace("MINIMUM : ", "")) * 1000 / 10;
                                lI = Convert.ToInt32(lPulseLengthSplit[0x01].Replace(" sec", "").ToUpper().Replace("MAXIMUM : ", "")) * 1000 / 10;
                            }
                            LibraryListOperations.AddTwoByteData(ListIOHeaderInfoSS, lV);
                            LibraryListOperations.AddTwoByteData(ListIOHeaderInfoSS, lI);
                        }
                        break;
                }

                // TO add sub section size ;
                LibraryListOperations.AddSubSectionSize(ListIOHeaderInfoSS, (byte)ListIOHeaderInfoSS.Count);
                // SecTariff changes only here. The size call just above was given the header's
                // byte count, which is larger for meter types 1 to 4, while most other sub
                // sections pass a record count.
                SecTariff.AddRange(ListIOHeaderInfoSS);
            }
            catch (Exception re)
            {
                // The catch only logs; nothing is appended in place of the header, so the bytes
                // that follow in SecTariff start where sub section 1 would have begun.
                Logger.Log("IOTypeStructToTar", "SaveIOHeaderInfo" + re.Message);
            }
        }
        /// <summary>
        /// Writes the energy pulse outputs as 3-byte records: the multiplier parameter code, the
        /// energy parameter code and the zero-based pin. For meter type 4 only a 0 count is written
        /// here; that type's energy pulse outputs are written by SaveEnergyPulseOutPutSS13 at the
        /// end of the section.
        /// </summary>
        private void SaveEnergyPulseOutPutSS2(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                // Since we need byte order as per the section structure, we created temporary list for this sub section   
                List<byte> ListEnergyPulseOutPutSS = new List<byte>();
                if (AObjCfgdata.FObjMasterConfig.DLMSMeterType == 4)
                {
                    LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                }
                else
                {
                    // Function code 0x02 on an output master selects the energy pulse function.
                    // The records below are the output records carrying that master's function
                    // name, including any temporary copies of configurable output pins.
                    Cfg_IOMaster ObjIOMasterTemp = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster where row.FIOPinType == 0 && row.FIOFunctionCode == 0x02
                                                    select row).AsEnumerable().FirstOrDefault();

                    // If no master was found, ObjIOMasterTemp is null and the query throws as soon
                    // as the output list has a row; the catch then writes the 0 count.
                    List<IOConfigurationRecord> lObjListIOConfigRec = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                                                       where row.FFunctionName == ObjIOMasterTemp.FIOFunctionName
                                                                       select row).AsEnumerable().ToList<IOConfigurationRecord>();

                    Cfg_Parameters lObjCfgParam = null;
                    IOMultiplierMaster lObjIOMultiplier = null;
                    if (lObjListIOConfigRec.Count == 0x00)
                    {
                        //Zero bytes for No sub sections
                        LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                        return;
                    }
                    string sTemp;
                    // Records are written in output-list order. Any temporary copies added by
                    // TempUpdationIOInputOuputRec come after the records that were already in the
                    // list.
                    for (int ssRecord = 0; ssRecord < lObjListIOConfigRec.Count; ssRecord++)
                    {
                        // The sub-function text is expected as two comma-separated parts, energy
                        // type first and pulse weight or multiplier second. Text with no comma
                        // throws at index 1, and the sub section is written empty.
                        string[] SubFnDetails = lObjListIOConfigRec[ssRecord].FSubFunctionName.Split(',');
                        if (AObjCfgdata.FObjIOTypeDefinition.FObjOptions.FIsHighResolutionSupported)
                        {
                            // In high-resolution mode the unit text is stripped from the pulse
                            // weight before the multiplier lookup. The WH replace runs first, so
                            // "VARH" becomes "VAR" and the later VARH and VAH replaces no longer
                            // match.
                            sTemp = SubFnDetails[1].Trim().ToUpper().Replace("PULSE WEIGHT : ", "");
                            sTemp = sTemp.ToUpper().Replace("WH", "").ToUpper().Replace("VARH", "").ToUpper().Replace("VAH", "");
                        }
                        else
                        {
                            // Without high resolution, the second part carries a multiplier name,
                            // and only its label is removed before the lookup.
                            sTemp = SubFnDetails[1].Trim().ToUpper().Replace("MULTIPLIER : ", "");
                        }
                        // Both sides are upper-cased, so the match ignores case, and the first
                        // matching multiplier row wins.
                        lObjIOMultiplier = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListMultiplier
                                            where row.FParameterName.ToUpper().Equals(sTemp.ToUpper())
                                            select row).AsEnumerable().FirstOrDefault();
                        // If no multiplier or parameter matches, the lookup gives null, this
                        // throws, and the catch writes the sub section as empty (a 0 count).
                        LibraryListOperations.AddOneByteData(ListEnergyPulseOutPutSS, (byte)lObjIOMultiplier.FParameterCode);

                        // The first part names the energy type, which is matched
                        // case-insensitively against the energy pulse parameter list. A missing
                        // match throws on the next line, and the sub section is written empty.
                        sTemp = SubFnDetails[0].Trim().ToUpper().Replace("ENERGY TYPE : ", "");
                        lObjCfgParam = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListEnergyPulseParam
                                        where row.FParameterName.ToUpper().Equals(sTemp.ToUpper())
                                        select row).AsEnumerable().FirstOrDefault();
                        LibraryListOperations.AddOneByteData(ListEnergyPulseOutPutSS, (byte)lObjCfgParam.FParameterCode);
                        // The third byte of the record is the zero-based output pin, so pin 1 is
                        // written as 0.
                        LibraryListOperations.AddOneByteData(ListEnergyPulseOutPutSS, (byte)(lObjListIOConfigRec[ssRecord].FPinNo - 1));
                    }
                    // The size is the record count, at 3 bytes per record.
                    LibraryListOperations.AddSubSectionSize(ListEnergyPulseOutPutSS, (byte)(lObjListIOConfigRec.Count));
                    SecTariff.AddRange(ListEnergyPulseOutPutSS);
                }

            }
            catch (Exception re)
            {
                // The single 0 written here matches the no-records case. Because records were
                // collected in the local list, no partial record reaches SecTariff.
                Logger.Log("IOTypeStructToTar", "SaveEnergyPulseOutPut" + re.Message);
                LibraryListOperations.AddOneByteData(SecTariff, 0x00);
            }
        }
        /// <summary>
        /// Writes the energy pulse outputs for meter type 4 as 8-byte records: a four-byte float
        /// multiplier, then a four-byte packed word of pulse length, pulse unit, parameter code and
        /// pin. ConvertConfigurationToTariff calls it after all other sub sections, just before the
        /// section size.
        /// </summary>
        private void SaveEnergyPulseOutPutSS13(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                // Since we need byte order as per the section structure, we created temporary list for this sub section   
                List<byte> ListEnergyPulseOutPutSS = new List<byte>();
                // This is the same energy pulse master lookup as in SaveEnergyPulseOutPutSS2. A
                // null master throws in the next query once the output list has rows, and the
                // catch writes a 0 count.
                Cfg_IOMaster ObjIOMasterTemp = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                                where row.FIOPinType == 0x00 && row.FIOFunctionCode == 0x02
                                                select row).AsEnumerable().FirstOrDefault();

                List<IOConfigurationRecord> lObjListIOConfigRec = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                                                   where row.FFunctionName == ObjIOMasterTemp.FIOFunctionName
                                                                   select row).AsEnumerable().ToList<IOConfigurationRecord>();

                Cfg_Parameters lObjCfgParam = null;
                if (lObjListIOConfigRec.Count == 0x00)
                {
                    //Zero bytes for No sub sections
                    LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    return;
                }
                // sTemp is declared outside the loop, so a record whose middle part has none of
                // the three pulse constant phrases reuses the energy name taken from the previous
                // record.
                string sTemp = "";
                string lTempUnit = "";
                string lMultiplier = "";
                for (int ssRecord = 0; ssRecord < lObjListIOConfigRec.Count; ssRecord++)
                {
                    // The sub-function text is split on ':' and indexes 1 and 2 are read, so text
                    // with fewer than two colons throws and this sub section is written empty.
                    string[] SubFnDetails = lObjListIOConfigRec[ssRecord].FSubFunctionName.Split(':');
                    // Example: "Energy Type : Import, Pulse Constant : 1000 kilo" splits into
                    // three parts. The middle part " Import, Pulse Constant " becomes "IMPORT"
                    // once it is trimmed, upper-cased and the phrase is removed.
                    if (SubFnDetails[1].ToUpper().Contains("PULSE CONSTANT"))
                    {
                        sTemp = SubFnDetails[1].Trim().ToUpper().Replace(", PULSE CONSTANT", "");
                    }
                    else if (SubFnDetails[1].ToUpper().Contains("IMPULS KONSTANTE"))
                    {
                        sTemp = SubFnDetails[1].Trim().ToUpper().Replace(", IMPULS KONSTANTE", "");
                    }
                    else if (SubFnDetails[1].ToUpper().Contains("PULS KONSTANT"))
                    {
                        sTemp = SubFnDetails[1].Trim().ToUpper().Replace(", PULS KONSTANT", "");
                    }

                    lTempUnit = SubFnDetails[2].Trim().Replace(",", ".");
                    lMultiplier = lTempUnit;
                    // Only the last matching prefix of KILO, MEGA or GIGA is stripped; with none
                    // present, the value is the unit text itself.
                    if (lTempUnit.ToUpper().Contains("KILO"))
                    {
                        // Example: " 1000 kilo" becomes "1000 KILO" and then "1000 ", which parses
                        // as 1000. The prefix word is removed, and the number is not scaled by it.
                        lMultiplier = lTempUnit.ToUpper().Trim().Replace("KILO", "");
                    }
                    if (lTempUnit.ToUpper().Contains("MEGA"))
                    {
                        lMultiplier = lTempUnit.ToUpper().Trim().Replace("MEGA", "");
                    }
                    if (lTempUnit.ToUpper().Contains("GIGA"))
                    {
                        lMultiplier = lTempUnit.ToUpper().Trim().Replace("GIGA", "");
                    }
                    // The multiplier is parsed with en-GB number rules after decimal commas become
                    // dots, so "2,5" and "2.5" give the same value whatever the machine culture
                    // is.
                    System.Globalization.CultureInfo uk = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
                    float fMultiplier = Convert.ToSingle(lMultiplier, uk);
                    // The float fills the first four bytes of the record, ahead of the packed
                    // word.
                    LibraryListOperations.AddFourByteData(ListEnergyPulseOutPutSS, fMultiplier);

                    sTemp = sTemp.Trim();
                    // A parameter name with no match leaves lObjCfgParam null, and reading its
                    // code below throws, so the catch writes a 0 count for the whole sub section.
                    lObjCfgParam = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListEnergyPulseParam
                                    where row.FParameterName.ToUpper().Equals(sTemp.ToUpper())
                                    select row).AsEnumerable().FirstOrDefault();

                    // Only the first space-separated token of the pulse length text is parsed, so
                    // a trailing unit word is ignored.
                    UInt32 lPulseLgth = Convert.ToUInt32(lObjListIOConfigRec[ssRecord].FPulseLength.Split((char[])null)[0]);
                    // The pulse unit is one value for the whole IO definition and is packed into
                    // every record.
                    UInt32 lPulseUnit = (UInt32)AObjCfgdata.FObjIOTypeDefinition.FPulseUnit;
                    // Bits 0-11 hold the pulse length and bits 12 and up hold the pulse unit; a
                    // length above 0xFFF loses its high bits. Example: length 100 with unit 2
                    // gives 0x2064.
                    UInt32 lPulseUnitLength = ((lPulseLgth & 0xFFF) | (lPulseUnit << 12));
                    UInt32 lpara = (ushort)lObjCfgParam.FParameterCode;
                    UInt32 lPin = (ushort)(lObjListIOConfigRec[ssRecord].FPinNo - 1);

                    // The packed word is length/unit in the top 16 bits, parameter code in bits
                    // 8-15 and the zero-based pin in bits 0-7. Example: 0x2064, parameter 5, pin 3
                    // gives 0x20640503.
                    UInt32 fMultipleValues = lPulseUnitLength;
                    fMultipleValues <<= 16;
                    fMultipleValues |= (lpara << 8);
                    fMultipleValues |= lPin;

                    // The packed word is the second four bytes of the record, so each record adds
                    // 8 bytes, while the size call below is given the record count.
                    LibraryListOperations.AddFourByteData(ListEnergyPulseOutPutSS, fMultipleValues);
                }
                // To add sub section size
                LibraryListOperations.AddSubSectionSize(ListEnergyPulseOutPutSS, (byte)(lObjListIOConfigRec.Count));
                SecTariff.AddRange(ListEnergyPulseOutPutSS);
            }
            catch (Exception re)
            {
                // As in sub section 2, a failure writes one 0 count, and the partly built local
                // list is dropped.
                Logger.Log("IOTypeStructToTar", "SaveEnergyPulseOutPut" + re.Message);
                LibraryListOperations.AddOneByteData(SecTariff, 0x00);
            }
        }
        /// <summary>
        /// Finds the sub-function with code AlarmSbFnCode under the given master, then the first
        /// record in AObjListIOCfgRec with the same sub-function name. It returns that record's
        /// zero-based pin, or 0xFF when there is none or a lookup fails.
        /// </summary>
        private Byte GetAlarmOutPutCode(Cfg_IOMaster AObjIOMaster, List<IOConfigurationRecord> AObjListIOCfgRec, int AlarmSbFnCode)
        {
            Byte lAlarmOutPutPinCode = 0xFF;
            try
            {
                var lObjIOSubFn = (from row in AObjIOMaster.FListIOSubFunction
                                   where row.FSubFunctionCode == AlarmSbFnCode
                                   select row).AsEnumerable().FirstOrDefault();

                // A missing sub-function throws inside this where clause only if AObjListIOCfgRec
                // has rows; the catch then logs, and 0xFF is returned.
                var lObjIOAlarmOpCfgRec = (from row in AObjListIOCfgRec
                                           where row.FSubFunctionName == lObjIOSubFn.FSubFunctionName
                                           select row).AsEnumerable().FirstOrDefault();

                if (lObjIOAlarmOpCfgRec != null)
                {
                    lAlarmOutPutPinCode = (byte)(lObjIOAlarmOpCfgRec.FPinNo - 1);
                }
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "GetAlarmOutPutCode" + re.Message);
            }
            return lAlarmOutPutPinCode;
        }

        /// <summary>
        /// Writes sub section 6 as one byte per alarm bit, holding the zero-based output pin linked
        /// to that alarm, or 0xFF. The alarm records come from the event configuration, not from
        /// the IO record lists.
        /// </summary>
        private void SaveAlarmOutPutsSS6(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                List<byte> ListAlarmOutPutSS = new List<byte>();

                Cfg_IOMaster lObjIOMaster = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                             where row.FIOPinType == 0x00
                                             && row.FIOFunctionCode == 0x06
                                             select row).AsEnumerable().FirstOrDefault();
                // taking Events alarms with Output mapping
                var lErrorNotification =from row in AObjCfgdata.FObjEventEnable.FObjListEventAlarmRecord
                    where !string.IsNullOrEmpty(row.FDigitalOutput) && row.FAlarmCodeBit.HasValue 
                    select row;

                // The records are ordered by alarm bit so they are written in ascending bit order.
                var lObjListIOAlarmOpRec = lErrorNotification.OrderBy(row => row.FAlarmCodeBit.Value);

                // Count() runs the deferred query once here, and the foreach below runs it again.
                // With no alarm linked to an output, a single 0 count is written.
                if (lObjListIOAlarmOpRec.Count() == 0)
                {
                    //fillinzeros
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                    return;
                }
                // The length is taken from the largest alarm bit among all events, but the null
                // test only looks at events that allow a digital output.
                int iBitsLength = (AObjCfgdata.FObjEventEnable.FObjListEventEnb.Where(e => e.FIsDigitalOPApplicable).Max(x => x.FAlarmCodeBit)) == null ? 0 : Convert.ToInt32((AObjCfgdata.FObjEventEnable.FObjListEventEnb.Max(x => x.FAlarmCodeBit)));
                //Zero bytes for Individual Alarm Output                
                ListAlarmOutPutSS.AddRange(Enumerable.Repeat((byte)0xFF, iBitsLength));

                // Slot b-1 holds the pin for alarm bit b. Example: with a length of 5 and alarm
                // bit 3 on outputs "2,4", the bytes are FF FF 01 FF FF. When two records share a
                // bit, the slot keeps the pin of the later one in list order.
                foreach (var row in lObjListIOAlarmOpRec)
                {
                    string[] arr = row.FDigitalOutput.Split(',');
                    if (arr != null && arr.Count() > 0)
                    {
                        int iDigitalOutput = Convert.ToInt32(arr[0]);
                        // Only the first listed output is stored for each alarm, as a zero-based
                        // pin. An alarm bit above iBitsLength goes out of range and throws, and
                        // this sub section is then dropped.
                        ListAlarmOutPutSS[(int)row.FAlarmCodeBit - 1] = (byte)(iDigitalOutput - 1);
                    }
                }

                //To add sub section size
                LibraryListOperations.AddSubSectionSize(ListAlarmOutPutSS, (byte)ListAlarmOutPutSS.Count);

                // The count passed is the number of one-byte slots, which equals iBitsLength.
                SecTariff.AddRange(ListAlarmOutPutSS);
            }
            catch (Exception re)
            {
                // The catch only logs, and nothing is appended for this sub section.
                Logger.Log("IOTypeStructToTar", "SaveAlarmOutPutSS6" + re.Message);
            }
        }
        /// <summary>
        /// Writes sub section 8 as 3-byte records: a tag byte, the code of the sub-function whose
        /// name matches the record, and the zero-based pin.
        /// </summary>
        private void SaveHealthyCondnSS8(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                List<byte> ListHealthyCondnSS = new List<byte>();

                // This selects the output master with function code 0x08. With no such master, the
                // next query throws once the output list has rows, and nothing is written for this
                // sub section.
                Cfg_IOMaster lObjIOMaster = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                             where row.FIOPinType == 0x00
                                             && row.FIOFunctionCode == 0x08
                                             select row).AsEnumerable().FirstOrDefault();

                List<IOConfigurationRecord> lObjListIOConfigRec = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                                                   where row.FFunctionName == lObjIOMaster.FIOFunctionName
                                                                   select row).AsEnumerable().ToList<IOConfigurationRecord>();

                Cfg_IOSubFunction lObjIOSubFn = null;
                if (lObjListIOConfigRec.Count == 0x00)
                {
                    //Zero bytes for No sub sections
                    LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    return;
                }
                for (int ssRecord = 0x00; ssRecord < lObjListIOConfigRec.Count; ssRecord++)
                {
                    // The sub-function code is found by name under the master. A name with no
                    // match leaves lObjIOSubFn null, and reading its code below throws, so the
                    // whole sub section is dropped.
                    lObjIOSubFn = (from row in lObjIOMaster.FListIOSubFunction
                                   where row.FSubFunctionName == lObjListIOConfigRec[ssRecord].FSubFunctionName
                                   select row).AsEnumerable().FirstOrDefault();

                    if (AObjCfgdata.FObjMasterConfig.DLMSMeterType == 4)
                    {
                        // Meter type 4 uses record tag 2 and other types use tag 3.
                        LibraryListOperations.AddOneByteData(ListHealthyCondnSS, 0x02);
                    }
                    else
                    {
                        LibraryListOperations.AddOneByteData(ListHealthyCondnSS, 0x03);
                    }
                    LibraryListOperations.AddOneByteData(ListHealthyCondnSS, (byte)lObjIOSubFn.FSubFunctionCode);
                    LibraryListOperations.AddOneByteData(ListHealthyCondnSS, (byte)(lObjListIOConfigRec[ssRecord].FPinNo - 1));

                }
                //To add sub section size
                LibraryListOperations.AddSubSectionSize(ListHealthyCondnSS, (byte)lObjListIOConfigRec.Count);

                SecTariff.AddRange(ListHealthyCondnSS);
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "SaveHealthyCondnSS8" + re.Message);
            }
        }
        /// <summary>
        /// Writes sub section 3 as 3-byte records: a two-byte bit mask of the listed MD registers
        /// and the zero-based output pin. It writes one record for each output record under the
        /// master with function code 0x03.
        /// </summary>
        private void SaveMDRegisterOutPutSS3(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                List<byte> ObjListMDOutputSS = new List<byte>();

                var lObjIOMaster = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                    where row.FIOPinType == 0x00
                                    && row.FIOFunctionCode == 0x03
                                    select row).AsEnumerable().FirstOrDefault();

                List<IOConfigurationRecord> lObjListIOConfigRec = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                                                   where row.FFunctionName == lObjIOMaster.FIOFunctionName
                                                                   select row).AsEnumerable().ToList<IOConfigurationRecord>();
                int lMD = 0x0;

                if (lObjListIOConfigRec.Count == 0x00)
                {
                    //Zero bytes for No sub sections
                    LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    return;
                }
                // lMD is reset at the top of each pass, so a mask does not carry bits over from
                // the previous pin.
                for (int ssRecord = 0x00; ssRecord < lObjListIOConfigRec.Count; ssRecord++)
                {
                    lMD = 0x0;
                    string[] lElements = lObjListIOConfigRec[ssRecord].FSubFunctionName.Split(',');

                    // Shift binds more loosely than subtraction, so 1 << n - 1 is 1 << (n - 1),
                    // and register 1 sets bit 0. A non-numeric element makes Convert.ToInt32
                    // throw, and the sub section is dropped.
                    for (int i = 0x00; i < lElements.Length; i++)
                    {
                        // Each listed register number n sets bit n-1, so "1,3" gives 0x0005. This
                        // needs numbers from 1 to 16 to fit the two-byte field.
                        lMD |= (1 << Convert.ToInt32(lElements[i]) - 1);
                    }
                    LibraryListOperations.AddTwoByteData(ObjListMDOutputSS, (ushort)lMD);

                    // The pin byte follows the two mask bytes, so each record is three bytes.
                    LibraryListOperations.AddOneByteData(ObjListMDOutputSS, (byte)(lObjListIOConfigRec[ssRecord].FPinNo - 1));
                }

                // To add sub section size
                LibraryListOperations.AddSubSectionSize(ObjListMDOutputSS, (byte)lObjListIOConfigRec.Count);
                SecTariff.AddRange(ObjListMDOutputSS);
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "SaveMDRegisterOutPutSS3" + re.Message);
            }
        }
        /// <summary>
        /// Writes sub section 4 in the same 3-byte layout as sub section 3. Each record holds a
        /// two-byte mask of the listed rates for one output record under the master with function
        /// code 0x04.
        /// </summary>
        private void SaveRateRegisterOutputSS4(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                List<byte> ObjListRateOutputSS = new List<byte>();

                var lObjIOMaster = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                    where row.FIOPinType == 0x00
                                    && row.FIOFunctionCode == 0x04
                                    select row).AsEnumerable().FirstOrDefault();

                List<IOConfigurationRecord> lObjListIOConfigRec = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                                                                   where row.FFunctionName == lObjIOMaster.FIOFunctionName
                                                                   select row).AsEnumerable().ToList<IOConfigurationRecord>();

                int Rates = 0x00;

                // ToList never returns null, so an empty list still writes a zero count followed
                // by no records.
                if (lObjListIOConfigRec == null)
                {
                    //Zero bytes for No sub sections
                    LibraryListOperations.AddOneByteData(SecTariff, 0x00);
                    return;
                }
                for (int ssRecord = 0x00; ssRecord < lObjListIOConfigRec.Count; ssRecord++)
                {
                    Rates = 0x00;
                    string[] lElements = lObjListIOConfigRec[ssRecord].FSubFunctionName.Split(',');

                    // As in sub section 3, the expression is 1 << (n - 1), so rate 1 sets bit 0,
                    // and a non-numeric element drops the sub section.
                    for (int i = 0x00; i < lElements.Length; i++)
                    {
                        // Each listed rate n sets bit n-1, so "2,4" gives 0x000A.
                        Rates |= (1 << Convert.ToInt32(lElements[i]) - 1);
                    }
                    LibraryListOperations.AddTwoByteData(ObjListRateOutputSS, (ushort)Rates);
                    LibraryListOperations.AddOneByteData(ObjListRateOutputSS, (byte)(lObjListIOConfigRec[ssRecord].FPinNo - 1));
                }

                // To add sub section size
                LibraryListOperations.AddSubSectionSize(ObjListRateOutputSS, (byte)lObjListIOConfigRec.Count);
                SecTariff.AddRange(ObjListRateOutputSS);
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "SaveRateRegisterOutputSS4" + re.Message);
            }
        }

        #region IConfiguationToTar Members
        /// <summary>
        /// Runs the temporary record setup, writes the section number and the sub sections in
        /// order, adds the section size and removes the temporary records. Most numbered sub
        /// sections are written only when their number is in FlistSubSecSupp and
        /// FDisableIOConfiguration is false; otherwise a 0 count takes their place. The setup call
        /// sits outside the try, so an exception there reaches the caller before anything is
        /// written.
        /// </summary>
        List<byte> EvmeTia.Interface.IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            // Temporary records are added before any sub section is built and removed after, even
            // when conversion fails, because the catch blocks swallow exceptions.
            TempUpdationIOInputOuputRec(AObjCfgData);
            try
            {
                // The section starts with its section number, and its total size is added last.
                // Every sub section writes either its records or a single 0 count, so the
                // positions of later sub sections are fixed.
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber);
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    // For meter type 4, sub section 1 writes nothing when unsupported and ignores
                    // the IO-disabled flag.
                    if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x01) >= 0)
                    {
                        SaveIOHeaderInfoSS1(AObjCfgData);
                    }
                }
                else
                {
                    if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x01) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                    {
                        SaveIOHeaderInfoSS1(AObjCfgData);
                    }
                    else
                    {
                        // Here a 0 count stands in for sub section 1, so sub section 2 starts at
                        // the next byte.
                        LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                    }
                }
                // Sub sections 2, 3, 4, 6 and 8 follow the same pattern: the writer runs only when
                // the number is listed and IO configuration is not disabled.
                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x02) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                {
                    SaveEnergyPulseOutPutSS2(AObjCfgData);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }
                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x03) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                {
                    SaveMDRegisterOutPutSS3(AObjCfgData);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }
                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x04) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                {
                    SaveRateRegisterOutputSS4(AObjCfgData);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }
                // Sub section 5 writes a 0 count whether or not it is listed.
                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x05) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);// Total days is not supported
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }

                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x06) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                {
                    SaveAlarmOutPutsSS6(AObjCfgData);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }

                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x07) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);// Power quality Triggering monitoring is not supported as per this time       
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }

                if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x08) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                {
                    SaveHealthyCondnSS8(AObjCfgData);
                }
                else
                {
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                }
                // Sub sections 9 to 12 exist only for meter types 1 to 4. Other types write no
                // byte for them, not even a 0 count, so their section ends after sub section 8.
                switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x09) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                        {
                            SavePulseLengthDfnSS9(AObjCfgData);
                        }
                        else
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                        }
                        if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x0A) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                        {
                            SavePulseInputSS10(AObjCfgData);
                        }
                        else
                        {
                            LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                        }
                        // Sub sections 11 and 12 are written only when the option allows them;
                        // otherwise no byte is written at all, not even a zero count.
                        if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsMultipleAlarmOutputSupported)
                        {
                            if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x0B) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                            {
                                SaveAlarmOutputLinking(AObjCfgData);
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                            }
                        }
                        if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FIsMultipleAlarmMultipleOutputMetrixSupported)
                        {
                            if (AObjCfgData.FObjIOTypeDefinition.FObjOptions.FlistSubSecSupp.IndexOf(0x0C) >= 0 && !AObjCfgData.FObjIOTypeDefinition.FDisableIOConfiguration)
                            {
                                SaveMultipleAlarmMultipleOutputMatix(AObjCfgData);
                            }
                            else
                            {
                                LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                            }
                        }
                        break;
                }
                //SS 13 will add for group1
                if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    // Sub section 13 is written for meter type 4 without checking FlistSubSecSupp
                    // or FDisableIOConfiguration.
                    SaveEnergyPulseOutPutSS13(AObjCfgData);
                }

                // The size is the count of all bytes gathered so far, including the section number
                // byte.
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                // If something outside the sub section catches throws, such as
                // SaveAlarmOutputLinking, the remaining sub sections and the section size are
                // skipped, and SecTariff is returned as it stands.
                Logger.Log("IOTypeStructToTar", "ConvertConfigurationToTariff :" + ex.Message);
            }

            TempDeletionIOInputOuputRec(AObjCfgData);

            // SecTariff is a field and is never cleared here, so calling this twice on one
            // instance appends to the earlier output.
            return SecTariff;
        }
        #endregion



        /// <summary>
        /// Copies each of the first FMaxIOConfigurablePin configurable pin records into the fixed
        /// output or input list, by pin type, so the sub section writers find configurable pins
        /// through the same queries as fixed ones. The configurable list must hold at least that
        /// many entries, or the indexer throws.
        /// </summary>
        public void TempUpdationIOInputOuputRec(Cfg_ConfigurationData AObjCfgData)
        {
            for (int pinNo = 0; pinNo < AObjCfgData.FObjIOTypeDefinition.FMaxIOConfigurablePin; pinNo++)
            {
                // The condition chains && with ||, so the "puls Inmatning" test applies only to
                // the Swedish and German output types and not to "Configurable Output".
                if (AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Configurable Output"
                    || ((AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Konfigurerbar ingångsutgång"
                    || AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Konfigurierbarer Ausgang")
                    && (AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FFunctionName != "puls Inmatning")
                    || ((AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Konfigurierbarer Eingang Ausgang")
                    && (AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FFunctionName != "Impulseingang"))))
                {
                    IOConfigurationRecord ObjIORecord = new IOConfigurationRecord();
                    // Configurable pins are numbered after the fixed pins. Example: configurable
                    // pin 1 with 4 fixed outputs becomes pin 5.
                    ObjIORecord.FPinNo = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinNo
                        + AObjCfgData.FObjIOTypeDefinition.FMaxIOOutputPin;
                    // The copy is typed as a fixed output so it joins the output list like a fixed
                    // pin; the other fields are taken over from the configurable record.
                    ObjIORecord.FPinType = "Fixed Output";
                    ObjIORecord.FFunctionName = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FFunctionName;
                    ObjIORecord.FSubFunctionName = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FSubFunctionName;
                    ObjIORecord.FSubOptionName = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FSubOptionName;
                    ObjIORecord.FIsConfigurable = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FIsConfigurable;
                    ObjIORecord.FPulseLength = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPulseLength;
                    ObjIORecord.FIsInverted = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FIsInverted;
                    // This flag marks the record as temporary so that TempDeletionIOInputOuputRec
                    // removes it. It overrides the value copied above.
                    ObjIORecord.FIsConfigurable = true;
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Add(ObjIORecord);
                }
                else if (AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Configurable Input"
                    || AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Konfigurerbar ingångsutgång"
                    || AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Konfigurierbarer Eingang Ausgang"
                    || AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinType == "Konfigurierbarer Eingang")
                {
                    IOConfigurationRecord ObjIORecord = new IOConfigurationRecord();
                    // Input copies are offset by the fixed input count instead. Example:
                    // configurable pin 2 with 6 fixed inputs becomes input pin 8.
                    ObjIORecord.FPinNo = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPinNo
                        + AObjCfgData.FObjIOTypeDefinition.FMaxIOInputPin;
                    ObjIORecord.FPinType = "Fixed Input";
                    ObjIORecord.FFunctionName = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FFunctionName;
                    ObjIORecord.FSubFunctionName = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FSubFunctionName;
                    ObjIORecord.FSubOptionName = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FSubOptionName;
                    ObjIORecord.FIsConfigurable = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FIsConfigurable;
                    ObjIORecord.FPulseLength = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FPulseLength;
                    ObjIORecord.FIsInverted = AObjCfgData.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord[pinNo].FIsInverted;
                    // This is the same temporary marker as for outputs, so
                    // TempDeletionIOInputOuputRec removes this copy too.
                    ObjIORecord.FIsConfigurable = true;
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Add(ObjIORecord);
                }
            }
        }
        /// <summary>
        /// Removes from the output list and then from the input list each record whose
        /// FIsConfigurable is true, which covers all copies made by TempUpdationIOInputOuputRec.
        /// </summary>
        public void TempDeletionIOInputOuputRec(Cfg_ConfigurationData AObjCfgData)
        {
            for (int pinNo = 0; pinNo < AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.Count; pinNo++)
            {
                if (AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[pinNo].FIsConfigurable)
                {
                    // The index steps back after each removal so the element that shifts into this
                    // slot is still checked.
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord.RemoveAt(pinNo);
                    pinNo--;
                }
            }
            // The input list is cleaned the same way, with the index stepped back after each
            // removal.
            for (int pinNo = 0; pinNo < AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.Count; pinNo++)
            {
                if (AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord[pinNo].FIsConfigurable)
                {
                    AObjCfgData.FObjIOTypeDefinition.FObjListIOInputCfgRecord.RemoveAt(pinNo);
                    pinNo--;
                }
            }
        }


        /// <summary>
        /// Builds a four-byte mask of the alarms shown on LED 1 or LED 2: APinNo 1 reads FLED1,
        /// APinNo 2 reads FLED2, and any other value gives 0. Alarms without an alarm bit are
        /// skipped.
        /// </summary>
        private UInt32 GetAlarmLEDCodeSS1(Cfg_ConfigurationData AObjCfgdata, Int32 APinNo)
        {
            UInt32 lLedPinAlarmOutPutPinCode = 0x00;
            try
            {
                // Pin type 0x03 with function code 0x0A selects the LED master. If none exists,
                // the next query throws once an LED record has pin APinNo, and the catch returns
                // 0.
                var ObjIOMasterTemp = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster where row.FIOPinType == 0x03 && row.FIOFunctionCode == 0x0A // LED output
                                       select row).AsEnumerable().FirstOrDefault();
                // A null LED record list skips the mask, and 0 is returned.
                if (AObjCfgdata.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord != null)
                {
                    List<IOConfigurationRecord> ObjListIOConfigRec = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListIOAlarmLEDCfgRecord
                                                                      where row.FPinNo == APinNo && row.FFunctionName == ObjIOMasterTemp.FIOFunctionName
                                                                      select row).AsEnumerable().ToList<IOConfigurationRecord>();
                    var lErrorAlarms = from row in AObjCfgdata.FObjEventEnable.FObjListEventAlarmRecord
                                       where ((row.FLED1 == true && APinNo == 1) || (row.FLED2 == true && APinNo == 2))
                                       && row.FAlarmCodeBit.HasValue
                                       select row;
                    var ObjListIOAlarmOpRec = lErrorAlarms.OrderBy(row => row.FAlarmCodeBit).ToList();

                    lLedPinAlarmOutPutPinCode = 0;
                    // Example: alarms with bits 1 and 4 on this LED give 0x00000009.
                    foreach (var row in ObjListIOAlarmOpRec)
                    {
                        // Each alarm assigned to this LED sets bit (alarm bit - 1) in the
                        // four-byte mask.
                        lLedPinAlarmOutPutPinCode = (UInt32)(lLedPinAlarmOutPutPinCode | (1 << (Convert.ToInt32(row.FAlarmCodeBit) - 1)));
                    }
                }
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "SaveAlarmLEDCodeSS1 - On Exe: " + re.Message);
            }
            return lLedPinAlarmOutPutPinCode;
        }

        /// <summary>
        /// Returns the zero-based pin of the first record in AObjListIOCfgRec whose sub-function
        /// name equals ASubFunctionName, or 0xFF when none matches. Unlike GetAlarmOutPutCode, it
        /// needs no master lookup.
        /// </summary>
        private Byte GetAlarmOutPutCodeNew(List<IOConfigurationRecord> AObjListIOCfgRec, string ASubFunctionName)
        {
            Byte lAlarmOutPutPinCode = 0xFF;
            try
            {
                var lObjIOAlarmOpCfgRec = (from row in AObjListIOCfgRec
                                           where row.FSubFunctionName == ASubFunctionName
                                           select row).AsEnumerable().FirstOrDefault();

                if (lObjIOAlarmOpCfgRec != null)
                {
                    lAlarmOutPutPinCode = (Byte)(lObjIOAlarmOpCfgRec.FPinNo - 1);
                }
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "GetAlarmOutPutCodeNew" + re.Message);
            }
            return lAlarmOutPutPinCode;
        }
        /// <summary>
        /// Uses the same three-step lookup as GetFirstSubSectionOutputPinCode but returns the
        /// matching output record itself, or null when nothing matches or a lookup fails.
        /// </summary>
        private IOConfigurationRecord GetFirstSubSectionOutputRecord(Cfg_ConfigurationData AObjCfgData, int ASubFunctionCode)
        {
            IOConfigurationRecord lFirstSSRec = null;
            try
            {
                var ObjIOMaster = (from row in AObjCfgData.FObjIOTypeDefinition.FListIOMaster
                                   where row.FIOFunctionCode == 0x01
                                   && row.FIOPinType == 0x00
                                   select row).AsEnumerable().FirstOrDefault();
                var ObjIOSubMaster = (from row in ObjIOMaster.FListIOSubFunction
                                      where row.FSubFunctionCode == ASubFunctionCode
                                      select row).AsEnumerable().FirstOrDefault();

                lFirstSSRec = (from row in AObjCfgData.FObjIOTypeDefinition.FObjListIOOutputCfgRecord
                               where row.FFunctionName == ObjIOMaster.FIOFunctionName && row.FSubFunctionName == ObjIOSubMaster.FSubFunctionName
                               select row).AsEnumerable().FirstOrDefault();

            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "GetFirstSubSectionOutputRecord" + re.Message);
            }
            return lFirstSSRec;
        }
        /// <summary>
        /// Writes sub section 10 as 8-byte records, one for each input record under the pulse input
        /// master (pin type 0x01, function code 0x0C). Each record holds a 0 byte, the default
        /// pulse offset in four bytes, the default pulse weight, a nibble byte and the zero-based
        /// pin.
        /// </summary>
        private void SavePulseInputSS10(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                // Since we need byte order as per the section structure, we created temporary list for this sub section   
                List<byte> ListEnergyPulseOutPutSS = new List<byte>();
                Cfg_IOMaster ObjIOMasterTemp = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                                where row.FIOPinType == 0x01 && row.FIOFunctionCode == 0x0C
                                                select row).AsEnumerable().FirstOrDefault();
                List<IOConfigurationRecord> lObjListIOConfigRec = new List<IOConfigurationRecord>();
                // A missing master leaves the list empty instead of throwing, so the result is a 0
                // count.
                if (ObjIOMasterTemp != null)
                {
                    lObjListIOConfigRec = (from row in AObjCfgdata.FObjIOTypeDefinition.FObjListIOInputCfgRecord
                                           where row.FFunctionName == ObjIOMasterTemp.FIOFunctionName
                                           select row).AsEnumerable().ToList<IOConfigurationRecord>();
                }

                uint lFormattedPulseWeightAndOffset = 0x00;
                string lPulseWeight = string.Empty;

                if (lObjListIOConfigRec.Count == 0x00)
                {
                    //Zero bytes for No sub sections
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0x00);
                    return;
                }
                int lPulseWeightNibble = 0;
                int lPulseOffsetNibble = 0;
                foreach (var item in lObjListIOConfigRec)
                {
                    LibraryListOperations.AddOneByteData(ListEnergyPulseOutPutSS, 0x00);
                    // Every pulse input writes the default offset and weight; the nibble byte is
                    // always 0.
                    LibraryListOperations.AddFourByteData(ListEnergyPulseOutPutSS, (uint)(byte)AObjCfgdata.FObjIOTypeDefinition.FIOPulseOffsetLimit.FDefault);
                    // The weight default is written as one byte. The offset default above also
                    // passed through a byte cast, so only its low 8 bits reach its four-byte
                    // field.
                    LibraryListOperations.AddOneByteData(ListEnergyPulseOutPutSS, (byte)AObjCfgdata.FObjIOTypeDefinition.FIOPulseWeightLimit.FDefault);
                    lFormattedPulseWeightAndOffset = LibraryListOperations.AddNibbles((byte)lPulseWeightNibble, (byte)lPulseOffsetNibble);
                    LibraryListOperations.AddOneByteData(ListEnergyPulseOutPutSS, (byte)lFormattedPulseWeightAndOffset);

                    LibraryListOperations.AddOneByteData(ListEnergyPulseOutPutSS, (byte)(item.FPinNo - 1));
                }
                // To add sub section size
                LibraryListOperations.AddSubSectionSize(ListEnergyPulseOutPutSS, (byte)(lObjListIOConfigRec.Count));
                SecTariff.AddRange(ListEnergyPulseOutPutSS);
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "SavePulseInputSS10" + re.Message);
            }
        }
        /// <summary>
        /// Writes sub section 9 as 3-byte pulse length records: first one per fixed output pin,
        /// then one for each entry in the configurable list. All of them are built by
        /// AddPulseLengthRecord with the energy pulse master.
        /// </summary>
        private void SavePulseLengthDfnSS9(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                // Since we need byte order as per the section structure, we created temporary list for this sub section   
                List<byte> ListEnergyPulseOutPutSS = new List<byte>();
                Cfg_IOMaster ObjIOMasterEnergyPulse = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                                       where row.FIOPinType == 0x00 && row.FIOFunctionCode == 0x02
                                                       select row).AsEnumerable().FirstOrDefault();

                // This reads the first FMaxIOOutputPin entries of the output list, so that list
                // must hold at least that many fixed records first.
                for (int lPin = 0; lPin < AObjCfgdata.FObjIOTypeDefinition.FMaxIOOutputPin; lPin++)
                {
                    // Each call returns three bytes, so the byte count divided by 3 below equals
                    // the number of pins written.
                    ListEnergyPulseOutPutSS.AddRange(AddPulseLengthRecord(AObjCfgdata, AObjCfgdata.FObjIOTypeDefinition.FObjListIOOutputCfgRecord[lPin], ObjIOMasterEnergyPulse));
                }

                // The configurable records are read directly from their own list, not from the
                // temporary copies, and every entry in that list is included, not only the first
                // FMaxIOConfigurablePin.
                foreach (var item in AObjCfgdata.FObjIOTypeDefinition.FObjListIOConfigurableCfgRecord)
                {
                    ListEnergyPulseOutPutSS.AddRange(AddPulseLengthRecord(AObjCfgdata, item, ObjIOMasterEnergyPulse));
                }

                // To add sub section size
                LibraryListOperations.AddSubSectionSize(ListEnergyPulseOutPutSS, (byte)(ListEnergyPulseOutPutSS.Count / 3));
                SecTariff.AddRange(ListEnergyPulseOutPutSS);
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "SavePulseLengthDfnSS9" + re.Message);
            }
        }
        /// <summary>
        /// Returns one 3-byte record: a state byte with the inverted flag in bit 0 and a frequency
        /// flag in bit 1, followed by the pulse length in two bytes. There is no try block here, so
        /// a parse failure goes to the catch in SavePulseLengthDfnSS9.
        /// </summary>
        private List<byte> AddPulseLengthRecord(Cfg_ConfigurationData AObjCfgdata, IOConfigurationRecord AObjIORec, Cfg_IOMaster AObjIOMasterEnergyPulse)
        {
            List<byte> lObjPluseLgth = new List<byte>();

            UInt32 lPulseLength = 0x00;
            byte lPulseState = 0x00;
            // lPulselgthCode stays 0 unless the energy pulse branch parses a frequency, so bit 1
            // of the state byte can be set only for energy pulse pins.
            Int32 lPulselgthCode = 0;
            // For meter type 4, energy pulse pins always get a pulse length of 0.
            if (AObjCfgdata.FObjMasterConfig.DLMSMeterType == 4
                && (AObjIORec.FFunctionName == "Energy Pulse" || AObjIORec.FFunctionName == "energi puls" || AObjIORec.FFunctionName == "Energieimpuls"))
            {
                lPulseLength = 0;
            }
            else if (!string.IsNullOrEmpty(AObjIORec.FPulseLength) && AObjIORec.FPulseLength != "---")
            {
                // A null energy pulse master throws here for any pin that has a pulse length set,
                // and the caller's catch drops the whole sub section.
                if (AObjIOMasterEnergyPulse.FIOFunctionName.Equals(AObjIORec.FFunctionName))
                {
                    // Energy pulse text reads "<freq> Hz,<len> ms"; the code comes from the
                    // frequency and the width.
                    lPulselgthCode = Convert.ToInt32((AObjIORec.FPulseLength.Split(',')[0]).Replace(" Hz", ""));
                    // Example: "50 Hz,100 ms" gives frequency 50 and width 100. The two bytes
                    // written are the code that ConfigurationUtility returns for them, not the
                    // width itself.
                    lPulseLength = (UInt32)ConfigurationUtility.GetPulseLengthCodeByValue(AObjCfgdata, lPulselgthCode, Convert.ToUInt32(AObjIORec.FPulseLength.Split(',')[1].Replace(" ms", "")));
                }
                else
                {
                    // Seconds become units of 10 ms, so "2sec" gives 200.
                    lPulseLength = (Convert.ToUInt32(AObjIORec.FPulseLength.Replace("sec", ""))) * 1000 / 10;
                }
            }
            // The comparison uses upper-cased text, so "yes" and "Yes" both set the inverted flag;
            // any other text leaves it 0.
            if (!string.IsNullOrEmpty(AObjIORec.FIsInverted) && AObjIORec.FIsInverted != "---")
            {
                lPulseState = (byte)(AObjIORec.FIsInverted.ToUpper().Equals("YES") ? 1 : 0);
            }
            // For meter type 4 the German "Ja" also marks the pin as inverted.
            if (AObjIORec.FIsInverted == "Ja" && AObjCfgdata.FObjMasterConfig.DLMSMeterType == 4)
            {
                lPulseState = 1;
            }

            byte PulseLengthPulseState = 0;
            LibraryListOperations.SetBit(ref PulseLengthPulseState, 0, Convert.ToBoolean(lPulseState));
            // Bit 1 is set when the frequency code text contains "60". Bit 0 holds the inverted
            // state.
            LibraryListOperations.SetBit(ref PulseLengthPulseState, 1, (lPulselgthCode.ToString().Contains("60")) ? true : false);


            // Example: an inverted energy pulse pin with "60 Hz,..." gets the state byte 0x03,
            // followed by its two length bytes.
            LibraryListOperations.AddOneByteData(lObjPluseLgth, PulseLengthPulseState);
            LibraryListOperations.AddTwoByteData(lObjPluseLgth, lPulseLength);
            return lObjPluseLgth;
        }
        /// <summary>
        /// Writes sub section 11 as a two-byte slot for each fixed output pin and each configurable
        /// pin, marking the outputs linked to an alarm. There is no try block here, so an exception
        /// goes to the catch in ConvertConfigurationToTariff.
        /// </summary>
        private void SaveAlarmOutputLinking(Cfg_ConfigurationData AObjCfgdata)
        {
            List<byte> ObjListAlarmLinking = new List<byte>();
            // All slots start at zero, and the alarms below overwrite only the bytes whose mask is
            // non-zero.
            for (int j = 0x01; j <= AObjCfgdata.FObjIOTypeDefinition.FMaxIOOutputPin; j++)
            {
                LibraryListOperations.AddTwoByteData(ObjListAlarmLinking, 0x00);
            }
            // The configurable pin slots, FMaxIOConfigurablePin of them, follow the fixed output
            // slots.
            for (int k = 0x01; k <= AObjCfgdata.FObjIOTypeDefinition.FMaxIOConfigurablePin; k++)
            {
                LibraryListOperations.AddTwoByteData(ObjListAlarmLinking, 0x00);
            }
            string[] lElement;
            int fSourcePointer;
            Byte ActualNibble = 0x00;
            Byte InputNibble = 0x00;
            // Records are visited in list order, with no sorting and no alarm bit check. A later
            // alarm whose first output is the same replaces the bytes where its own masks are
            // non-zero.
            foreach (var row in AObjCfgdata.FObjEventEnable.FObjListEventAlarmRecord)
            {
                ActualNibble = 0x00;
                InputNibble = 0x00;
                if (!string.IsNullOrEmpty(row.FDigitalOutput))
                {
                    lElement = row.FDigitalOutput.Split(',');
                    for (int i = 0; i < lElement.Length; i++)
                    {
                        // Outputs above 8 set bits in InputNibble; output 9 sets bit 0.
                        if (Convert.ToInt32(lElement[i]) > 8)
                        {
                            LibraryListOperations.SetBit(ref InputNibble, Convert.ToInt32(lElement[i]) - 8 - 1, true);
                        }
                        else
                        {
                            LibraryListOperations.SetBit(ref ActualNibble, Convert.ToInt32(lElement[i]) - 1, true);
                        }
                    }
                    // Each output pin has a two-byte slot, and the slot is chosen by the first
                    // listed output only. The first byte holds outputs 9 and up, and the second
                    // byte holds outputs 1 to 8.
                    fSourcePointer = (Convert.ToInt32(lElement[0]) - 1) * 2;
                    // Example: outputs "2,10" set bit 1 in ActualNibble and bit 1 in InputNibble,
                    // both 0x02, and the slot starts at (2 - 1) * 2 = 2, so bytes 2 and 3 both
                    // become 0x02. A first output beyond the number of slots throws.
                    if (ActualNibble > 0x00)
                        ObjListAlarmLinking[fSourcePointer + 1] = ActualNibble;
                    if (InputNibble > 0x00)
                        ObjListAlarmLinking[fSourcePointer] = InputNibble;
                }
            }
            //To add sub section size
            LibraryListOperations.AddSubSectionSize(ObjListAlarmLinking, (byte)(ObjListAlarmLinking.Count / 2));
            // The size given is the slot count, which is the fixed output pin count plus the
            // configurable pin count.
            SecTariff.AddRange(ObjListAlarmLinking);

        }
        /// <summary>
        /// Writes sub section 12 as one two-byte output mask per alarm bit, from bit 1 up to the
        /// same length that sub section 6 uses.
        /// </summary>
        private void SaveMultipleAlarmMultipleOutputMatix(Cfg_ConfigurationData AObjCfgdata)
        {
            try
            {
                List<byte> ListAlarmLinkingSS = new List<byte>();

                Cfg_IOMaster lObjIOMaster = (from row in AObjCfgdata.FObjIOTypeDefinition.FListIOMaster
                                             where row.FIOPinType == 0x00
                                             && row.FIOFunctionCode == 0x06
                                             select row).AsEnumerable().FirstOrDefault();
                var lErrorNotifications = from row in AObjCfgdata.FObjEventEnable.FObjListEventAlarmRecord
                                          where !string.IsNullOrEmpty(row.FDigitalOutput) && row.FAlarmCodeBit.HasValue
                                          select row;
                // Only alarms with an output list and an alarm bit count. ToList fixes the set, so
                // the per-bit lookups below scan one list.
                var lObjListIOAlarmOpRec = lErrorNotifications.OrderBy(row => row.FAlarmCodeBit.Value).ToList();
                if (lObjListIOAlarmOpRec.Count() == 0)
                {
                    //fillinzeros
                    LibraryListOperations.AddOneByteData(SecTariff, 0);
                    return;
                }
                //Zero bytes for Individual Alarm Output
                int iBitsLength = (AObjCfgdata.FObjEventEnable.FObjListEventEnb.Where(e => e.FIsDigitalOPApplicable).Max(x => x.FAlarmCodeBit)) == null ? 0 : Convert.ToInt32((AObjCfgdata.FObjEventEnable.FObjListEventEnb.Max(x => x.FAlarmCodeBit)));
                // One two-byte mask is written for every alarm bit from 1 to iBitsLength, with 0
                // for any bit that has no output.
                for (int i = 1; i <= iBitsLength; i++)
                {
                    // Only the first record with this alarm bit is used; further records with the
                    // same bit are ignored.
                    var item = lObjListIOAlarmOpRec.FirstOrDefault(row => row.FAlarmCodeBit == i);
                    int NibbleValue = 0;
                    if (item != null)
                    {
                        string[] arr = item.FDigitalOutput.Split(',');
                        if (arr != null && arr.Count() > 0)
                        {
                            foreach (var temp in arr)
                            {
                                int iDigitalOutput = Convert.ToInt32(temp) - 1;
                                // Output n sets bit n-1, so outputs "1,3" give the mask 0x0005.
                                NibbleValue = (1 << iDigitalOutput) | NibbleValue;
                            }
                            // Example: if bit 1 has outputs "2", bit 2 has none and bit 3 has
                            // outputs "1,4", the masks written are 0x0002, 0x0000 and 0x0009.
                            LibraryListOperations.AddTwoByteData(ListAlarmLinkingSS, NibbleValue);
                        }
                    }
                    else
                    {
                        // A bit with no linked alarm still takes two zero bytes, so mask i sits at
                        // byte offset (i - 1) * 2.
                        LibraryListOperations.AddTwoByteData(ListAlarmLinkingSS, 0);
                    }
                }
                // The record size comes from the size table at sub section index 12 for this
                // section; the count is the total bytes divided by that size.
                int subsecSize = AObjCfgdata.FDicSecNodicSSNoSize[AObjCfgdata.FObjIOTypeDefinition.FObjSectionInfo.FStructSectionNumber][12];
                //To add sub section size
                LibraryListOperations.AddSubSectionSize(ListAlarmLinkingSS, (byte)(ListAlarmLinkingSS.Count / subsecSize));
                // If the size table lookup or the division fails, the catch only logs, and
                // SecTariff gets nothing for this sub section.
                SecTariff.AddRange(ListAlarmLinkingSS);
            }
            catch (Exception re)
            {
                Logger.Log("IOTypeStructToTar", "SaveMultipleAlarmMultipleOutputMatix" + re.Message);
            }
        }
    }
}
