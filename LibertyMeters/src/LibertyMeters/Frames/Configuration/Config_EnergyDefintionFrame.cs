/*
 * Drives the energy-definition page: a grid of selectable energy channels, three accounting-energy
 * combo boxes, and radio groups for DIP and nominal voltage. The constructor clears the grid, then
 * PopulateControl fills it from the supported-energy list and the GlobalData defaults, and shows
 * only the groups listed in the logical sections. LoadConfig copies an EnergyChannels object onto
 * these controls, and SaveConfig validates them and writes them back. Both rely on grid row i
 * matching entry i of the result list. GetSupportedAccEngy rebuilds the accounting-energy choices
 * from the checked rows, while GetRecentEnergies and the visibility handler copy the current
 * selection into the GlobalData instance held in GlobalDataInfo.GlobalDataDic.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
using LibertyMeters.DataOperation;
using static LibertyMeters.DataOperation.LibertyMetersMasterData;
using JalnoDor;

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_EnergyDefintionFrame : BaseConfigFrame, ILiberty150EnergyChannelsFrame
    {
        #region Variable Declarations

        PanelMeter _panelMeter;
        MainFrame _mainFrame;
        /// <summary>
        /// Created in PopulateControl and queried again by SaveConfig, so SaveConfig depends on
        /// PopulateControl having run; the constructor guarantees this.
        /// </summary>
        DataFilter ObjDataFilter;
        /// <summary>
        /// Supported energies in the same order as the grid rows, so row i describes result[i].
        /// LoadConfig, GetSupportedAccEngy and the grid click handler all index the grid and this
        /// list with the same counter.
        /// </summary>
        List<EnergyChannelsMaster> result;
        /// <summary>
        /// True only while GetSupportedAccEngy rebinds the combo boxes.
        /// cmbSecAccActiveEngy_SelectedIndexChanged checks it so it skips its duplicate warning
        /// during that rebinding.
        /// </summary>
        bool blnGetAccEngy;
        /// <summary>
        /// This fresh instance is only a placeholder. PopulateControl and GetRecentEnergies replace
        /// it with the shared entry from GlobalDataInfo.GlobalDataDic, so later writes land in that
        /// shared object.
        /// </summary>
        GlobalData mGlobalData = new GlobalData();
        #region Constructor

        /// <summary>
        /// The parameter is a Config_CreditFrame, and only its PanelMeter is kept. The call order
        /// matters: controls must exist before Clear hides the groups, and the grid must be empty
        /// before PopulateControl adds rows.
        /// </summary>
        public Config_EnergyDefintionFrame(Config_CreditFrame panelMeter, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = panelMeter.PanelMeter;
            InitializeComponent();
            // Starting with every optional group hidden means only the subsections that
            // PopulateControl finds in the logical sections become visible.
            Clear();
            PopulateControl();
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Removes all grid rows and hides the channel, DIP and voltage groups. LoadConfig uses
        /// this when it receives a null configuration.
        /// </summary>
        public void Clear()
        {
            dgEnergyChannels.Rows.Clear();
            grpBxEnergyChn.Visible = grpbxDIP.Visible = grpbxVoltageRange.Visible = false;
        }

        #endregion

        #region ILiberty150EnergyChannelsFrame Members

        /// <summary>
        /// Copies a stored EnergyChannels configuration onto the page, then refreshes the shared
        /// energy list and the accounting combo boxes from the resulting checkboxes. Any exception
        /// is reported in a message box prefixed with "ENERGY CHANNELS : " and is not rethrown.
        /// </summary>
        public void LoadConfig(LibertyMeters.ConfigurationData.EnergyChannels config)
        {
            try
            {
                // A null configuration leaves the grid empty and the three groups hidden, and
                // nothing else is loaded.
                if (config == null)
                {
                    Clear();
                    return;
                }

                #region DIP Setting

                // A DIP value other than 15, 30 or 60 checks no button here, so the choice set
                // earlier by PopulateControl stays in place.
                if (config.DIPSetting.DIPvalue == 15)
                {
                    rdo15.Checked = true;
                }
                else if (config.DIPSetting.DIPvalue == 30)
                {
                    rdo30.Checked = true;
                }
                if (config.DIPSetting.DIPvalue == 60)
                {
                    rdo60.Checked = true;
                }
                #endregion

                #region Voltage Range 
                // A voltage other than 230 or 240 likewise leaves the existing radio choice
                // untouched.
                if (config.voltagerange.VoltageRangevalue == 230)
                {
                    rdo230.Checked = true;
                }
                else if (config.voltagerange.VoltageRangevalue == 240)
                {
                    rdo240.Checked = true;
                }
                #endregion

                // Every row is unchecked first, so only the codes present in the configuration end
                // up checked.
                for (int i = 0; i < dgEnergyChannels.Rows.Count; i++)
                {
                    dgEnergyChannels[0, i].Value = false;
                }

                // For each stored definition, the loop finds the row whose hidden code column
                // (index 2) holds the same number. Both sides go through Convert.ToInt32, so the
                // string cell "133" matches a byte code of 133. A definition whose code has no row
                // checks nothing.
                for (int j = 0; j < config.EngyDefinition.Count(); j++)
                {
                    for (int i = 0; i < dgEnergyChannels.Rows.Count; i++)
                    {
                        if (Convert.ToInt32(dgEnergyChannels[2, i].Value) == Convert.ToInt32(config.EngyDefinition[j].EnergyCode))
                        {
                            dgEnergyChannels[0, i].Value = true;
                            // Stops at the first matching row, so one stored entry checks at most
                            // one row.
                            break;
                        }

                    }
                }
                // Both calls must come after the checkboxes are set: the shared energy list and
                // the combo boxes are built from the checked rows, and the selection loop below
                // picks items out of those combo boxes.
                GetRecentEnergies();
                GetSupportedAccEngy();

                // Collects the checked energies in grid order. An entry's position in this list
                // equals the EnergyIndex that SaveConfig assigns to the same selection.
                List<EnergyChannelsMaster> ListResult = new List<EnergyChannelsMaster>();

                for (int i = 0; i < dgEnergyChannels.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                    {
                        // Relies on row i having been built from result[i] in PopulateControl.
                        ListResult.Add(result[i]);
                    }
                }

                // The stored accounting codes are positions among the checked energies, not energy
                // codes. For example, if result[0], result[2] and result[5] are checked and
                // Active1EnergyCode is 1, the first active combo box is set to the description of
                // result[2]. FindString returns -1 when no item starts with that text, which
                // clears the selection.
                for (int i = 0; i < ListResult.Count; i++)
                {
                    if (i == config.AccEngy.Active1EnergyCode)
                    {
                        cmbFirstAccActiveEngy.SelectedIndex = cmbFirstAccActiveEngy.FindString(ListResult[i].EnergyChannelDesc);
                    }
                    if (i == config.AccEngy.Active2EnergyCode)
                    {
                        cmbSecAccActiveEngy.SelectedIndex = cmbSecAccActiveEngy.FindString(ListResult[i].EnergyChannelDesc);
                    }
                    if (i == config.AccEngy.ApparentEnergyCode)
                    {
                        cmbFirstAccAppEngy.SelectedIndex = cmbFirstAccAppEngy.FindString(ListResult[i].EnergyChannelDesc);
                    }
                }

                // Records the configured accounting energy from whichever radio button
                // GetSupportedAccEngy checked. If none is checked, CfgAccEngy is left as it was.
                if (rdoAcc1.Checked)
                {
                    mGlobalData.CfgAccEngy = cmbFirstAccActiveEngy.Text;
                }
                else if (rdoAcc2.Checked) 
                {
                    mGlobalData.CfgAccEngy = cmbSecAccActiveEngy.Text;
                }
                else if (rdoAcc3.Checked)
                {
                    mGlobalData.CfgAccEngy = cmbFirstAccAppEngy.Text;
                }
               
            }
            catch (Exception _exc)
            {
                MessageBox.Show("ENERGY CHANNELS : " + _exc.Message.ToString());
            }
        }

        /// <summary>
        /// Returns false and leaves config untouched when validation fails. Otherwise it replaces
        /// EngyDefinition, AccEngy, DIPSetting and voltagerange with new objects built from the
        /// controls, and also updates several shared GlobalData fields.
        /// </summary>
        public bool SaveConfig(LibertyMeters.ConfigurationData.EnergyChannels config, DateTime activationTime, UInt32 issuerId)
        {

            if (ValidateInput() == false)
            {
                return false;
            }

            int j = 0;
            // The array always has MaxEnergySupported slots, and checked rows fill it from slot 0
            // in grid order. The grid click handler unchecks the clicked row whenever the checked
            // count goes above MaxEnergySupported.
            config.EngyDefinition = new EnergyDefinition[mGlobalData.MaxEnergySupported];

            for (int i = 0; i < dgEnergyChannels.RowCount; i++)
            {
                if (Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    config.EngyDefinition[j] = new LibertyMeters.ConfigurationData.EnergyDefinition();
                    // Columns 2, 3 and 4 hold the code, annunciation and class code as strings
                    // written by PopulateControl, and Convert.ToByte parses them.
                    config.EngyDefinition[j].EnergyCode = Convert.ToByte(dgEnergyChannels[2, i].Value); ;
                    config.EngyDefinition[j].AnnunCode = Convert.ToByte(dgEnergyChannels[3, i].Value);
                    config.EngyDefinition[j].ClassType = Convert.ToByte(dgEnergyChannels[4, i].Value);
                    // EnergyIndex is the slot number j, not the grid row. LoadConfig and the
                    // accounting-code loop below both depend on this numbering.
                    config.EngyDefinition[j].EnergyIndex = Convert.ToByte(j);
                    j++;
                }
            }
            // Fills every unused slot with 255 in all four fields. For example, with
            // MaxEnergySupported 8 and 5 checked rows, slots 5 to 7 become filler entries.
            for (int i = 0; i < mGlobalData.MaxEnergySupported; i++)
            {
                if (config.EngyDefinition[i] == null)
                {
                    config.EngyDefinition[i] = new LibertyMeters.ConfigurationData.EnergyDefinition();
                    config.EngyDefinition[i].EnergyCode = Convert.ToByte(255);
                    config.EngyDefinition[i].AnnunCode = Convert.ToByte(255);
                    config.EngyDefinition[i].ClassType = Convert.ToByte(255);
                    config.EngyDefinition[i].EnergyIndex = Convert.ToByte(255);
                }
            }
            config.AccEngy = new LibertyMeters.ConfigurationData.AccountingEngy();
            // SelectedValue is the EnergyCode string, because ValueMember is "EnergyCode", and it
            // is converted here so it can be compared with the byte codes below. An empty combo
            // box gives a null value, which converts to 0.
            int FirstAccEngySelectedIndex = Convert.ToInt32(cmbFirstAccActiveEngy.SelectedValue);
            int SecAccEngySelectedIndex = Convert.ToInt32(cmbSecAccActiveEngy.SelectedValue);
            int FirstAppEngySelectedIndex = Convert.ToInt32(cmbFirstAccAppEngy.SelectedValue);
            // Under unit testing the three accounting descriptions come straight from the combo
            // texts. Otherwise they are filled only for a load operation, by looking each selected
            // code up through DataFilter and taking the first row returned.
            if (mGlobalData.IsUnitTesting)
            {
                mGlobalData.AccEnergies = new string[3];
                mGlobalData.AccEnergies[0] = cmbFirstAccActiveEngy.Text;
                mGlobalData.AccEnergies[1] = cmbSecAccActiveEngy.Text;
                mGlobalData.AccEnergies[2] = cmbFirstAccAppEngy.Text;
            }
            else 
            {
                if (mGlobalData.IsOperationTypeLoad)
                {
                    List<EnergyChannelsMaster> result = null;
                    mGlobalData.AccEnergies = new string[3];

                    // GetSupportedEnergies is given a filter made of single-quoted codes. Here it
                    // holds one code, and result[0] is read without checking for an empty list.
                    result = ObjDataFilter.GetSupportedEnergies("'" + cmbFirstAccActiveEngy.SelectedValue.ToString() + "'");
                    mGlobalData.AccEnergies[0] = result[0].EnergyChannelDesc;

                    result = ObjDataFilter.GetSupportedEnergies("'" + cmbSecAccActiveEngy.SelectedValue.ToString() + "'");
                    mGlobalData.AccEnergies[1] = result[0].EnergyChannelDesc;

                    result = ObjDataFilter.GetSupportedEnergies("'" + cmbFirstAccAppEngy.SelectedValue.ToString() + "'");
                    mGlobalData.AccEnergies[2] = result[0].EnergyChannelDesc;
                }
            }

            List<EnergyChannelsMaster> _result = null;
            mGlobalData.PrepayAccEngy = "";
            // One query covers all three selected codes. PrepayAccEngy becomes the returned
            // descriptions joined by commas, with no comma after the last one; for example, two
            // rows "A" and "B" give "A,B". The order follows whatever the query returns.
            _result = ObjDataFilter.GetSupportedEnergies("'" + cmbFirstAccActiveEngy.SelectedValue + "','" + cmbSecAccActiveEngy.SelectedValue + "','" + cmbFirstAccAppEngy.SelectedValue + "'");
            for (int i = 0; i < _result.Count; i++)
            {
                mGlobalData.PrepayAccEngy += _result[i].EnergyChannelDesc.ToString();
                if (i != _result.Count - 1)
                {
                    mGlobalData.PrepayAccEngy += ","; 
                }

            }

            #region Get Configured Acc Energy

            // CfgAccEngy takes the trimmed text of the combo box paired with the checked radio
            // button.
            if (rdoAcc1.Checked)
            {
                int readIndex = Convert.ToInt32(cmbFirstAccActiveEngy.SelectedValue);
                mGlobalData.CfgAccEngy = cmbFirstAccActiveEngy.Text.Trim();
            }
            else if (rdoAcc2.Checked)
            {
                int readIndex = Convert.ToInt32(cmbSecAccActiveEngy.SelectedValue);
                mGlobalData.CfgAccEngy = cmbSecAccActiveEngy.Text.Trim();
            }
            else if (rdoAcc3.Checked)
            {
                int readIndex = Convert.ToInt32(cmbFirstAccAppEngy.SelectedValue);
                mGlobalData.CfgAccEngy = cmbFirstAccAppEngy.Text.Trim();
            }
            #endregion

            // Scans every slot, including fillers, and turns each selected accounting code into
            // that energy's slot index. For example, if the first active combo holds code 134 and
            // slot 2 has EnergyCode 134, Active1EnergyCode becomes 2. A code found in no slot
            // leaves that field at its default.
            int SelectedEnergyCount = config.EngyDefinition.Count();
            for (int i = 0; i < SelectedEnergyCount; i++)
            {
                if (FirstAccEngySelectedIndex == config.EngyDefinition[i].EnergyCode)
                {
                    config.AccEngy.Active1EnergyCode = Convert.ToByte(config.EngyDefinition[i].EnergyIndex);
                }
                if (SecAccEngySelectedIndex == config.EngyDefinition[i].EnergyCode)
                {
                    config.AccEngy.Active2EnergyCode = Convert.ToByte(config.EngyDefinition[i].EnergyIndex);
                }
                if (FirstAppEngySelectedIndex == config.EngyDefinition[i].EnergyCode)
                {
                    config.AccEngy.ApparentEnergyCode = Convert.ToByte(config.EngyDefinition[i].EnergyIndex);
                }
            }

            // A fresh DIP object is created. If no radio button is checked, DIPvalue keeps
            // whatever default the type gives it.
            config.DIPSetting = new LibertyMeters.ConfigurationData.DIP();
            if (rdo15.Checked)
            {
                config.DIPSetting.DIPvalue = 15;
            }
            else if (rdo30.Checked)
            {
                config.DIPSetting.DIPvalue = 30;
            }
            else if (rdo60.Checked)
            {
                config.DIPSetting.DIPvalue = 60;
            }

            // The same applies to voltage: with neither radio button checked, VoltageRangevalue
            // keeps the new object's default.
            config.voltagerange = new LibertyMeters.ConfigurationData.VoltageRange();
            if (rdo230.Checked)
            {
                config.voltagerange.VoltageRangevalue = 230;
            }
            else if (rdo240.Checked)
            {
                config.voltagerange.VoltageRangevalue = 240;
            }
            // Republishes the checked energies so the shared list matches what was just saved.
            GetRecentEnergies();
            return true;
        }
        /// <summary>
        /// Requires at least one checked row whose code is 221, 134, 133 or 208, and at least one
        /// checked row whose code is 160, 161, 165 or 168. It then requires the two active
        /// accounting combo boxes to hold different values. Each failure shows its resource message
        /// and returns false, and the checks run in that order.
        /// </summary>
        private bool ValidateInput()
        {
            bool bIsReactiveEnergy = false;
            bool bIsActiveEnergy = false;

            // Code cells are compared as strings, and the loop stops at the first checked row with
            // a listed code.
            for (int i = 0; i < dgEnergyChannels.Rows.Count; i++)
            {
                if (dgEnergyChannels[2, i].Value.ToString() == "221" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsActiveEnergy = true;
                    break;
                } 
                if (dgEnergyChannels[2, i].Value.ToString() == "134" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsActiveEnergy = true;
                    break;
                }
                if (dgEnergyChannels[2, i].Value.ToString() == "133" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsActiveEnergy = true;
                    break;
                }
                if (dgEnergyChannels[2, i].Value.ToString() == "208" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsActiveEnergy = true;
                    break;
                }

            }
            for (int i = 0; i < dgEnergyChannels.Rows.Count; i++)
            {
                if (dgEnergyChannels[2, i].Value.ToString() == "160" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsReactiveEnergy = true;
                    break;
                }
                if (dgEnergyChannels[2, i].Value.ToString() == "161" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsReactiveEnergy = true;
                    break;
                }
                if (dgEnergyChannels[2, i].Value.ToString() == "165" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsReactiveEnergy = true;
                    break;
                }
                if (dgEnergyChannels[2, i].Value.ToString() == "168" && Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    bIsReactiveEnergy = true;
                    break;
                }

            }
            // The first group is checked first, so when both groups are missing only its message
            // appears.
            if (bIsActiveEnergy == false)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.MinActiveError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (bIsReactiveEnergy == false)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.MinAppError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            int iFirstAccEngySelectedIndex = Convert.ToInt32(cmbFirstAccActiveEngy.SelectedValue);
            int iSecAccEngySelectedIndex = Convert.ToInt32(cmbSecAccActiveEngy.SelectedValue);

            // Compares the codes, not the list positions. When both combo boxes are empty, both
            // values convert to 0, they count as equal, and the error is shown.
            if (iFirstAccEngySelectedIndex == iSecAccEngySelectedIndex)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.AccEngyError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        private void GeneralSupplyDisConInformationFrame_Load(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Fills the page from the shared product data. It shows the groups listed in the logical
        /// sections, adds a grid row per supported energy with default and mandatory ticks, builds
        /// the accounting combo boxes, applies the default DIP and voltage, and decides whether the
        /// prepayment summary is shown.
        /// </summary>
        public void PopulateControl()
        {
            // From here on, mGlobalData refers to the shared entry, so the GlobalData writes in
            // this frame change that entry.
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Every logical section is examined, including the last one.
            for (int i = 0; i < GlobalDataInfo.lstLogicalSections.Count(); i++)
            {
                // Only entries whose main section is EnergyRegisters matter. Their subsection id
                // chooses which group to make visible, and any other subsection is ignored.
                if (GlobalDataInfo.lstLogicalSections[i].MainSectionId == Convert.ToInt32(ConstantDeclaration.SectionNames.EnergyRegisters))
                {
                    if (GlobalDataInfo.lstLogicalSections[i].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.EnergyChannels))
                    {
                        grpBxEnergyChn.Visible = true;
                    }
                    else if (GlobalDataInfo.lstLogicalSections[i].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.DIP))
                    {
                        grpbxDIP.Visible = true;
                    }
                    else if (GlobalDataInfo.lstLogicalSections[i].SubsectionId == Convert.ToInt32(ConstantDeclaration.SubSectionNames.VoltageRange))
                    {
                        grpbxVoltageRange.Visible = true;
                    }
                }
            }
            // The supported-code list from the shared data is the filter, and the returned order
            // becomes the grid's row order.
            ObjDataFilter = new DataFilter();
            result = ObjDataFilter.GetSupportedEnergies(mGlobalData.SupportedEngyCodes);
            for (int i = 0; i < result.Count; i++)
            {
                // The grid was emptied by Clear in the constructor, so rowIndex equals i and row i
                // stays paired with result[i].
                int rowIndex = dgEnergyChannels.Rows.Add();
                // Column 1 holds the description, 2 the code, 3 the annunciation and 4 the class
                // code, all stored as strings. Later code therefore compares these cells as text
                // or converts them.
                dgEnergyChannels[1, rowIndex].Value = result[i].EnergyChannelDesc.ToString();
                dgEnergyChannels[2, rowIndex].Value = result[i].EnergyCode.ToString();
                dgEnergyChannels[3, rowIndex].Value = result[i].Annunciation.ToString();
                dgEnergyChannels[4, rowIndex].Value = result[i].ClassCode.ToString();
                // Default energies start checked but can still be unchecked.
                if (result[i].EnergyCode == mGlobalData.DfEngyCode1.ToString() ||
                    result[i].EnergyCode == mGlobalData.DfEngyCode2.ToString() ||
                    result[i].EnergyCode == mGlobalData.DfEngyCode3.ToString() ||
                    result[i].EnergyCode == mGlobalData.DfEngyCode4.ToString())
                {
                    dgEnergyChannels[0, rowIndex].Value = true;
                }

                // With the DLMS configuration flag set, the four mandatory energies are checked
                // and their rows made read-only, so the user cannot clear them.
                if (mGlobalData.blnDLMSConfig)
                {
                    if (result[i].EnergyCode == mGlobalData.ManditEngy1.ToString() ||
                    result[i].EnergyCode == mGlobalData.ManditEngy2.ToString() ||
                    result[i].EnergyCode == mGlobalData.ManditEngy3.ToString() ||
                    result[i].EnergyCode == mGlobalData.ManditEngy4.ToString())
                    {
                        dgEnergyChannels[0, rowIndex].Value = true;
                        dgEnergyChannels.Rows[rowIndex].ReadOnly = true;
                    }
                }
                // A row with code "208" is always checked and read-only, whatever the flag says.
                if (result[i].EnergyCode == "208")
                {
                    dgEnergyChannels[0, rowIndex].Value = true;
                    dgEnergyChannels.Rows[rowIndex].ReadOnly = true;
                }


            }

            // Runs after all default ticks are placed, so the accounting combo boxes list only the
            // energies checked by default.
            GetSupportedAccEngy();

            // A default DIP outside 15, 30 and 60 leaves all three buttons unchecked.
            if (mGlobalData.DfDIP == 15)
            {
                rdo15.Checked = true;
            }
            else if (mGlobalData.DfDIP == 30)
            {
                rdo30.Checked = true;
            }
            if (mGlobalData.DfDIP == 60)
            {
                rdo60.Checked = true;
            }

            if (mGlobalData.DfVoltage == 230)
            {
                rdo230.Checked = true;
            }
            else if (mGlobalData.DfVoltage == 240)
            {
                rdo240.Checked = true;
            }

            // The prepayment energy summary is shown only when a prepayment file has been set, or
            // a loaded configuration brought its tariff sets (the configuration bit mask).
            if (mGlobalData.prepayFilename == null && mGlobalData.ConfigurationBitMask == null)
            {
                groupBox1.Visible = false;
            }
            else
            {
                groupBox1.Visible = true;
            }

        }

        /// <summary>
        /// Rebuilds the accounting-energy choices from the checked rows. Rows with annunciation
        /// "1", except the one described as "Defrauded Energy", feed both active combo boxes; rows
        /// with annunciation "3" feed the apparent combo box. Default selections come from matching
        /// result[i].Index against the DfAccEngyCode and DfConfAccEngy values, and the tariff-set
        /// labels are refreshed from the prepayment values.
        /// </summary>
        private void GetSupportedAccEngy()
        {
            // Set before any rebinding so the second combo box's change handler stays quiet, and
            // cleared at the end of the method.
            blnGetAccEngy = true;
            // Separate list objects give each active combo box its own binding position. If both
            // were bound to one list, they would share the current item through the form's
            // BindingContext.
            List<EnergyChannelsMaster> ActiveTypeAccEnergy = new List<EnergyChannelsMaster>();
            List<EnergyChannelsMaster> ActiveTypeAccEnergyOne = new List<EnergyChannelsMaster>();
            List<EnergyChannelsMaster> AppTypeAccEnergy = new List<EnergyChannelsMaster>();
            String FirstActiveAccSupported = "";
            String SecActiveAccSupported = "";
            String AppAccSupported = "";
            
            String ConfigAccEngy = "";

            for (int i = 0; i < result.Count; i++)
            {
                // The checkbox value may be a bool or text, so it is read through its upper-cased
                // string "TRUE". A null value counts as unchecked.
                if (dgEnergyChannels[0, i].Value != null && dgEnergyChannels[0, i].Value.ToString().ToUpper() == "TRUE")
                {
                    if (result[i].Annunciation.ToString() == "1")
                    {
                        EnergyChannelsMaster Engy = new EnergyChannelsMaster();
                        Engy.Annunciation = result[i].Annunciation;
                        Engy.EnergyCode = result[i].EnergyCode;
                        Engy.EnergyChannelDesc = result[i].EnergyChannelDesc;
                        Engy.ClassCode = result[i].ClassCode;
                        if (Engy.EnergyChannelDesc != "Defrauded Energy")
                        {
                            ActiveTypeAccEnergy.Add(Engy);
                            ActiveTypeAccEnergyOne.Add(Engy);
                        }
                    }
                    else if (result[i].Annunciation.ToString() == "3")
                    {
                        EnergyChannelsMaster _Engy = new EnergyChannelsMaster();
                        _Engy.Annunciation = result[i].Annunciation;
                        _Engy.EnergyCode = result[i].EnergyCode;
                        _Engy.EnergyChannelDesc = result[i].EnergyChannelDesc;
                        _Engy.ClassCode = result[i].ClassCode;
                        AppTypeAccEnergy.Add(_Engy);
                    }

                    // This is an else-if chain, so a row that matches DfAccEngyCode1 is not tested
                    // against the second or third default. Each match also requires the matching
                    // annunciation.
                    if (result[i].Index.ToString() == mGlobalData.DfAccEngyCode1.ToString() && result[i].Annunciation == "1")
                    {
                        FirstActiveAccSupported = result[i].EnergyChannelDesc;
                    }
                    else if (result[i].Index.ToString() == mGlobalData.DfAccEngyCode2.ToString() && result[i].Annunciation == "1")
                    {
                        SecActiveAccSupported = result[i].EnergyChannelDesc;
                    }
                    else if (result[i].Index.ToString() == mGlobalData.DfAccEngyCode3.ToString() && result[i].Annunciation == "3")
                    {
                        AppAccSupported = result[i].EnergyChannelDesc;
                    }
                    // Tested separately from the chain above, so the row holding the configured
                    // accounting energy can also be one of the three defaults.
                    if (result[i].Index.ToString() == mGlobalData.DfConfAccEngy.ToString())
                    {
                        ConfigAccEngy = result[i].EnergyChannelDesc;
                    }
                }
            }

            // The radio button is chosen by comparing description text, and the first equal
            // description wins.
            if (ConfigAccEngy == FirstActiveAccSupported)
            {
                rdoAcc1.Checked = true;
            }
            else if (ConfigAccEngy == SecActiveAccSupported)
            {
                rdoAcc2.Checked = true;
            }
            else if (ConfigAccEngy == AppAccSupported)
            {
                rdoAcc3.Checked = true;
            }
            
            String Energy = "";
            // The label and radio buttons are hidden, but their Checked state is still read to set
            // CfgAccEngy.
            label9.Visible = rdoAcc1.Visible = rdoAcc2.Visible = rdoAcc3.Visible = false;
            

            // For tariff sets 1 to 6, if the prepayment values hold that set's entry, its
            // accounting-energy text is matched case-insensitively and mapped to a display name,
            // and unknown texts are shown as they are. Labels for absent sets keep their earlier
            // text.
            if (mGlobalData.mPrepayXmlValues.ContainsKey("SET1_TariffC"))
            {
                // The stored value is cast to Lib150TariffCCodeRequest, so an entry of another
                // type throws InvalidCastException, which reaches the caller.
                Energy = ((RalleRex.Common.UTRN.Lib150TariffCCodeRequest)mGlobalData.mPrepayXmlValues["SET1_TariffC"]).mConsumerCategory.AccountingEnergy.ToString();

                if (Energy.ToLower() == "activetype1")
                {
                    Energy = "Active Energy 1";
                }
                else if (Energy.ToLower() == "activetype2")
                {
                    Energy = "Active Energy 2";
                }
                else if (Energy.ToLower() == "apparant")
                {
                    Energy = "Apparent Energy";
                }

                lblEngy1.Text = "Tariff Set 1 : " + Energy;
            }
            if (mGlobalData.mPrepayXmlValues.ContainsKey("SET2_TariffC"))
            {
                Energy = ((RalleRex.Common.UTRN.Lib150TariffCCodeRequest)mGlobalData.mPrepayXmlValues["SET2_TariffC"]).mConsumerCategory.AccountingEnergy.ToString();

                if (Energy.ToLower() == "activetype1")
                {
                    Energy = "Active Energy 1";
                }
                else if (Energy.ToLower() == "activetype2")
                {
                    Energy = "Active Energy 2";
                }
                else if (Energy.ToLower() == "apparant")
                {
                    Energy = "Apparent Energy";
                }
                lblEngy2.Text = "Tariff Set 2 : " + Energy;
            }
         
            if (mGlobalData.mPrepayXmlValues.ContainsKey("SET3_TariffC"))
            {
                Energy = ((RalleRex.Common.UTRN.Lib150TariffCCodeRequest)mGlobalData.mPrepayXmlValues["SET3_TariffC"]).mConsumerCategory.AccountingEnergy.ToString();


                if (Energy.ToLower() == "activetype1")
                {
                    Energy = "Active Energy 1";
                }
                else if (Energy.ToLower() == "activetype2")
                {
                    Energy = "Active Energy 2";
                }
                else if (Energy.ToLower() == "apparant")
                {
                    Energy = "Apparent Energy";
                }
                lblEngy3.Text = "Tariff Set 3 : " + Energy;
            }
            if (mGlobalData.mPrepayXmlValues.ContainsKey("SET4_TariffC"))
            {
                Energy = ((RalleRex.Common.UTRN.Lib150TariffCCodeRequest)mGlobalData.mPrepayXmlValues["SET4_TariffC"]).mConsumerCategory.AccountingEnergy.ToString();

                if (Energy.ToLower() == "activetype1")
                {
                    Energy = "Active Energy 1";
                }
                else if (Energy.ToLower() == "activetype2")
                {
                    Energy = "Active Energy 2";
                }
                else if (Energy.ToLower() == "apparant")
                {
                    Energy = "Apparent Energy";
                }
                lblEngy4.Text = "Tariff Set 4 : " + Energy;
            }
            
            if (mGlobalData.mPrepayXmlValues.ContainsKey("SET5_TariffC"))
            {
                Energy = ((RalleRex.Common.UTRN.Lib150TariffCCodeRequest)mGlobalData.mPrepayXmlValues["SET5_TariffC"]).mConsumerCategory.AccountingEnergy.ToString();

                if (Energy.ToLower() == "activetype1")
                {
                    Energy = "Active Energy 1";
                }
                else if (Energy.ToLower() == "activetype2")
                {
                    Energy = "Active Energy 2";
                }
                else if (Energy.ToLower() == "apparant")
                {
                    Energy = "Apparent Energy";
                }

                lblEngy5.Text = "Tariff Set 5 : " + Energy;
            }

            if (mGlobalData.mPrepayXmlValues.ContainsKey("SET6_TariffC"))
            {
                Energy = ((RalleRex.Common.UTRN.Lib150TariffCCodeRequest)mGlobalData.mPrepayXmlValues["SET6_TariffC"]).mConsumerCategory.AccountingEnergy.ToString();

                if (Energy.ToLower() == "activetype1")
                {
                    Energy = "Active Energy 1";
                }
                else if (Energy.ToLower() == "activetype2")
                {
                    Energy = "Active Energy 2";
                }
                else if (Energy.ToLower() == "apparant")
                {
                    Energy = "Apparent Energy";
                }

                lblEngy6.Text = "Tariff Set 6 : " + Energy;
            }
            // The active combo boxes are rebound only when more than one active energy is
            // available. With one or none, they keep their previous data source.
            if (ActiveTypeAccEnergy.Count > 1)
            {
                cmbFirstAccActiveEngy.DisplayMember = "EnergyChannelDesc";
                cmbFirstAccActiveEngy.ValueMember = "EnergyCode";
                cmbFirstAccActiveEngy.DataSource = ActiveTypeAccEnergy;
                // Selects the item whose text starts with the default description found above.
                cmbFirstAccActiveEngy.SelectedIndex = cmbFirstAccActiveEngy.FindString(FirstActiveAccSupported);

                cmbSecAccActiveEngy.DisplayMember = "EnergyChannelDesc";
                cmbSecAccActiveEngy.ValueMember = "EnergyCode";
                cmbSecAccActiveEngy.DataSource = ActiveTypeAccEnergyOne;
                cmbSecAccActiveEngy.SelectedIndex = cmbSecAccActiveEngy.FindString(SecActiveAccSupported);

                // When adding a configuration, a duplicate selection only shows a warning.
                // SaveConfig's validation is what blocks saving it.
                if (mGlobalData.IsOperationTypeAdd)
                {
                    if (cmbFirstAccActiveEngy.SelectedIndex == cmbSecAccActiveEngy.SelectedIndex)
                    {
                        MessageBox.Show(LibertyMeters.Properties.Resources.AccEngyError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // The apparent combo box is rebound whenever at least one annunciation "3" energy is
            // checked.
            if (AppTypeAccEnergy.Count > 0)
            {
                cmbFirstAccAppEngy.DisplayMember = "EnergyChannelDesc";
                cmbFirstAccAppEngy.ValueMember = "EnergyCode";
                cmbFirstAccAppEngy.DataSource = AppTypeAccEnergy;
                cmbFirstAccAppEngy.SelectedIndex = cmbFirstAccAppEngy.FindString(AppAccSupported);
            }
            // From here on, user changes to the second combo box trigger its duplicate check
            // again.
            blnGetAccEngy = false;

        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handed to CommonFunctions along with this frame's treeNode.
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }

        /// <summary>
        /// Handles a checkbox click. It commits the pending edit, counts the checked rows, enforces
        /// the maximum and minimum counts, and then requires at least two checked annunciation "1"
        /// energies other than code 208 and at least one checked annunciation "3" energy. A
        /// violated rule reverts the clicked row, and the accounting combo boxes are rebuilt only
        /// when both type minimums hold.
        /// </summary>
        private void dgEnergyChannels_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int SelectedCount = 0;
            // The clicked row is captured before any revert moves the current cell away from it.
            int CurrentRowIndex = dgEnergyChannels.CurrentRow.Index;
            bool blnManditEngyCheck = false;
            if (CommonFunctions.IsCurrentCellDirty(dgEnergyChannels))
            {
                // Without this commit, a checkbox cell still holds its old value during
                // CellContentClick, and the counts would miss the click.
                dgEnergyChannels.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            for (int i = 0; i < dgEnergyChannels.RowCount; i++)
            {
                if (Convert.ToBoolean(dgEnergyChannels[0, i].Value) == true)
                {
                    SelectedCount++;
                }
                // Tests the clicked row, not row i. blnManditEngyCheck limits this to one
                // information message per click even though the test sits inside the loop.
                if (mGlobalData.blnDLMSConfig)
                {
                    if (dgEnergyChannels[2, dgEnergyChannels.CurrentRow.Index].Value.ToString() == mGlobalData.ManditEngy1.ToString() ||
                        dgEnergyChannels[2, dgEnergyChannels.CurrentRow.Index].Value.ToString() == mGlobalData.ManditEngy2.ToString() ||
                        dgEnergyChannels[2, dgEnergyChannels.CurrentRow.Index].Value.ToString() == mGlobalData.ManditEngy3.ToString() ||
                        dgEnergyChannels[2, dgEnergyChannels.CurrentRow.Index].Value.ToString() == mGlobalData.ManditEngy4.ToString())
                    {
                        if (blnManditEngyCheck == false)
                        {
                            MessageBox.Show(LibertyMeters.Properties.Resources.ManditEngyCheck.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            blnManditEngyCheck = true;

                        }
                    }

                }
            }

            if (SelectedCount > mGlobalData.MaxEnergySupported)
            {
                MessageBox.Show(String.Format(LibertyMeters.Properties.Resources.MaxEngyAllowd.ToString(),mGlobalData.MaxEnergySupported), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Moves the current cell to row 0, or to row 1 when the click was on row 0, before
                // writing the reverted value. Reaching row 1 needs at least two rows.
                if (CurrentRowIndex != 0)
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[0].Cells[0];
                }
                else
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[1].Cells[0];
                }
                // Example: with MaxEnergySupported 6, checking a seventh row gives SelectedCount
                // 7, so the clicked row is unchecked again. SelectedCount itself is not updated,
                // but the counts below are taken fresh from the cells.
                dgEnergyChannels[0, CurrentRowIndex].Value = false;
            }
            if (SelectedCount < mGlobalData.MinEergySupported)
            {
                MessageBox.Show(String.Format(LibertyMeters.Properties.Resources.MinEngy.ToString(), mGlobalData.MinEergySupported), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (CurrentRowIndex != 0)
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[0].Cells[0];
                }
                else
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[1].Cells[0];
                }
                // Dropping below the minimum re-checks the row the user just cleared.
                dgEnergyChannels[0, CurrentRowIndex].Value = true;
            }

            Int32 iActiveEngyCount = 0;
            Int32 iReactiveEngyCount = 0;

            // Recounts from the cells after any revert above. Code 208 is left out of the active
            // count even though it is always checked.
            for (int i = 0; i < result.Count; i++)
            {
                if (dgEnergyChannels[0, i].Value != null && dgEnergyChannels[0, i].Value.ToString().ToUpper() == "TRUE")
                {
                    if (result[i].Annunciation.ToString() == "1" && result[i].EnergyCode != "208")
                    {
                        iActiveEngyCount++;
                    }
                    else if (result[i].Annunciation.ToString() == "3")
                    {
                        iReactiveEngyCount++;
                    }
                }
            }

            // Example: if the only checked annunciation "1" rows are code 208 and one other,
            // iActiveEngyCount is 1, and the clicked row is forced back to checked.
            if (iActiveEngyCount < 2)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.MinActEngy.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (CurrentRowIndex != 0)
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[0].Cells[0];
                }
                else
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[1].Cells[0];
                }
                dgEnergyChannels[0, CurrentRowIndex].Value = true;
            }

            if (iReactiveEngyCount < 1)
            {
                MessageBox.Show(LibertyMeters.Properties.Resources.MinAppEngy.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (CurrentRowIndex != 0)
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[0].Cells[0];
                }
                else
                {
                    dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[1].Cells[0];
                }
                dgEnergyChannels[0, CurrentRowIndex].Value = true;
            }
            // Uses the counts from before the reverts, so a click that was reverted leaves the
            // combo boxes as they were.
            if (iActiveEngyCount >= 2 && iReactiveEngyCount >= 1)
            {
                GetSupportedAccEngy();
            }
        }
        /// <summary>
        /// Runs whenever the frame's visibility changes. contentPanel reports not visible once its
        /// parent is hidden, so this branch runs when the page is left and publishes the checked
        /// energies, the configured accounting energy and the three combo texts into GlobalData.
        /// </summary>
        private void Config_EnergyDefintionFrame_VisibleChanged(object sender, EventArgs e)
        {
            if (!contentPanel.Visible)
            {
                GetRecentEnergies();
                if (rdoAcc1.Checked)
                {
                    mGlobalData.CfgAccEngy = cmbFirstAccActiveEngy.Text;
                }
                else if (rdoAcc2.Checked)
                {
                    mGlobalData.CfgAccEngy = cmbSecAccActiveEngy.Text;
                }
                else if (rdoAcc3.Checked)
                {
                    mGlobalData.CfgAccEngy = cmbFirstAccAppEngy.Text;
                }
                // A new array is created each time, holding the texts of the first active, second
                // active and apparent combo boxes in that order.
                mGlobalData.AccEnergies = new string[3];
                mGlobalData.AccEnergies[0] = cmbFirstAccActiveEngy.Text;
                mGlobalData.AccEnergies[1] = cmbSecAccActiveEngy.Text;
                mGlobalData.AccEnergies[2] = cmbFirstAccAppEngy.Text;
            }
        }

        /// <summary>
        /// Rebinds mGlobalData to the shared entry, then fills its Energies and EngyCode arrays
        /// with the checked rows' descriptions and codes in grid order. It takes two passes: one to
        /// count, one to fill.
        /// </summary>
        private void GetRecentEnergies()
        {
            mGlobalData = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            int increment = 0;
            int index = 0;

            for (int i = 0; i < dgEnergyChannels.RowCount; i++)
            {
                // The checkbox value goes through Convert.ToInt32 and then Convert.ToBoolean, so a
                // boolean true becomes 1 and then true.
                if (Convert.ToBoolean(Convert.ToInt32(dgEnergyChannels[0, i].Value)) == true)
                {
                    increment = increment + 1;
                }
            }
            // Both arrays are replaced on every call and are exactly as long as the checked count;
            // for example, 4 checked rows give two arrays of length 4.
            mGlobalData.Energies = new string[increment];
            mGlobalData.EngyCode = new int[increment];
            int EngyCode = 0;
            for (int i = 0; i < dgEnergyChannels.RowCount; i++)
            {
                if (Convert.ToBoolean(Convert.ToInt32(dgEnergyChannels[0, i].Value)) == true)
                {
                    mGlobalData.Energies[EngyCode] = dgEnergyChannels[1, i].Value.ToString();
                    mGlobalData.EngyCode[EngyCode] = Convert.ToInt32(dgEnergyChannels[2, i].Value);
                    EngyCode++;
                }
            }
        }

        /// <summary>
        /// In add mode, shows a warning when both active combo boxes point at the same list
        /// position. The -1 checks skip the comparison while either box has no selection.
        /// </summary>
        private void cmbFirstAccActiveEngy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mGlobalData.IsOperationTypeAdd)
            {
                if (cmbFirstAccActiveEngy.SelectedIndex != -1 && cmbSecAccActiveEngy.SelectedIndex != -1)
                {
                    if (cmbFirstAccActiveEngy.SelectedIndex == cmbSecAccActiveEngy.SelectedIndex)
                    {
                        MessageBox.Show(LibertyMeters.Properties.Resources.AccEngyError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Same warning as for the first combo box, but skipped while GetSupportedAccEngy is
        /// rebinding. That method runs its own duplicate check once both boxes are bound.
        /// </summary>
        private void cmbSecAccActiveEngy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mGlobalData.IsOperationTypeAdd)
            {
                if (blnGetAccEngy == false)
                {
                    if (cmbFirstAccActiveEngy.SelectedIndex != -1 && cmbSecAccActiveEngy.SelectedIndex != -1)
                    {
                        if (cmbFirstAccActiveEngy.SelectedIndex == cmbSecAccActiveEngy.SelectedIndex)
                        {
                            MessageBox.Show(LibertyMeters.Properties.Resources.AccEngyError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Column 1 is the read-only description, so entering it sends a Tab keystroke to move
        /// focus on to the next cell.
        /// </summary>
        private void dgEnergyChannels_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dgEnergyChannels.CurrentCell.ColumnIndex == 1)
            {
                SendKeys.Send("{tab}");
            }
        }

        private void dgEnergyChannels_Enter(object sender, EventArgs e)
        {
            dgEnergyChannels.CurrentCell = dgEnergyChannels.Rows[0].Cells[0];
        }


    }
}
