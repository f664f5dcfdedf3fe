/*
 * Builds a section with fixed number 0x22 describing the meter variant from header data. It writes
 * the section number, a count of the data bytes that follow, the variant byte, a meter-type byte
 * and, for versioned headers, the IO variant code, and then the section size. Each call replaces
 * SecTariff with a new list.
 */
using VelriNex;
using EvmeTia.Interface;
using ObteVan;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvmeTia.StructureToTar
{
	public class VarSectionToTar : IConfigurationToTar
	{
		const byte VAR_SECTION_NO = 0x22;
		/// <summary>
		/// Holds the bytes of the section being built; replaced with a new list at the start of
		/// each conversion call.
		/// </summary>
		List<byte> SecTariff = new List<byte>();

		/// <summary>
		/// Returns 0x00 for every meter type ID; both branches give the same value.
		/// </summary>
		byte GetMeterTypeCode(byte AMeterTypeID)
		{
			byte AByteMtrTypCode = 0x00;
			if (AMeterTypeID == 0x01)
			{
				//Energy Meter
				AByteMtrTypCode = 0x00;
			}
			else
			{
				AByteMtrTypCode = 0x00;
			}
			return AByteMtrTypCode;
		}

        /// <summary>
        /// Maps the single-bit identifiers 0x01 to 0x10 to their bit positions 0 to 4; for example,
        /// 0x04 gives 2. Combined bits or any other value give 0.
        /// </summary>
        byte GetClemTypeCode(byte AClemID)
        {
            byte ByteClem = 0x00;
            switch (AClemID)
            {
                case 0x01:
                    //P4-5P
                    ByteClem = 0x00;
                    break;
                case 0x02:
                    //P4-8P
                    ByteClem = 0x01;
                    break;
                case 0x04:
                    //P11-8P IS
                    ByteClem = 0x02;
                    break;
                case 0x08:
                    //P11-11P IS
                    ByteClem = 0x03;
                    break;
                case 0x10:
                    //P2-8P
                    ByteClem = 0x04;
                    break;
                default:
                    ByteClem = 0x00;
                    break;
            }
            return ByteClem;
        }

		List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
		{
			byte AByteMtrType, AByteClemIndx;
			int AIntProductCode = (int)AObjCfgData.FObjHeaderData.FProductCode;
			SecTariff = new List<byte>();
			LibraryListOperations.AddOneByteData(SecTariff, VAR_SECTION_NO);
            // The byte written is the number of data bytes that follow. It is 3 when the header
            // carries a version type or meter version, because the IO variant byte is added under
            // the same test at the end; otherwise it is 2.
            if (AObjCfgData.FObjHeaderData.FVersionTypeID != 0 || AObjCfgData.FObjHeaderData.FMeterVersionId != 0)
            {
                LibraryListOperations.AddOneByteData(SecTariff, (byte)0x03);
            }
            else
            {
				LibraryListOperations.AddOneByteData(SecTariff, (byte)0x02);
            }

            int AIntVariant = (int)AObjCfgData.FObjHeaderData.FMeterVariantCode;
            // For product code 1, the product code is shifted into bit 5 and added to the variant,
            // unless the header has version type 0 and family identifier 0x35. For example,
            // variant 4 becomes 36. The sum is truncated to one byte.
            if (AIntProductCode == 1)
            {
                if (AObjCfgData.FObjHeaderData.FVersionTypeID != 0 || AObjCfgData.FObjHeaderData.FFamilyTypeIdentifier != 0x35)
                {
                    AIntProductCode = AIntProductCode << 5;
                    AIntVariant += AIntProductCode;
                }
            }
            AByteClemIndx = (byte)AIntVariant;
            LibraryListOperations.AddOneByteData(SecTariff, AByteClemIndx);

            
			AByteMtrType = GetMeterTypeCode((byte)AObjCfgData.FObjHeaderData.FMeterTypeID);			
			LibraryListOperations.AddOneByteData(SecTariff, AByteMtrType);

            if (AObjCfgData.FObjHeaderData.FVersionTypeID != 0 || AObjCfgData.FObjHeaderData.FMeterVersionId != 0)
            {
                LibraryListOperations.AddOneByteData(SecTariff, (byte)AObjCfgData.FObjIOTypeDefinition.FSelectedIOVariantCode);
            }

			LibraryListOperations.AddSectionSize(SecTariff, (ushort)SecTariff.Count);
			return SecTariff;
		}
	}
}
