/*
 * Turns the billing-dates section of a tariff image into billing records on the configuration
 * object. ConvertTariff marks the section visited, splits its bytes into numbered sub-sections and
 * hands each to ExtractSubSectionData, which parses the hex strings into 64-bit values.
 * Sub-section 1 rebuilds the record list through LoadBillingData, and sub-section 2 sets the
 * billing time. Errors are logged and not rethrown, so a bad section can leave the object partly
 * filled.
 */
using ObteVan;
using PririNo;
using VelriNex;
using System;
using System.Collections.ObjectModel;
using ConfigurationData = VelriNex.ConfigurationData;

namespace JalteMex.Converter
{
    public class ConvertBillingData : IConvertTariff
    {
       void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
        {
            try
            {
                // The flag is set before any parsing, so the section counts as visited even when
                // extraction below throws.
                AObjCfgData.FObjBillingDates.FObjSectionInfo.FIsVisited = true;
                var SubSectionWisedata = ObteVan.LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize);
                foreach (var entry in SubSectionWisedata)
                {
                    ExtractSubSectionData(entry.Key, entry.Value, AObjCfgData);
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertButtonData", "ConvertTariff" + ex.Message);
            }
        }

        private void ExtractSubSectionData(int Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
        {
            try
            {
                Collection<UInt64> lCollection;
                switch (Akey)
                {
                    case 1:
                        if (ValueDataArray.Count == 0)
                            return;
                        lCollection = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        LoadBillingData(lCollection, ACfgObjData);
                        break;
                    case 2:
                        if (ValueDataArray.Count == 0)
                            return;
                        lCollection = LibraryStringManipulation.HexStringFormatToArray(ValueDataArray);
                        // Only the first parsed value is used, and it is narrowed to int.
                        ACfgObjData.FObjBillingDates.FBillingTime = (int)(lCollection[0]);
                        break;
                }
            }
            catch (Exception ex)
            {
                Spark.Extensions.Logger.Log("ConvertBillingData", "ExtractSubSectionData" + ex.Message);
            }
        }

        private void LoadBillingData(Collection<UInt64> ACol, Cfg_ConfigurationData AObjCfgData)
        {
            ConfigurationData.BillingRecord lObjBillingRecord;
            int lIndexer = 0;
            int lBillingDate = 0;
            // Each call replaces any earlier record list rather than adding to it.
            AObjCfgData.FObjBillingDates.FObjListBillingrecord = new System.Collections.Generic.List<ConfigurationData.BillingRecord>();
            // The bound Count - 1 leaves the final collection value unread.
            for (int lOccurance = 0; lOccurance < ACol.Count - 1; lOccurance++)
            {
                lObjBillingRecord = new ConfigurationData.BillingRecord();
                var lUintValue = ACol[lOccurance];
                // Bits 16–19 give the day-of-week type code looked up in the billing-start list;
                // for example, 0x00030215 gives code 3.
                lIndexer = ((int)(lUintValue >> 16) & 0x0F);
                lObjBillingRecord.FDOWType = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjBillingDates.FObjListBillingStart, lIndexer);

                lBillingDate = (int)(lUintValue & 0xFFFF);
                // Bits 9–15 of the 16-bit date choose the apply type. For 0x0215 (533), 533 >> 9
                // is 1, so apply code 2 is used; only date values below 0x200 give code 1. The
                // full 16 bits, apply bits included, go to the date formatter.
                int lApplyType = lBillingDate >> 9;
                lObjBillingRecord.FBillDate = ObteVan.CommonLibrary.GetPactFormatDate(lBillingDate);
                if (lApplyType == 0)
                {
                    lObjBillingRecord.FApplyType = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjBillingDates.FObjListBillingApply, 1);
                }
                else
                {
                    lObjBillingRecord.FApplyType = ConfigurationUtility.GetParameterDescriptionByCode(AObjCfgData.FObjBillingDates.FObjListBillingApply, 2);
                }
                AObjCfgData.FObjBillingDates.FObjListBillingrecord.Add(lObjBillingRecord);
            }
        }
    }
}
