/*
 * Adds a predicate that matches section-keyed integer pairs against the section number stored in
 * the meter's IEC 61850 configuration data, and declares private delegate types for progress
 * updates, refreshes, per-section configuration and file upload.
 */
namespace IxraRen.Frames.Config
{
    #region Using Directives

    using JalnoDor;

    using CyvoVex;
    using VelriNex.ConfigurationData;


    using System.Collections.Generic;
    using System.Windows.Forms;
    #endregion

    public partial class IEC61850ConfigurationFrame : BaseConfigFrame
    {
        #region Predicates

        /// <summary>
        /// Only the pair's key is compared and its value is ignored, so every pair keyed by the
        /// current section matches.
        /// </summary>
        private bool IsCurrentSectionRow(System.Collections.Generic.KeyValuePair<int, int> row)
        {
            // The section number is read again on each call, so matches follow whatever section
            // the configuration data holds at that moment.
            return row.Key == this._panelMeter.FObjController.FObjConfigurationData.FObjIEC61850Data.FObjSectionInfo.FStructSectionNumber;
        }

        #endregion Predicates

        #region Nested Delegates

        private delegate void UpdateProgressForm(int OpnCode);

        private delegate void UpdateHandler();

        private delegate int ConfigurationDelegate(int ASectionNo);

        private delegate int UploadeFileDelegate();

        #endregion Nested Delegates
    }
}
