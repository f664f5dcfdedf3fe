/*
 * Reads the scaling sub-sections of a tariff byte array and writes the decoded voltages, currents,
 * wire type, compensation losses and ratio and phase adjustments into the scaling part of a
 * Cfg_ConfigurationData. ConvertTariff splits the array into numbered sub-sections and hands each
 * one to ExtractSubSectionData. That method picks a loader by sub-section ID and by whether
 * DLMSMeterType is 4. The type-4 loaders read binary floats with BitConverter at fixed offsets,
 * while the others parse the sub-section's hex strings at fixed positions. ConvertTariff must run
 * first because it sets the culture field that the CT adjustment loader uses. Exceptions are
 * logged and swallowed, so a failing sub-section can leave fields partly written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ObteVan;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
namespace JalteMex.Converter
{
    /// <summary>
    /// ConvertScalingInformation Class implements the IConvertTariff Method and used to
    /// implement the conversion of Scaling Information Section tariff object to ConfigurationData Scaling object
    /// </summary>
    public class ConvertScalingInformation : IConvertTariff
    {
        /// <summary>
        /// Value of one count of a linear ratio adjustment: a raw 200 becomes 200 × 0.0005 = 0.1 in
        /// CheckRatioComplements.
        /// </summary>
        private const double RatioAdjustment = 0.0005;
        /// <summary>
        /// Value of one count of a linear phase adjustment: a raw 100 becomes 100 × 0.05 = 5 in
        /// CheckPhaseComplements.
        /// </summary>
        private const double PhaseAdjustment = 0.05;
        /// <summary>
        /// Largest raw linear phase kept positive; CheckPhaseComplements sends anything above it
        /// through ManageTwoComplement and negates the scaled result.
        /// </summary>
        private const double MaxLinearPhase = 7200;
        /// <summary>
        /// Largest raw linear ratio kept positive, used the same way by CheckRatioComplements when
        /// scaling is applied.
        /// </summary>
        private const double MaxLinearRatio = 6200;
        /// <summary>
        /// Largest raw non-linear ratio kept positive by CheckRatioComplements when no scaling is
        /// applied.
        /// </summary>
        private const double MaxNonLinearRatio = 21346;
        private const double MaxNonLinearPhase = 3754;
        /// <summary>
        /// Culture created on each ConvertTariff call and passed to Convert.ToSingle in
        /// LoadCTAdjustmentDataProq; it is null until ConvertTariff has run.
        /// </summary>
        private System.Globalization.CultureInfo en_Culture;

        #region IConvertTariff Members

        /// <summary>
        /// ConvertTariff Method is used to convert byte array in tariff object and configuration data to 
        /// scaling object.
        /// </summary>
        /// <param name="temp">accept byte array</param>
        /// <param name="AObjCfgData">Cfg_ConfigurationData type</param>
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Set before any sub-section is parsed so that LoadCTAdjustmentDataProq finds it.
            // ConvertTariff is an explicit interface member, so it runs only through an
            // IConvertTariff reference.
            en_Culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
            try
            {

                // Marked visited before parsing starts, so the flag is set even if the extraction
                // below throws.
                AObjCfgData.FObjScalingInfo.FObjSectionInfo.FIsVisited = true;
                // Each pair maps a sub-section ID to that sub-section's data as a collection of
                // hex strings. They are handled one by one in the order the enumeration yields
                // them, so a later sub-section can overwrite shared flags such as FIsConfigured or
                // FIsCTPTPageSupported written by an earlier one.
                foreach (KeyValuePair<int, Collection<string>> ssdata in LibraryTariff.ExtractSubSectionsIDWithData(temp, 0,
                AObjCfgData.FDicSecNodicSSNoSize, -1))
                {
                    // Each sub-section catches its own exceptions, so one bad sub-section does not
                    // stop the rest from loading.
                    ExtractSubSectionData(ssdata.Key, ssdata.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one inside the extraction above, is logged under this
                // method's name and dropped. The caller gets no signal, and the configuration
                // keeps whatever was written so far.
                Spark.Extensions.Logger.Log("ConvertScalingInformation","ConvertTariff"+ ex.Message);
            }
        }

        /// <summary>
        /// ExtractSubSectionData Method is used to split sub sections and sub section byte array.
        /// </summary>
        /// <param name="Akey">accepts sub section type</param>
        /// <param name="ValueDataArray">accepts collection</param>
        /// <param name="ACfgObjData">accepts cfg_configurationdata type</param>
        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                // IDs other than the five handled cases are ignored. Type-4 meters take the
                // loaders that read binary floats; other types take the loaders that parse hex
                // strings. Only type 4 reads sub-sections 4 and 5.
                switch (Akey)
                {
                    //Scaling Information                          
                    case (int)ConvertSection.ESubSectionId.SubSectionId1:


                        // An empty sub-section 1 leaves all scaling fields untouched.
                        if (ValueDataArray.Count == 0)
                            return;
                        // The hex strings are turned into bytes for the byte-offset loaders.
                        // LoadScalingData also gets the original strings because it reads several
                        // values directly from them.
                        byte[] byteSubSection1 = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));

                        // DLMSMeterType 4 uses the binary float layout of LoadScalingDataProq;
                        // every other type uses LoadScalingData.
                        if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            LoadScalingDataProq(byteSubSection1, ACfgObjData);
                        }
                        else
                        {
                            LoadScalingData(byteSubSection1, ACfgObjData, ValueDataArray);
                        }
                        break;

                    case (int)ConvertSection.ESubSectionId.SubSectionId2:

                        if (ValueDataArray.Count == 0)
                        {
                            // An empty sub-section 2 disables both VT adjustment flags for every
                            // meter type, not only type 4.
                            ACfgObjData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = true;
                            ACfgObjData.FObjScalingInfo.FObjOptions.FDisableReadVTAdjustmentProQ = true;
                            return;
                        }

                        if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            byte[] byteSubSection2 = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
                            LoadPhaseAdjustmentDataProq(byteSubSection2, ACfgObjData);
                        }
                        else
                        {
                            // Linear values come from the first 18 strings and non-linear ones
                            // from strings 18 to 163, so both methods read the same collection. If
                            // LoadNonLinearData throws on a short collection, the linear values
                            // already written remain.
                            LoadLinearData(ValueDataArray, ACfgObjData);
                            LoadNonLinearData(ValueDataArray, ACfgObjData);
                        }                        
                        break;

                    case (int)ConvertSection.ESubSectionId.SubSectionId3:

                        // Cleared before the empty check so that an empty sub-section 3 always
                        // leaves compensation unselected. The loaders set it back to true when
                        // they find data.
                        ACfgObjData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected=false;


                        

                        if (ValueDataArray.Count == 0)
                            return;
                        byte[] byteSubSection3 = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));

                        // Type 4 reads four binary floats; other types read eight 4-byte values
                        // plus an enable byte.
                        if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            LoadTransformationDataProq(byteSubSection3, ACfgObjData);
                        }
                        else
                        {
                            LoadCompensationData(byteSubSection3, ACfgObjData);
                        }

                        
                        break;

                    case (int)ConvertSection.ESubSectionId.SubSectionId4:

                        // For type 4, an empty sub-section clears both CT adjustment lists and
                        // disables non-linear CT adjustment. For other types, sub-section 4 is
                        // skipped entirely.
                        if ((ValueDataArray.Count == 0) && (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4))
                        {
                            ACfgObjData.FObjScalingInfo.FObjListCTAdjustmentProQRead = null;
                            ACfgObjData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;

                            ACfgObjData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = true;
                            return;
                        }

                        if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            // Sub-sections 4 and 5 are read as a flat sequence of floats rather
                            // than bytes, nine floats per load point.
                            Collection<float> CTAdjustmentByteData = LibraryStringManipulation.HexStringFormatToFloatArray(ValueDataArray);

                            LoadCTAdjustmentDataProq(CTAdjustmentByteData, ACfgObjData);
                        }
                        break;

                    case (int)ConvertSection.ESubSectionId.SubSectionId5:

                        // Same handling as sub-section 4, applied to the VT harmonic lists and
                        // their disable flag.
                        if ((ValueDataArray.Count == 0) && (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4))
                        {
                            ACfgObjData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
                            ACfgObjData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead = null;

                            ACfgObjData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                            return;
                        }
                        if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                        {
                            Collection<float> VTHarmonicsByteData = LibraryStringManipulation.HexStringFormatToFloatArray(ValueDataArray);

                            LoadVTHarmonicsAdjustmentDataProq(VTHarmonicsByteData, ACfgObjData);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any loader end up here and are logged, for example an index past
                // the end of a short buffer. Fields set before the failure are kept.
                Spark.Extensions.Logger.Log("ConvertScalingInformation", "ExtractSubSectionData" + ex.Message);
            }
        }

        /// <summary>
        /// LoadCompensationData Method is used to convert byte array to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="temp">accepts byte array</param>
        /// <param name="AObjCfgData">accepts cfg_configuration Data type</param>
        private void LoadCompensationData(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Buffers of zero or one byte are ignored. Eight 4-byte values are read at offsets 0,
            // 4, … 28 in the order below, each converted by ConvertHexToSingle and widened to
            // double. A buffer of 2 to 31 bytes makes Array.Copy throw, and the caller logs it
            // with compensation already marked selected.
            if (temp.Count() > 1)
            {

                int iIndex = 0;
                AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected = true;
                byte[] bFloatArray = new byte[4];
                // The same 4-byte scratch array is refilled for every value, and iIndex advances
                // by 4 before each copy after the first.
                Array.Copy(temp, iIndex, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                Array.Copy(temp, iIndex += 4, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                Array.Copy(temp, iIndex += 4, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                Array.Copy(temp, iIndex += 4, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                Array.Copy(temp, iIndex += 4, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossExpB = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                Array.Copy(temp, iIndex += 4, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossExpA = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                Array.Copy(temp, iIndex += 4, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossExpD = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                Array.Copy(temp, iIndex += 4, bFloatArray, 0, 4);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossExpC = Convert.ToDouble(Secure.Configuration.Commissioning.Conversion.ConvertHexToSingle(bFloatArray, 0));
                //contants 28 
                iIndex += 4;
                // After the eighth value iIndex is 28 + 4 = 32, and skipping 28 more bytes puts
                // the enable flag at offset 60.
                iIndex += 28;
               
                // The flag is read only when the buffer reaches offset 60. Only a byte of exactly
                // 1 enables loss compensation, and a shorter buffer leaves the previous setting.
                if(iIndex<temp.Length)
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FIsEnableLossCompensation =(temp[iIndex]==1? true:false);



            }
        }

        /// <summary>
        /// CheckPhaseComplements Method is used to perform Twos Compliment Method
        /// </summary>
        /// <param name="PhaseResult">accepts Phase Result as int</param>
        /// <param name="AdjustFlag">accepts Phase Flag</param>
        /// <returns>Returns Double</returns>
        private double CheckPhaseComplements(int PhaseResult, bool AdjustFlag)
        {
            double phaseValue;
            // With AdjustFlag set (linear data), the raw count is scaled by PhaseAdjustment, so
            // 100 gives 5.0. Counts above 7200 go through ManageTwoComplement and are negated
            // after scaling. Without the flag (non-linear data), the value stays unscaled and the
            // sign comes from bit 15: 0x8000 to 0xFFFF take the complement path, and 0x7FFF stays
            // 32767.
            if (AdjustFlag)
            {
                if (PhaseResult > MaxLinearPhase)
                {
                    phaseValue = Convert.ToDouble(CommonLibrary.ManageTwoComplement(Convert.ToDouble(PhaseResult)) * PhaseAdjustment * -1);
                }
                else
                {
                    phaseValue = Convert.ToDouble(PhaseResult * PhaseAdjustment);
                }
            }
            else
            {
                if (((PhaseResult >> 15) & 1) == 1)
                {
                    phaseValue = Convert.ToDouble(CommonLibrary.ManageTwoComplement(Convert.ToDouble(PhaseResult)) * -1);
                }
                else
                {
                    phaseValue = Convert.ToDouble(PhaseResult);
                }
            }

            return phaseValue;
        }

        /// <summary>
        /// CheckRatioComplements Method is used to perform Twos Compliment Method
        /// </summary>
        /// <param name="RatioResult">accepts Ratio Result as int</param>
        /// <param name="AdjustFlag">accepts Ratio Flag</param>
        /// <returns>Returns double</returns>
        private double CheckRatioComplements(int RatioResult, bool AdjustFlag)
        {
            double ratioValue;
            // Linear ratios (AdjustFlag true) are scaled by RatioAdjustment, so 200 gives 0.1, and
            // counts above 6200 are complemented and negated. Non-linear ratios are left unscaled
            // and complemented only above 21346, so 21346 itself stays 21346.
            if (AdjustFlag)
            {
                if (RatioResult > MaxLinearRatio)
                {
                    ratioValue = Convert.ToDouble(CommonLibrary.ManageTwoComplement(Convert.ToDouble(RatioResult)) * RatioAdjustment * -1);
                }
                else
                {
                    ratioValue = Convert.ToDouble(RatioResult * RatioAdjustment);
                }
            }
            else
            {
                if (RatioResult > MaxNonLinearRatio)
                {
                    ratioValue = Convert.ToDouble(CommonLibrary.ManageTwoComplement(Convert.ToDouble(RatioResult)) * (-1));
                }
                else
                {
                    ratioValue = Convert.ToDouble(RatioResult);
                }
            }

            return ratioValue;
        }

        /// <summary>
        /// LoadScalingDataProq Method is used to convert byte array to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="temp">accepts byte array</param>
        /// <param name="AObjCfgData">accepts cfg_configuration Data type</param>
        private void LoadScalingDataProq(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The layout read below is eight floats at offsets 0 to 28, the frequency code at
                // 32, the wire code at 33 and an 8-byte double at 34, so a full record is 42
                // bytes. BitConverter reads in the machine's byte order. Buffers of one byte or
                // fewer change nothing.
                if (temp.Count() > 1)
                {

                    // Cleared first and set again only after the wire type is decoded. A buffer
                    // too short to reach offset 33 therefore leaves it false once the exception is
                    // logged.
                    AObjCfgData.FObjScalingInfo.FObjOptions.FLoadProQSecondarydata = false;
                    AObjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported = true;

                    //Voltage Primary DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimaryProq = BitConverter.ToSingle(temp, 0);

                    //Voltage Secondary DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondaryProq = BitConverter.ToSingle(temp, 4);
                    // The secondary voltage is also copied to Fsecondaryvoltage on the scaling
                    // object itself.
                    AObjCfgData.FObjScalingInfo.Fsecondaryvoltage = BitConverter.ToSingle(temp, 4);
                    //Current Primary DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq = BitConverter.ToSingle(temp, 8);

                    //Current Seconadry DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondaryProq = BitConverter.ToSingle(temp, 12);

                    //CurrentMax DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMaxProq = BitConverter.ToSingle(temp, 16);

                    //Currentbasic DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentbasicProq = BitConverter.ToSingle(temp, 20);

                    //VoltageNominal DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageNominalProq = BitConverter.ToSingle(temp, 24);

                    //CurrentNominal DLMS
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentNominalProq = BitConverter.ToSingle(temp, 28);

                    //NominalFrequency DLMS
                    byte bNominalFrequency = temp[32];
                    // Code 1 means 60 Hz; every other value, not only 0, gives 50 Hz.
                    if (bNominalFrequency == 1)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.NominalFrequency = 60;
                    }
                    else
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.NominalFrequency = 50;
                    }

                    byte bMeterWireType = temp[33];
                    // Codes 1, 2 and 0 map to the wire type names below; any other code leaves
                    // MeterWireType as it was.
                    if (bMeterWireType == 1)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "HV (3P4W)";
                    }
                    else if (bMeterWireType == 2)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "LV (3P4W)";
                    }
                    else if (bMeterWireType == 0)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "3P3W";
                    }

                    AObjCfgData.FObjScalingInfo.FObjOptions.FLoadProQSecondarydata = true;

                    // Read after the flag is set, so a buffer of 34 to 41 bytes leaves the flag
                    // true but the energy roll value unset.
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.EnergyRollValueProq = BitConverter.ToDouble(temp, 34);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertScalingInformation", "LoadScalingDataProq :" + ex.Message);
            }
        }

        /// <summary>
        /// LoadPhaseAdjustmentDataProq Method is used to convert byte array to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="temp">accepts byte array</param>
        /// <param name="AObjCfgData">accepts cfg_configuration Data type</param>
        private void LoadPhaseAdjustmentDataProq(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Six floats are read: ratios for VT1 to VT3 at offsets 0, 4 and 8, and phases at 12,
            // 16 and 20. This method has no handler of its own, so a short buffer throws into
            // ExtractSubSectionData after the earlier fields are written.
            if (temp.Count() > 1)
            {

                AObjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = true;

                float linearRatioVT1 = 0;
                float linearRatioVT2 = 0;
                float linearRatioVT3 = 0;
                float adjustRatio = 0;

                float phaseVT1 = 0;
                float phaseVT2 = 0;
                float phaseVT3 = 0;

                linearRatioVT1 = BitConverter.ToSingle(temp, 0);
                // The stored ratio factor becomes a percentage adjustment: 0.999 gives 100/0.999 −
                // 100 ≈ 0.1001, rounded to 0.1, and 1 gives 0. A factor of 0 gives infinity rather
                // than an exception because the division is in float.
                adjustRatio = (100 / linearRatioVT1) - 100;
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust = Math.Round(adjustRatio, 3);
                adjustRatio = 0;
              

                linearRatioVT2 = BitConverter.ToSingle(temp, 4);
                adjustRatio = (100 / linearRatioVT2) - 100;
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust = Math.Round(adjustRatio, 3);
                adjustRatio = 0;
            

                linearRatioVT3 = BitConverter.ToSingle(temp, 8);
                adjustRatio = (100 / linearRatioVT3) - 100;
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust = Math.Round(adjustRatio, 3);

                phaseVT1 = BitConverter.ToSingle(temp, 12);

                // Phases go through CalculateCTPhase, which turns radians into negated minutes of
                // arc.
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearPhaseAdjust = CalculateCTPhase(phaseVT1);

                phaseVT2 = BitConverter.ToSingle(temp, 16);

                AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearPhaseAdjust = CalculateCTPhase(phaseVT2);

                phaseVT3 = BitConverter.ToSingle(temp, 20);

                AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearPhaseAdjust = CalculateCTPhase(phaseVT3);

                // Ratios of exactly 1 and phases of exactly 0 on all three VTs mean no adjustment,
                // so VT adjustment is disabled; any other value enables it. The comparison is
                // exact on the raw floats, not on the rounded results.
                if (linearRatioVT1 == 1 && linearRatioVT2 == 1 && linearRatioVT3  == 1 && phaseVT1 == 0 && phaseVT2 == 0 && phaseVT3 == 0)
                {
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = true;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableReadVTAdjustmentProQ = true;
                }
                else
                {
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTAdjustmentProQ = false;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableReadVTAdjustmentProQ = false;
                }
                
            }
        }

        /// <summary>
        /// LoadTransformationDataProq Method is used to convert byte array to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="temp">accepts byte array</param>
        /// <param name="AObjCfgData">accepts cfg_configuration Data type</param>
        private void LoadTransformationDataProq(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Buffers of one byte or fewer change nothing. Four floats at offsets 0, 4, 8 and
                // 12 give the import copper and iron loss values in the order below.
                if (temp.Count() > 1)
                {
                    AObjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected = true;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB = BitConverter.ToSingle(temp, 0);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA = BitConverter.ToSingle(temp, 4);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD = BitConverter.ToSingle(temp, 8);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC = BitConverter.ToSingle(temp, 12);

                    // All four values at zero means no transformer compensation, so the
                    // transformation is disabled and compensation unselected. Any nonzero value
                    // enables both.
                    if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActCopperLossImpB == 0 && AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FActIronLossImpA == 0 && AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactCopperLossImpD == 0 && AObjCfgData.FObjScalingInfo.FObjOptions.FObjTransformerCompensationOptions.FReactIronLossImpC == 0)
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ = true;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected = false;
                    }
                    else
                    {
                        AObjCfgData.FObjScalingInfo.FObjOptions.FDisableTransformationProQ = false;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FIsCompensationDataSelected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertScalingInformation", "LoadTransformationDataProq" + ex.Message);
            }
        }

        /// <summary>
        /// CalculateCTLoad Method is used to get the value by cross multiply.
        /// </summary>
        /// <param name="FIBasicAmpProQ">accepts IBasic as float</param>
        /// <param name="Ratio">accepts ratio value as float</param>
        /// <returns>Returns float Value</returns>
        public float CalculateCTLoad(float FIBasicAmpProQ, float Ratio)
        {
            // Multiplies the two inputs. A NaN product, such as 0 times infinity, is returned as
            // 0, while an infinite product is returned unchanged.
            float LoadResult = 0;
            LoadResult = ((FIBasicAmpProQ * Ratio));
            if (float.IsNaN(LoadResult))
            {
                LoadResult = 0;
            }
            return LoadResult;
        }

        /// <summary>
        /// CalculateCTRatio Method is used to get the value by cross multiply
        /// </summary>
        /// <param name="FIBasicAmpProQ">accepts IBasic as float</param>
        /// <param name="LoadData">accepts loadvalue as float</param>
        /// <returns>Returns float value</returns>
        public float CalculateCTRatio(float FIBasicAmpProQ, float LoadData)
        {
            // Gives the percent difference of LoadData from FIBasicAmpProQ: 101 and 100 give
            // (101/100) × 100 − 100 ≈ 1. A 0/0 NaN becomes 0, but a nonzero value over 0 stays
            // infinite.
            float RatioResult = 0;
            RatioResult = ((LoadData / FIBasicAmpProQ) * 100 - 100);
            if (float.IsNaN(RatioResult))
            {
                RatioResult = 0;
            }
            return RatioResult;
        }

        /// <summary>
        /// CalculateCTPhase Method is used to get the value by cross multiply
        /// </summary>
        /// <param name="Phase">accepts value as float</param>
        /// <returns>Returns double value</returns>
        public double CalculateCTPhase(float Phase)
        {
            // Multiplies by 60 × 180 / π, which turns radians into minutes of arc, then flips the
            // sign: 0.001 gives about −3.438. A NaN result is returned as 0.
            double PhaseResult = 0;
            PhaseResult = ((Phase * 60 * 180) / Math.PI);
            PhaseResult = PhaseResult / -1;
            if (double.IsNaN(PhaseResult))
            {
                PhaseResult = 0;
            }

            return PhaseResult;
        }

        #region LoadCTAdjustmentDataProq
        /// <summary>
        /// LoadCTAdjustmentDataProq Method is used to convert float collection to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="temp">accepts float collection</param>
        /// <param name="AObjCfgData">accepts cfg_configuration Data type</param>
        private void LoadCTAdjustmentDataProq(Collection<float> temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Each group of nine floats is one load point. It holds, for CT1, CT2 and CT3 in turn,
            // a ratio, a phase and a basic-current value.
            List<ConfigurationData.CTAdjustmentProQ> ctAdjustments = new List<ConfigurationData.CTAdjustmentProQ>();
            ConfigurationData.CTAdjustmentProQ ctAdjustment = null;

            // Fewer than nine floats build no load point; then only FObjListCTAdjustmentProQ is
            // replaced with an empty list, and the read list keeps its previous value. If the
            // count is not a multiple of nine, the last partial group indexes past the end. The
            // exception then reaches ExtractSubSectionData before either list is assigned.
            if (temp.Count >= 9)
            {
                for (int index = 0; index < temp.Count; index += 9)
                {
                    ctAdjustment = new ConfigurationData.CTAdjustmentProQ();

                    float linearRatioCT1 = temp[index];
                    float phaseCT1 = temp[index + 1];
                    float IBasic = temp[index + 2];

                    // The load point current is CT1's ratio times its basic-current value, with
                    // NaN turned into 0 by CalculateCTLoad.
                    ctAdjustment.FIBasicDecimalAmpProQ = CalculateCTLoad(linearRatioCT1, IBasic);

                    // This is expressed as a percentage of CurrentPrimaryProq, which sub-section 1
                    // sets through LoadScalingDataProq. If that has not run, the field's existing
                    // value is used. For example, 5 over a primary of 100 gives 5.
                    ctAdjustment.FIBasicAmpProQ = Convert.ToSingle(((ctAdjustment.FIBasicDecimalAmpProQ) * 100) / AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimaryProq);
                    // Phases are converted to negated minutes of arc and rounded to three decimals
                    // before narrowing to float.
                    ctAdjustment.FLoadpointPhaseCT1ProQ = Convert.ToSingle(Math.Round(CalculateCTPhase(phaseCT1), 3), en_Culture);
                    // Each CT's ratio adjustment measures its ratio against the load point current
                    // through CalculateCTRatio. CT2 and CT3 below are measured against the same
                    // CT1-derived load point current.
                    ctAdjustment.FLoadpointRatioCT1ProQ = Convert.ToSingle(Math.Round(CalculateCTRatio(ctAdjustment.FIBasicDecimalAmpProQ, linearRatioCT1), 3), en_Culture);

                    linearRatioCT1 = temp[index + 3];
                    phaseCT1 = temp[index + 4];
                    IBasic = temp[index + 5];

                    ctAdjustment.FLoadpointPhaseCT2ProQ = Convert.ToSingle(Math.Round(CalculateCTPhase(phaseCT1), 3), en_Culture);
                    ctAdjustment.FLoadpointRatioCT2ProQ = Convert.ToSingle(Math.Round(CalculateCTRatio(ctAdjustment.FIBasicDecimalAmpProQ, linearRatioCT1), 3), en_Culture);

                    linearRatioCT1 = temp[index + 6];
                    phaseCT1 = temp[index + 7];
                    IBasic = temp[index + 8];

                    ctAdjustment.FLoadpointPhaseCT3ProQ = Convert.ToSingle(Math.Round(CalculateCTPhase(phaseCT1), 3), en_Culture);
                    ctAdjustment.FLoadpointRatioCT3ProQ = Convert.ToSingle(Math.Round(CalculateCTRatio(ctAdjustment.FIBasicDecimalAmpProQ, linearRatioCT1), 3), en_Culture);

                    ctAdjustments.Add(ctAdjustment);

                    // Set inside the loop, so these flags change only when at least one load point
                    // was built.
                    AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = true;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = false;
                }

                // Both lists are sorted by percentage current, ascending. Each ToList call makes
                // its own list, so the read copy and the editable copy are separate instances.
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQRead = ctAdjustments.OrderBy(m => (m.FIBasicAmpProQ)).ToList();
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ = ctAdjustments.OrderBy(m => (m.FIBasicAmpProQ)).ToList();
            }
            else
            {
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ = ctAdjustments;
            }

            if (temp.Count == 9)
            {
                // A single group equal to the neutral pattern (ratio 1, phase 0, basic value 1 for
                // all three CTs) means no adjustment. The flag is disabled and both lists are
                // cleared to null, overriding what the loop stored.
                if (temp[0] == 1 && temp[1] == 0 && temp[2] == 1 && temp[3] == 1 && temp[4] == 0 && temp[5] == 1 && temp[6] == 1 && temp[7] == 0 && temp[8] == 1)
                {
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = true;
                    AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQRead = null;
                    AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;
                }
            }

            // An empty float sequence also disables CT adjustment and clears both lists to null.
            if (temp.Count == 0)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FDisableCTNonLinearAdjustmentProQ = true;
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQRead = null;
                AObjCfgData.FObjScalingInfo.FObjListCTAdjustmentProQ = null;
            }
        }
        #endregion

        #region LoadVTHarmonicsAdjustmentDataProq

        /// <summary>
        /// LoadVTHarmonicsAdjustmentDataProq Method is used to convert float collection to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="temp">accepts float collection</param>
        /// <param name="AObjCfgData">accepts cfg_configuration Data type</param>
        private void LoadVTHarmonicsAdjustmentDataProq(Collection<float> temp, Cfg_ConfigurationData AObjCfgData)
        {
            // Uses the same nine-float grouping as the CT loader: one group per harmonic load
            // point, with a basic-current value, a phase and a ratio for each of three VTs.
            List<ConfigurationData.VTHarmonicsAdjustmentProQ> vtAdjustments = new List<ConfigurationData.VTHarmonicsAdjustmentProQ>();
            ConfigurationData.VTHarmonicsAdjustmentProQ vtAdjustment = null;
            // Fewer than nine floats leave only the editable list set, to an empty list. A
            // trailing partial group throws before either list is assigned.
            if (temp.Count >= 9)
            {
                for (int index = 0; index < temp.Count; index += 9)
                {
                    vtAdjustment = new ConfigurationData.VTHarmonicsAdjustmentProQ();
                    float vtHarmonicIBasicAmpProQ = temp[index];
                    float vtHarmonicPhaseVT3 = temp[index + 1];
                    float Ratio = temp[index + 2];
                    float calAdjust = 0;

                    // FVTHarmonicIBasicAmpProQ is written three times per group, so it ends up
                    // holding the value at index + 6.
                    vtAdjustment.FVTHarmonicIBasicAmpProQ = vtHarmonicIBasicAmpProQ;
                    // Phases are stored as read, without the radian conversion that
                    // CalculateCTPhase applies in the CT loader.
                    vtAdjustment.FLoadpointPhaseVTHarmonic1ProQ = vtHarmonicPhaseVT3;

                    // The ratio becomes a percentage adjustment: 1 gives 0, and 0.998 gives about
                    // 0.2004, rounded to 0.2. A ratio of 0 gives infinity.
                    calAdjust = (100 / Ratio) - 100;
                    vtAdjustment.FLoadpointRatioVTHarmonic1ProQ =Convert.ToSingle(Math.Round(calAdjust,3));

                    vtHarmonicIBasicAmpProQ = temp[index + 3];
                    vtHarmonicPhaseVT3 = temp[index + 4];
                    Ratio = temp[index + 5];

                    vtAdjustment.FVTHarmonicIBasicAmpProQ = vtHarmonicIBasicAmpProQ;
                    vtAdjustment.FLoadpointPhaseVTHarmonic2ProQ = vtHarmonicPhaseVT3;

                    calAdjust = (100 / Ratio) - 100;
                    vtAdjustment.FLoadpointRatioVTHarmonic2ProQ =Convert.ToSingle(Math.Round(calAdjust,3));

                    vtHarmonicIBasicAmpProQ = temp[index + 6];
                    vtHarmonicPhaseVT3 = temp[index + 7];
                    Ratio = temp[index + 8];

                    vtAdjustment.FVTHarmonicIBasicAmpProQ = vtHarmonicIBasicAmpProQ;
                    vtAdjustment.FLoadpointPhaseVTHarmonic3ProQ = vtHarmonicPhaseVT3;

                    calAdjust = (100 / Ratio) - 100;
                    vtAdjustment.FLoadpointRatioVTHarmonic3ProQ = Convert.ToSingle(Math.Round(calAdjust,3));

                    vtAdjustments.Add(vtAdjustment);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = true;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = false;

                }
                // Unlike the CT lists, these are unsorted, and both properties hold the same list
                // instance, so a change through one is visible through the other.
                AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead = vtAdjustments;
                AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = vtAdjustments;
            }
            else
            {
                AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = vtAdjustments;
            }

            if (temp.Count == 9)
            {
                // The neutral pattern here is basic value 100, phase 0 and ratio 1 for each VT. A
                // single such group disables VT harmonics and clears both lists to null.
                if (temp[0] == 100 && temp[1] == 0 && temp[2] == 1 && temp[3] == 100 && temp[4] == 0 && temp[5] == 1 && temp[6] == 100 && temp[7] == 0 && temp[8] == 1)
                {
                    AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                    AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead = null;
                    AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
                }
            }

            // An empty float sequence also disables VT harmonics and clears both lists to null.
            if (temp.Count == 0)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FDisableVTHarmonicsProQ = true;
                AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQRead = null;
                AObjCfgData.FObjScalingInfo.FObjListVTHarmonicAdjustmentProQ = null;
            }
        }

        #endregion
        #region LoadScalingData

        /// <summary>
        /// LoadScalingData Method is used to convert byte array to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property without proq.
        /// </summary>
        /// <param name="temp">accepts byte array</param>
        /// <param name="AObjCfgData">accepts cfg_configuration Data type</param>
        /// <param name="ValueDataArray">accepts collection</param>
        private void LoadScalingData(byte[] temp, Cfg_ConfigurationData AObjCfgData, Collection<string> ValueDataArray)
        {
            // Buffers of one byte or fewer change nothing. Every value is written to both
            // FReadCommissioningParameter and FCommissioningParameter, so the two start equal.
            // Some fields come from byte offsets in temp and others from positions in the string
            // collection. A buffer shorter than 31 bytes or a collection shorter than 35 strings
            // throws partway through.
            if (temp.Count() > 1)
            {
                AObjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
                AObjCfgData.FObjScalingInfo.FObjOptions.FIsScallingPageSupported = true;
                // CS_IX comes from byte 28 and FACDI from byte 30; both feed the current scaling
                // at the end of this method.
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CS_IX = temp[28];
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CS_IX = temp[28];

                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.FACDI = temp[30];
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.FACDI = temp[30];
                string[] fetchArray = new string[2];



                // The strings are copied into an array so that fixed ranges can be taken with
                // Array.Copy. Each value below passes two consecutive strings to
                // StringArrayToString.
                string[] valueArray = new string[ValueDataArray.Count];
                ValueDataArray.CopyTo(valueArray, 0);

                //Voltage Primary


                Array.Copy(valueArray, 8, fetchArray, 0, 2);
                // Primary voltage uses strings 8 and 9, with string 10 as the second argument to
                // FixFormatToVolatgeSingle. Primary current below uses strings 11 and 12 with
                // string 13 in the same way.
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimary = Secure.Configuration.Commissioning.Conversion.FixFormatToVolatgeSingle(CommonLibrary.StringArrayToString(fetchArray), valueArray[10]);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltagePrimary = Secure.Configuration.Commissioning.Conversion.FixFormatToVolatgeSingle(CommonLibrary.StringArrayToString(fetchArray), valueArray[10]);

                //Current Primary

                Array.Copy(valueArray, 11, fetchArray, 0, 2);
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentPrimary = Secure.Configuration.Commissioning.Conversion.FixFormatToVolatgeSingle(CommonLibrary.StringArrayToString(fetchArray), valueArray[13]);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentPrimary = Secure.Configuration.Commissioning.Conversion.FixFormatToVolatgeSingle(CommonLibrary.StringArrayToString(fetchArray), valueArray[13]);

                //Voltage Secondary

                Array.Copy(valueArray, 31, fetchArray, 0, 2);
                // Secondary voltage and current use strings 31–32 and 33–34 and go through
                // FixFormatToSingle with no extra argument.
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary = Secure.Configuration.Commissioning.Conversion.FixFormatToSingle(CommonLibrary.StringArrayToString(fetchArray));
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = Secure.Configuration.Commissioning.Conversion.FixFormatToSingle(CommonLibrary.StringArrayToString(fetchArray));


                //Current Secondary

                Array.Copy(valueArray, 33, fetchArray, 0, 2);
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentSecondary = Secure.Configuration.Commissioning.Conversion.FixFormatToSingle(CommonLibrary.StringArrayToString(fetchArray));
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentSecondary = Secure.Configuration.Commissioning.Conversion.FixFormatToSingle(CommonLibrary.StringArrayToString(fetchArray));

                //Meter Wire
                byte meterWireValue = temp[14];
                // Wire code 0 gives 3P3W for DLMSMeterType 1 and HV (3P3W) otherwise. Code 1 is
                // split by primary voltage: zero means LV (3P4W), or LV4 when
                // FIsLV4ForApex150Supported is set, and nonzero means HV (3P4W). This relies on
                // VoltagePrimary being parsed above. Other codes leave the wire type unchanged.
                switch (Convert.ToString(meterWireValue))
                {
                    case "0":
                        if (AObjCfgData.FObjMasterConfig.DLMSMeterType == 1)
                        {
                            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "3P3W";
                            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = "3P3W";
                        }
                        else
                        {
                            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "HV (3P3W)";
                            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = "HV (3P3W)";
                        }
                        break;
                    case "1":
                        if (AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltagePrimary == 0)
                        {
                            if (AObjCfgData.FObjScalingInfo != null && AObjCfgData.FObjScalingInfo.FObjOptions.FIsLV4ForApex150Supported == true)
                            {
                                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "LV4";
                                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = "LV4";
                            }
                            else
                            {
                                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "LV (3P4W)";
                                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = "LV (3P4W)";
                            }
                        }
                        else
                        {
                            AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.MeterWireType = "HV (3P4W)";
                            AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.MeterWireType = "HV (3P4W)";
                        }
                        break;
                }



                //Ibasic

                fetchArray = new string[3];
                // Ibasic and IMax each take three strings (15–17 and 18–20) read as one base-16
                // number; for example, joined text "0001F4" gives 500.
                Array.Copy(valueArray, 15, fetchArray, 0, 3);
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Ibasic = Convert.ToInt32(CommonLibrary.StringArrayToString(fetchArray), 16);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic = Convert.ToInt32(CommonLibrary.StringArrayToString(fetchArray), 16);

                //IMax


                Array.Copy(valueArray, 18, fetchArray, 0, 3);
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMax = Convert.ToInt32(CommonLibrary.StringArrayToString(fetchArray), 16);
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax = Convert.ToInt32(CommonLibrary.StringArrayToString(fetchArray), 16);


                //IBasicResolution
                //IMaxResolution




                if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsIMaxIBasicResolutionSupported)
                {


                    // When resolution is supported, byte 35 is a fraction appended to Ibasic as
                    // text and parsed with the invariant culture. Ibasic 5 with resolution 7 gives
                    // "5.07", and with 25 gives "5.25". A resolution above 99 adds a third digit,
                    // so 150 gives 5.15. A failed parse stores 0.
                    if (temp.Length > 35)
                    {
                        float fResult = 0;
                        string ValResult = string.Empty;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IBasicResolution = temp[35];
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IBasicResolution = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IBasicResolution;
                        if (AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IBasicResolution > 9)
                        {
                            ValResult = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Ibasic) + "." + Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IBasicResolution);
                        }
                        else
                        {
                            ValResult = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Ibasic) + ".0" + Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IBasicResolution);
                        }
                        float.TryParse(ValResult, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fResult);
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic = fResult;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Ibasic = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Ibasic;
                    }
                    // Same construction for IMax, taking its fraction from byte 36.
                    if (temp.Length > 36)
                    {
                        float fResult = 0;
                        string ValResult = string.Empty;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMaxResolution = temp[36];
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMaxResolution = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMaxResolution;
                        if (AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMaxResolution > 9)
                        {
                            ValResult = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMax) + "." + Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMaxResolution);
                        }
                        else
                        {
                            ValResult = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMax) + ".0" + Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMaxResolution);
                        }
                        float.TryParse(ValResult, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fResult);
                        AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax = fResult;
                        AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMax = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.IMax;
                    }
                }
                // When open voltage range is supported, a nonzero byte 37 is appended the same way
                // as a fraction of VoltageSecondary, so 110 with 5 gives 110.05. A failed parse
                // stores 0 in both parameter sets.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FIsOpenVoltageRangeSupported && temp.Length > 37 && temp[37] != 0)
                {
                    float fResult = 0;
                    string ValResult = string.Empty;
                    if (temp[37] > 9)
                    {
                        ValResult = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary) + "." + Convert.ToString(temp[37]);
                    }
                    else
                    {
                        ValResult = Convert.ToString(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary) + ".0" + Convert.ToString(temp[37]);
                    }
                    float.TryParse(ValResult, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fResult);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary = fResult;
                    AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.VoltageSecondary = AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.VoltageSecondary;

                }
                // Needs energy register support and at least 40 bytes. SetBit acts on bit 7 of
                // byte 38 through a ref, so the change stays in temp. The two nibbles of the
                // resulting byte then become the prefix and decimal values.
                if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FIsEnergyRegistersSupported && temp.Length > 39)
                {

                    LibraryListOperations.SetBit(ref temp[38], 7, false);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FPrefixValue = (int)CommonLibrary.extractNibbles(temp[38], true);
                    AObjCfgData.FObjScalingInfo.FObjOptions.FObjEnergyRegistersOptions.FDecimalValue = (int)CommonLibrary.extractNibbles(temp[38], false);
                }
                // CurrentMax and Currentbasic are IMax and Ibasic times 25, divided by facmantiss
                // × 10^csfractionalpart, where both are nibbles taken from FACDI and CS_IX. IMax
                // 100, facmantiss 5 and csfractionalpart 1 give 2500 / 50 = 50. The division is in
                // double, so a zero facmantiss yields infinity or NaN instead of throwing.
                int facmantiss = CommonLibrary.extractNibbles(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.FACDI, true);
                int fexponent = CommonLibrary.extractNibbles(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.FACDI, false);
                int csfractionalpart = CommonLibrary.extractNibbles(AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CS_IX, false);

                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.CurrentMax = Convert.ToSingle((AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMax * 25f) / (facmantiss * (Math.Pow(10, csfractionalpart))));
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.CurrentMax = Convert.ToSingle((AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.IMax * 25f) / (facmantiss * (Math.Pow(10, csfractionalpart))));
                AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Currentbasic = Convert.ToSingle((AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Ibasic * 25f) / (facmantiss * (Math.Pow(10, csfractionalpart))));
                AObjCfgData.FObjScalingInfo.FObjOptions.FCommissioningParameter.Currentbasic = Convert.ToSingle((AObjCfgData.FObjScalingInfo.FObjOptions.FReadCommissioningParameter.Ibasic * 25f) / (facmantiss * (Math.Pow(10, csfractionalpart))));
            }
        }

        #endregion
        #region LoadLinearData

        /// <summary>
        /// LoadLinearData Method is used to convert byte array to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="ValueDataArray">accepts collection as string</param>
        /// <param name="AObjCfgData">accepts configuration data as type cfg_configuration Data</param>
        private void LoadLinearData(Collection<string> ValueDataArray, Cfg_ConfigurationData AObjCfgData)
        {
            // Set before parsing, so the section counts as configured even if parsing throws.
            AObjCfgData.FObjScalingInfo.FObjSectionInfo.FIsConfigured = true;
            // The CT/PT page is enabled only for meter variant C370.
            if (AObjCfgData.FObjHeaderData.FMeterVariantCode != ConfigurationData.MeterVariantCode.C370)
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = false;
            }
            else
            {
                AObjCfgData.FObjScalingInfo.FObjOptions.FIsCTPTPageSupported = true;
            }

            // Nine values follow, each read from two consecutive strings as one hexadecimal
            // number. VT1–VT3 ratios start at 0, 2 and 4, CT1–CT3 ratios at 6, 8 and 10, and VT/CT
            // phases at 12, 14 and 16. For example, joined text "00C8" is 200, which becomes a
            // ratio of 0.1.
            string[] fetchArray = new string[2];
            string[] valueArray = new string[ValueDataArray.Count];
            ValueDataArray.CopyTo(valueArray, 0);


            Array.Copy(valueArray, 0, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            // Any positive result turns FEnableLinearNonLinear on. This method never turns it off,
            // so a true value set earlier stays.
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT1LinearRatioAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 2, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT2LinearRatioAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 4, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVT3LinearRatioAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 6, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT1LinearRatioAdjust = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT1LinearRatioAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 8, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT2LinearRatioAdjust = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT2LinearRatioAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 10, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT3LinearRatioAdjust = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FCT3LinearRatioAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 12, fetchArray, 0, 2);
            // Phases are scaled by PhaseAdjustment instead, so "0064" (100) becomes 5.0.
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT1LinearPhaseAdjust = CheckPhaseComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT1LinearPhaseAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 14, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT2LinearPhaseAdjust = CheckPhaseComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT2LinearPhaseAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
            Array.Copy(valueArray, 16, fetchArray, 0, 2);
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT3LinearPhaseAdjust = CheckPhaseComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), true);
            if (AObjCfgData.FObjScalingInfo.FObjOptions.FObjLinearAdjustmentOptions.FVTCT3LinearPhaseAdjust > 0)
            {
                AObjCfgData.FObjScalingInfo.FEnableLinearNonLinear = true;
            }
        }
        #endregion
        #region LoadNonLinearData

        /// <summary>
        /// LoadNonLinearData Method is used to convert byte array to configutation Data Scaling object.
        /// and set the value to configuration data Scaling corresponding property.
        /// </summary>
        /// <param name="ValueDataArray">accepts collection as string</param>
        /// <param name="AObjCfgData">accepts configuration data as type cfg_configuration Data</param>
        private void LoadNonLinearData(Collection<string> ValueDataArray, Cfg_ConfigurationData AObjCfgData)
        {
            // String 162 is read as a decimal integer, and any nonzero value sets
            // FApplyExCorrection; a non-decimal string throws FormatException. String 163 is a
            // hexadecimal count of tenths, so "0F" gives 1.5. The collection needs at least 164
            // strings, or this throws before any array is built.
            AObjCfgData.FObjScalingInfo.FApplyExCorrection = Convert.ToBoolean(Convert.ToInt32(ValueDataArray[162]));
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FIBasicAmp = Convert.ToInt32(ValueDataArray[163], 16) / 10.0;
            string[] fetchArray = new string[2];
            string[] valueArray = new string[ValueDataArray.Count];
            ValueDataArray.CopyTo(valueArray, 0);
            // Each CT gets twelve load points of four strings each: two for phase, then two for
            // ratio. CT1 covers strings 18–65, CT2 66–113 and CT3 114–161. Values are unscaled,
            // and the sign is handled by the non-linear branches of the complement helpers.
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1 = new double[12];
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT1 = new double[12];
            for (int index = 0; index < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1.GetLength(0); ++index)
            {
                // Load point 2 of CT1, for example, takes its phase from strings 26–27 and its
                // ratio from strings 28–29.
                Array.Copy(valueArray, 18 + (index * 4), fetchArray, 0, 2);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT1[index] = CheckPhaseComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), false);
                Array.Copy(valueArray, 20 + (index * 4), fetchArray, 0, 2);

                AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT1[index] = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), false);

            }
            // New arrays replace any earlier ones, so no CT2 load point from a previous conversion
            // survives.
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2 = new double[12];
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT2 = new double[12];
            for (int index = 0; index < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2.GetLength(0); ++index)
            {
                Array.Copy(valueArray, 66 + (index * 4), fetchArray, 0, 2);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT2[index] = CheckPhaseComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), false);
                Array.Copy(valueArray, 68 + (index * 4), fetchArray, 0, 2);

                AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT2[index] = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), false);
            }
            // CT3 follows the same four-string pattern from base offset 114, ending at string 161
            // just before the correction flag.
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3 = new double[12];
            AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT3 = new double[12];
            for (int index = 0; index < AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3.GetLength(0); ++index)
            {
                Array.Copy(valueArray, 114 + (index * 4), fetchArray, 0, 2);
                AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointPhaseCT3[index] = CheckPhaseComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), false);
                Array.Copy(valueArray, 116 + (index * 4), fetchArray, 0, 2);

                AObjCfgData.FObjScalingInfo.FObjOptions.FObjNonLinearAdjustmentOptions.FLoadpointRatioCT3[index] = CheckRatioComplements(int.Parse(CommonLibrary.StringArrayToString(fetchArray), System.Globalization.NumberStyles.AllowHexSpecifier), false);
            }

        }
        #endregion
        #endregion

    }

}
