/*
 * Sets up logging when constructed, then passes each user action on to a data worker or to the
 * tariff viewer. Loading and execution calls catch any exception and log it. Report publishing,
 * tariff comparison and tariff analysis let exceptions reach the caller. The tariff calls act on
 * the shared App_o_TariffAnalyzer singleton through App_w_ViewTariff.
 */
using System;
using System.IO;
using Spark.Extensions;
using ConfigAutoUnitTest.AppWorker;
using ConfigAutoUnitTest.AppReport;

using ConfigAutoUnitTest.AppDataObject;

namespace ConfigAutoUnitTest.AppController
{
    public class App_c_Data
    {
        App_w_DataObject objApp_w_DataObject = new App_w_DataObject();
        App_w_ViewTariff objApp_w_ViewTariff = new App_w_ViewTariff();
      
        public App_c_Data()
        {
            InitializeLogComponent();
        }

        private void InitializeLogComponent()
        {
            // Element 0 of the command-line arguments is the program path, so monthly log files
            // prefixed "ConfigView-" go to a "log" folder beside the executable.
            string lPath = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
            string lLogFile = lPath + "\\" + "log";
            Logger.Start("ConfigView-", LogPeriod.Monthly, lLogFile, true);
        }

        public void LoadDefaultSettings()
        {
            try
            {
                objApp_w_DataObject.GetDefaultSettings();
            }
            catch (Exception ex)
            {
                // The error is only logged, so the caller cannot tell whether loading succeeded.
                Logger.Log("App_c_Data", "LoadDefaultSettings :" + ex.Message);
            }
        }

        public void LoadDataBank()
        {
            try
            {
                objApp_w_DataObject.GetDataBank();
            }
            catch (Exception ex)
            {
                Logger.Log("App_c_Data", "LoadDataBank() :" + ex.Message);
            }
        }

        public void Executefile(int index)
        {
            try
            {
                objApp_w_DataObject.ExecuteFileAndUpdateResult(index);
            }
            catch (Exception ex)
            {
                Logger.Log("App_c_Data", "Executefile :" + ex.Message);
            }
        }

        public void PublishReport(string aReportFileName)
        {
            // A new Report is created on each call, so no report state carries over between
            // publications.
            Report objReport = new AppReport.Report();
            objReport.PublishReport(aReportFileName);
        }

        public void CompareTariff()
        {
            objApp_w_ViewTariff.CompareMode();
        }
        public void AnalyzeTariff()
        {
            objApp_w_ViewTariff.AnalyzeTariff();
        }
        public void AnalyzeSubSections()
        {
            objApp_w_ViewTariff.MarkSubSections();
        }
    }
}
