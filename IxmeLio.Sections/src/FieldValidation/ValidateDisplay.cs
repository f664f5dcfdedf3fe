/*
 * Checks display page configuration through IValidateSections. Online checks take a
 * ValidateSingleParameter whose FOptionId picks the rule: room for one more dragged display, room
 * for a whole group, or the length of a page separator label. Both count checks set capacity to
 * FDisplayLimit.FMax minus the number of page separators and compare it with the displays summed
 * over every page list in FDicOfDisplayList. The offline check walks the page lists from the last
 * separator down, refusing a filled page above an empty one and requiring the lowest pages to hold
 * displays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxmeLio.Interface;
using VelriNex;
using ZalviLin;
using Spark.Extensions;
using VelriNex.CommonClass;
using ConfigurationData = VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateDisplay : IValidateSections
    {
        #region Methods
        //Function validates user selected configuration and returns the Error Code
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                ValidateSingleParameter lObjVSP = Obj as ValidateSingleParameter;
                // An option id that matches no case leaves the result at NoError.
                switch (lObjVSP.FOptionId)
                {
                    case (int)CommonData.ConfigValidationOption.OnSelectedDraggingMode:
                        liErrorCode = GetDraggingModeDisplayResultCode(AObjCfgData);
                        break;

                    case (int)CommonData.ConfigValidationOption.OnSeletedGroupDragAndDrop:
                        liErrorCode = GetGroupDragAndDropStatusCode(AObjCfgData, lObjVSP.FKeyValue);
                        break;
                    case (int)CommonData.ConfigValidationOption.OnAddingDirectPageSeparatorLabel:
                        //Condition to check the received string length which signifies whether the received value is Time or Date.
                        if (string.IsNullOrEmpty(lObjVSP.FUpdateVal) || lObjVSP.FUpdateVal.Length != (int)CommonData.DateTimeRequiredLength.SelectedSingle) 
                        { liErrorCode = (int)ResultCode.SelectedLabelNotMatchWithFormat; }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDisplay", "GetOnlineValidationCode :" + ex.Message);
            }


            return liErrorCode;
        }

        //Function validates offline configuration file for if the number of pagesepearator exists less than in PageSeparatorNumOfTotal
        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                // FNoOfDisplayPageSep serves as the highest page key to inspect, and the last
                // separator's label is read from position count - 1 of the separator name values.
                int liSetMaxPageNo = (Obj as ConfigurationData.Cfg_DisplayData).FNoOfDisplayPageSep;
                int liMinPageNo = (int)ConfigurationData.Cfg_DisplayData.DisplayPageMinNo.Second;
                
                string LsPageSepLabel = ((Obj as ConfigurationData.Cfg_DisplayData).FdicPageSeparatorNoAndName.Values.ElementAt((liSetMaxPageNo - 1))).ToUpper();
                // If the last separator's label contains "SEALED BUTTON" in any letter case, the
                // scan leaves it out: the top page drops by one and the lowest checked page rises
                // by one.
                bool lbLast = LsPageSepLabel.Contains("SEALED BUTTON");   

                if (lbLast)
                {
                    liSetMaxPageNo--;
                    liMinPageNo++;
                }
                // Each page that holds displays needs the page below it filled too. With 3
                // separators and no sealed label, displays on page 3 with page 2 empty return
                // BlankPageSeparator at once.
                for (int i = liSetMaxPageNo; i >= liMinPageNo; i--)
                {


                    if ((Obj as ConfigurationData.Cfg_DisplayData).FDicOfDisplayList[i].Count != 0 && (Obj as ConfigurationData.Cfg_DisplayData).FDicOfDisplayList[i - 1].Count == 0)
                    {
                        liErrorCode = (int)ResultCode.BlankPageSeparator;
                        return liErrorCode;
                    }
                }

                // Page key 1 must always hold a display; page key 0 is required only when the last
                // separator is not the sealed one.
                if ((Obj as ConfigurationData.Cfg_DisplayData).FDicOfDisplayList[1].Count == 0)
                {
                    return liErrorCode = (int)ResultCode.AtLeastOneDisplay;
                }
                else if (!lbLast && (Obj as ConfigurationData.Cfg_DisplayData).FDicOfDisplayList[0].Count == 0)
                {
                    return liErrorCode = (int)ResultCode.AtLeastOneDisplay;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDisplay", "GetOffLineValidationCode :" + ex.Message);
            }
            return liErrorCode;
        }
        #endregion

        #region Private Members
        //Function to set error code based on Configuration Dragging mode selection
        private int GetDraggingModeDisplayResultCode(Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;

            try
            {
                int liobjCounter = 0;

                //To Validate if Display List count is zero than return No Error
                foreach (KeyValuePair<int, List<ConfigurationData.Display>> lvdKeyValuePair in AObjCfgData.FObjDisplayData.FDicOfDisplayList)
                {
                    liobjCounter += lvdKeyValuePair.Value.Count;
                }

                // One slot is held back per page separator: with FMax 50 and 4 separators the
                // capacity is 46. 46 placed displays give InsertDragModeFailed, while 45 still
                // allow one more.
                int liindex = AObjCfgData.FObjDisplayData.FDisplayLimit.FMax - AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep;

                if (liobjCounter >= liindex)
                {
                    liErrorCode = (int)ResultCode.InsertDragModeFailed;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDisplay", "GetDraggingModeDisplayResultCode :" + ex.Message);
            }
            return liErrorCode;
        }


        //Function to set error code based on Configuration Group Drag and Drop Mode selection
        private int GetGroupDragAndDropStatusCode(Cfg_ConfigurationData AObjCfgData, int Groupcode)
        {
            int liStatus = (int)ResultCode.NoError;

            try
            {
                int liobjCounter = 0;

                //To Validate if Display List count is zero than return No Error
                foreach (KeyValuePair<int, List<ConfigurationData.Display>> lvdKeyValuePair in AObjCfgData.FObjDisplayData.FDicOfDisplayList)
                {
                    liobjCounter += lvdKeyValuePair.Value.Count;
                }

                // Takes the display count of the group whose FGroupNo equals the key value. When
                // no group matches, FirstOrDefault gives null, the access throws, and the catch
                // logs it and returns NoError.
                int liGroupDisplayCount = AObjCfgData.FObjDisplayData.FListGroupMaster.Where(row => row.FGroupNo == Groupcode).AsEnumerable().FirstOrDefault().FListDisplay.Count;

                int liGroupIndex = AObjCfgData.FObjDisplayData.FDisplayLimit.FMax - AObjCfgData.FObjDisplayData.FNoOfDisplayPageSep;

                // Unlike the single-drag check, the whole group must fit after it is added. With
                // capacity 46 and 40 placed, a 6-display group passes and a 7-display group gives
                // GroupDNDStatusDisplayCountExceeds.
                if ((liGroupDisplayCount + liobjCounter) > liGroupIndex)
                {
                    liStatus = (int)ResultCode.GroupDNDStatusDisplayCountExceeds;
                }
                else
                {
                    liStatus = (int)ResultCode.NoError;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ValidateDisplay", "GetGroupDragAndDropStatusCode :" + ex.Message);
            }

            return liStatus;
        }
        #endregion
    }
}
