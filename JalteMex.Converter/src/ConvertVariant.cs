/*
 * Reads the variant bytes of a tariff image into the header data. Byte 4 is looked up as a CLEM
 * variant number and byte 5 becomes a power-of-two meter type. Bytes 6 and 7, when present, set
 * the IO variant code and the IEC 61850 configuration flag.
 */
using VelriNex.ConfigurationData;
using System;
using System.Linq;
using VelriNex;
using ObteVan;

namespace JalteMex.Converter
{
    public class ConvertVariant : IConvertTariff
    {
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData ACfgObjData)
        {
            // Needs at least six bytes, and nothing here catches the exception that shorter input
            // throws.
            int ClemVariantNo = temp[4];
            int ClemType = temp[5];
            // If no variant matches, FirstOrDefault leaves the default value.
            ACfgObjData.FObjHeaderData.FClemTypeID = ACfgObjData.FObjMasterConfig.FListClemDetailMaster
                                                                .Where(row=>row.CLEMVariantNo == ClemVariantNo)
                                                                .Select(row=>row.ClemID)
                                                                .AsEnumerable()
                                                                .FirstOrDefault();
            // For example, type 3 gives 2^3 = 8.
            ACfgObjData.FObjHeaderData.FMeterTypeID = (int)Math.Pow(2, ClemType);
            if (temp.Length > 6)
            {
                ACfgObjData.FObjHeaderData.FIOVariantCodeInMeter = temp[6];
            }
            else
            {
                // Without byte 6, the code falls back to 6 for the four listed meter types and 3
                // for all others.
                switch (ACfgObjData.FObjMasterConfig.DLMSMeterType)
                {
                    case (int)MasterConfiguration.DLMSMeterType.DLMS:
                    case (int)MasterConfiguration.DLMSMeterType.NIS:
                    case (int)MasterConfiguration.DLMSMeterType.ENIS:
                    case (int)MasterConfiguration.DLMSMeterType.IEC61850:
                        {
                            ACfgObjData.FObjHeaderData.FIOVariantCodeInMeter = 6;
                            break;
                        }
                    default:
                        {
                            ACfgObjData.FObjHeaderData.FIOVariantCodeInMeter = 3;
                            break;
                        }
                }
            }

            if ((ACfgObjData.FObjMasterConfig.DLMSMeterType == (int)MasterConfiguration.DLMSMeterType.IEC61850)
                && (ACfgObjData.FObjHeaderData.FVersionTypeID >= 2)
                && (temp.Length > 7))
            {
                // Only bit 0 of byte 7 is used.
                ACfgObjData.FObjIEC61850Data.IEC61850MeterConfiguration = temp[7] & 0x1;
            }
        }
    }
}
