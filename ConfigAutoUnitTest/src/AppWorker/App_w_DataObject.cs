/*
 * Runs a regression check of tariff files against a shared App_o_UnitTesting singleton.
 * GetDefaultSettings sets the data bank and output folders, GetDataBank lists every zip in the
 * bank and sizes the index-aligned result arrays, and ExecuteFileAndUpdateResult loads one listed
 * file, re-saves it to the output folder and compares the two. Calls must follow that order, and
 * every method logs and swallows its exceptions.
 */
using System;
using Spark.Extensions;
using System.IO;
using System.Linq;
using ConfigAutoUnitTest.AppDataObject;

using ConfigAutoUnitTest.AppLib;
using ConfigViewSPM;
using ConfigViewSPM.Frames;

namespace ConfigAutoUnitTest.AppWorker
{
    public class App_w_DataObject
    {
        /// <summary>
        /// Static, so all instances share the frame taken from LoadConfigurationFrame when this
        /// class is first used.
        /// </summary>
        static MainFrame _mainFrame = LoadConfigurationFrame._mainFrame2;
        public App_w_DataObject singletonObj;
        App_o_UnitTesting objApp_o_Ut;

        public void GetDefaultSettings()
        {
            try
            {
                objApp_o_Ut = Singleton<App_o_UnitTesting>.Instance;

                objApp_o_Ut.FTariffDataBankPath = @"U:\Beta testing\Under beta Testing\NorroVel\ConfigView_ELITE440_AutoUnitTestDataDataBank\DataBank";
                objApp_o_Ut.FAppOutPutPath = @"D:\\Output";
            }
            catch (Exception ex)
            {
                Logger.Log("App_w_DataObject", "GetDefaultSettings()" + ex.Message);
            }
        }

        public void GetDataBank()
        {
            try
            {
                objApp_o_Ut = Singleton<App_o_UnitTesting>.Instance;

                // Searches subfolders too; a missing bank folder throws here, is logged, and
                // leaves the arrays unchanged.
                objApp_o_Ut.FDataBankTariffs = Directory.GetFiles(objApp_o_Ut.FTariffDataBankPath, "*.zip", SearchOption.AllDirectories);

                // FResult and FDevelopedTariffs share indexes with FDataBankTariffs, so Index
                // means the same file in all three.
                objApp_o_Ut.FResult = new bool[objApp_o_Ut.FDataBankTariffs.Count()];
                objApp_o_Ut.FDevelopedTariffs = new string[objApp_o_Ut.FDataBankTariffs.Count()];

                SetResulttoFalse();
            }
            catch (Exception ex)
            {
                Logger.Log("App_w_DataObject", "GetDataBank :" + ex.Message);
            }
        }

        private void SetResulttoFalse()
        {
            try
            {
                for (int j = 0; j < objApp_o_Ut.FResult.Count(); j++)
                {
                    objApp_o_Ut.FResult[j]= false ;
                }
            }

            catch (Exception ex)
            {
                Logger.Log("App_w_DataObject", "SetResulttoFalse" + ex.Message);
            }
        }

        /// <summary>
        /// Uses the field set by GetDataBank; without that call objApp_o_Ut is null and the failure
        /// is only logged.
        /// </summary>
        public void ExecuteFileAndUpdateResult(int Index)
        {
            try
            {
                LoadConfigurationFrame l = new LoadConfigurationFrame(_mainFrame);
                l.LoadFile(null, null, objApp_o_Ut.FDataBankTariffs[Index]);

                string saveFilePath = objApp_o_Ut.FAppOutPutPath;

                // Subfolders are dropped: bank files sub1\a.zip and sub2\a.zip both save to the
                // same output name, the later one overwriting.
                string SaveDatabankFilePath = saveFilePath + @"\" + Path.GetFileName(objApp_o_Ut.FDataBankTariffs[Index]);

                if (!Directory.Exists(saveFilePath))
                {
                    Directory.CreateDirectory(saveFilePath);
                }

                var SaveFile = new SaveConfigurationFrame(_mainFrame);
                SaveFile.SaveConfigFileForUnitTest(SaveDatabankFilePath );

                objApp_o_Ut.FDevelopedTariffs[Index] = SaveDatabankFilePath;

                // If any earlier step throws, this line is skipped and FResult[Index] keeps its
                // false value.
                objApp_o_Ut.FResult[Index] = LibUTT.CompareTariffFiles(objApp_o_Ut.FDataBankTariffs[Index], objApp_o_Ut.FDevelopedTariffs[Index]);
            }
            catch (Exception ex)
            {
                Logger.Log("App_w_DataObject", "ExecuteFile" + ex.Message);
            }
        }
    }
}
