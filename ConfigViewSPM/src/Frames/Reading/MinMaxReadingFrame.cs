/*
 * Reads a meter's recorded minimum and maximum values and shows them in two tree-list views. One
 * view has a row per quantity with L1, L2 and L3 columns, covering current, voltage, active,
 * reactive and apparent power and power factor; the other holds the two frequency rows. Each value
 * row has one Timestamp child. readValuesBtn_Click first gets the meter's general information and
 * compares part of its product code with the meter's product id. It then fills the meter's max/min
 * cache, decides reading-unit support (which sets a field GetConfiguredReadingUnit reads) and
 * builds every row. Each time the frame is shown a per-meter file path is built, and
 * saveSnapshotBtn_Click writes the values there while a one-shot timer hides the confirmation
 * label.
 */
#region Namespaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using BrightIdeasSoftware;
using JalnoDor;
using ConfigViewSPM.Common;
using ConfigViewSPM.Properties;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Evnevio.Components.Common;

#endregion

namespace ConfigViewSPM.Frames.Reading
{
	/// <summary>
	/// A plug-in frame on top of BaseReadingFrame. contentPanel, noConnectionPnl, treeNode and
	/// Caption are not declared here and come from that base; SetLanguage, DoActivatePlugIn and
	/// Dispose extend the base versions.
	/// </summary>
	public class MinMaxReadingFrame : BaseReadingFrame
	{

        /// <summary>
        /// Set once by the constructor. Every meter read, the cache fill, the serial lookup and the
        /// snapshot save go through this object, and the save locks on it.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Holds only the bare resource name until BuildFilename first runs. That happens when the
        /// frame becomes visible, and from then on this is a full path with the serial in it.
        /// </summary>
        string _fullPathFileName = Resources.MaxMinValuesFilename;
        private const int SubItemStart = 1;
        private const int FrequencySubItemStart = 7;
        /// <summary>
        /// Written by every call to GetMeterGeneralInformation and read both by the product-code
        /// check and by IsReadingUnitSupport.
        /// </summary>
        MBS_o_MeterGeneralInformation objMeterInformation = null;
        /// <summary>
        /// Created once in the constructor and reused for every read. Its exceptionMsg is inspected
        /// after each GetMeterGeneralInformation call.
        /// </summary>
        MeterGeneralInformationForm meterGeneralInfoForm = null;
        /// <summary>
        /// Starts as a default object and is replaced only on reads where the meter reports
        /// reading-unit support. Its ReadingPowerUnit picks the rewrite in
        /// GetConfiguredReadingUnit.
        /// </summary>
        MBS_o_CommEnergyPowerUnitInfo _readingEnergyPowerUnitInfo = new MBS_o_CommEnergyPowerUnitInfo();
        /// <summary>
        /// Written only by IsReadingUnitSupport and read only by GetConfiguredReadingUnit. False
        /// makes every power unit pass through unchanged.
        /// </summary>
        bool isReadingUnitSupported = false;

        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Its interval is set to 10000 ms in InitializeComponent. The tick handler hides
        /// saveSnapshotFLl and stops the timer, so it fires once per save.
        /// </summary>
        private System.Windows.Forms.Timer saveSnapshotLabelTmr;
        private System.Windows.Forms.GroupBox selectionGbx;
        private FadingLabel saveSnapshotFLl;
        /// <summary>
        /// One status line serves errors in red and the success message in green. Every path that
        /// uses it sets Text, ForeColor and Visible itself.
        /// </summary>
        private FadingLabel readingErrorFLl;
        private System.Windows.Forms.Button readValuesBtn;
        private System.Windows.Forms.Button saveSnapshotBtn;
        private System.Windows.Forms.GroupBox treelistViewGbx;
        private System.Windows.Forms.GroupBox systemMinMaxGbx;
        /// <summary>
        /// Holds the two frequency rows. Its second column binds to SystemValue rather than to
        /// per-phase values.
        /// </summary>
        private TreeListView systemMinMaxTlw;
        private OLVColumn olvColumn6;
        private OLVColumn olvColumn10;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Starts disabled and is enabled only after a successful cache fill. Its click handler
        /// collapses both trees, not only the system one.
        /// </summary>
        private System.Windows.Forms.Button collapseSystemBtn;
        /// <summary>
        /// Same enabling rule as collapseSystemBtn. Its handler expands both trees.
        /// </summary>
        private System.Windows.Forms.Button expandSystemBtn;
        private System.Windows.Forms.GroupBox phaseMinMaxGbx;
        /// <summary>
        /// Holds the per-phase rows. Its columns bind by AspectName to Title, L1Value, L2Value and
        /// L3Value.
        /// </summary>
        private TreeListView minMaxTlw;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private OLVColumn olvColumn3;
        private OLVColumn olvColumn4;
        /// <summary>
        /// Owns the tooltip, the timer and both fading labels, which InitializeComponent creates
        /// with it. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        /// <summary>
        /// InitializeTreeList must follow InitializeComponent, because it sets callbacks on the two
        /// tree controls that InitializeComponent creates.
        /// </summary>
        public MinMaxReadingFrame(PanelMeter panelMeter)
			:base()
		{
            _panelMeter = panelMeter;
            meterGeneralInfoForm = new MeterGeneralInformationForm();

			InitializeComponent();
            InitializeTreeList();
		}

		#endregion

        #region TreelistView

        /// <summary>
        /// Entries expand only when they have children, which here means the value rows with a
        /// timestamp child. Any other object is not expandable.
        /// </summary>
        private bool CanExpand(object x)
        {
            // as yields null both for null and for any other type, so only real entries take the
            // first branch.
            MinMaxParameterEntry entry = x as MinMaxParameterEntry;
            if (entry != null)
            {
                // No children are ever added to the Timestamp entries, so they report false and
                // show as leaves.
                return (entry.Children.Count > 0);
            }
            // Reached only when x is null or not a MinMaxParameterEntry, so this expression is
            // always false here.
            return (x is MinMaxParameterEntry);
        }

        /// <summary>
        /// The cast assumes that only MinMaxParameterEntry objects are placed in either tree.
        /// </summary>
        private ArrayList GetChildren(object x)
        {
            MinMaxParameterEntry entry = (MinMaxParameterEntry)x;
            // The view gets a new ArrayList holding the same child objects, not the entry's own
            // Children collection.
            return new ArrayList(entry.Children);
        }

        #endregion

        #region Methods

        #region Initialize

        /// <summary>
        /// Both trees share the same expand and children callbacks, because both hold
        /// MinMaxParameterEntry nodes.
        /// </summary>
        private void InitializeTreeList()
        {
            minMaxTlw.CanExpandGetter = new TreeListView.CanExpandGetterDelegate(CanExpand);
            minMaxTlw.ChildrenGetter = new TreeListView.ChildrenGetterDelegate(GetChildren);
            systemMinMaxTlw.CanExpandGetter = new TreeListView.CanExpandGetterDelegate(CanExpand);
            systemMinMaxTlw.ChildrenGetter = new TreeListView.ChildrenGetterDelegate(GetChildren);
        }

        #endregion

        #region Event Handlers

        #region Form Events

        /// <summary>
        /// The file name and tooltip are rebuilt each time the frame is shown, because the
        /// connected meter and its serial may have changed.
        /// </summary>
        void MinMaxReadingFrame_VisibleChanged(object sender, EventArgs e)
        {
            // Layout is suspended on every visibility change, including hiding, and resumed at the
            // end either way.
            this.SuspendLayout();
            
            if (this.Visible)
            {
                // A message left from an earlier read is hidden each time the frame is shown
                // again.
                readingErrorFLl.Visible = false;


                // Runs only when the frame becomes visible, not when it is hidden.
                SetDynamicData();
            }

            // ResumeLayout with no argument also performs any layout that was held back.
            this.ResumeLayout();
        }

