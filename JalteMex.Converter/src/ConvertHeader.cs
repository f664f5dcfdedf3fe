/*
 * Decodes the fixed header bytes of a tariff block into the header data. Bytes 0 to 2 give the
 * structure, processor and family identifiers, and byte 3 the version. Byte 5 carries class and
 * other flags whose meaning depends on the meter type, and type 4 may also carry a billing-date
 * word at offset 6. The family identifier is turned into a family type ID through two
 * master-config maps, and the clem and meter type IDs are fixed to 1. An exception at any step is
 * logged, leaving later fields unset.
 */
using System;
using VelriNex;
using ObteVan;
using Spark.Extensions;

namespace JalteMex.Converter
{
    public class ConvertHeader : IConvertTariff 
    {
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                ACfgObjData.FObjHeaderData.FStructTypeIdentifier = temp[0];
                ACfgObjData.FObjHeaderData.FProcessorTypeIdentifier = temp[1];
                ACfgObjData.FObjHeaderData.FFamilyTypeIdentifier = temp[2];

                if (ACfgObjData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    // Meter type 4 uses byte 5 shifted right by one as the billing-date flag; only
                    // values 0 and 1 change the invoke settings. The class is taken from the same
                    // byte, as for the other types, so a meter read later matches it.
                    ACfgObjData.FObjHeaderData.FClassTypeID = CommonLibrary.GetCategoryTypeId(temp[5]);
                    // Byte 5 values 0 and 1 give ACFlag 0, and values 2 and 3 give ACFlag 1.
                    // Values 4 and above give 2 or more, which leaves the invoke settings
                    // untouched.
                    int ACFlag = temp[5] >> 1;

                    if (ACFlag == 0)
                    {
                        ACfgObjData.FObjConfigurationName.FInvokeId = 0;
                    }

                    if (ACFlag == 1)
                    {
                        int arrOffset = 6;
                        // The word at offset 6 is converted to a date and stored as both the value
                        // read from the meter and the current billing-date invoke.
                        int BillingDateInvoke = LibraryListOperations.ReadWordDataType(temp, arrOffset);
                        ACfgObjData.FObjConfigurationName.BillingDateInvokeRead = CommonLibrary.GetPactFormatDate(BillingDateInvoke);
                        ACfgObjData.FObjConfigurationName.FBillingDateInvoke = ACfgObjData.FObjConfigurationName.BillingDateInvokeRead;
                        ACfgObjData.FObjConfigurationName.FInvokeId = 1;
                    }
                }
                else
                {
                    switch (ACfgObjData.FObjMasterConfig.DLMSMeterType)
                    {
                        case 3:
                            // Type 3 fixes the class to 1, and byte 5 supplies the two summation
                            // values through the ref outputs instead.
                            ACfgObjData.FObjHeaderData.FClassTypeID = 1;
                            int SummationType = 0;
                            int SwitchSummationType = 0;
                            CommonLibrary.GetSummationTypeValue(temp[5], ref SummationType, ref SwitchSummationType);
                            ACfgObjData.FObjHeaderData.FSummationTypeID = SummationType;
                            ACfgObjData.FObjHeaderData.FSwitchSummationType = SwitchSummationType;
                            break;
                        case 0:
                        case 2:

                            ACfgObjData.FObjHeaderData.FSubProductTypeID = 0;
                            ACfgObjData.FObjHeaderData.FSubProductSupported = false;

                            // Bit 1 wins over bit 3: when both are set, only bit 1 is taken and
                            // cleared, and bit 3 stays in the byte used for the class ID. The
                            // matched bit is cleared in the caller's array before
                            // GetCategoryTypeId runs, so the class is derived without it.
                            if (LibraryListOperations.GetBit(temp[5], 1))
                            {
                                ACfgObjData.FObjHeaderData.FSubProductTypeID = 1;
                                LibraryListOperations.SetBit(ref temp[5], 1, false);
                            }
                            else if (LibraryListOperations.GetBit(temp[5], 3))
                            {
                                ACfgObjData.FObjHeaderData.FSubProductTypeID = 2;
                                LibraryListOperations.SetBit(ref temp[5], 3, false);
                            }

                            if(ACfgObjData.FObjHeaderData.FSubProductTypeID != 0)
                                ACfgObjData.FObjHeaderData.FSubProductSupported = true;

                            ACfgObjData.FObjHeaderData.FClassTypeID= CommonLibrary.GetCategoryTypeId(temp[5]);
                            break;

                        default:
                            ACfgObjData.FObjHeaderData.FClassTypeID = CommonLibrary.GetCategoryTypeId(temp[5]);
                            break;
                    }
                }

                // Set after the type-specific branch, so an exception in that branch leaves the
                // version unset.
                ACfgObjData.FObjHeaderData.FVersionTypeID = temp[3];

                string Index;
                // The family byte is first mapped to a name, and the name to the family type ID.
                // If either lookup throws, the catch logs it and the two fixed IDs below are not
                // set.
                Index = ACfgObjData.FObjMasterConfig.FdicFamilyIdentifierOption[ACfgObjData.FObjHeaderData.FFamilyTypeIdentifier];
                ACfgObjData.FObjHeaderData.FFamilyTypeID = ACfgObjData.FObjMasterConfig.FdicFamilyTypeOption[Index];
                ACfgObjData.FObjHeaderData.FClemTypeID = 1;
                ACfgObjData.FObjHeaderData.FMeterTypeID = 1;


            }
            catch (Exception ex)
            {
                Logger.Log("ConvertHeader", "ConvertTariff - On Exe: " + ex.Message);
            }
        }
    }
}
