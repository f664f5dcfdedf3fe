/*
 * Rebuilds the summator's feeder-meter list from one binary section. ConvertTariff marks the
 * section visited and hands each numbered subsection to ExtractSubSectionData, which acts only on
 * subsection 2. That subsection's strings become fixed-layout feeder records: a 16-character
 * serial, a one-byte ID and five 4-byte floats. Each record is added to the list and then passed
 * to ConfigurationUtility.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Secure.Configuration.Commissioning;
using VelriNex;
using ConversionData = VelriNex.ConfigurationData;
using PririNo;
using ObteVan;

namespace JalteMex.Converter
{
    public class ConvertSmmatorConfig : IConvertTariff
    {
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjSummatorData.FObjSectionInfo.FIsVisited = true;
                foreach (var data in LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1))
                {
                    ExtractSubSectionData(data.Key, data.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                // ExtractSubSectionData has no handler of its own, so any exception from a feeder
                // record ends up here and stops the remaining subsections.
                Spark.Extensions.Logger.Log("ConvertSmmatorConfig", "ConvertTariff" + ex.Message);
            }
        }

        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            switch (Akey)
            {
                case 2:
                    if (ValueDataArray.Count == 0)
                    {
                        return;
                    }
                    // The list is cleared only for a non-empty subsection 2, so a repeat
                    // conversion replaces the feeders instead of appending duplicates.
                    ACfgObjData.FObjSummatorData.FListFeederMeterDetail.Clear();
                    LoadSecondSubSection(ValueDataArray, ACfgObjData);
                    break;
            }
        }

        private void LoadSecondSubSection(Collection<string> aValueDataArray, Cfg_ConfigurationData AObjCfgData)
        {
            byte[] tempBuffer;
            int count = 0;

            for (int i = 0; i < aValueDataArray.Count; i++)
            {
                tempBuffer = aValueDataArray[i].StringToByteArray();

                // Strings that yield one byte or none are skipped. Any other record needs 37
                // bytes, because its last float starts at offset 33.
                if (tempBuffer.Count() > 1)
                {
                    count = 0;

                    byte[] tempByte;
                    ConversionData.FeederMeterDetail obj = new ConversionData.FeederMeterDetail();

                    tempByte = new byte[4];

                    string description = string.Empty;
                    for (int SerialNoCnt = 0; SerialNoCnt < 16; SerialNoCnt++)
                    {
                        description += Convert.ToChar(tempBuffer[SerialNoCnt]).ToString();
                    }

                    // Trim removes NUL padding at both ends of the 16-character serial.
                    obj.FFeederSerialNo = description.Trim('\0');
                    count += 16;
                    // Byte 16 becomes the ID as its value, from 0 to 255.
                    obj.FFeederID = int.Parse(tempBuffer[count].ToString());

                    //Hexadecimal to float
                    Array.Copy(tempBuffer, ++count, tempByte, 0, 4);
                    obj.FPrimaryVoltage = (double)Conversion.ConvertHexToSingle(tempByte, 0);

                    // count is advanced before the copy, so the floats come from offsets 17, 21,
                    // 25, 29 and 33 in turn. tempByte is fully overwritten each time.
                    Array.Copy(tempBuffer, count += 4, tempByte, 0, 4);
                    obj.FPrimaryCurrent = (double)Conversion.ConvertHexToSingle(tempByte, 0);

                    Array.Copy(tempBuffer, count += 4, tempByte, 0, 4);
                    obj.FSecondaryVoltage = (double)Conversion.ConvertHexToSingle(tempByte, 0);

                    Array.Copy(tempBuffer, count += 4, tempByte, 0, 4);
                    obj.FSecondaryCurrent = Conversion.ConvertHexToSingle(tempByte, 0);

                    Array.Copy(tempBuffer, count += 4, tempByte, 0, 4);
                    obj.FMaxCurrent = Conversion.ConvertHexToSingle(tempByte, 0);

                    AObjCfgData.FObjSummatorData.FListFeederMeterDetail.Add(obj);
                    // A record that is too short throws before this point and is never added;
                    // feeders parsed earlier stay in the list.
                    ConfigurationUtility.UpdateReferencePowerAndFACValue(obj);
                }
            }
        }
    }
}
