/*
 * Builds the configuration name section. It writes two fixed bytes, then at most the first eight
 * bytes of the ASCII form of the name, padded with '0' characters to at least eight, and then the
 * section size. Any exception is logged and whatever was built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VelriNex;
using EvmeTia.Interface;

using Spark.Extensions;
using ObteVan;

namespace EvmeTia.StructureToTar
{
    public class ConfigurationNameStructToTar : IConfigurationToTar
    {
        List<byte> IConfigurationToTar.ConvertConfigurationToTariff(Cfg_ConfigurationData AObjCfgData)
        {
            List<byte> tempTariffData = new List<byte>();

            try
            {

                // Configuration name must be 8 chars as it cannot be empty.
                AObjCfgData.FObjConfigurationName.FConfigName = AObjCfgData.FObjConfigurationName.FConfigName.PadRight(8, '0');

                // The PadRight above also writes the padded name back into the configuration
                // object. A name longer than eight characters is not shortened there; only the
                // loop below stops at eight bytes.
                byte[] LstrConfigurationName = ObteVan.CommonLibrary.getAsciiByteArrayFromString(AObjCfgData.FObjConfigurationName.FConfigName);

                LibraryListOperations.AddOneByteData(tempTariffData, (byte)1);
                // 0x08 matches the largest number of name bytes the loop can write.
                LibraryListOperations.AddOneByteData(tempTariffData, (byte)0x08);

                // Convert the Configuration Name into Binary value
                for (int iIndex = 0; iIndex < LstrConfigurationName.Length && iIndex < 8; iIndex++)
                {
                    LibraryListOperations.AddOneByteData(tempTariffData, LstrConfigurationName[iIndex]);
                }

                // Add Section size at the beginning of Data fields
                LibraryListOperations.AddSectionSize(tempTariffData, (UInt16)tempTariffData.Count);

            }
            catch (Exception ex)
            {
                // A null name fails at PadRight before anything is added, so the returned list is
                // empty.
                Logger.Log("ConfigurationNameStructToTar", "ConvertConfigurationToTariff - On Exe: " + ex.Message);
            }
            return tempTariffData;
        }        

     }
}
