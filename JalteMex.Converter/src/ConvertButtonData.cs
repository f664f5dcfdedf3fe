/*
 * Loads button settings from the button section of a tariff image. ConvertTariff marks the section
 * visited and feeds each sub-section to ExtractSubSectionData. Sub-section 2 is decoded into an
 * event code and an action code, which select entries in the button event list already on the
 * configuration object. Any exception, including one from these lookups, is caught and logged in
 * ConvertTariff and stops the remaining sub-sections.
 */
using VelriNex;
using PririNo;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ConfigurationData = VelriNex.ConfigurationData;

namespace JalteMex.Converter
{
    class ConvertButtonData : IConvertTariff
    {
        void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                AObjCfgData.FObjButton.FObjSectionInfo.FIsVisited = true;
                var SubSectionWisedata = LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);
                foreach (var entry in SubSectionWisedata)
                {
                    ExtractSubSectionData(entry.Key, entry.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ConvertButtonData", "ConvertTariff :" + ex.Message);
            }
        }

        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            Collection<UInt64> lCollection;
            switch (Akey)
            {
                case 1:
                    if (ValueDataArray.Count == 0)
                        return;
                    lCollection = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                    LibraryBitsNBytes.UInt64CollectionToByteArray(lCollection);
                    break;
                case 2:
                    if (ValueDataArray.Count == 0)
                        return;
                    lCollection = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                    LoadEventAction(lCollection, ACfgObjData);
                    break;
            }
        }


        private void LoadEventAction(Collection<UInt64> temp, Cfg_ConfigurationData AObjCfgData)
        {
            ConfigurationData.ButtonEventRecord lButtonEventActionRecordSelected;
            int ButtonActionCode, ButtonEventCode = ButtonActionCode = 0;
            // Only the first value is read: its low byte is the event code and the next byte is
            // the action code, so 0x0305 gives event 5 and action 3.
            ButtonEventCode = (int)(temp[0] & 0xFF);
            ButtonActionCode = ((int)(temp[0] >> 8) & 0xFF);
            // SingleOrDefault yields null when no event has the code and throws when several do;
            // in either case the statements below fail and ConvertTariff logs the error.
            lButtonEventActionRecordSelected = AObjCfgData.FObjButton.FListButtonEventRecord.Where(row => row.FBtnEvtCode == ButtonEventCode).AsEnumerable().SingleOrDefault();
            // The record is written back at FBtnEvtMstRefno - 1, so the reference number serves as
            // a 1-based position in the list.
            AObjCfgData.FObjButton.FListButtonEventRecord[lButtonEventActionRecordSelected.FBtnEvtMstRefno - 1].FBtnEvtName = lButtonEventActionRecordSelected.FBtnEvtName;
            // When no action has the code, FirstOrDefault gives 0 and the stored index becomes -1.
            AObjCfgData.FObjButton.Fbutton0PushIndex = lButtonEventActionRecordSelected.FListButtonActionRecord.Where(row => row.FBtnActionCode == ButtonActionCode).Select(row => row.FBtnActionMstRefNo).AsEnumerable().FirstOrDefault() - 1;
        }
    }
}
