/*
 * Edits the meter's billing-date list in a configuration frame and copies it into the panel meter
 * configuration when the frame is hidden. When the frame becomes visible, it rebuilds the ListView
 * from the configuration's parallel lists, sorted through BillingDatesHelper. The add, change,
 * delete, remove-all and first-of-month handlers edit only the ListView. Each edit then calls
 * CheckForChanges, which sets _hasChanges by comparing the list with the stored configuration. On
 * hide, _hasChanges decides whether the four configuration lists are rebuilt from the list items.
 * The Read button fetches the meter's next bill date separately and shows it in the summary group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalnoDor;
using ConfigViewSPM.Common;
using System.Threading;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;

namespace ConfigViewSPM.Frames.Config
{
    public partial class BillingDatesConfigFrame : BaseConfigFrame
    {
        #region fields

        /// <summary>
        /// Set only by CheckForChanges and read on hide; while false, hiding the frame leaves the
        /// stored date lists untouched.
        /// </summary>
        private bool _hasChanges = false;
        PanelMeter _panelMeter = null;
        PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Result of the last Read; being a field, it keeps its previous value if a later read
        /// throws before reassigning it.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null; 
        /// <summary>
        /// Starts at int.MinValue and stays there until the Load handler finds a BillingDates
        /// section for this product, so until then every "Items.Count &lt; MAX_BILL_DATES" check is
        /// false and Add stays disabled.
        /// </summary>
        private int MAX_BILL_DATES = int.MinValue;
        MeterGeneralInformationForm meterGeneralInfoForm = null;

        #endregion

        #region constructor

        public BillingDatesConfigFrame(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            _panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            // Runs before InitializeComponent, so the date picker and other controls are created
            // with the input language of the current thread culture.
            System.Windows.Forms.Application.CurrentInputLanguage = System.Windows.Forms.InputLanguage.FromCulture(Thread.CurrentThread.CurrentCulture);
            InitializeComponent();
            // AddDate passes dayCbo.SelectedIndex, not the item, to WeekDayHelper.GetWeekDay, so
            // the order of these seven items fixes which weekday each index stands for.
            this.dayCbo.Items.Add(new WeekDayHelper(WeekDay.Monday));
            this.dayCbo.Items.Add(new WeekDayHelper(WeekDay.Tuesday));
            this.dayCbo.Items.Add(new WeekDayHelper(WeekDay.Wednesday));
            this.dayCbo.Items.Add(new WeekDayHelper(WeekDay.Thursday));
            this.dayCbo.Items.Add(new WeekDayHelper(WeekDay.Friday));
            this.dayCbo.Items.Add(new WeekDayHelper(WeekDay.Saturday));
            this.dayCbo.Items.Add(new WeekDayHelper(WeekDay.Sunday));
            // Index 0 (Monday) is preselected, so "On First" always has a weekday even before the
            // user opens the dropdown.
            this.dayCbo.SelectedIndex = 0;
        }
        #endregion

        #region events
        private void BillingDatesConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // This handler runs on both show and hide: showing reloads the list from the
            // configuration, and hiding writes the list back.
            if (Visible)
            {
                // Make sure that the apply button is in the right place in the drawerpanel
                Point p = applyBtn.Location;
                // Places the buttons a fixed distance from the right edge; with the designer width
                // of 576, Apply lands at X 456 and Read at X 339.
                p.X = Size.Width - 120;
                applyBtn.Location = p;
                p = readBtn.Location;
                p.X = Size.Width - 237;
                readBtn.Location = p;
                readBtn.Enabled = true;
                readingErrorMessageLbl.Visible = false;

                // Rebuild billing dates list
                addBtn.Enabled = billingDatesLvw.Items.Count < MAX_BILL_DATES && !_panelMeter.PanelMeterConfiguration.BillingDates.RemoveBillingDates;
                    
                // Discards unsaved list edits, because the list is rebuilt from the stored
                // configuration each time the frame is shown.
                billingDatesLvw.Items.Clear();
                BillingDatesHelper bdh = new BillingDatesHelper(_panelMeter.PanelMeterConfiguration.BillingDates);
                bdh.SortDates();
                foreach (BillingDateHelper bd in bdh.BillingDates)
                {
                   billingDatesLvw.Items.Add(bd);
                }
                // Resets the picker to today every time the frame is shown, so each visit starts
                // from the current date.
                dateDtp.Value = DateTime.Now;

                UpdateInfoLabels();

                // DateValueLbl only holds text after a successful Read; once that date is today or
                // earlier, the next-bill-date pair is hidden again.
                if (DateValueLbl.Text != "")
                {
                    // Convert.ToDateTime parses with the current culture, which matches the
                    // ToShortDateString format readBtn_Click used to write the label.
                    DateTime BillDate = Convert.ToDateTime(DateValueLbl.Text);

                    if (BillDate <= DateTime.Now)
                    {
                        NextBillDateLbl.Visible = false;
                        DateValueLbl.Visible = false;
                    }
                }
                btnRemove.Enabled = billingDatesLvw.Items.Count != 0;

                // Setting Checked raises CheckedChanged only when the value actually changes; in
                // that case ChkBxRemoveBilling_CheckedChanged re-enables or disables the edit
                // controls and reruns CheckForChanges.
                ChkBxRemoveBilling.Checked = _panelMeter.PanelMeterConfiguration.BillingDates.RemoveBillingDates;
                
                changeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
                removeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
                btnRemove.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            }
            else
            {
                // The remove-all flag is always copied back on hide, even when _hasChanges is
                // false.
                _panelMeter.PanelMeterConfiguration.BillingDates.RemoveBillingDates = ChkBxRemoveBilling.Checked;

                if (_hasChanges)
                {
                    //Update panelmeter configuration
                    _panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue.Clear();
                    // DateTimeValue, EveryYear, ExactDate and DayOfWeek are parallel lists; they
                    // are cleared and refilled together in list order, so index i in each list
                    // describes the same date.
                    _panelMeter.PanelMeterConfiguration.BillingDates.EveryYear.Clear();
                    _panelMeter.PanelMeterConfiguration.BillingDates.ExactDate.Clear();
                    _panelMeter.PanelMeterConfiguration.BillingDates.DayOfWeek.Clear();

                    foreach (ListViewItem item in billingDatesLvw.Items)
                    {
                        BillingDateHelper bdh = (BillingDateHelper)item.Tag;
                        _panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue.Add(bdh.DateTimeValue);
                        _panelMeter.PanelMeterConfiguration.BillingDates.EveryYear.Add(bdh.EveryYear);
                        _panelMeter.PanelMeterConfiguration.BillingDates.ExactDate.Add(bdh.ExactDate);
                        _panelMeter.PanelMeterConfiguration.BillingDates.DayOfWeek.Add((int)bdh.DayOfWeek);
                    }

                    // NoOfBillDates is set from the same item count as the four lists, so it
                    // matches their length.
                    _panelMeter.PanelMeterConfiguration.BillingDates.NoOfBillDates = billingDatesLvw.Items.Count;
                    _panelMeter.ConfigurationHasChanged[Name] = _hasChanges;
                }
            }

            // Runs after either branch: any stored date marks this section as changed, even if
            // nothing was edited in this visit.
            if (_panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue.Count > 0)
            {
                _panelMeter.ConfigurationHasChanged[Name] = true;
            }
        }

        /// <summary>
        /// An every-year date of 29 February cannot recur in non-leap years, so it is refused with
        /// a message box; any other combination is accepted.
        /// </summary>
        private bool CheckIfValidDate(BillingDateHelper bdh)
        {
            if (bdh.EveryYear && bdh.DateTimeValue.Month == 2 && bdh.DateTimeValue.Day == 29)
            {
                MessageBox.Show(Properties.Resources.BillingDate29FebEveryYearMessage, Properties.Resources.BillingDateImpossibleDateMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares against each item's Tag with BillingDateHelper.Equals, so what counts as a
        /// duplicate is decided entirely by that Equals.
        /// </summary>
        private bool DoDateExist(BillingDateHelper bdh)
        {
            foreach (ListViewItem item in billingDatesLvw.Items)
            {
                BillingDateHelper _bdh = item.Tag as BillingDateHelper;

                if (_bdh.Equals(bdh))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the helpers out of the item tags, sorts them with BillingDatesHelper.SortDates
        /// and re-adds them, so the list order is always the helper's sort order after an add or
        /// change.
        /// </summary>
        private void DoSortDates()
        {
            BillingDatesHelper bdh = new BillingDatesHelper();

            foreach (ListViewItem item in billingDatesLvw.Items)
            {
                BillingDateHelper _bdh = item.Tag as BillingDateHelper;
                bdh.BillingDates.Add(_bdh);
            }
            bdh.SortDates();

            billingDatesLvw.Items.Clear();
            foreach (BillingDateHelper h in bdh.BillingDates)
            {
                billingDatesLvw.Items.Add(h);
            }

        }

        /// <summary>
        /// Sets _hasChanges and the Apply button's enabled state. If the item count differs from
        /// the stored count, it marks a change straight away. If the counts match and any stored
        /// date has EveryYear set, it returns without touching applyBtn or _hasChanges. Otherwise
        /// it compares the sorted stored dates with the list items element by element. A checked
        /// remove-all box always counts as a change.
        /// </summary>
        private void CheckForChanges(object sender, EventArgs e)
        {
            // "On First" weekday and "Selected Year" exclude each other; rbn_CheckedChanged
            // applies the reverse rule.
            onFirstDayRbn.Enabled = !selectedYearRbn.Checked;
            btnRemove.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count != 0);

            if (_panelMeter.PanelMeterConfiguration.BillingDates.DateTimeValue.Count != billingDatesLvw.Items.Count)
            {
                applyBtn.Enabled = true;
                _hasChanges = applyBtn.Enabled;
            }

            else
            {
                BillingDatesHelper bdh = new BillingDatesHelper(_panelMeter.PanelMeterConfiguration.BillingDates);

                for (int i = 0; i < bdh.BillingDates.Count; i++)
                {
                    if (bdh.BillingDates[i].EveryYear == true)
                    {
                        return;
                    }
                }
                // The stored dates are always sorted here, but the list items are sorted only when
                // Selected Year is checked; otherwise they are compared in their current ListView
                // order.
                bdh.BillingDates.Sort();

                List<BillingDateHelper> configBdh = new List<BillingDateHelper>();
                foreach (ListViewItem item in billingDatesLvw.Items)
                {
                    BillingDateHelper _bdh = item.Tag as BillingDateHelper;
                    // The list is filtered with "as", so an item whose Tag is not a
                    // BillingDateHelper is left out of the comparison.
                    if (_bdh != null)
                    {
                        configBdh.Add(_bdh);
                    }
                }
                if (selectedYearRbn.Checked == true )
                {
                    configBdh.Sort();
                }
                if (ChkBxRemoveBilling.Checked)
                {
                    _hasChanges = true;
                }
                else
                {
                    applyBtn.Enabled = !configBdh.SequenceEqual(bdh.BillingDates);
                    _hasChanges = applyBtn.Enabled;
                }
            }
        }       

        /// <summary>
        /// Only disables the button; the list reaches the configuration object when the frame is
        /// hidden, in the VisibleChanged handler.
        /// </summary>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            applyBtn.Enabled = false;          
        }

        protected override void readBtn_Click(object sender, EventArgs e)
        {
            readingErrorMessageLbl.Visible = false;
            NextBillDateLbl.Visible = false;
            DateValueLbl.Visible = false;

            try
            {
                // Errors can come back in two ways: as a message left in exceptionMsg or as an
                // exception. Both are shown in the red fading label.
                this.objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    this.readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    this.readingErrorMessageLbl.Visible = this.Visible;
                    this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                this.readingErrorMessageLbl.Text = ex.Message;
                this.readingErrorMessageLbl.Visible = true;
                this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (this.objMeterInformation != null)
            {
                //check product variant of the connected product
                if ((this.objMeterInformation.ProductCode).Substring((this.objMeterInformation.ProductCode.IndexOf('-') + 1), 3) == this._panelMeter.ProductId)
                {
                    MBS_o_BillingDate mbs_o_BillingDate = new MBS_o_BillingDate();

                    try
                    {

                        mbs_o_BillingDate = _panelMeter.ApplicationController.GetBillDateInfo();

                        // On success the next bill date and the read time are shown in green; any
                        // failure hides the date pair and shows the exception message in red.
                        DateValueLbl.Text = mbs_o_BillingDate.NextBillDate.ToShortDateString();
                        NextBillDateLbl.Visible = true;
                        DateValueLbl.Visible = true;
                        readingErrorMessageLbl.Text = Properties.Resources.NextBillDateReadSuccessful + " " + DateTime.Now.ToString();
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                        readingErrorMessageLbl.Visible = true;
                    }
                    catch (Exception ex)
                    {
                        NextBillDateLbl.Visible = false;
                        DateValueLbl.Visible = false;
                        readingErrorMessageLbl.Text = ex.Message;
                        readingErrorMessageLbl.Visible = true;
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    NextBillDateLbl.Visible = false;
                    DateValueLbl.Visible = false;
                    readingErrorMessageLbl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + this.objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Builds the date from the picker's year, month and day with hour, minute and second at
        /// zero, which drops the time of day the picker carries.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            int hour = 0;
            int minut = 0;
            int second = 0;

            DateTime dt = new DateTime(dateDtp.Value.Year, dateDtp.Value.Month, dateDtp.Value.Day, hour, minut, second);
            AddDate(dt);
            removeLable( sender, e);
            changeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            removeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            btnRemove.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            // CheckForChanges runs last, after the list and the button states are updated, because
            // it compares the current list contents.
            CheckForChanges(sender, e);

        }

        private void AddDate(DateTime dateTime)
        {
            AddDate(dateTime, true, true);
        }

        /// <summary>
        /// With both flags false, the caller forces an every-year, exact-date entry and ignores the
        /// Apply and Billing Start radio buttons. A weekday is still attached whenever "On First"
        /// is checked.
        /// </summary>
        private void AddDate(DateTime dateTime, bool useDayWeek, bool useSelectedYear)
        {
            BillingDateHelper bdh = new BillingDateHelper(dateTime);

            if (useSelectedYear)
            {
                bdh.EveryYear = everyYearRbn.Checked;
            }
            else
            {
                bdh.EveryYear = true;
            }

            if (useDayWeek)
            {
                bdh.ExactDate = byExactDateRbn.Checked;
            }
            else
            {
                bdh.ExactDate = true;
            }

            if (onFirstDayRbn.Checked)
            {
                bdh.DayOfWeek = WeekDayHelper.GetWeekDay(dayCbo.SelectedIndex);
            }

            if (!CheckIfValidDate(bdh))
            {
                return;
            }

            // A new date is added and the whole list re-sorted. A duplicate is not added and shows
            // a conflict message. The info labels are refreshed either way.
            if (!DoDateExist(bdh))
            {
                billingDatesLvw.Items.Add(bdh);
                DoSortDates();
            }
            else
            {
                MessageBox.Show(Properties.Resources.BillingDateConflictMessage, Properties.Resources.BillingDateConflictCaption);
            }

            // Add is re-enabled only while there is room under MAX_BILL_DATES; Delete needs both
            // items and a selection.
            addBtn.Enabled = billingDatesLvw.Items.Count < MAX_BILL_DATES;
            removeBtn.Enabled = (billingDatesLvw.Items.Count > 0) && (billingDatesLvw.SelectedIndices.Count > 0);
            UpdateInfoLabels();
        }

        private void changeBtn_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected; with none or several selected, the click
            // does nothing.
            if (billingDatesLvw.SelectedItems.Count == 1)
            {
                billingDatesLvw.SuspendLayout();

                ListViewItem li = billingDatesLvw.SelectedItems[0];

                BillingDateHelper bdh = new BillingDateHelper(dateDtp.Value);
                bdh.EveryYear = everyYearRbn.Checked;
                bdh.ExactDate = byExactDateRbn.Checked;

                if (onFirstDayRbn.Checked)
                {
                    bdh.DayOfWeek = WeekDayHelper.GetWeekDay(dayCbo.SelectedIndex);
                }

                if (!CheckIfValidDate(bdh))
                {
                    return;
                }

                if (!DoDateExist(bdh))
                {
                    // Rewrites the three column texts and the Tag of the existing row in place,
                    // keeping the same ListViewItem, then re-sorts so the changed date moves to
                    // its ordered position.
                    string[] items = bdh.GetStringItems();
                    li.SubItems[0].Text = items[0];
                    li.SubItems[1].Text = items[1];
                    li.SubItems[2].Text = items[2];
                    li.Tag = bdh;

                    DoSortDates();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.BillingDateConflictMessage, Properties.Resources.BillingDateConflictCaption);
                }

                billingDatesLvw.ResumeLayout();
                removeLable( sender, e);
                CheckForChanges(sender, e);
            }
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            // The selection is copied into an array first, because removing items while iterating
            // SelectedItems would change that collection during the loop.
            object[] items = new object[billingDatesLvw.SelectedItems.Count];
            billingDatesLvw.SelectedItems.CopyTo(items, 0);
            items.Reverse();
            foreach (object item in items)
            {
                ListViewItem li = (ListViewItem)item;
                if (li != null)
                {
                    billingDatesLvw.Items.Remove(li);
                }
            }
            // After a delete, the first remaining row is selected and focused so Delete and Change
            // keep a target.
            if (billingDatesLvw.Items.Count != 0)
            {
                billingDatesLvw.Items[0].Selected = true;
                billingDatesLvw.Items[0].Focused = true;
            }
            addBtn.Enabled = billingDatesLvw.Items.Count < MAX_BILL_DATES;
            removeBtn.Enabled = (billingDatesLvw.Items.Count > 0) && (billingDatesLvw.SelectedIndices.Count > 0);
            removeLable( sender, e);
            CheckForChanges(sender, e);
            UpdateInfoLabels();

            changeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            removeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            btnRemove.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
        }

        private void firstOfMonthBtn_Click(object sender, EventArgs e)
        {
            bool go = true;
            // Setting both radio buttons unchecks "On First" and "Selected Year", so the AddDate
            // calls below attach no weekday.
            byExactDateRbn.Checked = true;
            everyYearRbn.Checked = true;

            // An existing list is replaced only after the user answers Yes; No leaves the list
            // untouched and adds nothing.
            if (billingDatesLvw.Items.Count > 0)
            {
                if (MessageBox.Show(Properties.Resources.OverwriteExistingDatesMessage, Properties.Resources.OverwriteExistingDatesCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    billingDatesLvw.Items.Clear();
                }
                else
                {
                    go = false;
                }
            }

            if (go)
            {
                int year = DateTime.Now.Year;
                int hour = 0;
                int minut = 0;
                int second = 0;
                // Adds the first day of each of the twelve months of the current year, for example
                // 1 January through 1 December. Each date is added as every-year and exact-date,
                // and the list is re-sorted after each one.
                for (int month = 1; month <= 12; month++)
                {
                    DateTime dt = new DateTime(year, month, 1, hour, minut, second);
                    AddDate(dt, false, false);
                }
            }
            removeLable( sender, e);
            changeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            removeBtn.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            btnRemove.Enabled = (billingDatesLvw.Enabled && billingDatesLvw.Items.Count > 0);
            CheckForChanges(sender, e);

        }

        private void rbn_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing "On First" disables "Selected Year" and enables the weekday dropdown and
            // its "after date" label.
            selectedYearRbn.Enabled = !onFirstDayRbn.Checked;
            dayCbo.Enabled = onFirstDayRbn.Checked;
            afterDateLbl.Enabled = onFirstDayRbn.Checked;
            CheckForChanges(sender, e);
        }

        private void dateDtp_ValueChanged(object sender, EventArgs e)
        {
            removeLable( sender, e);
        }

        private void UpdateInfoLabels()
        {
            numberOfConfiguredBillingDatesLbl.Text = string.Format(Properties.Resources.NumberOfConfiguredBillingDates, billingDatesLvw.Items.Count);
            // The remaining count is MAX_BILL_DATES minus the list count; with a maximum of 24 and
            // 12 dates listed, it shows 12.
            numberOfRemainingBillingDatesLbl.Text = string.Format(Properties.Resources.RemainingBillingDates, MAX_BILL_DATES - billingDatesLvw.Items.Count);
            maximumBillingDatesLbl.Text = string.Format(Properties.Resources.MaxBillDates, MAX_BILL_DATES);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // The Load handler hides this button when there is no previous node, so PrevNode is
            // set whenever it can be clicked.
            CeweMCPlugIn mcp = treeNode.PrevNode.Tag as CeweMCPlugIn;
            mcp.DoClick(e);        
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // At the last node of the tree, Next triggers the plug-in behind the main frame's
            // save-configuration menu item instead of moving to a sibling.
            if (treeNode.NextNode == null)
            {
                CeweMCPlugIn mcp = (CeweMCPlugIn)_panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag;
                mcp.DoClick(e);
            }
            else
            {
                CeweMCPlugIn mcp = treeNode.NextNode.Tag as CeweMCPlugIn;
                mcp.DoClick(e);
            }
        }

        private void BillingDatesConfigFrame_Load(object sender, EventArgs e)
        {
            previousBtn.Visible = treeNode.PrevNode != null;
            nextBtn.Visible = true;

            // Searches the configuration options for this meter's product and its BillingDates
            // section, then reads the supported maximum from it. The break leaves only the inner
            // section loop, so the product search continues afterwards.
            for (int i = 0; i < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; i++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Id == _panelMeter.ProductId)
                {
                    for (int j = 0; j < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections.Count; j++)
                    {
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j].Number == Convert.ToInt32(ConfigOptionProvider.SectionNumber.BillingDates))
                        {
                            ConfigOptionProvider.BillingDatesSection bd = (ConfigOptionProvider.BillingDatesSection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[i].Sections[j];
                            MAX_BILL_DATES = bd.MaximumBillingDateSupported;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Clears only the ListView; the stored configuration is replaced on hide, once
        /// CheckForChanges has flagged the count difference.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            //Delete all the BillDates
            this.billingDatesLvw.Items.Clear();
            UpdateInfoLabels();
            addBtn.Enabled = this.billingDatesLvw.Items.Count < MAX_BILL_DATES;
            changeBtn.Enabled = (billingDatesLvw.Enabled && this.billingDatesLvw.Items.Count > 0);
            removeBtn.Enabled = (billingDatesLvw.Enabled && this.billingDatesLvw.Items.Count > 0);
            btnRemove.Enabled = (billingDatesLvw.Enabled && this.billingDatesLvw.Items.Count > 0);
            removeLable(sender, e);
            CheckForChanges(sender, e);
        }

        private void billingDatesLvw_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete reaches removeBtn_Click directly, whether or not the Delete button is
            // currently enabled.
            if (e.KeyCode == Keys.Delete)
                removeBtn_Click(sender, e);
        }

        private void byExactDateRbn_Click(object sender, EventArgs e)
        {
            removeLable( sender, e);
        }

        /// <summary>
        /// Hides the fading read message; many edit controls call this so an old read result
        /// disappears once the user starts editing.
        /// </summary>
        private void removeLable(object sender, EventArgs e)
        {
            this.readingErrorMessageLbl.Visible = false;
        }

        private void ChkBxRemoveBilling_CheckedChanged(object sender, EventArgs e)
        {
            // While checked, adding and list editing are locked; disabling the ListView also turns
            // off Change, Delete and Remove all through the shared Enabled checks below.
            if (ChkBxRemoveBilling.Checked == true)
            {
                addBtn.Enabled = false;
                firstOfMonthBtn.Enabled = false;
                billingDatesLvw.Enabled = false;
                btnRemove.Enabled = false;
            }
            else
            {
                addBtn.Enabled = (this.billingDatesLvw.Items.Count < MAX_BILL_DATES);
                firstOfMonthBtn.Enabled = true;
                billingDatesLvw.Enabled = true;
                btnRemove.Enabled = (billingDatesLvw.Enabled && this.billingDatesLvw.Items.Count > 0);
            }
            changeBtn.Enabled = (billingDatesLvw.Enabled && this.billingDatesLvw.Items.Count > 0);
            removeBtn.Enabled = (billingDatesLvw.Enabled && this.billingDatesLvw.Items.Count > 0);
            btnRemove.Enabled = (billingDatesLvw.Enabled && this.billingDatesLvw.Items.Count > 0);
            CheckForChanges(sender, e);
        }
    }
}
