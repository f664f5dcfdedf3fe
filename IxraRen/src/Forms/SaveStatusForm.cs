/*
 * A save dialog that lets the user choose which configuration sections and factory sections stay
 * configured before saving. On load it fills one list with every supported structural section and
 * another with the factory master sections, and it drops the factory tab when either factory file
 * is missing. Checking or unchecking rows writes the FIsConfigured flags straight into the shared
 * configuration object; an unchecked row is greyed and then refuses further changes. Save checks
 * the rules through the panel meter frame's controller and sets DialogResult, where None keeps the
 * dialog open. SetConfigurationObject and SetPanelMeterFram must be called before the form is
 * shown, because Load and Save use both objects.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ObteVan;
using System.Collections.Generic;

namespace IxraRen.Forms
{
    /// <summary>
    /// StatusForm class is for the save status form.
    /// </summary>
    public partial class SaveStatusForm : Form
    {
        #region Data Members
         /// <summary>
         /// The caller's configuration object; the ItemCheck handlers write into it directly, and
         /// this form keeps no copy to restore on Cancel.
         /// </summary>
         VelriNex.Cfg_ConfigurationData ObjCfgData;
        private const string FDEFAULTFILENAME = "NewTariff1";
        /// <summary>
        /// False while the lists are being filled, so that the Checked values set in code do not
        /// reach UpdateSectionFlags through lvSelSection_ItemCheck.
        /// </summary>
        private bool IsFormLoad = false;
        /// <summary>
        /// Its controller performs the save-time checks in btnSave_Click.
        /// </summary>
        IxraRen.Frames.PanelMeterFrame panelMeterFrame;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Save Status form constructor
        /// </summary>
        public SaveStatusForm()
        {
            InitializeComponent();
            this.AcceptButton = this.btnSave;
        }
        #endregion

        #region EVENT HANDLER METHODS
        /// <summary>
        /// SetConfigurationObject method which is passing the instance
        /// </summary>
        /// <param name="aObjCfgData"></param>
        public void SetConfigurationObject(VelriNex.Cfg_ConfigurationData aObjCfgData)
        {
            ObjCfgData = aObjCfgData;
        }

        /// <summary>
        /// SetPanelMeterFram method which is passing the panel meter frame
        /// </summary>
        /// <param name="aPanelMeterFrame"></param>
        public void SetPanelMeterFram(IxraRen.Frames.PanelMeterFrame aPanelMeterFrame)
        {
            panelMeterFrame = aPanelMeterFrame;
        }

        /// <summary>
        /// Button2 click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enable disable datetime pickers
        /// </summary>
        private void EnableDisableControls()
        {
            try
            {
                // If either the factory variable file or the factory object file is absent, the
                // factory tab is removed; lvFactoryStatus is still filled afterwards, only hidden.
                if (!System.IO.File.Exists(ObjCfgData.FObjFactoryFilePath.FClemVariableFilePath) || !System.IO.File.Exists(ObjCfgData.FObjFactoryFilePath.FClemObjectFilePath))
                {
                    tbCtrlStatus.TabPages.Remove(tabPage2);
                }
            }
            catch (Exception ex)
            {
                // Errors such as a missing configuration object are only logged, so loading goes
                // on.
                Spark.Extensions.Logger.Log("SaveStatusForm", "EnableDisableControls :-" + ex.Message);
            }

        }

        /// <summary>
        /// StatuForm load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveStatusForm_Load(object sender, EventArgs e)
        {
            // The flag stays false until both lists are built; each Setup method also resets it,
            // and the final true here enables user edits.
            IsFormLoad = false;
            EnableDisableControls();
            SetUpList();
            SetUpListForFCT();
            IsFormLoad = true;
        }

        /// <summary>
        /// Maps a factory section number to its flag: 1 reads the tamper block, 2 the misc block,
        /// and any other number gives false, so that row is greyed.
        /// </summary>
        private bool GetConfiguredValue(int ANo)
        {
            bool flag = false;
            switch (ANo)
            {
                case 1:
                    flag = ObjCfgData.FObjFactoryTamperMain.FIsSectionConfigured;
                    break;
                case 2:
                    flag = ObjCfgData.FObjFactoryMiscMain.FIsSectionConfigured;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// The write counterpart of GetConfiguredValue; numbers other than 1 and 2 change nothing.
        /// </summary>
        private void SetFCTStatusConfiguration(int ANo, bool flag)
        {
            switch (ANo)
            {
                case 1:
                    ObjCfgData.FObjFactoryTamperMain.FIsSectionConfigured = flag;
                    break;
                case 2:
                    ObjCfgData.FObjFactoryMiscMain.FIsSectionConfigured = flag;
                    break;
            }
        }

        /// <summary>
        /// Setting up list for FCT master
        /// </summary>
        private void SetUpListForFCT()
        {
            IsFormLoad = false;
            lvFactoryStatus.Items.Clear();
            ListViewItem lvItem;
            string SectionName = "";
            for (int i = 0; i < ObjCfgData.FObjListFCTMasterData.Count; i++)
            {
                SectionName = ObjCfgData.FObjListFCTMasterData[i].FSectionName;
                // The first column is the 1-based position in FObjListFCTMasterData, e.g. the
                // third entry shows "3".
                lvItem = lvFactoryStatus.Items.Add((i + 1).ToString());
                lvItem.SubItems.Add(SectionName);
                bool flag = GetConfiguredValue(ObjCfgData.FObjListFCTMasterData[i].FSectionNumber);
                if (!flag)
                {
                    lvItem.BackColor = Color.LightGray;
                    lvItem.ForeColor = Color.Gray;
                }
                else
                    lvItem.ForeColor = Color.Black;                    
                // The colours are set before Checked because setting Checked raises
                // lvFactoryStatus_ItemCheck, which does not look at IsFormLoad and rejects changes
                // on rows whose ForeColor is Gray.
                lvItem.Checked = flag;
            }
            IsFormLoad = true;
        }

        /// <summary>
        /// Setting up list
        /// </summary>
        private void SetUpList()
        {
            IsFormLoad = false;
            lvSelSection.Items.Clear();
            ListViewItem lvItem;
            // Counts only the rows actually added, so the numbers stay consecutive when sections
            // are skipped.
            int SectionNo = 1;
            for (int i = 0; i < ObjCfgData.FObjListSectionInformation.Count; i++)
            {
                for (int j = 0; j < ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster.Count; j++)
                {
                    bool val = ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster[j].FIsSupported;
                    if (val)
                    {
                        // Supported sections with structural reference 7 or 19 inside logical
                        // section 5 are left out of the list.
                        if (ObjCfgData.FObjListSectionInformation[i].FLogicalSectionMstRefNo == 5 && (ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster[j].FStructSectionMstRefNo == 7 ||
                            ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster[j].FStructSectionMstRefNo == 19))
                        {
                        }
                        else
                        {
                            lvItem = lvSelSection.Items.Add(SectionNo.ToString());
                            SectionNo++;
                            lvItem.SubItems.Add(ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster[j].FStructSectionName);
                            lvItem.Checked = ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster[j].FIsConfigured;

                            // A greyed row is locked by lvSelSection_ItemCheck, so within this
                            // dialog unchecking a section can't be undone by the user.
                            if (!lvItem.Checked)
                            {
                                lvItem.BackColor = Color.LightGray;
                                lvItem.ForeColor = Color.Gray;
                            }
                        }
                    }
                }
            }
            IsFormLoad = true;
        }

        /// <summary>
        /// Applies a check change to the section whose name matches ASName ignoring case, and to
        /// the others in its logical group as described below. The name must match a listed
        /// section, because index1 from the search is used as a list index afterwards.
        /// </summary>
        private void UpdateSectionFlags(string ASName, bool Aflag) 
        {
            int index1 = -1;
            int logicalSecNo = 0;
            int index2 = -1;
            bool flag = false;
            for (int i = 0; i < ObjCfgData.FObjListSectionInformation.Count; i++)
            {
                for (int j = 0; j < ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster.Count; j++)
                {
                    if (string.Compare(ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster[j].FStructSectionName, ASName, true) == 0)
                    {
                        index1 = i;
                        // The logical number comes from the matched structural section itself, not
                        // from the group entry.
                        logicalSecNo = ObjCfgData.FObjListSectionInformation[i].FObjStructSectionMaster[j].FLogicalSectionMstRefNo;
                        index2 = j;
                        flag = true;
                        break;
                    }
                }
                if (flag)
                    break;
            }
            // For logical section 5 when the relationship status is not clustered, only the
            // clicked section changes; in every other case each supported section in the same
            // group gets the flag, so unchecking one row unchecks its whole group.
            for (int i = 0; i < ObjCfgData.FObjListSectionInformation[index1].FObjStructSectionMaster.Count; i++)
            { 
                bool val = ObjCfgData.FObjListSectionInformation[index1].FObjStructSectionMaster[i].FIsSupported;
                if (val)
                {
                    if (logicalSecNo == 5 && ObjCfgData.FObjCommonInfo.FRelationShipStatus != ZalviLin.ConstantDeclaration.RelationShipStatus.RelationShipStatus_Clustered)
                    {
                        if (i == index2)
                        {
                            ObjCfgData.FObjListSectionInformation[index1].FObjStructSectionMaster[i].FIsConfigured = Aflag;
                            if (!Aflag)
                            {
                                // When that section is unchecked, the current section is moved by
                                // its structural reference: 15, 6 and 22 each select a fixed
                                // value, and other references leave it as it is.
                                switch (ObjCfgData.FObjListSectionInformation[index1].FObjStructSectionMaster[i].FStructSectionMstRefNo)
                                {
                                    case 15:
                                        ObjCfgData.FObjCommonInfo.FCurrentSection = ZalviLin.ConstantDeclaration.CurrentSection.CurrSec_Extended;
                                        break;
                                    case 6:
                                        ObjCfgData.FObjCommonInfo.FCurrentSection = ZalviLin.ConstantDeclaration.CurrentSection.CurrSec_Base;
                                        break;
                                    case 22:
                                        ObjCfgData.FObjCommonInfo.FCurrentSection = ZalviLin.ConstantDeclaration.CurrentSection.CurrSec_Instantaneous_Measurement;
                                        break;
                                }
                            }
                        }                        
                    }
                    else
                    {
                        ObjCfgData.FObjListSectionInformation[index1].FObjStructSectionMaster[i].FIsConfigured = Aflag;
                    }
                }
            }
            // The list is rebuilt so that group-wide changes and new greying show up, once the
            // check under way is done: this runs inside ItemCheck, and the ListView still sets the
            // clicked item after it.
            BeginInvoke(new MethodInvoker(delegate
            {
                SetUpList();
                lvSelSection.Refresh();
            }));
        }

        /// <summary>
        /// Setting up new values
        /// </summary>
        private void SetUpNewValues()
        {
        }

        private void lvSelSection_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (IsFormLoad)
            {
                this.SuspendLayout();
                // Greyed rows are refused by putting back the current value, so the click has no
                // effect.
                if (lvSelSection.Items[e.Index].BackColor == Color.LightGray)
                {
                    e.NewValue = e.CurrentValue;
                    this.ResumeLayout();
                    return;
                }
                bool flag = e.NewValue == CheckState.Checked;
                // Subitem 1 holds the section name, which is the lookup key; with duplicate names
                // the first match is used.
                UpdateSectionFlags(lvSelSection.Items[e.Index].SubItems[1].Text, flag);
                this.ResumeLayout();

            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With nothing checked the dialog returns Cancel, overriding the OK that the designer
            // puts on btnSave.
            if (lvSelSection.CheckedItems.Count == 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            string logSecName = "";
            List<string> SectionNames = new List<string>();
            // The controller fills logSecName and the names of sections that must also be
            // configured; these are joined with ", " and the trailing separator removed, e.g.
            // ["A","B"] gives "A, B".
            panelMeterFrame.PanelMeter.FObjController.GetLogicalSectionCheck(ref logSecName, ref SectionNames);
            if (SectionNames.Count > 0)
            {
                string secmsg = "";
                for (int cnt = 0; cnt < SectionNames.Count; cnt++)
                {
                    secmsg += SectionNames[cnt] + ", ";
                }
                secmsg = secmsg.Substring(0, (secmsg.Length - 2));
                MessageBox.Show("You have configured " + logSecName + ". It is mandatory to configure " + secmsg);
                // None keeps the modal dialog open so the user can adjust the selection.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else if (panelMeterFrame.PanelMeter.FObjController.IsDigitalIOAndMeasuringSectionMandatory())
            {
                MessageBox.Show("You have configured 'Digital I/O' section having energy pulse option selected. It is mandatory to configure Measuring Section.");
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            int meterType = panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType;
            //summation application is selected.
            if (meterType == 3 && this.DialogResult == System.Windows.Forms.DialogResult.OK && panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSwitchSummationType == 1)
            {
                // The display name of the summation type whose ID matches the header's ID; without
                // a match it is null and the message shows nothing for it.
                string summType = (from drow in panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.FListSummationType
                                   where drow.SummationTypeID == panelMeterFrame.PanelMeter.FObjController.FObjConfigurationData.FObjHeaderData.FSummationTypeID
                                   select drow.SummationTypeName).FirstOrDefault();

                // For this case every listed section must be checked; otherwise the dialog stays
                // open.
                if (lvSelSection.Items.Count != lvSelSection.CheckedItems.Count)
                { 
                    MessageBox.Show("You have prepared configuration file to change Summator application type to " + summType + "." + Environment.NewLine + "It is mandatory to configure all sections.");
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                // The default button is No; Yes confirms OK, and No falls through to None, which
                // keeps the dialog open.
                if (MessageBox.Show("You have prepared configuration file to change Summator application type to " + summType + "." + Environment.NewLine + "Do you want to continue? ", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    return;
                }

                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// Unlike the section list, this handler has no IsFormLoad guard, so it also runs for the
        /// Checked values set in SetUpListForFCT.
        /// </summary>
        private void lvFactoryStatus_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (lvFactoryStatus.Items[e.Index].ForeColor == Color.Gray)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            // The row index is also the index into FObjListFCTMasterData, as both follow the same
            // order; unchecking greys the row, which then refuses any later change.
            if (e.NewValue == CheckState.Checked)
                SetFCTStatusConfiguration(ObjCfgData.FObjListFCTMasterData[e.Index].FSectionNumber, true);
            else
            {
                SetFCTStatusConfiguration(ObjCfgData.FObjListFCTMasterData[e.Index].FSectionNumber, false);
                lvFactoryStatus.Items[e.Index].ForeColor = Color.Gray;
                lvFactoryStatus.Items[e.Index].BackColor = Color.LightGray;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only the dialog result is set; flag changes already written to ObjCfgData by the
            // ItemCheck handlers stay.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion

    }
}
