/*
 * Edits a meter's multi-line display setup: three timeout combo boxes, a scroll-mode radio pair,
 * and three ordered page lists (auto, manual, favourite) kept as children of fixed root nodes in
 * the selected tree. Load finds the product's display section, copies its per-list page caps, and
 * fills the available tree and the combo boxes. Each time the frame becomes visible, the selected
 * lists are rebuilt from the flat DispGroup/DispItemNum arrays in
 * PanelMeterConfiguration.DisplayConfigs, which ManualIndex and FavouriteIndex split into three
 * ranges. When it is hidden after a detected change, the tree is flattened back into that same
 * layout. The add, remove and move handlers edit the tree and then call CheckForChanges, which
 * compares the tree against the stored arrays. Read and Apply exchange only the favourite bit mask
 * with the meter, and only after the meter's product code matches the frame's product.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using JalnoDor;
using ConfigViewSPM.ConfigOptionProvider;
using ESL.EliteConfigLibrary;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using System.Linq;
using System.Drawing;

namespace ConfigViewSPM.Frames.Config
{
    public partial class DisplayConfigurationFrame : BaseConfigFrame
    {
        private enum DisplayMode
        {
            AutoMode,
            ManualMode,
            FavouriteMode,
            AllModes,
            NotSpecified
        }

        #region Variables
        /// <summary>
        /// The meter being edited, taken from the owning frame; its PanelMeterConfiguration,
        /// ApplicationController and ProductId are used throughout.
        /// </summary>
        private PanelMeter _panelMeter = null;
        /// <summary>
        /// Owning frame; gives access to the main frame's configuration options (Load) and its save
        /// menu item (nextBtn_Click).
        /// </summary>
        private PanelMeterFrame _panelMeterFrame = null;
        /// <summary>
        /// Last identity read by Read or Apply; when GetMeterGeneralInformation throws, the
        /// assignment is skipped and the value from the previous call remains, and while it is null
        /// both handlers skip all meter work.
        /// </summary>
        private MBS_o_MeterGeneralInformation objMeterInformation = null;

        /// <summary>
        /// Set by CheckForChanges at the first difference it finds; the hidden branch of
        /// DisplayConfigurationFrame_VisibleChanged writes the tree back only while it is true.
        /// </summary>
        private bool _hasChanges = false;
        /// <summary>
        /// The product's display section, found in Load; supplies DisplayGroups (Number, Name,
        /// DisplayItems) and the page caps, so every method that reads it depends on Load having
        /// run first.
        /// </summary>
        private ConfigViewSPM.ConfigOptionProvider.MultiLineDisplaySection obSectionData;
        /// <summary>
        /// Page caps stay at int.MinValue until Load copies them from the section; at that value
        /// every "count &lt; cap" test is false (0 &lt; int.MinValue fails), so nothing can be
        /// added to a list.
        /// </summary>
        private int MAX_FAV_PAGES = int.MinValue;
        private int MAX_AUTO_PAGES = int.MinValue;
        private int MAX_MANUAL_PAGES = int.MinValue;
        /// <summary>
        /// Reads the meter's identity; its exceptionMsg carries the error text from the last call,
        /// and both Read and Apply check it after calling.
        /// </summary>
        private MeterGeneralInformationForm meterGeneralInfoForm = null;
        #endregion

        /// <summary>
        /// The meter and frame references are stored before InitializeComponent, and the section
        /// data is only looked up later in Load.
        /// </summary>
        public DisplayConfigurationFrame(PanelMeterFrame panelMeterFrame)
        {
            this._panelMeter = panelMeterFrame.PanelMeter;
            this._panelMeterFrame = panelMeterFrame;
            meterGeneralInfoForm = new MeterGeneralInformationForm();
            InitializeComponent();
        }

        #region Methods
        /// <summary>
        /// Flattens the selected tree into group numbers (action) and item numbers, in auto,
        /// manual, favourite order, and records where the manual and favourite ranges start, which
        /// is the same layout DisplayConfigs uses. It sets _hasChanges at the first mismatch with
        /// the stored config and returns; it also enables Apply only while the favourite list has
        /// pages.
        /// </summary>
        private void CheckForChanges()
        {
            try
            {
                List<int> action = new List<int>();
                List<int> itemNumber = new List<int>();
                int manualIndex = 0;
                int favIndex = 0;
                // Root order comes from the designer (auto, manual, favourite), so each start
                // index is the count collected before that root's children; with 3 auto and 6
                // manual pages, manualIndex is 3 and favIndex is 9.
                foreach (TreeNode rootNode in selectedDisplaysMtw.Nodes)
                {
                    if (rootNode == selectedDisplaysMtw.Nodes["manualNode"])
                    {
                        manualIndex = action.Count;
                    }
                    else if (rootNode == selectedDisplaysMtw.Nodes["favouriteNode"])
                    {
                        favIndex = action.Count;
                    }

                    foreach (TreeNode childNode in rootNode.Nodes)
                    {
                        // Each child's Tag must be a DisplayItem; a child without one leaves di
                        // null, the next line throws, and the catch ends the check without setting
                        // the flag.
                        DisplayItem di = childNode.Tag as DisplayItem;
                        action.Add(di.DisplayGroup);
                        itemNumber.Add(di.ItemNumber);
                    }

                }
                // Apply writes only the favourite bit mask, so the button depends only on the
                // favourite list being non-empty.
                int favCount = selectedDisplaysMtw.Nodes["favouriteNode"].Nodes.Count;
                if (favCount != 0 )
                {
                    this.applyBtn.Enabled = true;
                }
                else
                {
                    this.applyBtn.Enabled = false;
                }

                ELT_Cfg_o_DisplayConfigs display = this._panelMeter.PanelMeterConfiguration.DisplayConfigs;
                // A shifted boundary between lists counts as a change even when the flattened
                // pages are equal, for example when a page moves from the end of the auto list to
                // the start of the manual list.
                if ((manualIndex != -1 && manualIndex != display.ManualIndex) || (favIndex != -1 && favIndex != display.FavouriteIndex))
                {
                    this._hasChanges = true;
                    return;
                }

                // SelectedItem holds a boxed int from LoadComboBoxes; with no selection the
                // unboxing throws and the catch ends the check.
                int onTimeout = (int)this.displayOnTimeoutPeriodCbo.SelectedItem;
                int offTimeout = (int)this.displayOffTimeoutPeriodCbo.SelectedItem;
                int onAutoTimeout = (int)this.displayOnAutoTimeoutPeriodCbo.SelectedItem;
                // Scroll mode is stored as 0 for "next display" and 255 for "first display", the
                // same encoding the hidden branch writes.
                int displayScrolling = this.nextDisplayRbn.Checked ? 0 : 255;

                if (onTimeout != display.DispOnTimeOut || offTimeout != display.DispOffTimeOut || onAutoTimeout != display.DispOnAutoTimeOut
                    || displayScrolling != display.DispScrolling)
                {
                    this._hasChanges = true;
                    return;
                }

                // A length difference decides the change before the element-by-element comparison
                // runs.
                if (action.Count != display.DispGroup.Count)
                {
                    this._hasChanges = true;
                    return;
                }

                // Both lists are compared in order, so reordering pages with Up or Down counts as
                // a change even when the set of pages is the same.
                if (!action.SequenceEqual(display.DispGroup)
                    || !itemNumber.SequenceEqual(display.DispItemNum))
                {
                    this._hasChanges = true;
                    return;
                }

            }
            catch (Exception ex)
            {
                // Failures are swallowed, so _hasChanges keeps whatever value it already had.
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Reads the meter identity and checks that it matches this product, then builds a new
        /// DisplayConfigs from a fixed auto/manual layout plus the favourites found in the meter's
        /// bit mask. It stores that object in the panel meter configuration and calls
        /// DisplayConfigurationFrame_VisibleChanged to rebuild the tree from it.
        /// </summary>
        protected override void readBtn_Click(object sender, EventArgs e)
        {
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;

            try
            {
                // When exceptionMsg is set, the error is shown but the method goes on; a non-null
                // objMeterInformation still leads to the product check below. The label only
                // appears while the frame itself is visible.
                this.objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter); ;
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    this.readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    this.readingErrorMessageLbl.Visible = this.Visible;
                    this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception exception)
            {
                this.readingErrorMessageLbl.Text = exception.Message;
                this.readingErrorMessageLbl.Visible = true;
                this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            // Layout of the available tree is suspended for the rebuild; no path returns early
            // between here and the matching ResumeLayout at the end.
            availableDisplaysTvw.SuspendLayout();
            if (objMeterInformation != null)
            {
                // The three characters after the first '-' of the product code must equal
                // ProductId; for "AB-123-9" that is "123". When there is no dash, IndexOf gives -1
                // and the first three characters are used, and a code with fewer than three
                // characters after that point makes Substring throw.
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == this._panelMeter.ProductId)
                {
                    MBS_o_DisplayConfiguration objDisplayConfiguration = new MBS_o_DisplayConfiguration();
                    // The selected lists are cleared first so that the available tree reloaded
                    // below lists every item again.
                    TreeNode autoNode = selectedDisplaysMtw.Nodes["autoNode"];
                    autoNode.Nodes.Clear();

                    TreeNode manualNode = selectedDisplaysMtw.Nodes["manualNode"];
                    manualNode.Nodes.Clear();

                    TreeNode favouriteNode = selectedDisplaysMtw.Nodes["favouriteNode"];
                    favouriteNode.Nodes.Clear();

                    try
                    {
                        this.LoadAvailableDisplaysTreeList();
                        // Only FavDisplayBitMask of the returned configuration is used below.
                        objDisplayConfiguration = this._panelMeter.ApplicationController.GetDisplayConfigInfo();

                        // The new object is built from scratch, so timeouts and scroll mode keep
                        // whatever a new ELT_Cfg_o_DisplayConfigs holds rather than the stored
                        // values. The ten fixed pairs with ManualIndex 1 give one auto entry and
                        // nine manual entries; FavouriteIndex is set to 10 before the eleventh
                        // fixed pair is added, so that pair starts the favourite range.
                        ELT_Cfg_o_DisplayConfigs dispConfig = new ELT_Cfg_o_DisplayConfigs();
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(0);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(0);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(2);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(6);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(7);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(12);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(2);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(6);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(7);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(12);
                        dispConfig.ManualIndex = 1;
                        dispConfig.FavouriteIndex = dispConfig.DispGroup.Count;
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(2);

                        // Each set bit is mapped to the available item whose FavBitMask equals the
                        // bit position; with bits 3 and 7 set and one match each, the arrays grow
                        // from 11 to 13 entries. A set bit with no matching item adds nothing.
                        System.Collections.BitArray bitArrayFavDispBitMask = objDisplayConfiguration.FavDisplayBitMask;
                        for (int indexFav = 0; indexFav < bitArrayFavDispBitMask.Count; indexFav++)
                        {
                            if (bitArrayFavDispBitMask[indexFav] == true)
                            {
                                foreach (TreeNode rootNode in availableDisplaysTvw.Nodes)
                                {
                                    foreach (TreeNode childNode in rootNode.Nodes)
                                    {
                                        DisplayItem di = childNode.Tag as DisplayItem;
                                        if (di.FavBitMask == indexFav)
                                        {
                                            dispConfig.DispGroup.Add(di.DisplayGroup);
                                            dispConfig.DispItemNum.Add(di.ItemNumber);
                                            // The break leaves only the child loop, so each group
                                            // that has an item with this FavBitMask adds one
                                            // entry.
                                            break;
                                        }

                                    }
                                }
                            }
                        }

                        // The built object replaces the stored one; while the frame is visible,
                        // the call that follows takes the rebuild branch and shows the favourites
                        // that were read.
                        this._panelMeter.PanelMeterConfiguration.DisplayConfigs = dispConfig;
                        DisplayConfigurationFrame_VisibleChanged(sender, e);
                        // Success is shown in green with the current time.
                        readingErrorMessageLbl.Text = ConfigViewSPM.Properties.Resources.FavoriteReadSuccessful + " " + DateTime.Now.ToString();
                        readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                        readingErrorMessageLbl.Visible = true;
                    }
                    catch (Exception exception)
                    {
                        this.readingErrorMessageLbl.Text = exception.Message;
                        this.readingErrorMessageLbl.Visible = true;
                        this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    // On a variant mismatch the meter's full product code is shown, and the tree
                    // and the stored config are left unchanged.
                    readingErrorMessageLbl.Text = ConfigViewSPM.Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    readingErrorMessageLbl.Visible = true;
                    this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }

            availableDisplaysTvw.ResumeLayout();
        }

        /// <summary>
        /// Builds a 96-bit favourite mask from the FavBitMask positions of the pages in the
        /// favourite list and sends it with PerformDisplayConfig; the auto and manual lists and the
        /// timeouts are not sent by this handler. It runs the same identity and product-code check
        /// as Read first.
        /// </summary>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            MBS_o_DisplayConfiguration objDisplayConfiguration = new MBS_o_DisplayConfiguration();
            // All 96 bits start false, so bits for favourites that were removed end up cleared on
            // the meter.
            System.Collections.BitArray bitArrayFavDispBitMask = new System.Collections.BitArray(96);
            bool result = false;
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
            try
            {
                this.objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter); ;
                if (!string.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
                {
                    this.readingErrorMessageLbl.Text = meterGeneralInfoForm.exceptionMsg;
                    this.readingErrorMessageLbl.Visible = this.Visible;
                    this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception exception)
            {
                this.readingErrorMessageLbl.Text = exception.Message;
                this.readingErrorMessageLbl.Visible = true;
                this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
            }

            if (objMeterInformation != null)
            {
                if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == this._panelMeter.ProductId)
                {
                    foreach (TreeNode rootNode in selectedDisplaysMtw.Nodes)
                    {
                        if (rootNode == selectedDisplaysMtw.Nodes["favouriteNode"])
                        {
                            foreach (TreeNode childNode in rootNode.Nodes)
                            {
                                DisplayItem di = childNode.Tag as DisplayItem;
                                // This loop sets the bit only when FavBitMask lies between 0 and
                                // 95; FavBitMask 5 sets bit 5, and FavBitMask 120 sets nothing.
                                for (int index = 0; index < 96; index++)
                                {
                                    if (di.FavBitMask == index)
                                    {
                                        bitArrayFavDispBitMask.Set(index, true);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Only the mask is assigned; the other members of objDisplayConfiguration keep
                    // their constructor values.
                    objDisplayConfiguration.FavDisplayBitMask = bitArrayFavDispBitMask;

                    try
                    {
                        // A false result and a thrown exception are reported separately; the
                        // exception text is prefixed with a fixed failure sentence.
                        result = this._panelMeter.ApplicationController.PerformDisplayConfig(objDisplayConfiguration);

                        if (result)
                        {
                            readingErrorMessageLbl.Text = ConfigViewSPM.Properties.Resources.FavoriteConfigSuccessful + " " + DateTime.Now.ToString();
                            this.readingErrorMessageLbl.Visible = true;
                            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Green;
                        }
                        else
                        {
                            readingErrorMessageLbl.Text = ConfigViewSPM.Properties.Resources.FavoriteConfigFail;
                            this.readingErrorMessageLbl.Visible = true;
                            this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                    catch (Exception exception)
                    {
                        this.readingErrorMessageLbl.Text = "Favourite display configuration failed. " + exception.Message;
                        this.readingErrorMessageLbl.Visible = true;
                        this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    }
                }
                else
                {
                    this.readingErrorMessageLbl.Text = ConfigViewSPM.Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
                    this.readingErrorMessageLbl.Visible = true;
                    this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

        /// <summary>
        /// Despite its name, dispGroup is a root position in the available tree, not a group
        /// number; callers pass the index of the matching entry in DisplayGroups, which lines up
        /// with the root order built by LoadAvailableDisplaysTreeList. It returns the child item
        /// whose ItemNumber matches, or null when there is no match or the index is out of range.
        /// </summary>
        private DisplayItem FindDisplayItem(int dispGroup, int dispItemNum)
        {
            DisplayItem result = null;
            try
            {
                TreeNodeCollection childs = availableDisplaysTvw.Nodes[dispGroup].Nodes;
                foreach (TreeNode childNode in childs)
                {
                    result = childNode.Tag as DisplayItem;
                    if (result.ItemNumber == dispItemNum)
                        break;
                    // Reset so that a pass with no match ends with null rather than the last item
                    // checked.
                    result = null;
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Visible: places the buttons, enables Read and rebuilds both trees and the combo boxes
        /// from the stored config. Hidden: when a change was detected, writes the tree and the
        /// combo values back into the stored config and flags the frame in ConfigurationHasChanged.
        /// </summary>
        private void DisplayConfigurationFrame_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    // Buttons are anchored by hand to the frame's right edge; at width 750, Apply
                    // goes to x 630 and Read to x 513, replacing the off-screen x positions set in
                    // the designer.
                    Point pt = this.applyBtn.Location;
                    pt.X = this.Size.Width - 120;
                    this.applyBtn.Location = pt;

                    pt = this.readBtn.Location;
                    pt.X = this.Size.Width - 237;
                    this.readBtn.Location = pt;

                    // Read starts disabled in the designer and is enabled here the first time the
                    // frame is shown.
                    this.readBtn.Enabled = true;
                    // readError label initialize
                    this.readingErrorMessageLbl.Visible = false;

                    this.SuspendLayout();

                    // Clearing before the reload lets the available tree list every item, which
                    // FindDisplayItem needs to find the stored pages.
                    TreeNode autoNode = selectedDisplaysMtw.Nodes["autoNode"];
                    autoNode.Nodes.Clear();

                    TreeNode manualNode = selectedDisplaysMtw.Nodes["manualNode"];
                    manualNode.Nodes.Clear();

                    TreeNode favouriteNode = selectedDisplaysMtw.Nodes["favouriteNode"];
                    favouriteNode.Nodes.Clear();

                    this.LoadAvailableDisplaysTreeList();

                    ELT_Cfg_o_DisplayConfigs dispConfig = this._panelMeter.PanelMeterConfiguration.DisplayConfigs;
                    displayOnTimeoutPeriodCbo.SelectedItem = dispConfig.DispOnTimeOut;
                    displayOffTimeoutPeriodCbo.SelectedItem = dispConfig.DispOffTimeOut;
                    displayOnAutoTimeoutPeriodCbo.SelectedItem = dispConfig.DispOnAutoTimeOut;
                    // Any stored value other than 0 selects "first display in the list".
                    nextDisplayRbn.Checked = dispConfig.DispScrolling == 0 ? true : false;
                    firstDisplayRbn.Checked = !this.nextDisplayRbn.Checked;

                    // An empty stored config is filled in place (dispConfig is the stored object)
                    // with a fixed layout: 11 pairs, ManualIndex 1 and FavouriteIndex 10, which
                    // gives one auto entry, nine manual entries and one favourite entry.
                    if (dispConfig.DispGroup.Count == 0)
                    {
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(0);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(0);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(2);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(6);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(7);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(12);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(2);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(6);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(7);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(12);
                        dispConfig.DispGroup.Add(4); dispConfig.DispItemNum.Add(2);
                        dispConfig.ManualIndex = 1;
                        dispConfig.FavouriteIndex = dispConfig.DispGroup.Count - 1;
                    }

                    int count = 0;
                    count = obSectionData.DisplayGroups.Count;
                    // The three loops split the flat arrays into [0, ManualIndex) for auto,
                    // [ManualIndex, FavouriteIndex) for manual and [FavouriteIndex, Count) for
                    // favourite. Each stored group number is mapped to its DisplayGroups position
                    // before the item lookup; a group number that is not in the section is
                    // skipped.
                    for (int manualNodeCount = 0; manualNodeCount < dispConfig.ManualIndex; manualNodeCount++)
                    {
                        for (int index = 0; index < count; index++)
                        {
                            if (dispConfig.DispGroup[manualNodeCount] == obSectionData.DisplayGroups[index].Number)
                            {
                                DisplayItem displayItem = FindDisplayItem(index, dispConfig.DispItemNum[manualNodeCount]);
                                // AddNewNode drops null items, duplicates within a list and
                                // entries over the cap; in the default layout the repeated pairs
                                // in the manual range collapse, so the nine entries give five
                                // distinct manual pages.
                                AddNewNode(autoNode, displayItem);
                                break;
                            }
                        }
                    }

                    for (int manualNodeCount = dispConfig.ManualIndex; manualNodeCount < dispConfig.FavouriteIndex; manualNodeCount++)
                    {
                        for (int index = 0; index < count; index++)
                        {
                            if (dispConfig.DispGroup[manualNodeCount] == obSectionData.DisplayGroups[index].Number)
                            {
                                DisplayItem displayItem = FindDisplayItem(index, dispConfig.DispItemNum[manualNodeCount]);
                                AddNewNode(manualNode, displayItem);
                                break;
                            }
                        }
                    }

                    for (int manualNodeCount = dispConfig.FavouriteIndex; manualNodeCount < dispConfig.DispGroup.Count; manualNodeCount++)
                    {
                        for (int index = 0; index < count; index++)
                        {
                            if (dispConfig.DispGroup[manualNodeCount] == obSectionData.DisplayGroups[index].Number)
                            {
                                DisplayItem displayItem = FindDisplayItem(index, dispConfig.DispItemNum[manualNodeCount]);
                                AddNewNode(favouriteNode, displayItem);
                                break;
                            }
                        }
                    }

                    // A second reload hides the items that now sit in all three lists.
                    this.LoadAvailableDisplaysTreeList();
                    this.UpdateDisplayCount();
                    this.ResumeLayout();
                }
                else
                {
                    // Flattens the tree in root order, and each range start is the count taken
                    // just before that root's children; with 2 auto, 5 manual and 3 favourite
                    // pages, ManualIndex becomes 2, FavouriteIndex 7 and each array holds 10
                    // entries.
                    if (this._hasChanges)
                    {
                        ELT_Cfg_o_DisplayConfigs dispConfig = this._panelMeter.PanelMeterConfiguration.DisplayConfigs;

                        // Unboxes the combo selections, so each combo must hold a selected int;
                        // LoadComboBoxes selects the first item of each.
                        dispConfig.DispOnTimeOut = (int)displayOnTimeoutPeriodCbo.SelectedItem;
                        dispConfig.DispOffTimeOut = (int)displayOffTimeoutPeriodCbo.SelectedItem;
                        dispConfig.DispOnAutoTimeOut = (int)displayOnAutoTimeoutPeriodCbo.SelectedItem;
                        dispConfig.DispScrolling = nextDisplayRbn.Checked ? 0 : 255;
                        dispConfig.DispGroup.Clear();
                        dispConfig.DispItemNum.Clear();

                        foreach (TreeNode rootNode in selectedDisplaysMtw.Nodes)
                        {
                            if (rootNode == selectedDisplaysMtw.Nodes["manualNode"])
                            {
                                dispConfig.ManualIndex = dispConfig.DispGroup.Count;
                            }
                            else if (rootNode == selectedDisplaysMtw.Nodes["favouriteNode"])
                            {
                                dispConfig.FavouriteIndex = dispConfig.DispGroup.Count;
                            }

                            foreach (TreeNode childNode in rootNode.Nodes)
                            {
                                DisplayItem di = childNode.Tag as DisplayItem;
                                dispConfig.DispGroup.Add(di.DisplayGroup);
                                dispConfig.DispItemNum.Add(di.ItemNumber);
                            }

                        }
                        // The flag is keyed by the frame's Name.
                        this._panelMeter.ConfigurationHasChanged[this.Name] = _hasChanges;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in either branch are swallowed, which can leave a rebuild or a
                // write-back partly done.
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Adds one available node per item of every section group whose Number equals
        /// displayGroup, passing group number, item number, name, FavSupported and FavBitMask. An
        /// item is hidden only when it is already in all three selected lists; an item in one or
        /// two lists still appears.
        /// </summary>
        private void ProcessChildNodes(TreeNode treeRootNode, int displayGroup)
        {
            for (int index = 0; index < obSectionData.DisplayGroups.Count; index++)
            {
                if (obSectionData.DisplayGroups[index].Number == displayGroup)
                {
                    for (int childIndex = 0; childIndex < obSectionData.DisplayGroups[index].DisplayItems.Count; childIndex++)
                    {
                        DisplayItem displayItem = new DisplayItem(displayGroup, obSectionData.DisplayGroups[index].DisplayItems[childIndex].Number
                            , obSectionData.DisplayGroups[index].DisplayItems[childIndex].Name, obSectionData.DisplayGroups[index].DisplayItems[childIndex].FavSupported
                            , obSectionData.DisplayGroups[index].DisplayItems[childIndex].FavBitMask);
                        if (ExistsInAllDisplayModes(displayItem) == false)
                        {
                            treeRootNode.Nodes.Add(displayItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the timeout lists in steps of 5 from 5 to 600: the two display-on lists get the 24
        /// values from 5 to 120, and the off list gets all 120 values.
        /// </summary>
        private void LoadComboBoxes()
        {
            try
            {
                this.displayOnTimeoutPeriodCbo.Items.Clear();
                this.displayOnAutoTimeoutPeriodCbo.Items.Clear();
                this.displayOffTimeoutPeriodCbo.Items.Clear();
                for (int i = 5; i <= 600; i = i + 5)
                {
                    if (i == 0)
                    {
                        this.displayOnTimeoutPeriodCbo.Items.Add(0);
                        this.displayOnTimeoutPeriodCbo.Items.Add(1);
                        this.displayOnTimeoutPeriodCbo.Items.Add(2);
                        this.displayOnTimeoutPeriodCbo.Items.Add(3);
                        this.displayOnTimeoutPeriodCbo.Items.Add(4);
                        this.displayOnAutoTimeoutPeriodCbo.Items.Add(0);
                        this.displayOnAutoTimeoutPeriodCbo.Items.Add(1);
                        this.displayOnAutoTimeoutPeriodCbo.Items.Add(2);
                        this.displayOnAutoTimeoutPeriodCbo.Items.Add(3);
                        this.displayOnAutoTimeoutPeriodCbo.Items.Add(4);
                        this.displayOffTimeoutPeriodCbo.Items.Add(0);
                    }
                    else if (i < 125)
                    {
                        this.displayOnTimeoutPeriodCbo.Items.Add(i);
                        this.displayOnAutoTimeoutPeriodCbo.Items.Add(i);
                        this.displayOffTimeoutPeriodCbo.Items.Add(i);
                    }
                    else
                    {
                        this.displayOffTimeoutPeriodCbo.Items.Add(i);
                    }
                }

                // Selecting the first item (5) gives every combo a value, so the casts in
                // CheckForChanges and the hidden branch have an int to unbox.
                if (this.displayOnTimeoutPeriodCbo.Items.Count > 0)
                {
                    this.displayOnTimeoutPeriodCbo.SelectedIndex = 0;
                    this.displayOnTimeoutPeriodCbo.SelectedIndexChanged += new EventHandler(selectedIndexChanged);
                }
                if (this.displayOffTimeoutPeriodCbo.Items.Count > 0)
                {
                    this.displayOffTimeoutPeriodCbo.SelectedIndex = 0;
                    this.displayOffTimeoutPeriodCbo.SelectedIndexChanged += new EventHandler(selectedIndexChanged);
                }
                if (this.displayOnAutoTimeoutPeriodCbo.Items.Count > 0)
                {
                    this.displayOnAutoTimeoutPeriodCbo.SelectedIndex = 0;
                    this.displayOnAutoTimeoutPeriodCbo.SelectedIndexChanged += new EventHandler(selectedIndexChanged);
                }
            }
            catch (Exception ex)
            {
                string msgEx = ex.Message;

            }
        }

        /// <summary>
        /// Rebuilds the available tree from the section data and tries to keep the user's
        /// selection. The selection is saved as a root position and a child position, all roots are
        /// recreated through ProcessChildNodes, and the selection is restored by matching
        /// Description under the same root; when that item is now in all three lists, the root
        /// itself is selected.
        /// </summary>
        private void LoadAvailableDisplaysTreeList()
        {
            try
            {
                this.SuspendLayout();
                // Saved parent node and positions; -1 means no selection at that level.
                TreeNode tn = null;
                int tnIndex = -1;
                int tndIndex = -1;
                if (this.availableDisplaysTvw.SelectedNode != null)
                {
                    if (this.availableDisplaysTvw.SelectedNode.Level == 0)
                    {
                        tnIndex = this.availableDisplaysTvw.Nodes.IndexOf(this.availableDisplaysTvw.SelectedNode);
                    }
                    else if (this.availableDisplaysTvw.SelectedNode.Level > 0)
                    {
                        tn = this.availableDisplaysTvw.SelectedNode.Parent;
                        tndIndex = tn.Nodes.IndexOf(this.availableDisplaysTvw.SelectedNode);
                        tnIndex = this.availableDisplaysTvw.Nodes.IndexOf(tn);
                    }
                }
                this.availableDisplaysTvw.Nodes.Clear();

                for (int index = 0; index < obSectionData.DisplayGroups.Count; index++)
                {
                    TreeNode treeRootNode = this.availableDisplaysTvw.Nodes.Add(obSectionData.DisplayGroups[index].Name);
                    ProcessChildNodes(treeRootNode, obSectionData.DisplayGroups[index].Number);
                }

                if (tnIndex >= 0 && tndIndex >= 0)
                {
                    // The saved child position is used to index the section's item list to get the
                    // Description that is compared below.
                    DisplayItem displayItem = new DisplayItem(tnIndex, obSectionData.DisplayGroups[tnIndex].DisplayItems[tndIndex].Number
                        , obSectionData.DisplayGroups[tnIndex].DisplayItems[tndIndex].Name, obSectionData.DisplayGroups[tnIndex].DisplayItems[tndIndex].FavSupported
                        , obSectionData.DisplayGroups[tnIndex].DisplayItems[tndIndex].FavBitMask);
                    if (ExistsInAllDisplayModes(displayItem) == false)
                    {
                        foreach (TreeNode childNode in tn.Nodes)
                        {
                            DisplayItem di = childNode.Tag as DisplayItem;
                            if (di.Description == displayItem.Description)
                            {
                                int ci = tn.Nodes.IndexOf(childNode);
                                this.availableDisplaysTvw.SelectedNode = this.availableDisplaysTvw.Nodes[tnIndex].Nodes[ci];
                                break;
                            }

                        }
                    }
                    else
                    {
                        // The previously selected item has left the tree, so the selection falls
                        // back to its root.
                        this.availableDisplaysTvw.SelectedNode = this.availableDisplaysTvw.Nodes[tnIndex];
                    }
                }
                else if (tnIndex >= 0 && tndIndex == -1)
                {
                    this.availableDisplaysTvw.SelectedNode = this.availableDisplaysTvw.Nodes[tnIndex];
                }
                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                // Unlike most methods here, this one passes its failures on to the caller; most
                // callers wrap the call in their own try.
                throw ex;
            }
        }

        // Load all the available display page(contexts and display pages) first when this display frame is NOT VISIBLE
        private void DisplayConfigurationFrame_Load(object sender, EventArgs e)
        {
            // Previous is hidden on the first node of the frame's treeNode list; Next stays
            // visible because on the last node it goes to the save action.
            this.previousBtn.Visible = (treeNode.PrevNode == null) ? false : true;
            this.nextBtn.Visible = true;

            // Looks for the product with this meter's ProductId and, in it, the section numbered
            // MultiLineDisplay; if several match, the last one wins. Without a match obSectionData
            // stays null and the cap lines below throw, so the frame needs that section.
            for (int index = 0; index < _panelMeterFrame.MainFrame.ConfigurationOptions.Products.Count; index++)
            {
                if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[index].Id == _panelMeter.ProductId)
                {
                    for (int sectionIndex = 0; sectionIndex < _panelMeterFrame.MainFrame.ConfigurationOptions.Products[index].Sections.Count; sectionIndex++)
                    {
                        if (_panelMeterFrame.MainFrame.ConfigurationOptions.Products[index].Sections[sectionIndex].Number == Convert.ToInt32(SectionNumber.MultiLineDisplay))
                        {
                            obSectionData = (MultiLineDisplaySection)_panelMeterFrame.MainFrame.ConfigurationOptions.Products[index].Sections[sectionIndex];
                        }
                    }
                }
            }
            MAX_FAV_PAGES = obSectionData.MaxFavoritePages;
            MAX_AUTO_PAGES = obSectionData.MaxAutoPages;
            MAX_MANUAL_PAGES = obSectionData.MaxManualPages;
            // The available tree is loaded before the combo boxes; the selected lists are filled
            // later, when the frame becomes visible.
            LoadAvailableDisplaysTreeList();
            LoadComboBoxes();
        }

        /// <summary>
        /// Every add button starts disabled; each list's button is then enabled while that list is
        /// under its cap and does not already hold the item, and Add to All requires all three. For
        /// a root node the Tag is null: ExistsInNodes returns false for an empty list and, after
        /// its catch, also for a non-empty one, so the buttons stay enabled under the cap and allow
        /// adding a whole group.
        /// </summary>
        private void availableDisplaysTvw_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.addAutoBtn.Enabled = false;
                this.addManualBtn.Enabled = false;
                this.addFavouriteBtn.Enabled = false;
                this.addAllBtn.Enabled = false;
                if (sender == null || e == null)
                    return;
                if (e.Node.Level < 0)
                    return;
                DisplayItem displayItem = e.Node.Tag as DisplayItem;

                TreeNode autoNode = selectedDisplaysMtw.Nodes["autoNode"];
                if (autoNode.Nodes.Count < MAX_AUTO_PAGES)
                {
                    addAutoBtn.Enabled = !ExistsInAutoMode(displayItem);
                }
                else
                {
                    addAutoBtn.Enabled = false;
                }

                TreeNode manualNode = selectedDisplaysMtw.Nodes["manualNode"];
                if (manualNode.Nodes.Count < MAX_MANUAL_PAGES)
                {
                    addManualBtn.Enabled = !ExistsInManualMode(displayItem);
                }
                else
                {
                    addManualBtn.Enabled = false;
                }

                TreeNode favouriteNode = selectedDisplaysMtw.Nodes["favouriteNode"];
                if (favouriteNode.Nodes.Count < MAX_FAV_PAGES)
                {
                    addFavouriteBtn.Enabled = !ExistsInFavouriteMode(displayItem);
                }
                else
                {
                    addFavouriteBtn.Enabled = false;
                }

                addAllBtn.Enabled = addAutoBtn.Enabled && addManualBtn.Enabled && addFavouriteBtn.Enabled;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Any selected node, root or child, enables Remove; removeSelectedBtn_Click decides what
        /// can actually be removed.
        /// </summary>
        private void selectedDisplaysMtw_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                this.removeSelectedBtn.Enabled = (e.Node.Level < 0) ? false : true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Fills the summary table with the configured count of each list and its supported cap;
        /// with caps 10, 20 and 15 the supported total is 45.
        /// </summary>
        private void UpdateDisplayCount()
        {
            try
            {
                int autoCount = selectedDisplaysMtw.Nodes["autoNode"].Nodes.Count;
                int manualCount = selectedDisplaysMtw.Nodes["manualNode"].Nodes.Count;
                int favouriteCount = selectedDisplaysMtw.Nodes["favouriteNode"].Nodes.Count;
                int totalCount = autoCount + manualCount + favouriteCount;
                int totalSuppCount = MAX_AUTO_PAGES+ MAX_MANUAL_PAGES+ MAX_FAV_PAGES;

                this.autoCountLbl.Text = autoCount.ToString();
                this.manualCountLbl.Text = manualCount.ToString();
                this.favouriteCountLbl.Text = favouriteCount.ToString();

                this.autoCountlabel.Text = MAX_AUTO_PAGES.ToString();
                this.manualCountlabel.Text = MAX_MANUAL_PAGES.ToString();
                this.favouriteCountlabel.Text = MAX_FAV_PAGES.ToString();

                this.totalCountLbl.Text = totalCount.ToString();
                this.totalSuppCountLbl.Text = totalSuppCount.ToString();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// This and the next two wrappers check one named list for a page with the same
        /// Description.
        /// </summary>
        private bool ExistsInAutoMode(DisplayItem displayItem)
        {
            return ExistsInNodes(selectedDisplaysMtw.Nodes["autoNode"].Nodes, displayItem);
        }

        private bool ExistsInManualMode(DisplayItem displayItem)
        {
            return ExistsInNodes(selectedDisplaysMtw.Nodes["manualNode"].Nodes, displayItem);
        }

        private bool ExistsInFavouriteMode(DisplayItem displayItem)
        {
            return ExistsInNodes(selectedDisplaysMtw.Nodes["favouriteNode"].Nodes, displayItem);
        }

        /// <summary>
        /// Matches on Description only, so two items with equal descriptions count as the same
        /// page. A null item or a child without a DisplayItem Tag throws inside the loop, and the
        /// catch returns false.
        /// </summary>
        private bool ExistsInNodes(TreeNodeCollection nodes, DisplayItem displayItem)
        {
            bool result = false;
            try
            {
                foreach (TreeNode childNode in nodes)
                {
                    DisplayItem di = childNode.Tag as DisplayItem;
                    if (displayItem.Description == di.Description)
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// The non-short-circuit &amp; always runs all three searches; the result is true only when
        /// the item is in every list.
        /// </summary>
        private bool ExistsInAllDisplayModes(DisplayItem displayItem)
        {
            bool displayItemExistsInAuto = ExistsInAutoMode(displayItem);
            bool displayItemExistsInManual = ExistsInManualMode(displayItem);
            bool displayItemExistsInFavourite = ExistsInFavouriteMode(displayItem);

            return (displayItemExistsInAuto & displayItemExistsInManual & displayItemExistsInFavourite);
            
        }

        /// <summary>
        /// Used while rebuilding from the stored config: null items and items already in the target
        /// list are ignored, an entry over the list's cap is dropped, and CheckForChanges runs
        /// after every attempt that gets past the duplicate check.
        /// </summary>
        private void AddNewNode(TreeNode insertNode, DisplayItem displayItem)
        {
            if (insertNode != null && displayItem != null)
            {
                if (ExistsInNodes(insertNode.Nodes, displayItem) == false)
                {
                    if (insertNode == selectedDisplaysMtw.Nodes["favouriteNode"])
                    {
                        if (!(selectedDisplaysMtw.Nodes["favouriteNode"].Nodes.Count < MAX_FAV_PAGES))
                        {
                            CheckForChanges();
                            return;
                        }
                        insertNode.Nodes.Add(displayItem);
                    }
                    else if (insertNode == selectedDisplaysMtw.Nodes["autoNode"])
                    {
                        if (!(selectedDisplaysMtw.Nodes["autoNode"].Nodes.Count < MAX_AUTO_PAGES))
                        {
                            CheckForChanges();
                            return;
                        }
                        insertNode.Nodes.Add(displayItem);
                    }
                    else if (insertNode == selectedDisplaysMtw.Nodes["manualNode"])
                    {
                        if (!(selectedDisplaysMtw.Nodes["manualNode"].Nodes.Count < MAX_MANUAL_PAGES))
                        {
                            CheckForChanges();
                            return;
                        }
                        insertNode.Nodes.Add(displayItem);
                    }
                    CheckForChanges();
                }
            }
        }

        /// <summary>
        /// Used by the add buttons and takes its input from the available tree's selection: a
        /// single child is added directly, a selected root adds each of its children, and a
        /// multi-selection adds each selected node. The caps are checked once here and again for
        /// each node in addAllSelectedNodes.
        /// </summary>
        private void AddNewNode(TreeNode insertNode)
        {
            try
            {
                DisplayItem displayItem = null;
                if (this.availableDisplaysTvw.SelectedNode == null)
                {
                    return;
                }

                if (insertNode == selectedDisplaysMtw.Nodes["favouriteNode"])
                {
                    if (!(selectedDisplaysMtw.Nodes["favouriteNode"].Nodes.Count < MAX_FAV_PAGES))
                        return;
                }

                if (insertNode == selectedDisplaysMtw.Nodes["autoNode"])
                {
                    if (!(selectedDisplaysMtw.Nodes["autoNode"].Nodes.Count < MAX_AUTO_PAGES))
                        return;
                }

                if (insertNode == selectedDisplaysMtw.Nodes["manualNode"])
                {
                    if (!(selectedDisplaysMtw.Nodes["manualNode"].Nodes.Count < MAX_MANUAL_PAGES))
                        return;
                }

                // This single-page path skips the FavSupported check; addFavouriteBtn_Click runs
                // that check before calling.
                if (this.availableDisplaysTvw.SelectedNode.Level > 0 && this.availableDisplaysTvw.SelectedNodes.Count == 1)
                {
                    displayItem = availableDisplaysTvw.SelectedNode.Tag as DisplayItem;
                    if (displayItem != null && ExistsInNodes(insertNode.Nodes, displayItem) == false)
                    {
                        insertNode.Nodes.Add(displayItem);
                        CheckForChanges();
                    }
                }
                else if (this.availableDisplaysTvw.SelectedNode.Level == 0)
                {
                    // Children are tried in order; once the cap is reached each later call returns
                    // early. With a favourite cap of 4, 3 pages already present and five children,
                    // only the first new supported child is added.
                    foreach (TreeNode node in this.availableDisplaysTvw.SelectedNode.Nodes)
                    {
                        addAllSelectedNodes(insertNode, node);
                    }
                }
                else if (this.availableDisplaysTvw.SelectedNodes.Count > 1)
                {
                    foreach (TreeNode node in this.availableDisplaysTvw.SelectedNodes)
                    {
                        addAllSelectedNodes(insertNode, node);
                    }
                }
                CheckForChanges();
                UpdateDisplayCount();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Runs the cap check for the target list, named by insertNode.Name, and for favourites
        /// rejects items whose FavSupported is the exact string "False", showing a message. A
        /// rejection returns only from this call, so the caller's loop goes on with the next node.
        /// </summary>
        private void addAllSelectedNodes(TreeNode insertNode, TreeNode node)
        {
            DisplayItem displayItem = null;
            displayItem = node.Tag as DisplayItem;
            if(insertNode.Name== "favouriteNode")
            {
                if(!(selectedDisplaysMtw.Nodes["favouriteNode"].Nodes.Count< MAX_FAV_PAGES))
                {
                    CheckForChanges();
                    UpdateDisplayCount();
                    return;
                }
                if (displayItem.FavSupported == "False")
                {
                    this.readingErrorMessageLbl.Text = "Selected display is not supported for the favourite configuration";
                    this.readingErrorMessageLbl.Visible = true;
                    this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                    CheckForChanges();
                    UpdateDisplayCount();
                    return;
                }
            }

            if (insertNode.Name == "autoNode")
            {
                if (!(selectedDisplaysMtw.Nodes["autoNode"].Nodes.Count < MAX_AUTO_PAGES))
                {
                    CheckForChanges();
                    UpdateDisplayCount();
                    return;
                }
            }

            if (insertNode.Name == "manualNode")
            {
                if (!(selectedDisplaysMtw.Nodes["manualNode"].Nodes.Count < MAX_MANUAL_PAGES))
                {
                    CheckForChanges();
                    UpdateDisplayCount();
                    return;
                }
            }
            if (displayItem != null && ExistsInNodes(insertNode.Nodes, displayItem) == false)
            {
                insertNode.Nodes.Add(displayItem);
                CheckForChanges();
            }
        }

        /// <summary>
        /// Clears the error label, adds to the auto list, and reloads the available tree only for a
        /// real click; addAllBtn_Click passes nulls and reloads once at the end.
        /// </summary>
        private void addAutoBtn_Click(object sender, EventArgs e)
        {
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
            try
            {
                TreeNode autoNode = selectedDisplaysMtw.Nodes["autoNode"];
                if (autoNode != null)
                {
                    AddNewNode(autoNode);
                }
                if (sender != null && e != null)
                {
                    this.LoadAvailableDisplaysTreeList();
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        private void addManualBtn_Click(object sender, EventArgs e)
        {
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
            try
            {
                TreeNode manualNode = selectedDisplaysMtw.Nodes["manualNode"];
                if (manualNode != null)
                {
                    AddNewNode(manualNode);
                }
                if (sender != null && e != null)
                {
                    this.LoadAvailableDisplaysTreeList();
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// For a single selected child the FavSupported test happens here, before AddNewNode; for
        /// roots and multi-selections addAllSelectedNodes does it for each node.
        /// </summary>
        private void addFavouriteBtn_Click(object sender, EventArgs e)
        {
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
            try
            {
                TreeNode favouriteNode = selectedDisplaysMtw.Nodes["favouriteNode"];
                DisplayItem displayItem = null;
                if (favouriteNode != null)
                {
                    if (this.availableDisplaysTvw.SelectedNode != null)
                    {
                        if (this.availableDisplaysTvw.SelectedNode.Level > 0)
                        {
                            displayItem = availableDisplaysTvw.SelectedNode.Tag as DisplayItem;
                            if (displayItem.FavSupported == "False")
                            {
                                this.readingErrorMessageLbl.Text = "Selected display is not supported for the favourite configuration";
                                this.readingErrorMessageLbl.Visible = true;
                                this.readingErrorMessageLbl.ForeColor = System.Drawing.Color.Red;
                                return;
                            }
                        }
                    }
                    AddNewNode(favouriteNode);
                }
                if (sender != null && e != null)
                {
                    this.LoadAvailableDisplaysTreeList();
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Runs the three add paths in order on the same available selection, since the tree is
        /// only reloaded at the end; an item rejected for favourites still goes into the auto and
        /// manual lists.
        /// </summary>
        private void addAllBtn_Click(object sender, EventArgs e)
        {
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
            this.addAutoBtn_Click(null, null);
            this.addManualBtn_Click(null, null);
            this.addFavouriteBtn_Click(null, null);
            this.LoadAvailableDisplaysTreeList();
        }

        /// <summary>
        /// Orders pairs by root index and then child index; reversing the sorted list lets removal
        /// start from the highest child index, so earlier indices stay valid: (1,2), (1,5), (2,0)
        /// become (2,0), (1,5), (1,2).
        /// </summary>
        private static int Sorter(KeyValuePair<int, int> kvp1, KeyValuePair<int, int> kvp2)
        {
            if (kvp1.Key == kvp2.Key)
            {
                return kvp1.Value.CompareTo(kvp2.Value);
            }
            else
                return kvp1.Key.CompareTo(kvp2.Key);
        }

        /// <summary>
        /// The first minCount children of a list are protected from removal: one page in the auto
        /// and favourite lists and five in the manual list. With no selected node, reading Parent
        /// throws and the catch ends the click.
        /// </summary>
        private void removeSelectedBtn_Click(object sender, EventArgs e)
        {
            int minCount = 0;
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
            try
            {
                TreeNode listNode = selectedDisplaysMtw.SelectedNode.Parent ?? selectedDisplaysMtw.SelectedNode;
                if (listNode.Name == "autoNode" || listNode.Name == "favouriteNode")
                {
                    minCount = 1;
                }
                else
                {
                    minCount = 5;
                }

                // An empty SelectedNodes means only SelectedNode is used; otherwise the
                // multi-selection path below is taken.
                if (this.selectedDisplaysMtw.SelectedNodes.Count < 1)
                {
                    // A selected root is handled by loading all of its children into SelectedNodes
                    // and removing them as a group, which still keeps the protected prefix.
                    if (selectedDisplaysMtw.SelectedNode.Level == 0) //if having rootnode entities, then obtain all the child nodes and call 'removemultiplenodesfromselectedlist'
                    {
                        TreeNode tempTNode = selectedDisplaysMtw.SelectedNode;
                        //to avoid while removing openned node, exception thrown by collection has changed so clear selected nodes first
                        selectedDisplaysMtw.SelectedNodes.Clear();
                        foreach (TreeNode childNode in tempTNode.Nodes)
                        {
                            selectedDisplaysMtw.SelectedNodes.Add(childNode);
                        }
                        removeMultipleNodesFromSelectedList(minCount);
                    }

                    if (selectedDisplaysMtw.SelectedNode == null)
                        return;
                    if (selectedDisplaysMtw.SelectedNode.Level == 0)
                    {
                        //the child nodes of a root node are removed above
                    }
                    else if (selectedDisplaysMtw.SelectedNode.Parent.Name == "autoNode" || selectedDisplaysMtw.SelectedNode.Parent.Name == "manualNode"
                         || selectedDisplaysMtw.SelectedNode.Parent.Name == "favouriteNode")
                    {
                        // In the manual list a page at index 3 stays and a page at index 5 is
                        // removed.
                        if (this.selectedDisplaysMtw.SelectedNode.Index < minCount)
                        {
                            //cannot remove the default root nodes 
                        }
                        else
                        {
                            selectedDisplaysMtw.Nodes.Remove(selectedDisplaysMtw.SelectedNode);
                        }
                    }
                    else
                    {
                        if (selectedDisplaysMtw.SelectedNode.Parent.Name == "favouriteNode" && selectedDisplaysMtw.SelectedNode.Index == 0)
                        {
                            int totalCount = selectedDisplaysMtw.SelectedNode.Parent.GetNodeCount(false);
                            if (totalCount > 1)
                            {
                                selectedDisplaysMtw.Nodes.Remove(selectedDisplaysMtw.SelectedNode);
                            }

                        }
                        else
                        {
                            selectedDisplaysMtw.Nodes.Remove(selectedDisplaysMtw.SelectedNode);
                        }
                    }
                }

                // more nodes selected using Ctrl key.... multiple
                else
                {
                    // Ctrl-selected nodes all go through the batch removal; a root is first
                    // expanded into its children.
                    if (selectedDisplaysMtw.SelectedNode.Level == 0) //if having rootnode entities, then obtain all the child nodes and call 'removemultiplenodesfromselectedlist'
                    {
                        TreeNode tempTNode = selectedDisplaysMtw.SelectedNode;
                        //to avoid while removing openned node, exception thrown by collection has changed so clear selected nodes first
                        selectedDisplaysMtw.SelectedNodes.Clear();
                        foreach (TreeNode childNode in tempTNode.Nodes)
                        {
                            selectedDisplaysMtw.SelectedNodes.Add(childNode);
                        }
                        removeMultipleNodesFromSelectedList(minCount);
                    }
                    else
                        removeMultipleNodesFromSelectedList(minCount);
                }


                // After any removal the change flag, the counts and the available tree are
                // refreshed, so pages taken out of a list become available again.
                CheckForChanges();
                UpdateDisplayCount();
                this.LoadAvailableDisplaysTreeList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Collects (root index, child index) for each selected child that lies past its list's
        /// protected prefix, then removes the pairs from the highest position down so positions
        /// that have not been removed yet stay valid.
        /// </summary>
        private void removeMultipleNodesFromSelectedList(int minCount)
        {
            TreeNode parentNode = selectedDisplaysMtw.SelectedNodes[0].Parent;
            int iNode = parentNode.Nodes.IndexOf(selectedDisplaysMtw.SelectedNodes[0]);
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            foreach (TreeNode node in selectedDisplaysMtw.SelectedNodes)
            {
                if (node.Parent.Name == "autoNode" || node.Parent.Name == "manualNode"
                    || node.Parent.Name == "favouriteNode")
                {
                    // Same protection as the single-node path: positions below minCount in that
                    // list are left out.
                    if (this.selectedDisplaysMtw.Nodes[node.Parent.Name].Nodes.IndexOf(node) < minCount)
                    {
                        //cannot remove the default root nodes 
                    }
                    else
                    {
                        list.Add(new KeyValuePair<int, int>(this.selectedDisplaysMtw.Nodes.IndexOf(node.Parent),
                        this.selectedDisplaysMtw.Nodes[node.Parent.Name].Nodes.IndexOf(node)));
                    }
                }
                else
                {
                    if (node.Parent.Name == "favouriteNode" && this.selectedDisplaysMtw.Nodes[node.Parent.Name].Nodes.IndexOf(node) == 0)
                    {
                        int totalCount = 0;
                        if (selectedDisplaysMtw.SelectedNode.Name == "favouriteNode")
                        {
                            totalCount = selectedDisplaysMtw.SelectedNode.Nodes.Count;
                        }
                        else
                        {
                            totalCount = selectedDisplaysMtw.SelectedNode.Parent.GetNodeCount(false);
                        }

                        if (totalCount > 1)
                        {
                            list.Add(new KeyValuePair<int, int>(this.selectedDisplaysMtw.Nodes.IndexOf(node.Parent),
                            this.selectedDisplaysMtw.Nodes[node.Parent.Name].Nodes.IndexOf(node)));
                        }

                    }
                    else
                    {
                        int totalCount = 0;
                        if (selectedDisplaysMtw.SelectedNode.Name == "favouriteNode")
                        {
                            totalCount = selectedDisplaysMtw.SelectedNode.Nodes.Count;
                        }
                        else
                        {
                            totalCount = selectedDisplaysMtw.SelectedNode.Parent.GetNodeCount(false);
                        }

                        if (totalCount > 1)
                        {
                            list.Add(new KeyValuePair<int, int>(this.selectedDisplaysMtw.Nodes.IndexOf(node.Parent),
                            this.selectedDisplaysMtw.Nodes[node.Parent.Name].Nodes.IndexOf(node)));
                        }
                    }
                }

            }

            // Sorting and then reversing orders the removals from the last list and the highest
            // child index down.
            list.Sort(Sorter);
            list.Reverse();
            foreach (KeyValuePair<int, int> item in list)
            {
                this.selectedDisplaysMtw.Nodes[item.Key].Nodes.RemoveAt(item.Value);
            }
            // The selection is cleared so that it refers to no removed node.
            selectedDisplaysMtw.SelectedNodes.Clear();
            this.CheckForChanges();
        }

        /// <summary>
        /// Moves the selected page one place within its list by removing it and inserting its item
        /// at the neighbouring index. The protected prefix cannot be entered or left: with minCount
        /// 5, a page at index 5 cannot move up but can move down, and a page at index 4 cannot move
        /// at all. The button states keep moves inside the list's ends.
        /// </summary>
        private void upDownBtn_Click(object sender, EventArgs e)
        {
            int minCount = 0;
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
            try
            {
                int index = -1;

                if (selectedDisplaysMtw.SelectedNode.Parent.Name == "autoNode" || selectedDisplaysMtw.SelectedNode.Parent.Name == "favouriteNode")
                {
                    minCount = 1;
                }
                else
                {
                    minCount = 5;
                }

                if (selectedDisplaysMtw.SelectedNode == null || selectedDisplaysMtw.SelectedNode.Level < 1)
                    return;
                TreeNode parent = selectedDisplaysMtw.SelectedNode.Parent;
                int selectedNodeIndex = parent.Nodes.IndexOf(selectedDisplaysMtw.SelectedNode);
                // The item kept in the node's Tag is what gets reinserted at the new position.
                DisplayItem displayItem = selectedDisplaysMtw.SelectedNode.Tag as DisplayItem;
                Button button = sender as Button;
                if (button == upBtn)
                {
                    if ((parent.Name == "autoNode" || parent.Name == "manualNode" || parent.Name == "favouriteNode"))
                    {
                        if (!(selectedNodeIndex > minCount))  //cannot move root nodes
                            return;
                    }
                    index = selectedNodeIndex - 1;
                }
                else
                {
                    if ((parent.Name == "autoNode" || parent.Name == "manualNode" || parent.Name == "favouriteNode"))
                    {
                        if (selectedNodeIndex < minCount)  //cannot move root nodes
                            return;
                    }
                    index = selectedNodeIndex + 1;

                }
                parent.Nodes.Remove(selectedDisplaysMtw.SelectedNode);
                parent.Nodes.Insert(index, displayItem);
                // The moved page is selected again and the tree focused, so repeated clicks keep
                // moving the same page.
                selectedDisplaysMtw.SelectedNode = parent.Nodes[index];
                selectedDisplaysMtw.Focus();
                CheckForChanges();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        /// <summary>
        /// Every timeout change is checked against the stored config.
        /// </summary>
        private void selectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckForChanges();
        }

        /// <summary>
        /// Fires for both radio buttons, so one toggle can run the check twice.
        /// </summary>
        private void checkedChanged(object sender, EventArgs e)
        {
            this.CheckForChanges();
        }
        #endregion
        #region Events
        /// <summary>
        /// Moves to the previous section by triggering the plug-in object stored in the Tag of the
        /// previous entry in the frame's treeNode list.
        /// </summary>
        private void previousBtn_Click(object sender, EventArgs e)
        {
            CeweMCPlugIn talsaviaPlugIn = treeNode.PrevNode.Tag as CeweMCPlugIn;
            talsaviaPlugIn.DoClick(e);
        }

        /// <summary>
        /// On the last section Next triggers the plug-in behind the main frame's save menu item
        /// instead of moving to a following section.
        /// </summary>
        private void nextBtn_Click(object sender, EventArgs e)
        {
            if (treeNode.NextNode == null)
            {
                CeweMCPlugIn talsaviaPlugIn = _panelMeterFrame.MainFrame.SaveConfigurationTsmi.Tag as CeweMCPlugIn;
                talsaviaPlugIn.DoClick(e);
            }
            else
            {
                CeweMCPlugIn talsaviaPlugIn = treeNode.NextNode.Tag as CeweMCPlugIn;
                talsaviaPlugIn.DoClick(e);
            }
        }

        /// <summary>
        /// Up needs exactly one selected child with a previous sibling, and Down one with a next
        /// sibling; the protected prefix is not considered here but is enforced in upDownBtn_Click.
        /// </summary>
        private void selectedDisplaysMtw_SelectedNodesChanged()
        {
            int count = this.selectedDisplaysMtw.SelectedNodes.Count;
            this.upBtn.Enabled = this.selectedDisplaysMtw.SelectedNodes.Count == 1 && this.selectedDisplaysMtw.SelectedNodes[0].Level > 0 &&
                this.selectedDisplaysMtw.SelectedNodes[0].PrevNode != null;
            this.downBtn.Enabled = this.selectedDisplaysMtw.SelectedNodes.Count == 1 && this.selectedDisplaysMtw.SelectedNodes[0].Level > 0 &&
                this.selectedDisplaysMtw.SelectedNodes[0].NextNode != null;
        }

        /// <summary>
        /// Wired to the available tree, the radio buttons and the combo boxes, so clicking any of
        /// them hides the last error or success message.
        /// </summary>
        private void availableDisplaysTvw_Click(object sender, EventArgs e)
        {
            // readError label initialize
            this.readingErrorMessageLbl.Visible = false;
        }
        #endregion

    }
}
