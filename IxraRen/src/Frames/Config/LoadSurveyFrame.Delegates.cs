/*
 * Declares private delegate types and three predicates that each check whether a pair's key equals
 * the section number held in the panel meter's load survey section info.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using JalnoDor;
using VelriNex;


namespace IxraRen.Frames.Config
{
    public partial class LoadSurveyFrame : BaseConfigFrame
    {
        private delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateHandler(bool bFlag); 
        private delegate void UpdateProgressForm(int OpnCode);   
        
        /// <summary>
        /// The section number is read through the object chain on every call, so a changed section
        /// applies to the next test; only the key is compared and the value is ignored.
        /// </summary>
        private bool IsCurrentSectionRow(KeyValuePair<int, int> row)
        {
            return (row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
        }
        private bool IsCurrentSectionRowSecond(KeyValuePair<int, int> row)
        {
            return (row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
        }
        private bool IsCurrentSectionRowThird(KeyValuePair<int, int> row)
        {
            return (row.Key == _panelMeter.FObjController.FObjConfigurationData.FObjLoadSurveyData.FObjSectionInfo.FStructSectionNumber);
        }
    }
}
