/*
 * Holds a check for whether a row's key equals the section number stored in the scaling
 * information's section record, plus private delegate signatures for this frame's section-number,
 * flag, progress and section-array calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using JalnoDor;
using Evnevio.Components;
using Microsoft.Office.Interop.Excel;
using IxraRen.Forms;
using VelriNex.ConfigurationData;
using DataTable = System.Data.DataTable;


namespace IxraRen.Frames.Config
{
    public partial class ScalingInformationFrame : BaseConfigFrame
    {
        /// <summary>
        /// True only when the row key matches that stored section number; the row value is not
        /// examined.
        /// </summary>
        private bool IsScalingSectionRow(KeyValuePair<int, int> row)
        {
            return row.Key ==
                   _panelMeter.FObjController.FObjConfigurationData.FObjScalingInfo.FObjSectionInfo.FStructSectionNumber;
        }

        private delegate int ConfigurationDelegate(int ASectionNo);
        private delegate void UpdateHandler(bool bFlag);
        private delegate void UpdateProgressForm(int OpnCode);
        private delegate int delegateGetConfig(int[] ASectionArray);
    }
}
