/*
 * Builds the bill dates section of the tariff output. It writes a section-number byte, then a
 * subsection of three-byte bill date entries closed by a terminator entry, then an optional
 * two-byte billing time subsection, and finally the section size through AddSectionSize.
 * ConvertConfigurationToTariff resets the shared SecTariff list and writes the number. It then
 * calls SaveBillDates and, when bill time is supported, SaveBillingTime. Each of these builds its
 * subsection in a local list and appends it to SecTariff only when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spark.Extensions;
using ObteVan;

using VelriNex;
using EvmeTia.Interface;
using PririNo;

namespace EvmeTia.StructureToTar
{
    public class BillDateStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// Buffer shared by the three methods. Each Save method appends its finished subsection
        /// here.
        /// </summary>
        List<byte> SecTariff = new List<byte>();
        /// <summary>
        /// Index into the per-section item-size table for subsection 2. Subsection 1 uses the
        /// literal index 1.
        /// </summary>
        private const int SS2 = 2;

        private void SaveBillDates(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte>  LtrTemp             = new List<byte>();
            ushort      LshNoofBillDates    = 0;
            int         LbtTemp             = 0;
            byte        LbtDayOfWeek        = 0;
            long        LlgValue            = 0;
            int         LitemSize           = 0;

            try
            {
                for (int count = 0; count < AObjCfgData.FObjBillingDates.FObjListBillingrecord.Count; count++)
                {
                    // Apply-type code for this record. A value of 1 triggers the 9-bit mask below.
                    LbtTemp = (byte)ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjBillingDates.FObjListBillingApply, 
                                    AObjCfgData.FObjBillingDates.FObjListBillingrecord[count].FApplyType);

                    LshNoofBillDates = CommonLibrary.GetPactDateFormat(AObjCfgData.FObjBillingDates.FObjListBillingrecord[count].FBillDate);
                    
                    //prepare the bit string for Applicable to  with 1 bit ==> first bit
                    if (LbtTemp == 1)
                        LshNoofBillDates = (ushort)(LshNoofBillDates & 0x1FF);

                    LbtDayOfWeek = (byte)ConfigurationUtility.GetParameterCodeByDescription(AObjCfgData.FObjBillingDates.FObjListBillingStart, 
                                        AObjCfgData.FObjBillingDates.FObjListBillingrecord[count].FDOWType);

                    // Puts the packed date in the low 16 bits and the day-of-week code in bits 16
                    // to 23. For example, a date of 0x0145 with day code 2 gives 0x020145, which
                    // is then written as three bytes.
                    LlgValue = LshNoofBillDates | (LbtDayOfWeek << 16);

                    LibraryListOperations.AddThreeByteData(LtrTemp, (UInt32)LlgValue);
                }
                // Add terminate entry
                LibraryListOperations.AddThreeByteData(LtrTemp, 0x01FF);

                // Item size for subsection 1. The count written is bytes divided by item size: two
                // records plus the terminator make 9 bytes, so with a size of 3 the count is 3.
                LitemSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjBillingDates.FObjSectionInfo.FStructSectionNumber][1];
                LibraryListOperations.AddSubSectionSize(LtrTemp, (Byte)(LtrTemp.Count / LitemSize));

                // Appending happens last, so if any earlier step throws, this subsection is left
                // out entirely rather than half written.
                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("BillDateStructToTar", "SaveBillDates - On Exe: " + ex.Message);
            }
        }

        private void SaveBillingTime(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte>  LtrTemp     = new List<byte>();
            int         LitemSize   = 0;
            try
            {
                // The billing time value is written as two bytes.
                LibraryListOperations.AddTwoByteData(LtrTemp, (double)AObjCfgData.FObjBillingDates.FBillingTime);
                LitemSize = AObjCfgData.FDicSecNodicSSNoSize[AObjCfgData.FObjBillingDates.FObjSectionInfo.FStructSectionNumber][SS2];
                // With two bytes written and an item size of 2, the subsection count is 1. An item
                // size larger than 2 would give 0 through integer division.
                LibraryListOperations.AddSubSectionSize(LtrTemp, (byte)(LtrTemp.Count/LitemSize));

                SecTariff.AddRange(LtrTemp);
            }
            catch (Exception ex)
            {
                Logger.Log("BillDateStructToTar", "SaveBillingTime - On Exe: " + ex.Message);
            }
        }

        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // Resets the buffer so that calling this method again on the same instance does
                // not add to earlier output.
                SecTariff = new List<byte>();
                int LitemCode = AObjCfgData.FObjBillingDates.FObjSectionInfo.FStructSectionNumber;
                LibraryListOperations.AddOneByteData(SecTariff, (Byte)LitemCode);

                this.SaveBillDates(AObjCfgData);

                // The billing time subsection is present only when the options allow it. Otherwise
                // the section ends after the bill dates subsection.
                if (AObjCfgData.FObjBillingDates.FObjOptions.FIsBillTimeSupported)
                {
                    this.SaveBillingTime(AObjCfgData);
                }

                LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
            }
            catch (Exception ex)
            {
                // On an exception the list built so far is returned, possibly without its section
                // size.
                Logger.Log("BillDateStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            return SecTariff;

        }
    }
}
