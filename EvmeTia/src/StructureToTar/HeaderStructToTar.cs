/*
 * Builds the header bytes from FObjHeaderData: four identifier bytes and a reserved 0xFF, then a
 * type-dependent tail. That tail is an invoke field with padding or a billing date for
 * PactDLMS3Element, or a class byte followed by two 0xFF fillers for the other types. It has no
 * exception handling and adds no size, so any exception reaches the caller.
 */
using VelriNex;
using EvmeTia.Interface;
using ObteVan;
using System.Collections.Generic;
using System;

namespace EvmeTia.StructureToTar
{
    public class HeaderStructToTar : IConfigurationToTar
    {
        /// <summary>
        /// The result is 8 bytes for every type, except PactDLMS3Element with an FInvokeId other
        /// than 0 or 1, which gets no tail and stays at 5 bytes.
        /// </summary>
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            UInt16 luintFixedReadDate = 0;

            List<byte> tariff = new List<byte>();
            // Header data
            LibraryListOperations.AddOneByteData(tariff, (byte)AObjCfgData.FObjHeaderData.FStructTypeIdentifier);  // SS0 -* not included in ss count
            LibraryListOperations.AddOneByteData(tariff, (byte)AObjCfgData.FObjHeaderData.FProcessorTypeIdentifier);
            LibraryListOperations.AddOneByteData(tariff, (byte)AObjCfgData.FObjHeaderData.FFamilyTypeIdentifier);
            LibraryListOperations.AddOneByteData(tariff, (byte)AObjCfgData.FObjHeaderData.FVersionTypeID);

            LibraryListOperations.AddOneByteData(tariff, 0xFF);  // reserved

            byte lByteClassTypeSumType = 0;
            switch (AObjCfgData.FObjMasterConfig.DLMSMeterType)
            {
                case (int)DLMSMeterTyeEnum.PactDLMS3Element:
                    if (AObjCfgData.FObjConfigurationName.FInvokeId == 0)// means Synchronization end scenario
                    {
                        LibraryListOperations.AddOneByteData(tariff,0);
                        LibraryListOperations.AddOneByteData(tariff, 0xFF);
                        LibraryListOperations.AddOneByteData(tariff, 0xFF);
                    }
                    if(AObjCfgData.FObjConfigurationName.FInvokeId == 1)//meanbilling date schedule scenario
                    {
                        int invokeData = 2;
                        // For FInvokeId 1 the byte written is 2, not the FInvokeId itself,
                        // followed by the two bytes from CommonLibrary.GetPactDateFormat for the
                        // billing date.
                        LibraryListOperations.AddOneByteData(tariff, (byte)invokeData);
                        luintFixedReadDate = CommonLibrary.GetPactDateFormat(AObjCfgData.FObjConfigurationName.FBillingDateInvoke);
                        LibraryListOperations.AddTwoByteData(tariff, luintFixedReadDate);
                    }
                    break;
                case (int)DLMSMeterTyeEnum.PactDLMS3phase:
                    // The summation type fills the high nibble: 3 << 4 = 0x30. The byte cast drops
                    // higher bits, so only values 0 to 15 keep their value, and bit 6 is then set
                    // from FSwitchSummationType.
                    lByteClassTypeSumType = (byte)(AObjCfgData.FObjHeaderData.FSummationTypeID << 4);
                    LibraryListOperations.SetBit(ref lByteClassTypeSumType, 6, Convert.ToBoolean(
                        AObjCfgData.FObjHeaderData.FSwitchSummationType));
                    LibraryListOperations.AddOneByteData(tariff, lByteClassTypeSumType);    // Class and Summation type
                    LibraryListOperations.AddOneByteData(tariff, 0xFF);                     // subproduct type              // not supporting in V1.1 for the configuration flow , will be continued development from existing phase
                    LibraryListOperations.AddOneByteData(tariff, 0xFF);                     // reserved
                    break;
                case (int)DLMSMeterTyeEnum.PactDLMS1phase:
                    {
                        // The class type fills the high nibble in the same way. Only the MiniMain
                        // and MiniCouple sub-products set a low bit (1 or 3); any other
                        // sub-product, or no sub-product support, leaves the low nibble 0.
                        lByteClassTypeSumType = (byte)(AObjCfgData.FObjHeaderData.FClassTypeID << 4);

                        if (AObjCfgData.FObjHeaderData.FSubProductSupported)
                        {
                            // more bit are allocated to sub product type as it can become more complicated in the future eg: add data/basic data/dataplus data
                            if (AObjCfgData.FObjHeaderData.FSubProductTypeID == (int)EnumPACTSubProductTypes.PACT1PhaseMiniMain)
                            {
                                LibraryListOperations.SetBit(ref lByteClassTypeSumType, 1, true);
                            }
                            else if (AObjCfgData.FObjHeaderData.FSubProductTypeID == (int)EnumPACTSubProductTypes.PACT1PhaseMiniCouple)
                            {
                                LibraryListOperations.SetBit(ref lByteClassTypeSumType, 3, true);
                            }
                        }
                        LibraryListOperations.AddOneByteData(tariff, lByteClassTypeSumType);    // Class and Summation type
                        LibraryListOperations.AddOneByteData(tariff, 0xFF);                     // reserved
                        LibraryListOperations.AddOneByteData(tariff, 0xFF);                     // reserved
                        break;
                    }
                default:
                    // Other types get the class nibble with no sub-product or summation bits.
                    lByteClassTypeSumType = (byte)(AObjCfgData.FObjHeaderData.FClassTypeID << 4);
                    LibraryListOperations.AddOneByteData(tariff, lByteClassTypeSumType);    // Class and Summation type
                    LibraryListOperations.AddOneByteData(tariff, 0xFF);                     // subproduct type
                    LibraryListOperations.AddOneByteData(tariff, 0xFF);                     // reserved
                    break;
            }
            return tariff;
        }
    }
}
