/*
 * Builds the button section. It writes a section-number byte, then one entry for each of
 * subsections 1 and 2, then the section size. A subsection is written only if its number appears
 * in FlistSubSecSupp; otherwise a single zero byte takes its place. Both subsection writers look
 * up the one button event record with event code 0x01 and append their output to the SecTariff
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex;
using EvmeTia.Interface;
using Spark.Extensions;
using ObteVan;

using PririNo;

namespace EvmeTia.StructureToTar
{
    class ButtonStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Never cleared in ConvertConfigurationToTariff. It starts empty only because
        /// ConfigurationToTar creates a new instance for each conversion.
        /// </summary>
        List<byte> SecTariff = new List<byte>();

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjButton.FObjSectionInfo.FStructSectionNumber);

                // IndexOf returns -1 when 1 is not listed. In that case a single zero byte stands
                // in for subsection 1, so subsection 2 still follows it.
                if (AObjCfgData.FObjButton.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                    SaveButtonInfoSS1(AObjCfgData);
                else
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0);

                if (AObjCfgData.FObjButton.FObjOptions.FlistSubSecSupp.IndexOf(2) >= 0)
                    SaveButtonInfoSS2(AObjCfgData);
                else
                    LibraryListOperations.AddOneByteData(SecTariff, (byte)0);

                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                Logger.Log("ButtonStructToTar", "ConvertConfigurationToTariff :" + ex.Message);
            }
            return SecTariff;
        }

        private void SaveButtonInfoSS1(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> LtrTariffSTemp = new List<byte>();

                int BtnEvtCode = 0x01; // Push Button
                // SingleOrDefault gives null when no record has code 0x01, and throws when more
                // than one does. Either way the catch logs the error and this subsection is not
                // appended.
                byte LbCount = (byte)AObjCfgData.FObjButton.FListButtonEventRecord.Where(row => row.FBtnEvtCode == BtnEvtCode).AsEnumerable()
                                                                                    .SingleOrDefault().FListButtonActionRecord.Count;

                // Stores the action count minus one: 3 actions give 2. A count of 0 wraps to 255
                // through the byte cast.
                LibraryListOperations.AddOneByteData(LtrTariffSTemp, (byte)(LbCount - 1));
                LibraryListOperations.AddSubSectionSize(LtrTariffSTemp, (byte)LtrTariffSTemp.Count);

                SecTariff.AddRange(LtrTariffSTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("ButtonStructToTar", "SaveButtonInfoSS2 :" + ex.Message);
            }
        }

        private void SaveButtonInfoSS2(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                List<byte> LtrTemp = new List<byte>();

                VelriNex.ConfigurationData.ButtonEventRecord lPB =
                    AObjCfgData.FObjButton.FListButtonEventRecord.Where(row => row.FBtnEvtCode == 0x01).AsEnumerable().SingleOrDefault();

                // Fbutton0PushIndex selects which action of the push-button record is written. An
                // index out of range throws, and the subsection is then left out.
                byte LibtTemp = (byte)lPB.FListButtonActionRecord[AObjCfgData.FObjButton.Fbutton0PushIndex].FBtnActionCode;
                LibraryListOperations.AddOneByteData(LtrTemp, LibtTemp);

                LibtTemp = (byte)lPB.FBtnEvtCode;
                LibraryListOperations.AddOneByteData(LtrTemp, LibtTemp);
                // The value passed as the subsection size is the number of button event records,
                // not the number of bytes in LtrTemp.
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)AObjCfgData.FObjButton.FListButtonEventRecord.Count);
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("ButtonStructToTar", "SaveButtonInfoSS2 :" + ex.Message);
            }
        }
    }
}