        string FormatDateTimeValue(DateTime dt)
        {
            return dt.ToString("dd/MM/yy HH:mm:ss");
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Runs the whole read synchronously on the UI thread. The button stays disabled from here
        /// until one of the branches below turns it back on.
        /// </summary>
        private void readValuesBtn_Click(object sender, EventArgs e)//Read values
        {
            readValuesBtn.Enabled = false;
            // Any status from the previous attempt is hidden before the new one starts.
            readingErrorFLl.Visible = false;

            try
            {
                // Supplies the product code used by the variant check and the software name used
                // by IsReadingUnitSupport.
                objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
                // The form reports some failures through exceptionMsg instead of throwing. The
                // message is shown, but the product check below still runs if an information
                // object came back.
                if (!String.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
                    // Showing the label is tied to the frame's own visibility, so an error from a
                    // read that finished while the frame is hidden stays hidden.
                    readingErrorFLl.Visible = this.Visible;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
            catch (Exception exc)
            {
                // Unlike the exceptionMsg branch above, a thrown error is shown whatever the
                // frame's own visibility.
                readingErrorFLl.Text = exc.Message;
                readingErrorFLl.Visible = true;
                readingErrorFLl.ForeColor = Color.Red;
                // The button is re-enabled here because the product check below may be skipped and
                // never reach its own finally.
                readValuesBtn.Enabled = true;
            }

            // objMeterInformation is a field and is only reset by a successful read. If
            // GetMeterGeneralInformation throws, the object from an earlier read is still present
            // and the values are read again against it.
            if (objMeterInformation != null)
            {
                // Only the three characters after the first '-' in the product code are compared
                // with the meter's product id. For "XX-123-A" that is "123". If the code has no
                // '-', IndexOf returns -1 and the substring starts at index 0. A code shorter than
                // the taken span throws, and nothing here catches it, so readValuesBtn would stay
                // disabled.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
                {
                    // An exception from any Get...MMParam call or from building the entries lands
                    // in the catch below. It shows a message box, and the finally turns the read
                    // button back on.
                    try
                    {
                        #region Reading MaxMin Values

                        try
                        {
                            // This fills the meter's max/min cache. Every Get...MMParam call below
                            // reads from that cache, so it must succeed first.
                            _panelMeter.ReadMaxMinParameters();
                            // Expand and collapse are enabled as soon as the cache fill succeeds,
                            // before either tree is rebuilt.
                            expandSystemBtn.Enabled = true;
                            collapseSystemBtn.Enabled = true;
                        }
                        catch (Exception exc)
                        {
                            readingErrorFLl.Text = exc.Message;
                            readingErrorFLl.Visible = true;
                            readingErrorFLl.ForeColor = Color.Red;
                            // After a failed fill, saving stays disabled and the saved label stays
                            // hidden until a later read succeeds.
                            saveSnapshotBtn.Enabled = false;
                            saveSnapshotFLl.Visible = false;
                            expandSystemBtn.Enabled = false;
                            collapseSystemBtn.Enabled = false;
                            // This return leaves readValuesBtn disabled. The outer finally only
                            // re-enables it after the inner try block, and this return comes
                            // before that block, so a failed ReadMaxMinParameters needs another
                            // way to re-enable the button.
                            return;
                        }
                        #endregion

                        // IsReadingUnitSupport also sets isReadingUnitSupported, which
                        // GetConfiguredReadingUnit reads. It must run before any power unit is
                        // converted. If it is false, the unit info from an earlier read is left in
                        // place but ignored.
                        if (IsReadingUnitSupport())
                        {
                            // Fetched once per read. Every power-unit conversion below then uses
                            // this object.
                            _readingEnergyPowerUnitInfo = _panelMeter.GetReadingEnergyPowerUnitInfo();
                        }

                        // Collects the twelve per-phase rows in display order: min and max
                        // current, voltage, active, reactive and apparent power, then min power
                        // factor lead and lag.
                        MinMaxParameters roots = new MinMaxParameters();

                        //Set min Current values
                        MBS_o_MaxMinCurrentParam minCurrentDataL1 = _panelMeter.GetCurrentMMParam(MBS_o_GlobalDeclaration.MaxMinCur.MBS_Min_CurrentAtL1);
                        // Each quantity needs three separate driver calls, one per phase code, all
                        // served from the cache filled above.
                        MBS_o_MaxMinCurrentParam minCurrentDataL2 = _panelMeter.GetCurrentMMParam(MBS_o_GlobalDeclaration.MaxMinCur.MBS_Min_CurrentAtL2);
                        MBS_o_MaxMinCurrentParam minCurrentDataL3 = _panelMeter.GetCurrentMMParam(MBS_o_GlobalDeclaration.MaxMinCur.MBS_Min_CurrentAtL3);
                        // Each DisplayValue pairs the raw value with the unit the meter reported.
                        // Its Prefix is set further down, before any text is taken from it.
                        DisplayValue minDisplayL1 = new DisplayValue(minCurrentDataL1.CurrentValue, minCurrentDataL1.CurrentUnit);
                        DisplayValue minDisplayL2 = new DisplayValue(minCurrentDataL2.CurrentValue, minCurrentDataL2.CurrentUnit);
                        DisplayValue minDisplayL3 = new DisplayValue(minCurrentDataL3.CurrentValue, minCurrentDataL3.CurrentUnit);
                        //Set prefix
                        var prefixList = new List<Prefix>();
                        // A user-preferred unit overrides the meter units for the whole row.
                        // Otherwise the largest prefix among L1..L3 is used, so all three phases
                        // share one scale and the title shows a single unit.
                        if (Settings.Default.PreferredCurrentUnit != Resources.PreferredUnitDefault)
                        {
                            // With a preference set, the list holds only the preferred current
                            // prefix, so the meter units take no part in the choice.
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfCurrent));
                        }
                        else
                        {
                            // Without a preference, each phase contributes the prefix of its own
                            // reported unit.
                            prefixList.Add(PrefixHelper.GetPrefix(minCurrentDataL1.CurrentUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minCurrentDataL2.CurrentUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minCurrentDataL3.CurrentUnit));
                        }

                        // Every phase in a row takes the same prefix. For example, with 950 mA and
                        // 1.2 A the row shows both values in A.
                        Prefix prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        minDisplayL1.Prefix = prefix;
                        minDisplayL2.Prefix = prefix;
                        minDisplayL3.Prefix = prefix;

                        // The title takes its unit from L1 alone, which is correct only because
                        // all three phases were just given the same prefix.
                        string title = string.Format("Min Current [{0}]", minDisplayL1.GetPrefixedUnit());

                        // GetDisplayValue is called only after Prefix is set, so all three strings
                        // use the row's shared scale.
                        MinMaxParameterEntry minParameter = new MinMaxParameterEntry(title, string.Empty, minDisplayL1.GetDisplayValue(), minDisplayL2.GetDisplayValue(), minDisplayL3.GetDisplayValue());
                        // The child row is built the same way as its parent, with each phase's
                        // recorded time in place of its value.
                        MinMaxParameterEntry minParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, minCurrentDataL1.CurrentDateTime.ToString(), minCurrentDataL2.CurrentDateTime.ToString(), minCurrentDataL3.CurrentDateTime.ToString());
                        // Adding this child is what makes CanExpand report true for the parent
                        // row.
                        minParameter.Children.Add(minParameterChild);
                        roots.Roots.Add(minParameter);

                        //Set max Current values
                        MBS_o_MaxMinCurrentParam maxCurrentDataL1 = _panelMeter.GetCurrentMMParam(MBS_o_GlobalDeclaration.MaxMinCur.MBS_Max_CurrentAtL1);
                        // The max current row repeats the min row's steps with the max phase
                        // codes.
                        MBS_o_MaxMinCurrentParam maxCurrentDataL2 = _panelMeter.GetCurrentMMParam(MBS_o_GlobalDeclaration.MaxMinCur.MBS_Max_CurrentAtL2);
                        MBS_o_MaxMinCurrentParam maxCurrentDataL3 = _panelMeter.GetCurrentMMParam(MBS_o_GlobalDeclaration.MaxMinCur.MBS_Max_CurrentAtL3);
                        // These reuse the maxDisplay locals, which later blocks overwrite again
                        // once this row is stored.
                        DisplayValue maxDisplayL1 = new DisplayValue(maxCurrentDataL1.CurrentValue, maxCurrentDataL1.CurrentUnit);
                        DisplayValue maxDisplayL2 = new DisplayValue(maxCurrentDataL2.CurrentValue, maxCurrentDataL2.CurrentUnit);
                        DisplayValue maxDisplayL3 = new DisplayValue(maxCurrentDataL3.CurrentValue, maxCurrentDataL3.CurrentUnit);
                        //Set prefix
                        prefixList.Clear();
                        // The shared prefix list was cleared just above, so only this row's
                        // prefixes are compared. The preference is checked again for every row.
                        if (Settings.Default.PreferredCurrentUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfCurrent));
                        }
                        else
                        {
                            prefixList.Add(PrefixHelper.GetPrefix(maxCurrentDataL1.CurrentUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxCurrentDataL2.CurrentUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxCurrentDataL3.CurrentUnit));
                        }

                        // The prefix is chosen anew for each row, so the min and max rows of one
                        // quantity can end up with different scales.
                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        maxDisplayL1.Prefix = prefix;
                        maxDisplayL2.Prefix = prefix;
                        maxDisplayL3.Prefix = prefix;

                        // The max current title likewise takes its unit from L1 after the shared
                        // prefix is set.
                        title = string.Format("Max Current [{0}]", maxDisplayL1.GetPrefixedUnit());

                        MinMaxParameterEntry maxParameter = new MinMaxParameterEntry(title, string.Empty, maxDisplayL1.GetDisplayValue(), maxDisplayL2.GetDisplayValue(), maxDisplayL3.GetDisplayValue());
                        MinMaxParameterEntry maxParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, maxCurrentDataL1.CurrentDateTime.ToString(), maxCurrentDataL2.CurrentDateTime.ToString(), maxCurrentDataL3.CurrentDateTime.ToString());
                        maxParameter.Children.Add(maxParameterChild);
                        // Order of Add calls is the order the rows appear in minMaxTlw.
                        roots.Roots.Add(maxParameter);

                        //Set min Voltage values
                        MBS_o_MaxMinVoltParam minVoltDataL1 = _panelMeter.GetVoltageMMParam(MBS_o_GlobalDeclaration.MaxMinVolt.MBS_Min_VoltageAtL1);
                        MBS_o_MaxMinVoltParam minVoltDataL2 = _panelMeter.GetVoltageMMParam(MBS_o_GlobalDeclaration.MaxMinVolt.MBS_Min_VoltageAtL2);
                        MBS_o_MaxMinVoltParam minVoltDataL3 = _panelMeter.GetVoltageMMParam(MBS_o_GlobalDeclaration.MaxMinVolt.MBS_Min_VoltageAtL3);
                        // Reassigning the min locals is harmless because the current rows built
                        // from them are already stored in roots.
                        minDisplayL1 = new DisplayValue(minVoltDataL1.VoltageValue, minVoltDataL1.VoltageUnit);
                        minDisplayL2 = new DisplayValue(minVoltDataL2.VoltageValue, minVoltDataL2.VoltageUnit);
                        minDisplayL3 = new DisplayValue(minVoltDataL3.VoltageValue, minVoltDataL3.VoltageUnit);
                        //Set prefix
                        prefixList.Clear();
                        // Voltage rows follow the voltage preference, separate from the current
                        // and demand preferences.
                        if (Settings.Default.PreferredVoltageUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfVoltage));
                        }
                        else
                        {
                            // Each phase's reported voltage unit gives one candidate prefix.
                            prefixList.Add(PrefixHelper.GetPrefix(minVoltDataL1.VoltageUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minVoltDataL2.VoltageUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minVoltDataL3.VoltageUnit));
                        }

