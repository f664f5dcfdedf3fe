/*
 * Turns the summator settings into one tariff section: a section-number byte, subsection 1 holding
 * only the feeder count, subsection 2 holding one record per feeder, then a section size. Both
 * Save methods append to the SecTariff field, so ConvertConfigurationToTariff resets it first and
 * calls them in that order. Only ConvertConfigurationToTariff catches exceptions, so a failure in
 * either Save method ends the conversion and returns what was appended until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteVan;
using EvmeTia.Interface;
using PririNo;
using VelriNex;
using ConfigurationData = VelriNex.ConfigurationData;
using Spark.Extensions;
using Secure.Configuration.Commissioning;

namespace EvmeTia.StructureToTar
{
    public class SummatorConfigStructToTar : IConfigurationToTar
    {
        #region CONST

        const int SS1 = 1;
        const int SS2 = 2;

        #endregion CONST

        private List<byte> SecTariff = new List<byte>();

        /// <summary>
        /// Each feeder record is a 16-byte serial, one ID byte and five four-byte values; when
        /// every value gives four bytes a record is 37 bytes, so three feeders take 111.
        /// </summary>
        private void SaveSecondSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> tempTar = new List<byte>();

            for (int i = 0; i < AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Count; i++)
            {
                ConfigurationData.FeederMeterDetail objFeederDetails = AObjCfgData.FObjSummatorData.FListFeederMeterDetail[i];

                // Short serials are padded in front with zero bytes, so a 10-character serial gets
                // six leading zeros; a serial longer than 16 bytes gets no padding and is written
                // in full, making the record longer.
                byte[] feederserialno = CommonLibrary.getAsciiByteArrayFromString(objFeederDetails.FFeederSerialNo);

                //feeder serial number need to be 16 bytes so append '0' to get 16 bytes
                for (int j = 0; j < 16 - feederserialno.Length; j++)
                {
                    LibraryListOperations.AddOneByteData(tempTar, (byte)0);
                }

                //actual feeder serial number
                for (int j = 0; j < (feederserialno.Length); j++)
                {
                    LibraryListOperations.AddOneByteData(tempTar, feederserialno[j]);
                }

                // The feeder ID cast keeps only its low 8 bits.
                LibraryListOperations.AddOneByteData(tempTar, (byte)objFeederDetails.FFeederID);

                Add4byteFloatingVlaue((float)objFeederDetails.FPrimaryVoltage, tempTar);
                Add4byteFloatingVlaue((float)objFeederDetails.FPrimaryCurrent, tempTar);
                Add4byteFloatingVlaue((float)objFeederDetails.FSecondaryVoltage, tempTar);
                Add4byteFloatingVlaue(objFeederDetails.FSecondaryCurrent, tempTar);
                Add4byteFloatingVlaue(objFeederDetails.FMaxCurrent, tempTar);
            }

            int lStatus_SS2;

            lStatus_SS2 = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjSummatorData.FObjSectionInfo.FStructSectionNumber][SS2];

            // With no feeders the subsection holds no data bytes and its size byte is 0.
            LibraryListOperations.AddSubSectionSize(tempTar, (byte)(tempTar.Count / lStatus_SS2));
            SecTariff.AddRange(tempTar);
        }

        /// <summary>
        /// Writes the bytes of the hex text that Conversion.ConvertSingleToHex gives for the value,
        /// in that text's order, or four zero bytes when the parse returns null.
        /// </summary>
        private void Add4byteFloatingVlaue(float aOBjValue, List<byte> tempTar)
        {
            byte[] byteArray = null;
            byteArray = CommonLibrary.StringToByteArray(Conversion.ConvertSingleToHex(aOBjValue));
            if (byteArray != null)
            {
                foreach (byte item in byteArray)
                {
                    LibraryListOperations.AddOneByteData(tempTar, item);
                }
            }
            else
            {
                LibraryListOperations.AddFourByteData(tempTar, 0x00000000);
            }
        }

        private void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> tempTar = new List<byte>();

            // The feeder count is one byte, so 256 feeders would be written as 0.
            LibraryListOperations.AddOneByteData(tempTar, (byte)AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Count);

            // The divisor is keyed by the section number and subsection 1; a missing key throws
            // out to ConvertConfigurationToTariff.
            int lStatus_SS1 = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjSummatorData.FObjSectionInfo.FStructSectionNumber][SS1];

            LibraryListOperations.AddSubSectionSize(tempTar, (byte)(tempTar.Count / lStatus_SS1));
            SecTariff.AddRange(tempTar);
        }

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();

                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjSummatorData.FObjSectionInfo.FStructSectionNumber);

                SaveFirstSubSection(AObjCfgData);
                SaveSecondSubSection(AObjCfgData);
                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ac_Exe)
            {
                Logger.Log("SummatorConfigStructToTar", "ConvertConfigurationToTariff - On Exe: " + ac_Exe.Message);
            }
            return SecTariff;
        }
    }
}
