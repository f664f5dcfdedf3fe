/*
 * Turns the data-communication part of a configuration into a section of tariff bytes.
 * ConvertConfigurationToTariff starts a fresh list holding the section number. It then lets
 * SaveFirstSubSection append sub-section 1 and finally adds the section size taken from the list's
 * count, so the size covers both earlier steps. Errors in either step are logged rather than
 * thrown, and whatever bytes were gathered are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelriNex;
using EvmeTia;
using PririNo;
using ObteVan;

using EvmeTia.Interface;
using Spark.Extensions;

namespace EvmeTia.StructureToTar
{
    public class DataCommStructToTar : IConfigurationToTar
    {
        #region Members

        /// <summary>
        /// Shared by both methods: ConvertConfigurationToTariff creates it and SaveFirstSubSection
        /// appends to it, so SaveFirstSubSection must run after the list exists.
        /// </summary>
        List<byte> SecTariff;

        #endregion

        #region Private Functions

        /// <summary>
        /// To save first sub-section
        /// </summary>
        void SaveFirstSubSection(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Bytes collect in a local list and reach SecTariff only at the end, so an
                // exception partway adds nothing from this sub-section.
                List<byte> lListByte = new List<byte>();

                if (AObjCfgData.FObjDataCOmmunication.FObjOptions.FlistSubSecSupp.IndexOf(1) >= 0)
                {
                    if (!AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsBillingSetSupported)
                    {
                        LibraryListOperations.AddOneByteData(lListByte, (byte)255);
                    }
                    if (AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsFlagsSupported)
                    {
                        // The selected parameter codes are summed into one 16-bit flag word.
                        int lIntFlag = ConfigurationUtility.GetSelectedParameterCodeList(AObjCfgData.FObjDataCOmmunication.FObjListParameters).Sum();
                        LibraryListOperations.AddTwoByteData(lListByte, (ushort)lIntFlag);
                    }
                    if (AObjCfgData.FObjDataCOmmunication.FObjOptions.FIsLockoutPeriodSupp)
                    {
                        LibraryListOperations.AddTwoByteData(lListByte, (double)AObjCfgData.FObjDataCOmmunication.FSelLockoutTime);
                    }

                    // The divisor is entry 1 of the table for this section number. For example, 5
                    // bytes with a divisor of 1 give a size byte of 5, while a divisor of 0 throws
                    // and is logged below.
                    int lIntSubSectionIndex = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjDataCOmmunication.FObjSectionInfo.FStructSectionNumber][1];
                    LibraryListOperations.AddSubSectionSize(lListByte, (byte)(lListByte.Count / lIntSubSectionIndex));
                }
                else
                {
                    // When sub-section 1 is not listed as supported, a single 0 byte stands in for
                    // it.
                    LibraryListOperations.AddOneByteData(lListByte, 0);
                }
                SecTariff.AddRange(lListByte);
            }
            catch (Exception ex)
            {
                Logger.Log("DataCommStructToTar", "SaveFirstSubSection - On Exe: " + ex.Message);
            }
        }
        
        #endregion

        #region Interface Functions

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                SecTariff = new List<byte>();

                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjDataCOmmunication.FObjSectionInfo.FStructSectionNumber);
                SaveFirstSubSection(AObjCfgData);

                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
               Logger.Log("DataCommStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            return SecTariff;
        }

        #endregion
    }
}