                        // For example, if L1 reports kV and L2 and L3 report V, the whole row is
                        // shown in the larger of those prefixes as GetLargestPrefix decides.
                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        minDisplayL1.Prefix = prefix;
                        minDisplayL2.Prefix = prefix;
                        minDisplayL3.Prefix = prefix;

                        title = string.Format("Min Voltage [{0}]", minDisplayL1.GetPrefixedUnit());

                        // The voltage row replaces the min locals; the earlier current entry in
                        // roots is unaffected.
                        minParameter = new MinMaxParameterEntry(title, string.Empty, minDisplayL1.GetDisplayValue(), minDisplayL2.GetDisplayValue(), minDisplayL3.GetDisplayValue());
                        minParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, minVoltDataL1.VoltDateTime.ToString(), minVoltDataL2.VoltDateTime.ToString(), minVoltDataL3.VoltDateTime.ToString());
                        minParameter.Children.Add(minParameterChild);
                        roots.Roots.Add(minParameter);

                        //Set max Voltage values
                        MBS_o_MaxMinVoltParam maxVoltDataL1 = _panelMeter.GetVoltageMMParam(MBS_o_GlobalDeclaration.MaxMinVolt.MBS_Max_VoltageAtL1);
                        // The max voltage row follows the same sequence with the max phase codes.
                        MBS_o_MaxMinVoltParam maxVoltDataL2 = _panelMeter.GetVoltageMMParam(MBS_o_GlobalDeclaration.MaxMinVolt.MBS_Max_VoltageAtL2);
                        MBS_o_MaxMinVoltParam maxVoltDataL3 = _panelMeter.GetVoltageMMParam(MBS_o_GlobalDeclaration.MaxMinVolt.MBS_Max_VoltageAtL3);
                        maxDisplayL1 = new DisplayValue(maxVoltDataL1.VoltageValue, maxVoltDataL1.VoltageUnit);
                        maxDisplayL2 = new DisplayValue(maxVoltDataL2.VoltageValue, maxVoltDataL2.VoltageUnit);
                        maxDisplayL3 = new DisplayValue(maxVoltDataL3.VoltageValue, maxVoltDataL3.VoltageUnit);
                        //Set prefix
                        prefixList.Clear();
                        // The same voltage preference decides the max row.
                        if (Settings.Default.PreferredVoltageUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfVoltage));
                        }
                        else
                        {
                            prefixList.Add(PrefixHelper.GetPrefix(maxVoltDataL1.VoltageUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxVoltDataL2.VoltageUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxVoltDataL3.VoltageUnit));
                        }

                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        maxDisplayL1.Prefix = prefix;
                        maxDisplayL2.Prefix = prefix;
                        maxDisplayL3.Prefix = prefix;

                        // Title unit is read from L1 after the shared prefix is assigned.
                        title = string.Format("Max Voltage [{0}]", maxDisplayL1.GetPrefixedUnit());

                        maxParameter = new MinMaxParameterEntry(title, string.Empty, maxDisplayL1.GetDisplayValue(), maxDisplayL2.GetDisplayValue(), maxDisplayL3.GetDisplayValue());
                        maxParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, maxVoltDataL1.VoltDateTime.ToString(), maxVoltDataL2.VoltDateTime.ToString(), maxVoltDataL3.VoltDateTime.ToString());
                        maxParameter.Children.Add(maxParameterChild);
                        roots.Roots.Add(maxParameter);

                        //Set min Active Power values
                        MBS_o_MaxMinPowerParam minActPowerDataL1 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ActivePowerOfL1);
                        // Power rows differ from current and voltage rows by the unit rewrite that
                        // follows the reads.
                        MBS_o_MaxMinPowerParam minActPowerDataL2 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ActivePowerOfL2);
                        MBS_o_MaxMinPowerParam minActPowerDataL3 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ActivePowerOfL3);
                        // The power unit is rewritten to the meter's configured reading scale
                        // before building the DisplayValue and before choosing the prefix, so both
                        // use the converted unit.
                        minActPowerDataL1.PowerUnit = GetConfiguredReadingUnit(minActPowerDataL1.PowerUnit);
                        // The rewrite changes the unit on the parameter objects themselves, and
                        // every later use in this block reads that changed unit.
                        minActPowerDataL2.PowerUnit = GetConfiguredReadingUnit(minActPowerDataL2.PowerUnit);
                        minActPowerDataL3.PowerUnit = GetConfiguredReadingUnit(minActPowerDataL3.PowerUnit);

                        // The DisplayValue is built from the rewritten unit, so its scale follows
                        // the meter's configured reading unit.
                        minDisplayL1 = new DisplayValue(minActPowerDataL1.PowerValue, minActPowerDataL1.PowerUnit);
                        minDisplayL2 = new DisplayValue(minActPowerDataL2.PowerValue, minActPowerDataL2.PowerUnit);
                        minDisplayL3 = new DisplayValue(minActPowerDataL3.PowerValue, minActPowerDataL3.PowerUnit);
                        //Set prefix
                        prefixList.Clear();
                        // Active, reactive and apparent power rows are all governed by the single
                        // demand preference.
                        if (Settings.Default.PreferredDemandUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand));
                        }
                        else
                        {
                            // These prefixes come from the already rewritten units, so with code 2
                            // every phase contributes an M prefix.
                            prefixList.Add(PrefixHelper.GetPrefix(minActPowerDataL1.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minActPowerDataL2.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minActPowerDataL3.PowerUnit));
                        }

                        // With the demand preference unset and every phase rewritten alike, all
                        // three phases offer the same prefix here.
                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        minDisplayL1.Prefix = prefix;
                        minDisplayL2.Prefix = prefix;
                        minDisplayL3.Prefix = prefix;

                        // The title shows the rewritten, prefixed unit taken from L1.
                        title = string.Format("Min Active Power [{0}]", minDisplayL1.GetPrefixedUnit());

                        minParameter = new MinMaxParameterEntry(title, string.Empty, minDisplayL1.GetDisplayValue(), minDisplayL2.GetDisplayValue(), minDisplayL3.GetDisplayValue());
                        minParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, minActPowerDataL1.PowerDateTime.ToString(), minActPowerDataL2.PowerDateTime.ToString(), minActPowerDataL3.PowerDateTime.ToString());
                        minParameter.Children.Add(minParameterChild);
                        roots.Roots.Add(minParameter);

                        //Set max Active Power values
                        MBS_o_MaxMinPowerParam maxActPowerDataL1 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ActivePowerOfL1);
                        // Max active power follows the same read, rewrite, prefix and build steps
                        // as the min row.
                        MBS_o_MaxMinPowerParam maxActPowerDataL2 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ActivePowerOfL2);
                        MBS_o_MaxMinPowerParam maxActPowerDataL3 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ActivePowerOfL3);
                        // The same configured code applies to the max row, since
                        // isReadingUnitSupported and the unit info do not change within one read.
                        maxActPowerDataL1.PowerUnit = GetConfiguredReadingUnit(maxActPowerDataL1.PowerUnit);
                        maxActPowerDataL2.PowerUnit = GetConfiguredReadingUnit(maxActPowerDataL2.PowerUnit);
                        maxActPowerDataL3.PowerUnit = GetConfiguredReadingUnit(maxActPowerDataL3.PowerUnit);

                        maxDisplayL1 = new DisplayValue(maxActPowerDataL1.PowerValue, maxActPowerDataL1.PowerUnit);
                        maxDisplayL2 = new DisplayValue(maxActPowerDataL2.PowerValue, maxActPowerDataL2.PowerUnit);
                        maxDisplayL3 = new DisplayValue(maxActPowerDataL3.PowerValue, maxActPowerDataL3.PowerUnit);
                        //Set prefix
                        prefixList.Clear();
                        // Same demand preference as the min active power row.
                        if (Settings.Default.PreferredDemandUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand));
                        }
                        else
                        {
                            prefixList.Add(PrefixHelper.GetPrefix(maxActPowerDataL1.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxActPowerDataL2.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxActPowerDataL3.PowerUnit));
                        }

                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        maxDisplayL1.Prefix = prefix;
                        maxDisplayL2.Prefix = prefix;
                        maxDisplayL3.Prefix = prefix;

                        // Title built from L1 after the shared prefix is set.
                        title = string.Format("Max Active Power [{0}]", maxDisplayL1.GetPrefixedUnit());

                        maxParameter = new MinMaxParameterEntry(title, string.Empty, maxDisplayL1.GetDisplayValue(), maxDisplayL2.GetDisplayValue(), maxDisplayL3.GetDisplayValue());
                        maxParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, maxActPowerDataL1.PowerDateTime.ToString(), maxActPowerDataL2.PowerDateTime.ToString(), maxActPowerDataL3.PowerDateTime.ToString());
                        maxParameter.Children.Add(maxParameterChild);
                        roots.Roots.Add(maxParameter);

                        //Set min Reactive Power values
                        MBS_o_MaxMinPowerParam minReactPowerDataL1 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ReactivePowerOfL1L2);
                        // These reads use the L1L2, L2L3 and L3L1 codes, and their results fill
                        // the L1, L2 and L3 columns in that order.
                        MBS_o_MaxMinPowerParam minReactPowerDataL2 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ReactivePowerOfL2L3);
                        MBS_o_MaxMinPowerParam minReactPowerDataL3 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ReactivePowerOfL3L1);
                        // Reactive power units go through the same configured rewrite as active
                        // power.
                        minReactPowerDataL1.PowerUnit = GetConfiguredReadingUnit(minReactPowerDataL1.PowerUnit);
                        minReactPowerDataL2.PowerUnit = GetConfiguredReadingUnit(minReactPowerDataL2.PowerUnit);
                        minReactPowerDataL3.PowerUnit = GetConfiguredReadingUnit(minReactPowerDataL3.PowerUnit);

                        // Display values use the rewritten units, as in the active power rows.
                        minDisplayL1 = new DisplayValue(minReactPowerDataL1.PowerValue, minReactPowerDataL1.PowerUnit);
                        minDisplayL2 = new DisplayValue(minReactPowerDataL2.PowerValue, minReactPowerDataL2.PowerUnit);
                        minDisplayL3 = new DisplayValue(minReactPowerDataL3.PowerValue, minReactPowerDataL3.PowerUnit);
                        //Set prefix
                        prefixList.Clear();
                        // Reactive rows also follow the demand preference, not a preference of
                        // their own.
                        if (Settings.Default.PreferredDemandUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand));
                        }
                        else
                        {
                            prefixList.Add(PrefixHelper.GetPrefix(minReactPowerDataL1.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minReactPowerDataL2.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minReactPowerDataL3.PowerUnit));
                        }

                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        minDisplayL1.Prefix = prefix;
                        minDisplayL2.Prefix = prefix;
                        minDisplayL3.Prefix = prefix;

                        // The reactive title keeps the rewritten unit text, for example kvar under
                        // code 1 or Mvar under code 2.
                        title = string.Format("Min Reactive Power [{0}]", minDisplayL1.GetPrefixedUnit());

                        minParameter = new MinMaxParameterEntry(title, string.Empty, minDisplayL1.GetDisplayValue(), minDisplayL2.GetDisplayValue(), minDisplayL3.GetDisplayValue());
                        minParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, minReactPowerDataL1.PowerDateTime.ToString(), minReactPowerDataL2.PowerDateTime.ToString(), minReactPowerDataL3.PowerDateTime.ToString());
                        minParameter.Children.Add(minParameterChild);
                        roots.Roots.Add(minParameter);

                        //Set max Reactive Power values
                        MBS_o_MaxMinPowerParam maxReactPowerDataL1 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ReactivePowerOfL1L2);
                        // Max reactive power uses the same pair codes as the min row, mapped to
                        // the columns in the same order.
                        MBS_o_MaxMinPowerParam maxReactPowerDataL2 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ReactivePowerOfL2L3);
                        MBS_o_MaxMinPowerParam maxReactPowerDataL3 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ReactivePowerOfL3L1);
                        // Same configured rewrite as the min reactive row.
                        maxReactPowerDataL1.PowerUnit = GetConfiguredReadingUnit(maxReactPowerDataL1.PowerUnit);
                        maxReactPowerDataL2.PowerUnit = GetConfiguredReadingUnit(maxReactPowerDataL2.PowerUnit);
                        maxReactPowerDataL3.PowerUnit = GetConfiguredReadingUnit(maxReactPowerDataL3.PowerUnit);

                        maxDisplayL1 = new DisplayValue(maxReactPowerDataL1.PowerValue, maxReactPowerDataL1.PowerUnit);
                        maxDisplayL2 = new DisplayValue(maxReactPowerDataL2.PowerValue, maxReactPowerDataL2.PowerUnit);
                        maxDisplayL3 = new DisplayValue(maxReactPowerDataL3.PowerValue, maxReactPowerDataL3.PowerUnit);
                        //Set prefix
                        prefixList.Clear();
                        // Demand preference again decides the max reactive prefix.
                        if (Settings.Default.PreferredDemandUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand));
                        }
                        else
                        {
                            prefixList.Add(PrefixHelper.GetPrefix(maxReactPowerDataL1.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxReactPowerDataL2.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxReactPowerDataL3.PowerUnit));
                        }

                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        maxDisplayL1.Prefix = prefix;
                        maxDisplayL2.Prefix = prefix;
                        maxDisplayL3.Prefix = prefix;

                        // Title unit from L1 after the shared prefix.
                        title = string.Format("Max Reactive Power [{0}]", maxDisplayL1.GetPrefixedUnit());

                        maxParameter = new MinMaxParameterEntry(title, string.Empty, maxDisplayL1.GetDisplayValue(), maxDisplayL2.GetDisplayValue(), maxDisplayL3.GetDisplayValue());
                        maxParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, maxReactPowerDataL1.PowerDateTime.ToString(), maxReactPowerDataL2.PowerDateTime.ToString(), maxReactPowerDataL3.PowerDateTime.ToString());
                        maxParameter.Children.Add(maxParameterChild);
                        roots.Roots.Add(maxParameter);

                        //Set min Apparent Power values
                        MBS_o_MaxMinPowerParam minAppPowerDataL1 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ApparentPowerOfL1);
                        // Apparent power reads per phase, with the L1, L2 and L3 codes rather than
                        // phase pairs.
                        MBS_o_MaxMinPowerParam minAppPowerDataL2 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ApparentPowerOfL2);
                        MBS_o_MaxMinPowerParam minAppPowerDataL3 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Min_ApparentPowerOfL3);
                        // Apparent power units also pass through the configured rewrite.
                        minAppPowerDataL1.PowerUnit = GetConfiguredReadingUnit(minAppPowerDataL1.PowerUnit);
                        minAppPowerDataL2.PowerUnit = GetConfiguredReadingUnit(minAppPowerDataL2.PowerUnit);
                        minAppPowerDataL3.PowerUnit = GetConfiguredReadingUnit(minAppPowerDataL3.PowerUnit);

                        minDisplayL1 = new DisplayValue(minAppPowerDataL1.PowerValue, minAppPowerDataL1.PowerUnit);
                        minDisplayL2 = new DisplayValue(minAppPowerDataL2.PowerValue, minAppPowerDataL2.PowerUnit);
                        minDisplayL3 = new DisplayValue(minAppPowerDataL3.PowerValue, minAppPowerDataL3.PowerUnit);
                        //Set prefix
                        prefixList.Clear();
                        // The demand preference covers apparent power too.
                        if (Settings.Default.PreferredDemandUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand));
                        }
                        else
                        {
                            prefixList.Add(PrefixHelper.GetPrefix(minAppPowerDataL1.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minAppPowerDataL2.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(minAppPowerDataL3.PowerUnit));
                        }

                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        minDisplayL1.Prefix = prefix;
                        minDisplayL2.Prefix = prefix;
                        minDisplayL3.Prefix = prefix;

                        // Title carries the rewritten, prefixed apparent power unit from L1.
                        title = string.Format("Min Apparent Power [{0}]", minDisplayL1.GetPrefixedUnit());

                        minParameter = new MinMaxParameterEntry(title, string.Empty, minDisplayL1.GetDisplayValue(), minDisplayL2.GetDisplayValue(), minDisplayL3.GetDisplayValue());
                        minParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, minAppPowerDataL1.PowerDateTime.ToString(), minAppPowerDataL2.PowerDateTime.ToString(), minAppPowerDataL3.PowerDateTime.ToString());
                        minParameter.Children.Add(minParameterChild);
                        roots.Roots.Add(minParameter);

                        //Set max Apparent Power values
                        MBS_o_MaxMinPowerParam maxAppPowerDataL1 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ApparentPowerOfL1);
                        // Max apparent power repeats the min row's steps with the max codes.
                        MBS_o_MaxMinPowerParam maxAppPowerDataL2 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ApparentPowerOfL2);
                        MBS_o_MaxMinPowerParam maxAppPowerDataL3 = _panelMeter.GetPowerMMParam(MBS_o_GlobalDeclaration.MaxMinPowerParameters.MBS_Max_ApparentPowerOfL3);
                        // Same rewrite for the max apparent power units.
                        maxAppPowerDataL1.PowerUnit = GetConfiguredReadingUnit(maxAppPowerDataL1.PowerUnit);
                        maxAppPowerDataL2.PowerUnit = GetConfiguredReadingUnit(maxAppPowerDataL2.PowerUnit);
                        maxAppPowerDataL3.PowerUnit = GetConfiguredReadingUnit(maxAppPowerDataL3.PowerUnit);

                        maxDisplayL1 = new DisplayValue(maxAppPowerDataL1.PowerValue, maxAppPowerDataL1.PowerUnit);
                        maxDisplayL2 = new DisplayValue(maxAppPowerDataL2.PowerValue, maxAppPowerDataL2.PowerUnit);
                        maxDisplayL3 = new DisplayValue(maxAppPowerDataL3.PowerValue, maxAppPowerDataL3.PowerUnit);
                        //Set prefix
                        prefixList.Clear();
                        // Same demand preference check.
                        if (Settings.Default.PreferredDemandUnit != Resources.PreferredUnitDefault)
                        {
                            prefixList.Add(PrefixHelper.GetPreferredPrefix(PrefixHelper.PreferredPrefix.pfDemand));
                        }
                        else
                        {
                            prefixList.Add(PrefixHelper.GetPrefix(maxAppPowerDataL1.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxAppPowerDataL2.PowerUnit));
                            prefixList.Add(PrefixHelper.GetPrefix(maxAppPowerDataL3.PowerUnit));
                        }

                        prefix = PrefixHelper.GetLargestPrefix(prefixList);
                        maxDisplayL1.Prefix = prefix;
                        maxDisplayL2.Prefix = prefix;
                        maxDisplayL3.Prefix = prefix;

                        // Title unit from L1.
                        title = string.Format("Max Apparent Power [{0}]", maxDisplayL1.GetPrefixedUnit());

                        maxParameter = new MinMaxParameterEntry(title, string.Empty, maxDisplayL1.GetDisplayValue(), maxDisplayL2.GetDisplayValue(), maxDisplayL3.GetDisplayValue());
                        maxParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, maxAppPowerDataL1.PowerDateTime.ToString(), maxAppPowerDataL2.PowerDateTime.ToString(), maxAppPowerDataL3.PowerDateTime.ToString());
                        maxParameter.Children.Add(maxParameterChild);
                        roots.Roots.Add(maxParameter);

                        //Set min Power Factor Lead values
                        MBS_o_MaxMinPowerFacterParam minPowFactDataL1 = _panelMeter.GetPowerFactorMMParam(MBS_o_GlobalDeclaration.MaxMinPowFactor.MBS_Min_LeadPowerFactorAtL1);
                        // The power factor rows have no prefix step and no unit in their title;
                        // their DisplayValue objects keep whatever Prefix they get on
                        // construction.
                        MBS_o_MaxMinPowerFacterParam minPowFactDataL2 = _panelMeter.GetPowerFactorMMParam(MBS_o_GlobalDeclaration.MaxMinPowFactor.MBS_Min_LeadPowerFactorAtL2);
                        MBS_o_MaxMinPowerFacterParam minPowFactDataL3 = _panelMeter.GetPowerFactorMMParam(MBS_o_GlobalDeclaration.MaxMinPowFactor.MBS_Min_LeadPowerFactorAtL3);
                        // Each power factor DisplayValue is built straight from the meter's value
                        // and unit.
                        minDisplayL1 = new DisplayValue(minPowFactDataL1.PowerFacterValue, minPowFactDataL1.PowerFacterUnit);
                        minDisplayL2 = new DisplayValue(minPowFactDataL2.PowerFacterValue, minPowFactDataL2.PowerFacterUnit);
                        minDisplayL3 = new DisplayValue(minPowFactDataL3.PowerFacterValue, minPowFactDataL3.PowerFacterUnit);

                        // Both power factor rows are min rows, one for lead and one for lag; no
                        // max power factor row is built.
                        minParameter = new MinMaxParameterEntry("Min Power Factor Lead", string.Empty, minDisplayL1.GetDisplayValue(), minDisplayL2.GetDisplayValue(), minDisplayL3.GetDisplayValue());
                        // The lead row's timestamps come from the PowerDateTime field of each
                        // phase parameter.
                        minParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, minPowFactDataL1.PowerDateTime.ToString(), minPowFactDataL2.PowerDateTime.ToString(), minPowFactDataL3.PowerDateTime.ToString());
                        minParameter.Children.Add(minParameterChild);
                        roots.Roots.Add(minParameter);

                        //Set min Power Factor Lag values
                        minPowFactDataL1 = _panelMeter.GetPowerFactorMMParam(MBS_o_GlobalDeclaration.MaxMinPowFactor.MBS_Min_LagPowerFactorAtL1);
                        minPowFactDataL2 = _panelMeter.GetPowerFactorMMParam(MBS_o_GlobalDeclaration.MaxMinPowFactor.MBS_Min_LagPowerFactorAtL2);
                        minPowFactDataL3 = _panelMeter.GetPowerFactorMMParam(MBS_o_GlobalDeclaration.MaxMinPowFactor.MBS_Min_LagPowerFactorAtL3);
                        // Lag values get the same treatment as lead: no prefix and no preference.
                        minDisplayL1 = new DisplayValue(minPowFactDataL1.PowerFacterValue, minPowFactDataL1.PowerFacterUnit);
                        minDisplayL2 = new DisplayValue(minPowFactDataL2.PowerFacterValue, minPowFactDataL2.PowerFacterUnit);
                        minDisplayL3 = new DisplayValue(minPowFactDataL3.PowerFacterValue, minPowFactDataL3.PowerFacterUnit);

                        // Fixed title, as for the lead row.
                        minParameter = new MinMaxParameterEntry("Min Power Factor Lag", string.Empty, minDisplayL1.GetDisplayValue(), minDisplayL2.GetDisplayValue(), minDisplayL3.GetDisplayValue());
                        minParameterChild = new MinMaxParameterEntry("Timestamp", string.Empty, minPowFactDataL1.PowerDateTime.ToString(), minPowFactDataL2.PowerDateTime.ToString(), minPowFactDataL3.PowerDateTime.ToString());
                        minParameter.Children.Add(minParameterChild);
                        roots.Roots.Add(minParameter);

                        // Layout of minMaxTlw is held while its Roots are replaced.
                        minMaxTlw.SuspendLayout();

                        // The roots are copied into a new ArrayList so the view holds its own
                        // list.
                        minMaxTlw.Roots = new ArrayList(roots.Roots);
                        // Layout resumes before the repaint request below.
                        minMaxTlw.ResumeLayout();
                        // Requests a repaint of the whole control after the new roots are in
                        // place.
                        minMaxTlw.Invalidate();
                        // Expanding and then collapsing every node leaves the whole tree collapsed
                        // after each read.
                        minMaxTlw.ExpandAll();
                        // Combined with ExpandAll above, this leaves every row of the new tree
                        // collapsed.
                        minMaxTlw.CollapseAll();

                        //Update Min/Max data view for frequency 
                        MinMaxParameters systemRoot = new MinMaxParameters();

                        //Set min Frequency values
                        MBS_o_MaxMinFrequencyParam minFrqData = _panelMeter.GetFrequencyMMParam(MBS_o_GlobalDeclaration.MaxMinFrequency.MBS_Min_Freqency);
                        // Frequency keeps the meter's own value and unit, with no prefix,
                        // preference or rewrite step.
                        DisplayValue minFrqDisplay = new DisplayValue(minFrqData.FrequencyValue, minFrqData.FrequencyUnit);

                        // The unit is fixed as Hz in the title text instead of being taken from
                        // the reported unit.
                        title = "Min Frequency (Hz)";

                        // Frequency entries use the two-argument constructor, which fills the
                        // single SystemValue column bound in systemMinMaxTlw.
                        minParameter = new MinMaxParameterEntry(title, minFrqDisplay.GetDisplayValue());
                        // The Timestamp child also uses the two-argument form, so its time lands
                        // in the System column.
                        minParameterChild = new MinMaxParameterEntry("Timestamp", minFrqData.FrequencyDateTime.ToString());
                        minParameter.Children.Add(minParameterChild);
                        // systemRoot holds only these two frequency rows.
                        systemRoot.Roots.Add(minParameter);

                        //Set max Frequency values
                        MBS_o_MaxMinFrequencyParam maxFrqData = _panelMeter.GetFrequencyMMParam(MBS_o_GlobalDeclaration.MaxMinFrequency.MBS_Max_Freqency);
                        // Max frequency repeats the min steps with the max code.
                        DisplayValue maxFrqDisplay = new DisplayValue(maxFrqData.FrequencyValue, maxFrqData.FrequencyUnit);

                        title = "Max Frequency (Hz)";

                        // Two-argument form again, filling the System column.
                        maxParameter = new MinMaxParameterEntry(title, maxFrqDisplay.GetDisplayValue());
                        maxParameterChild = new MinMaxParameterEntry("Timestamp", maxFrqData.FrequencyDateTime.ToString());
                        maxParameter.Children.Add(maxParameterChild);
                        // Min before max, the order in which the rows appear.
                        systemRoot.Roots.Add(maxParameter);

                        // Layout of the system tree is held while its Roots change.
                        systemMinMaxTlw.SuspendLayout();

                        // A new ArrayList, as for minMaxTlw, so the view's list is separate from
                        // systemRoot.Roots.
                        systemMinMaxTlw.Roots = new ArrayList(systemRoot.Roots);
                        systemMinMaxTlw.ResumeLayout();

                        // Expanding and then collapsing leaves the system tree collapsed, as with
                        // minMaxTlw.
                        systemMinMaxTlw.ExpandAll();
                        systemMinMaxTlw.CollapseAll();

                        // The success text ends with the local time of the read, formatted by the
                        // current culture.
                        readingErrorFLl.Text = Resources.MinMaxInfoReadSuccessful + " " + DateTime.Now.ToString();
                        readingErrorFLl.ForeColor = Color.Green;
                        readingErrorFLl.Visible = true;
                        // Saving is enabled only here, once both trees have been rebuilt without
                        // an exception.
                        saveSnapshotBtn.Enabled = true;
                    }
                    catch(System.Exception)
                    {
                        // If the exception comes after minMaxTlw.Roots is set, minMaxTlw shows the
                        // new rows while systemMinMaxTlw keeps the earlier ones; saving is
                        // disabled either way.
                        saveSnapshotBtn.Enabled = false;
                        // This path shows a generic resource text in a box, not the exception's
                        // message, unlike the other failure paths, which write to readingErrorFLl.
                        MessageBox.Show(Resources.UnknownException, "Exception");
                    }
                    finally
                    {
                        // This finally also runs when the cache-fill catch returns, because that
                        // return sits inside this try block.
                        readValuesBtn.Enabled = true;
                    }
                }
                else
                {
                    // The message ends with the full product code, not only the three characters
                    // that were compared.
                    readingErrorFLl.Text = Resources.VariantMismatch+". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                    // A variant mismatch leaves both trees and the save button as they were.
                    readValuesBtn.Enabled = true;
                }
            }
            else
            {
                // With no information object there is nothing to check or read, so only the button
                // is restored.
                readValuesBtn.Enabled = true;
            }
        }

        /// <summary>
        /// The save button is enabled only after a read where every row was built without an
        /// exception.
        /// </summary>
        private void saveSnapshotBtn_Click(object sender, EventArgs e)//SaveSnapshot
        {
            // Locking on the meter keeps the save from overlapping other code that locks the same
            // instance.
            lock (_panelMeter)
            {
                // Saves through the meter in XmlFileHelper's SnapShot mode to the path
                // BuildFilename made. Nothing in this handler catches a failure; if one occurs,
                // the label and timer steps below are skipped and the lock is released.
                _panelMeter.SaveMaxMinValues(XmlFileHelper.SaveMode.SnapShot, _fullPathFileName);
                // The resource format gets the save time as its only argument, in the current
                // culture's format.
                saveSnapshotFLl.Text = string.Format(Resources.SaveSnapshotText, DateTime.Now.ToString());
                saveSnapshotFLl.Visible = true;

                // Turning the timer off and on again restarts its 10-second interval, so a second
                // save keeps the label showing for the full time.
                if (saveSnapshotLabelTmr.Enabled)
                {
                    saveSnapshotLabelTmr.Enabled = false;
                }

                // The 10-second countdown starts here; the tick handler ends it.
                saveSnapshotLabelTmr.Enabled = true;
            }
        }

        #endregion

		#endregion

		#region Overrides


		/// <summary>
		/// Besides the base call, this only sets the wait cursor between a suspend and a resume of
		/// layout. No text of this frame is changed here, and the cursor is not reset in this
		/// method.
		/// </summary>
		public override void SetLanguage(CultureInfo cultureInfo)
		{
			base.SetLanguage(cultureInfo);

			this.SuspendLayout();
			Cursor.Current = Cursors.WaitCursor;

			this.ResumeLayout();
		}

		/// <summary>
		/// Adds nothing to the base activation.
		/// </summary>
		public override void DoActivatePlugIn()
		{
			base.DoActivatePlugIn();
		}

		/// <summary>
		/// Disposing components releases the tooltip, the timer and the two fading labels created
		/// with it; the base call handles the rest of the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

        #region Common

        /// <summary>
        /// The order matters: the tooltip text embeds _fullPathFileName, so the name must be
        /// rebuilt first.
        /// </summary>
        private void SetDynamicData()
        {
            BuildFilename();
            toolTip.SetToolTip(saveSnapshotBtn, string.Format(Resources.SaveSnapshotTooltip, _fullPathFileName));
        }

        private void BuildFilename()
        {
            // Asked of the meter each time the frame is shown, so a different connected meter
            // gives a different file.
            string serial = _panelMeter.GetSerialNumber();

            if (serial == null)
            {
                // If the meter has no serial number, the frame caption is used instead, so the
                // file name still stays unique for each meter.
                serial = MainFrame.GetMeterFrame(treeNode).Caption;
            }

            // Always starts from the resource name, not from _fullPathFileName, so repeated calls
            // do not stack serials into the name.
            string fileName = Resources.MaxMinValuesFilename;

            // The serial is inserted before the last '.', for example "MaxMin.xml" with serial
            // 1234 becomes "MaxMin(1234).xml" in the plug-in directory. A name without '.' gives
            // LastIndexOf -1, and Insert then throws.
            _fullPathFileName = Path.Combine(MainFrame.GetPlugInDirectory(), fileName.Insert(fileName.LastIndexOf('.'), String.Format("({0})", serial)));
        }
        #endregion

        /// <summary>
        /// Fires once per save: it hides the label and stops the timer until the next save starts
        /// it.
        /// </summary>
        private void saveSnapshotLabelTmr_Tick(object sender, EventArgs e)
        {
            // Only the saved label is hidden; readingErrorFLl is left as it is.
            saveSnapshotFLl.Visible = false;
            saveSnapshotLabelTmr.Enabled = false;
        }

        /// <summary>
        /// Wired to expandSystemBtn, but expands both trees.
        /// </summary>
        private void expandBtn_Click(object sender, EventArgs e)
        {
            minMaxTlw.ExpandAll();
            systemMinMaxTlw.ExpandAll();

        }

        /// <summary>
        /// Wired to collapseSystemBtn, but collapses both trees.
        /// </summary>
        private void collapseBtn_Click(object sender, EventArgs e)
        {
            minMaxTlw.CollapseAll();
            systemMinMaxTlw.CollapseAll();
        }

        /// <summary>
        /// Maps the meter's reading power unit code to a unit string by replacing its first
        /// character, which is taken to be the prefix. 0 removes the prefix, 1 keeps it, 2 gives
        /// "M" and 3 gives "G". For example, "kW" becomes "W", "kW", "MW" or "GW". Without support,
        /// 1 is used and the unit is unchanged. Other codes also keep the unit as it is. An empty
        /// unit string throws for codes 0, 2 and 3.
        /// </summary>
        string GetConfiguredReadingUnit(string powerUnit)
        {
            // With the pass-through code the input string is returned unchanged.
            string configuredReadingUnit = powerUnit;
            int readingUnit = 1;
            if (isReadingUnitSupported)
            {
                readingUnit = _readingEnergyPowerUnitInfo.ReadingPowerUnit;
            }

            // For "kvar", code 0 gives "var", 2 gives "Mvar" and 3 gives "Gvar", because only the
            // first character is replaced.
            switch (readingUnit)
            {
                case 0:
                    configuredReadingUnit = powerUnit.Substring(1);
                    break;
                case 1:
                    break;
                case 2:
                    configuredReadingUnit = powerUnit.Substring(1);
                    configuredReadingUnit = "M" + configuredReadingUnit;
                    break;
                case 3:
                    configuredReadingUnit = powerUnit.Substring(1);
                    configuredReadingUnit = "G" + configuredReadingUnit;
                    break;
            }
            
            return configuredReadingUnit;
        }

        /// <summary>
        /// Support is decided by an ordinal string comparison of the meter's software name with the
        /// configured name. Any name that sorts at or after the configured one counts as supported,
        /// so "B" supports when the setting is "A". A missing app setting throws on Trim.
        /// </summary>
        private bool IsReadingUnitSupport()
        {
            // Reset first, so a null objMeterInformation reports false and every power unit passes
            // through with code 1.
            isReadingUnitSupported = false;
            if (objMeterInformation != null)
            {
                // Both names are trimmed and upper-cased with the current culture, so case and
                // surrounding spaces do not affect the result.
                string meterSoftName = objMeterInformation.MeterSoftwareName.Trim().ToUpper();
                string readingEngPwrUnitSupportedSoftNumber = ConfigurationManager.AppSettings["ReadingEngPwrUnitSupportedClem"].Trim().ToUpper();
                // CompareOrdinal compares character codes in turn, so "ABC2" sorts after "ABC10"
                // and digits are not compared as numbers.
                int result = String.CompareOrdinal(meterSoftName, readingEngPwrUnitSupportedSoftNumber);
                if (result >= 0)
                {
                    isReadingUnitSupported = true;
                }
                else
                {
                    isReadingUnitSupported = false;
                }
            }
            // The same value is stored in the field and returned, so the caller's branch and
            // GetConfiguredReadingUnit always agree within one read.
            return isReadingUnitSupported;
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the two tree views with their AspectName column bindings, wires the buttons,
        /// timer and VisibleChanged to the handlers above, and sizes the contentPanel and
        /// noConnectionPnl it takes from the base.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.readValuesBtn = new System.Windows.Forms.Button();
            this.collapseSystemBtn = new System.Windows.Forms.Button();
            this.expandSystemBtn = new System.Windows.Forms.Button();
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.selectionGbx = new System.Windows.Forms.GroupBox();
            this.saveSnapshotFLl = new FadingLabel(this.components);
            this.readingErrorFLl = new FadingLabel(this.components);
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.treelistViewGbx = new System.Windows.Forms.GroupBox();
            this.phaseMinMaxGbx = new System.Windows.Forms.GroupBox();
            this.minMaxTlw = new TreeListView();
            this.olvColumn1 = new OLVColumn();
            this.olvColumn2 = new OLVColumn();
            this.olvColumn3 = new OLVColumn();
            this.olvColumn4 = new OLVColumn();
            this.systemMinMaxGbx = new System.Windows.Forms.GroupBox();
            this.systemMinMaxTlw = new TreeListView();
            this.olvColumn6 = new OLVColumn();
            this.olvColumn10 = new OLVColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.selectionGbx.SuspendLayout();
            this.treelistViewGbx.SuspendLayout();
            this.phaseMinMaxGbx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minMaxTlw)).BeginInit();
            this.systemMinMaxGbx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.systemMinMaxTlw)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.treelistViewGbx);
            this.contentPanel.Controls.Add(this.selectionGbx);
            this.contentPanel.Size = new System.Drawing.Size(787, 562);
            // 
            // readValuesBtn
            // 
            this.readValuesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.readValuesBtn.Location = new System.Drawing.Point(595, 11);
            this.readValuesBtn.Name = "readValuesBtn";
            this.readValuesBtn.Size = new System.Drawing.Size(90, 23);
            this.readValuesBtn.TabIndex = 0;
            this.readValuesBtn.Text = "&Read Values";
            this.toolTip.SetToolTip(this.readValuesBtn, "Read the parameters from the meter");
            this.readValuesBtn.UseVisualStyleBackColor = true;
            this.readValuesBtn.Click += new System.EventHandler(this.readValuesBtn_Click);
            // 
            // collapseSystemBtn
            // 
            this.collapseSystemBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.collapseSystemBtn.Enabled = false;
            this.collapseSystemBtn.Location = new System.Drawing.Point(645, 19);
            this.collapseSystemBtn.Name = "collapseSystemBtn";
            this.collapseSystemBtn.Size = new System.Drawing.Size(130, 23);
            this.collapseSystemBtn.TabIndex = 1;
            this.collapseSystemBtn.Text = "&Collapse All";
            this.toolTip.SetToolTip(this.collapseSystemBtn, "Collapse all the nodes in the data view");
            this.collapseSystemBtn.UseVisualStyleBackColor = true;
            this.collapseSystemBtn.Click += new System.EventHandler(this.collapseBtn_Click);
            // 
            // expandSystemBtn
            // 
            this.expandSystemBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expandSystemBtn.Enabled = false;
            this.expandSystemBtn.Location = new System.Drawing.Point(509, 19);
            this.expandSystemBtn.Name = "expandSystemBtn";
            this.expandSystemBtn.Size = new System.Drawing.Size(130, 23);
            this.expandSystemBtn.TabIndex = 0;
            this.expandSystemBtn.Text = "&Expand All";
            this.toolTip.SetToolTip(this.expandSystemBtn, "Expand all the nodes in the data view");
            this.expandSystemBtn.UseVisualStyleBackColor = true;
            this.expandSystemBtn.Click += new System.EventHandler(this.expandBtn_Click);
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            this.saveSnapshotLabelTmr.Tick += new System.EventHandler(this.saveSnapshotLabelTmr_Tick);
            // 
            // selectionGbx
            // 
            this.selectionGbx.Controls.Add(this.readValuesBtn);
            this.selectionGbx.Controls.Add(this.saveSnapshotFLl);
            this.selectionGbx.Controls.Add(this.readingErrorFLl);
            this.selectionGbx.Controls.Add(this.saveSnapshotBtn);
            this.selectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectionGbx.Location = new System.Drawing.Point(0, 0);
            this.selectionGbx.Name = "selectionGbx";
            this.selectionGbx.Size = new System.Drawing.Size(787, 85);
            this.selectionGbx.TabIndex = 0;
            this.selectionGbx.TabStop = false;
            // 
            // saveSnapshotFLl
            // 
            this.saveSnapshotFLl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = 2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = false;
            this.saveSnapshotFLl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.Location = new System.Drawing.Point(562, 37);
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            this.saveSnapshotFLl.Size = new System.Drawing.Size(216, 13);
            this.saveSnapshotFLl.TabIndex = 10;
            this.saveSnapshotFLl.Text = "Snapshot saved at 30/06/2010 15:29:00";
            this.saveSnapshotFLl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveSnapshotFLl.Visible = false;
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(145, 255, 0, 0);
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(6, 60);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(772, 16);
            this.readingErrorFLl.TabIndex = 4;
            this.readingErrorFLl.Text = "Unable to read parameters from the meter!";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // saveSnapshotBtn
            // 
            this.saveSnapshotBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotBtn.Enabled = false;
            this.saveSnapshotBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotBtn.Location = new System.Drawing.Point(691, 11);
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.saveSnapshotBtn.Size = new System.Drawing.Size(90, 23);
            this.saveSnapshotBtn.TabIndex = 1;
            this.saveSnapshotBtn.Text = "Save &Snapshot";
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // treelistViewGbx
            // 
            this.treelistViewGbx.Controls.Add(this.phaseMinMaxGbx);
            this.treelistViewGbx.Controls.Add(this.systemMinMaxGbx);
            this.treelistViewGbx.Controls.Add(this.groupBox1);
            this.treelistViewGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treelistViewGbx.Location = new System.Drawing.Point(0, 85);
            this.treelistViewGbx.MinimumSize = new System.Drawing.Size(0, 477);
            this.treelistViewGbx.Name = "treelistViewGbx";
            this.treelistViewGbx.Size = new System.Drawing.Size(787, 477);
            this.treelistViewGbx.TabIndex = 6;
            this.treelistViewGbx.TabStop = false;
            // 
            // phaseMinMaxGbx
            // 
            this.phaseMinMaxGbx.Controls.Add(this.minMaxTlw);
            this.phaseMinMaxGbx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phaseMinMaxGbx.Location = new System.Drawing.Point(3, 16);
            this.phaseMinMaxGbx.Name = "phaseMinMaxGbx";
            this.phaseMinMaxGbx.Size = new System.Drawing.Size(781, 287);
            this.phaseMinMaxGbx.TabIndex = 2;
            this.phaseMinMaxGbx.TabStop = false;
            // 
            // minMaxTlw
            // 
            this.minMaxTlw.AllColumns.Add(this.olvColumn1);
            this.minMaxTlw.AllColumns.Add(this.olvColumn2);
            this.minMaxTlw.AllColumns.Add(this.olvColumn3);
            this.minMaxTlw.AllColumns.Add(this.olvColumn4);
            this.minMaxTlw.AlternateRowBackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            this.minMaxTlw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn3,
            this.olvColumn4});
            this.minMaxTlw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.minMaxTlw.FullRowSelect = true;
            this.minMaxTlw.GridLines = true;
            this.minMaxTlw.Location = new System.Drawing.Point(3, 16);
            this.minMaxTlw.Name = "minMaxTlw";
            this.minMaxTlw.OwnerDraw = true;
            this.minMaxTlw.SelectedColumnTint = System.Drawing.Color.FromArgb(15, 255, 255, 192);
            this.minMaxTlw.ShowGroups = false;
            this.minMaxTlw.Size = new System.Drawing.Size(775, 268);
            this.minMaxTlw.TabIndex = 0;
            this.minMaxTlw.TintSortColumn = true;
            this.minMaxTlw.UseAlternatingBackColors = true;
            this.minMaxTlw.UseCompatibleStateImageBehavior = false;
            this.minMaxTlw.View = System.Windows.Forms.View.Details;
            this.minMaxTlw.VirtualMode = true;
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "Title";
            this.olvColumn1.Text = "Parameter Type";
            this.olvColumn1.Width = 192;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "L1Value";
            this.olvColumn2.Text = "L1";
            this.olvColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn2.Width = 120;
            // 
            // olvColumn3
            // 
            this.olvColumn3.AspectName = "L2Value";
            this.olvColumn3.Text = "L2";
            this.olvColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn3.Width = 120;
            // 
            // olvColumn4
            // 
            this.olvColumn4.AspectName = "L3Value";
            this.olvColumn4.Text = "L3";
            this.olvColumn4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn4.Width = 120;
            // 
            // systemMinMaxGbx
            // 
            this.systemMinMaxGbx.Controls.Add(this.systemMinMaxTlw);
            this.systemMinMaxGbx.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.systemMinMaxGbx.Location = new System.Drawing.Point(3, 303);
            this.systemMinMaxGbx.Name = "systemMinMaxGbx";
            this.systemMinMaxGbx.Size = new System.Drawing.Size(781, 121);
            this.systemMinMaxGbx.TabIndex = 3;
            this.systemMinMaxGbx.TabStop = false;
            // 
            // systemMinMaxTlw
            // 
            this.systemMinMaxTlw.AllColumns.Add(this.olvColumn6);
            this.systemMinMaxTlw.AllColumns.Add(this.olvColumn10);
            this.systemMinMaxTlw.AlternateRowBackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            this.systemMinMaxTlw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn6,
            this.olvColumn10});
            this.systemMinMaxTlw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemMinMaxTlw.FullRowSelect = true;
            this.systemMinMaxTlw.GridLines = true;
            this.systemMinMaxTlw.Location = new System.Drawing.Point(3, 16);
            this.systemMinMaxTlw.Name = "systemMinMaxTlw";
            this.systemMinMaxTlw.OwnerDraw = true;
            this.systemMinMaxTlw.SelectedColumnTint = System.Drawing.Color.FromArgb(15, 255, 255, 192);
            this.systemMinMaxTlw.ShowGroups = false;
            this.systemMinMaxTlw.Size = new System.Drawing.Size(775, 102);
            this.systemMinMaxTlw.TabIndex = 0;
            this.systemMinMaxTlw.TintSortColumn = true;
            this.systemMinMaxTlw.UseAlternatingBackColors = true;
            this.systemMinMaxTlw.UseCompatibleStateImageBehavior = false;
            this.systemMinMaxTlw.View = System.Windows.Forms.View.Details;
            this.systemMinMaxTlw.VirtualMode = true;
            // 
            // olvColumn6
            // 
            this.olvColumn6.AspectName = "Title";
            this.olvColumn6.Text = "Parameter Type";
            this.olvColumn6.Width = 191;
            // 
            // olvColumn10
            // 
            this.olvColumn10.AspectName = "SystemValue";
            this.olvColumn10.Text = "System";
            this.olvColumn10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.olvColumn10.Width = 122;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.collapseSystemBtn);
            this.groupBox1.Controls.Add(this.expandSystemBtn);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(3, 424);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(781, 50);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // MinMaxReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Min/Max Parameters";
            this.Name = "MinMaxReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = Resources.Reading_Child;
            this.Size = new System.Drawing.Size(787, 586);
            this.VisibleChanged += new System.EventHandler(this.MinMaxReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.selectionGbx.ResumeLayout(false);
            this.treelistViewGbx.ResumeLayout(false);
            this.phaseMinMaxGbx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.minMaxTlw)).EndInit();
            this.systemMinMaxGbx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.systemMinMaxTlw)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

		#endregion

	}
}
