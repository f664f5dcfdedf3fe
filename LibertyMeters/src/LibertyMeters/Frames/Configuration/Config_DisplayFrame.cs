/*
 * Edits the display section of a meter configuration: five time-outs clamped to limits, four
 * two-way format flags, and eleven ordered lists of hex display codes (the auto cycle plus keys 0
 * to 9). The constructor builds the controls, then PopulateControls sets the time-out ranges
 * before Clear fills in the defaults, so every value is clamped to the parameter file's limits.
 * LoadConfig copies a saved Display into the page, and the add, remove and move buttons edit
 * whichever list cmbxKey shows. SaveConfig checks the counts, writes everything back and records
 * removed defaults in the shared GlobalData entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using LibertyMeters.Common;
using LibertyMeters.DataOperation;
using static LibertyMeters.DataOperation.LibertyMetersMasterData;

namespace LibertyMeters.Frames.Configuration
{
    /// <summary>
    /// Wizard page for the display: the five time-outs, the display formats, and the display
    /// lists of the auto cycle and of keys 0 to 9. A list entry is the display's hex value in the
    /// meter's byte order (DisplayHexValueBE when IsLittleEndean is 0, else DisplayHexValue), as
    /// the file writer and the printout expect. The parameter file's default lists are the
    /// starting point; default displays removed from a list are noted in MissingDisplayDetail for
    /// the printout.
    /// </summary>
    public class Config_DisplayFrame : JalnoDor.BaseConfigFrame, ILiberty150DisplayFrame
    {
        /// <summary>
        /// Eleven lists: index 0 for the auto cycle and indexes 1 to 10 for keys 0 to 9. Every loop
        /// over displayLists and the count array in DefaultDisplays depend on this size.
        /// </summary>
        private const int ListCount = 11;
        private PanelMeter _panelMeter;
        private readonly MainFrame _mainFrame;
        private GlobalData globaldata;
        private DataFilter objDataFilter = new DataFilter();

        /// <summary>List 0 is the auto cycle, list n + 1 is key n.</summary>
        private readonly List<string>[] displayLists = new List<string>[ListCount];
        /// <summary>
        /// Cache from display code to parameter name. DisplayName and btnAdd_Click fill it, and
        /// nothing clears it, so a code looks up its name at most once.
        /// </summary>
        private readonly Dictionary<string, string> displayNames = new Dictionary<string, string>();

        private System.ComponentModel.IContainer components = null;
        private Button nextBtn;
        private Button previousBtn;
        private GroupBox grpbxTimeOuts;
        private Label lblAutoTimeOut;
        private NumericUpDown numAutoTimeOut;
        private Label lblManualTimeOut;
        private NumericUpDown numManualTimeOut;
        private Label lblHeaderTimeOut;
        private NumericUpDown numHeaderTimeOut;
        private Label lblOffTimeOut;
        private NumericUpDown numOffTimeOut;
        private Label lblFreedomOffTimeOut;
        private NumericUpDown numFreedomOffTimeOut;
        private GroupBox grpbxFormats;
        private Label lblDisplayFormat;
        private ComboBox cmbxDisplayFormat;
        private Label lblFreedomDisplay;
        private ComboBox cmbxFreedomDisplay;
        private Label lblTamper;
        private ComboBox cmbxTamper;
        private Label lblTamperSticky;
        private ComboBox cmbxTamperSticky;
        private GroupBox grpbxDisplays;
        private Label lblKey;
        private ComboBox cmbxKey;
        private Label lblGroup;
        private ComboBox cmbxGroup;
        private Label lblSearch;
        private TextBox txtSearch;
        private ListBox lstAvailable;
        private ListBox lstSelected;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnUp;
        private Button btnDown;
        private Label lblCount;

        /// <summary>
        /// The order matters: the controls must exist before PopulateControls sets their ranges,
        /// and the ranges must be set before Clear, because SetValue clamps to them.
        /// </summary>
        public Config_DisplayFrame(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            InitializeComponent();
            PopulateControls();
            Clear();
        }

        #region ILiberty150DisplayFrame Members

        /// <summary>
        /// Sets the parameter file's defaults: time-outs, formats and the default display lists.
        /// </summary>
        public void Clear()
        {
            // Reads the GlobalData entry again on every call rather than keeping one from
            // construction.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            SetValue(numAutoTimeOut, globaldata.DfAutoTimeOut);
            SetValue(numManualTimeOut, globaldata.DfManualTimeOut);
            SetValue(numHeaderTimeOut, globaldata.DfHeaderTimeOut);
            SetValue(numOffTimeOut, globaldata.DfOFFTimeOut);
            SetValue(numFreedomOffTimeOut, globaldata.DfFreedomOFFTimeOut);
            // Any nonzero flag selects the second combo item, so flags 1 and 2 both show index 1,
            // and SaveConfig writes back 0 or 1.
            cmbxDisplayFormat.SelectedIndex = globaldata.DfEngyDisplayFormat == 0 ? 0 : 1;
            cmbxFreedomDisplay.SelectedIndex = globaldata.DfFreedmDisplayFrmt == 0 ? 0 : 1;
            cmbxTamper.SelectedIndex = globaldata.TamperDispFrmt == 0 ? 0 : 1;
            cmbxTamperSticky.SelectedIndex = globaldata.TamperSticky == 0 ? 0 : 1;
            for (int list = 0; list < ListCount; list++)
            {
                displayLists[list] = DefaultDisplays(list);
            }
            ShowSelectedList();
        }

        /// <summary>
        /// A null config resets the page to the defaults. When displaytimeouts or displayOneachKey
        /// is null, the current time-outs or lists are kept, while the four format flags are always
        /// overwritten.
        /// </summary>
        public void LoadConfig(ConfigurationData.Display config)
        {
            try
            {
                if (config == null)
                {
                    Clear();
                    return;
                }
                if (config.displaytimeouts != null)
                {
                    SetValue(numAutoTimeOut, config.displaytimeouts.AutoTimeOut);
                    SetValue(numManualTimeOut, config.displaytimeouts.ManualTimeOut);
                    SetValue(numHeaderTimeOut, config.displaytimeouts.HeaderTimeOut);
                    SetValue(numOffTimeOut, config.displaytimeouts.OffTimeOut);
                    SetValue(numFreedomOffTimeOut, config.displaytimeouts.FreedomOffTimeOut);
                }
                cmbxDisplayFormat.SelectedIndex = config.DisplayFormat == 0 ? 0 : 1;
                cmbxFreedomDisplay.SelectedIndex = config.FreedomDisplay == 0 ? 0 : 1;
                cmbxTamper.SelectedIndex = config.Tamper == 0 ? 0 : 1;
                cmbxTamperSticky.SelectedIndex = config.TamperSticky == 0 ? 0 : 1;
                if (config.displayOneachKey != null)
                {
                    ConfigurationData.DisplayOnEachKey keys = config.displayOneachKey;
                    // Each list is trimmed to its stored count, and null entries are dropped
                    // through Entries.
                    displayLists[0] = Entries(keys.AutoKeyDisplays, keys.AutokeyDispCount);
                    displayLists[1] = Entries(keys.K0Displays, keys.K0DispCount);
                    displayLists[2] = Entries(keys.K1Displays, keys.K1DispCount);
                    displayLists[3] = Entries(keys.K2Displays, keys.K2DispCount);
                    displayLists[4] = Entries(keys.K3Displays, keys.K3DispCount);
                    displayLists[5] = Entries(keys.K4Displays, keys.K4DispCount);
                    displayLists[6] = Entries(keys.K5Displays, keys.K5DispCount);
                    displayLists[7] = Entries(keys.K6Displays, keys.K6DispCount);
                    displayLists[8] = Entries(keys.K7Displays, keys.K7DispCount);
                    displayLists[9] = Entries(keys.K8Displays, keys.K8DispCount);
                    displayLists[10] = Entries(keys.K9Displays, keys.K9DispCount);
                }
                ShowSelectedList();
            }
            catch (Exception ex)
            {
                // Any failure while loading is only reported, so the lists and controls keep
                // whatever was set before the exception.
                MessageBox.Show("DISPLAY : " + ex.Message);
            }
        }

        /// <summary>
        /// All validation runs before anything is written, so a false return leaves config and
        /// MissingDisplayDetail untouched. The auto list is checked first, then keys 0 to 9 in
        /// order, then the total, and only the first failure is shown.
        /// </summary>
        public bool SaveConfig(ConfigurationData.Display config, DateTime activationTime, uint issuerId)
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];

            // The range checks use the limits the parameter file gives.
            if (displayLists[0].Count < globaldata.MinOnAuto || displayLists[0].Count > globaldata.MaxOnAuto)
            {
                MessageBox.Show("Auto Displays: select between " + globaldata.MinOnAuto + " and " + globaldata.MaxOnAuto + " displays.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            for (int list = 1; list < ListCount; list++)
            {
                if (displayLists[list].Count < globaldata.MinOnKey || displayLists[list].Count > globaldata.MaxOnKey)
                {
                    // ListName maps the array index back to the key number. For example, with
                    // MinOnKey 1 and an empty key 3 list (index 4), the message reads "Key 3
                    // Displays: select between 1 and …".
                    MessageBox.Show(ListName(list) + ": select between " + globaldata.MinOnKey + " and " + globaldata.MaxOnKey + " displays.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // The total covers all eleven lists, so every list can be inside its own range while
            // the sum is still out of range.
            int total = displayLists.Sum(l => l.Count);
            if (total < globaldata.MinTotalDisplay || total > globaldata.MaxTotalDisplay)
            {
                MessageBox.Show("Total displays: select between " + globaldata.MinTotalDisplay + " and " + globaldata.MaxTotalDisplay + " displays.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (config.displaytimeouts == null)
            {
                config.displaytimeouts = new ConfigurationData.DisplayTimeOuts();
            }
            // The casts cannot lose data beyond the box range, because SetValue and SetRange keep
            // each Value between limits read from the parameter file.
            config.displaytimeouts.AutoTimeOut = (ushort)numAutoTimeOut.Value;
            config.displaytimeouts.ManualTimeOut = (ushort)numManualTimeOut.Value;
            config.displaytimeouts.HeaderTimeOut = (ushort)numHeaderTimeOut.Value;
            config.displaytimeouts.OffTimeOut = (ushort)numOffTimeOut.Value;
            config.displaytimeouts.FreedomOffTimeOut = (ushort)numFreedomOffTimeOut.Value;
            config.DisplayFormat = (ushort)cmbxDisplayFormat.SelectedIndex;
            config.FreedomDisplay = (ushort)cmbxFreedomDisplay.SelectedIndex;
            config.Tamper = (ushort)cmbxTamper.SelectedIndex;
            config.TamperSticky = (ushort)cmbxTamperSticky.SelectedIndex;

            ConfigurationData.DisplayOnEachKey keys = new ConfigurationData.DisplayOnEachKey();
            // Each count comes from the list it describes, so a count and its array always agree
            // when written.
            keys.AutokeyDispCount = (ushort)displayLists[0].Count; keys.AutoKeyDisplays = displayLists[0].ToArray();
            keys.K0DispCount = (ushort)displayLists[1].Count; keys.K0Displays = displayLists[1].ToArray();
            keys.K1DispCount = (ushort)displayLists[2].Count; keys.K1Displays = displayLists[2].ToArray();
            keys.K2DispCount = (ushort)displayLists[3].Count; keys.K2Displays = displayLists[3].ToArray();
            keys.K3DispCount = (ushort)displayLists[4].Count; keys.K3Displays = displayLists[4].ToArray();
            keys.K4DispCount = (ushort)displayLists[5].Count; keys.K4Displays = displayLists[5].ToArray();
            keys.K5DispCount = (ushort)displayLists[6].Count; keys.K5Displays = displayLists[6].ToArray();
            keys.K6DispCount = (ushort)displayLists[7].Count; keys.K6Displays = displayLists[7].ToArray();
            keys.K7DispCount = (ushort)displayLists[8].Count; keys.K7Displays = displayLists[8].ToArray();
            keys.K8DispCount = (ushort)displayLists[9].Count; keys.K8Displays = displayLists[9].ToArray();
            keys.K9DispCount = (ushort)displayLists[10].Count; keys.K9Displays = displayLists[10].ToArray();
            config.displayOneachKey = keys;

            // Default displays no longer in their list, by name, for the printout.
            for (int list = 0; list < ListCount; list++)
            {
                // The comparison is by code, so a default that was only moved still counts as
                // present. Each missing code is shown by name; for example, two removed defaults
                // give "NameA, NameB".
                List<string> removed = DefaultDisplays(list).Where(code => !displayLists[list].Contains(code)).Select(DisplayName).ToList();
                // A list that keeps all its defaults stores null, not an empty string.
                globaldata.MissingDisplayDetail[list] = removed.Count > 0 ? string.Join(", ", removed) : null;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Clamps the value into the box range instead of letting the NumericUpDown throw. For
        /// example, with a range of 5..60, a value of 100 gives 60 and 0 gives 5.
        /// </summary>
        private static void SetValue(NumericUpDown box, int value)
        {
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        /// <summary>
        /// A null array becomes an empty list. Only the first count entries are read, and nulls
        /// among them are dropped. For example, with ["0101", null, "0203", "0404"] and a count of
        /// 3, the result is ["0101", "0203"]. A count larger than the array simply stops at its
        /// end.
        /// </summary>
        private static List<string> Entries(string[] codes, int count)
        {
            return (codes ?? new string[0]).Take(count).Where(code => code != null).ToList();
        }

        private static string ListName(int list)
        {
            // Index 0 is "Auto Displays", and index n + 1 is "Key n Displays"; for example, 4
            // gives "Key 3 Displays".
            return list == 0 ? "Auto Displays" : "Key " + (list - 1) + " Displays";
        }

        /// <summary>
        /// The parameter file's default list: CnVDfAuCd1..n for the auto cycle and CnVDfKnCd1..n
        /// for key n, n being DspDfAuCnt or DspDfKnCnt; each code is the value's low two bytes in hex.
        /// </summary>
        private List<string> DefaultDisplays(int list)
        {
            // The count order must match the list index: the auto count first, then keys 0 to 9.
            int[] counts = { globaldata.DspDfAuCnt, globaldata.DspDfK0Cnt, globaldata.DspDfK1Cnt, globaldata.DspDfK2Cnt,
                globaldata.DspDfK3Cnt, globaldata.DspDfK4Cnt, globaldata.DspDfK5Cnt, globaldata.DspDfK6Cnt,
                globaldata.DspDfK7Cnt, globaldata.DspDfK8Cnt, globaldata.DspDfK9Cnt };
            string prefix = list == 0 ? "CnVDfAuCd" : "CnVDfK" + (list - 1) + "Cd";
            List<string> codes = new List<string>();
            for (int i = 1; i <= counts[list]; i++)
            {
                string value;
                // Missing or empty entries are skipped, so the default list can be shorter than
                // its count.
                if (globaldata.mVarFileParametersdic.TryGetValue(prefix + i, out value) && !string.IsNullOrEmpty(value))
                {
                    // The parameter file gives eight hex digits; a display code is the low two bytes.
                    string code = value.Trim().ToUpper(CultureInfo.InvariantCulture).PadLeft(4, '0');
                    // Short values are padded on the left first. For example, "1a" becomes "001A",
                    // and "0000ABCD" keeps its last four digits, "ABCD".
                    codes.Add(code.Substring(code.Length - 4));
                }
            }
            return codes;
        }

        private string DisplayCode(DisplayMaster display)
        {
            // Picks the hex form that matches the meter's byte order, so codes added here compare
            // equal to the defaults and to the codes loaded from a file.
            return globaldata.IsLittleEndean == 0 ? display.DisplayHexValueBE : display.DisplayHexValue;
        }

        private string DisplayName(string code)
        {
            string name;
            if (!displayNames.TryGetValue(code, out name))
            {
                DisplayMaster display = objDataFilter.GetDisplayDetailsFromValue(code, globaldata.IsLittleEndean).FirstOrDefault();
                // When no master row matches, the code itself is shown and cached as its own name.
                name = display != null ? display.DisplayParameter : code;
                displayNames[code] = name;
            }
            return name;
        }

        /// <summary>
        /// Fills the key and group choices, the time-out limits and the search list.
        /// </summary>
        private void PopulateControls()
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            for (int list = 0; list < ListCount; list++)
            {
                // Item order follows ListName, so the combo's SelectedIndex is also the index into
                // displayLists.
                cmbxKey.Items.Add(ListName(list));
            }
            SetRange(numAutoTimeOut, globaldata.MinAutoTimeOut, globaldata.MaxAutoTimeOut);
            SetRange(numManualTimeOut, globaldata.MinManualTimeOut, globaldata.MaxManualTimeOut);
            SetRange(numHeaderTimeOut, globaldata.MinHeaderTimeOut, globaldata.MaxHeaderTimeOut);
            SetRange(numOffTimeOut, globaldata.MinOffTimeOut, globaldata.MaxOffTimeOut);
            SetRange(numFreedomOffTimeOut, globaldata.MinFreedomOffTimeOut, globaldata.MaxFreedomOffTimeOut);

            cmbxGroup.DisplayMember = "GroupDesc";
            cmbxGroup.ValueMember = "GroupId";
            cmbxGroup.DataSource = objDataFilter.GetSupportedDisplayGroup();
            txtSearch.AutoCompleteCustomSource = objDataFilter.GetSupportedDisplayPmtForSearch();
            lstAvailable.DisplayMember = "DisplayParameter";
            // Setting index 0 fires cmbxKey_SelectedIndexChanged before Clear has filled the
            // lists, which is why ShowSelectedList must accept a null list.
            cmbxKey.SelectedIndex = 0;
        }

        private static void SetRange(NumericUpDown box, int min, int max)
        {
            // Swaps the limits if the parameter file gives them reversed. For example, a min of 60
            // and a max of 5 give the range 5..60.
            box.Minimum = Math.Min(min, max);
            box.Maximum = Math.Max(min, max);
        }

        private void ShowSelectedList()
        {
            // A SelectedIndex of -1 (no selection) falls back to the auto list.
            int list = Math.Max(cmbxKey.SelectedIndex, 0);
            lstSelected.Items.Clear();
            if (displayLists[list] == null)
            {
                // This only happens before Clear first runs; lblCount is left unchanged in that
                // case.
                return;
            }
            foreach (string code in displayLists[list])
            {
                // Rows are added in list order, so a row index in lstSelected is also the position
                // in displayLists; btnRemove_Click and MoveSelected rely on this.
                lstSelected.Items.Add(DisplayName(code));
            }
            // The total skips lists that are still null.
            lblCount.Text = "Displays in list: " + displayLists[list].Count + "   Total: " + displayLists.Sum(l => l == null ? 0 : l.Count);
        }

        private void cmbxKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedList();
        }

        private void cmbxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the available list for the chosen group. Items are DisplayMaster objects,
            // shown by DisplayParameter.
            DisplayGroupMaster group = cmbxGroup.SelectedItem as DisplayGroupMaster;
            lstAvailable.Items.Clear();
            if (group != null)
            {
                lstAvailable.Items.AddRange(objDataFilter.GetSupportedDisplayPmt(group.GroupId).ToArray());
            }
        }

        /// <summary>
        /// Picking a name from the search list selects its group and the parameter in it.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // The search acts only on Enter; other keys are left to the auto-complete.
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            // Groups are tried in combo order, and the first group with a parameter whose name
            // matches the trimmed text (ignoring case) wins.
            foreach (DisplayGroupMaster group in cmbxGroup.Items)
            {
                DisplayMaster display = objDataFilter.GetSupportedDisplayPmt(group.GroupId)
                    .FirstOrDefault(d => string.Equals(d.DisplayParameter, txtSearch.Text.Trim(), StringComparison.OrdinalIgnoreCase));
                if (display != null)
                {
                    // Changing the group refills lstAvailable through
                    // cmbxGroup_SelectedIndexChanged, so the loop below searches the new group's
                    // rows. The match is by DisplayId, not by object identity.
                    cmbxGroup.SelectedItem = group;
                    foreach (DisplayMaster item in lstAvailable.Items)
                    {
                        if (item.DisplayId == display.DisplayId)
                        {
                            lstAvailable.SelectedItem = item;
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Adds the selected available display to the end of the list shown in cmbxKey.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DisplayMaster display = lstAvailable.SelectedItem as DisplayMaster;
            if (display == null)
            {
                return;
            }
            int list = cmbxKey.SelectedIndex;
            string code = DisplayCode(display);
            // Duplicates are refused only within one list; the same code may still appear on
            // several keys.
            if (displayLists[list].Contains(code))
            {
                MessageBox.Show(display.DisplayParameter + " is already in " + ListName(list) + ".", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Caching the known name here lets ShowSelectedList show it without a database lookup.
            displayNames[code] = display.DisplayParameter;
            displayLists[list].Add(code);
            ShowSelectedList();
            // Selects the new last row so it can be moved at once.
            lstSelected.SelectedIndex = lstSelected.Items.Count - 1;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = lstSelected.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            // Uses the row index directly, which works because lstSelected mirrors the list in
            // order.
            displayLists[cmbxKey.SelectedIndex].RemoveAt(index);
            ShowSelectedList();
            if (lstSelected.Items.Count > 0)
            {
                // Keeps the selection at the same position, or on the new last row. For example,
                // removing row 4 of 5 leaves 4 rows and selects row 3.
                lstSelected.SelectedIndex = Math.Min(index, lstSelected.Items.Count - 1);
            }
        }

        /// <summary>
        /// Moves the selected entry by step (-1 is up, 1 is down), and does nothing at either end.
        /// For example, with 4 entries, row 2 down goes to 3, and row 3 down is ignored.
        /// </summary>
        private void MoveSelected(int step)
        {
            int index = lstSelected.SelectedIndex;
            List<string> codes = displayLists[cmbxKey.SelectedIndex];
            if (index < 0 || index + step < 0 || index + step >= codes.Count)
            {
                return;
            }
            string code = codes[index];
            codes.RemoveAt(index);
            codes.Insert(index + step, code);
            ShowSelectedList();
            lstSelected.SelectedIndex = index + step;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is handled by CommonFunctions with this page's treeNode; Next also passes
            // the page itself.
            CommonFunctions.PreviousBtn_Click(sender, e, base.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, base.treeNode, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out one label-and-input row in a group box, with 28 pixels between rows; row 2 puts
        /// the label at y 80 and the input at y 77. The label name is "lbl" plus the input name
        /// without its first four characters, so "cmbxDisplayFormat" gives "lblDisplayFormat". The
        /// input's Name must therefore be set before this call.
        /// </summary>
        private void AddRow(GroupBox box, Label label, string text, Control input, int row)
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(6, 24 + row * 28);
            label.Name = "lbl" + input.Name.Substring(4);
            label.Text = text;
            input.Location = new System.Drawing.Point(200, 21 + row * 28);
            input.Size = new System.Drawing.Size(170, 20);
            box.Controls.Add(label);
            box.Controls.Add(input);
        }

        /// <summary>
        /// Builds the three group boxes and hides the base frame's apply and read buttons. The item
        /// order in each format combo is what maps index 0 and index 1 to the flag values that
        /// Clear, LoadConfig and SaveConfig use.
        /// </summary>
        private void InitializeComponent()
        {
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.grpbxTimeOuts = new GroupBox();
            this.lblAutoTimeOut = new Label();
            this.numAutoTimeOut = new NumericUpDown();
            this.lblManualTimeOut = new Label();
            this.numManualTimeOut = new NumericUpDown();
            this.lblHeaderTimeOut = new Label();
            this.numHeaderTimeOut = new NumericUpDown();
            this.lblOffTimeOut = new Label();
            this.numOffTimeOut = new NumericUpDown();
            this.lblFreedomOffTimeOut = new Label();
            this.numFreedomOffTimeOut = new NumericUpDown();
            this.grpbxFormats = new GroupBox();
            this.lblDisplayFormat = new Label();
            this.cmbxDisplayFormat = new ComboBox();
            this.lblFreedomDisplay = new Label();
            this.cmbxFreedomDisplay = new ComboBox();
            this.lblTamper = new Label();
            this.cmbxTamper = new ComboBox();
            this.lblTamperSticky = new Label();
            this.cmbxTamperSticky = new ComboBox();
            this.grpbxDisplays = new GroupBox();
            this.lblKey = new Label();
            this.cmbxKey = new ComboBox();
            this.lblGroup = new Label();
            this.cmbxGroup = new ComboBox();
            this.lblSearch = new Label();
            this.txtSearch = new TextBox();
            this.lstAvailable = new ListBox();
            this.lstSelected = new ListBox();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.lblCount = new Label();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn, readBtn
            // 
            this.applyBtn.Visible = false;
            this.readBtn.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.grpbxDisplays);
            this.contentPanel.Controls.Add(this.grpbxFormats);
            this.contentPanel.Controls.Add(this.grpbxTimeOuts);
            // 
            // nextBtn
            // 
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.Text = "&Next";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new EventHandler(this.nextBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.Text = "&Previous";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new EventHandler(this.previousBtn_Click);
            // 
            // grpbxTimeOuts
            // 
            this.grpbxTimeOuts.Location = new System.Drawing.Point(0, 0);
            this.grpbxTimeOuts.Name = "grpbxTimeOuts";
            this.grpbxTimeOuts.Size = new System.Drawing.Size(390, 165);
            this.grpbxTimeOuts.Text = "Display Time Outs";
            this.numAutoTimeOut.Name = "numAutoTimeOut";
            this.numManualTimeOut.Name = "numManualTimeOut";
            this.numHeaderTimeOut.Name = "numHeaderTimeOut";
            this.numOffTimeOut.Name = "numOffTimeOut";
            this.numFreedomOffTimeOut.Name = "numFreedomOffTimeOut";
            AddRow(this.grpbxTimeOuts, this.lblAutoTimeOut, "Auto Time out (Sec)", this.numAutoTimeOut, 0);
            AddRow(this.grpbxTimeOuts, this.lblManualTimeOut, "Manual Time out (Sec)", this.numManualTimeOut, 1);
            AddRow(this.grpbxTimeOuts, this.lblHeaderTimeOut, "Header Time out (Sec)", this.numHeaderTimeOut, 2);
            AddRow(this.grpbxTimeOuts, this.lblOffTimeOut, "OFF Time out Meter (Sec)", this.numOffTimeOut, 3);
            AddRow(this.grpbxTimeOuts, this.lblFreedomOffTimeOut, "OFF Time out IHD (Sec)", this.numFreedomOffTimeOut, 4);
            // 
            // grpbxFormats
            // 
            this.grpbxFormats.Location = new System.Drawing.Point(400, 0);
            this.grpbxFormats.Name = "grpbxFormats";
            this.grpbxFormats.Size = new System.Drawing.Size(390, 165);
            this.grpbxFormats.Text = "Display Formats";
            this.cmbxDisplayFormat.Name = "cmbxDisplayFormat";
            this.cmbxDisplayFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxDisplayFormat.Items.AddRange(new object[] { "6 + 0", "5 + 1" });
            this.cmbxFreedomDisplay.Name = "cmbxFreedomDisplay";
            this.cmbxFreedomDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxFreedomDisplay.Items.AddRange(new object[] { "Match With Meter", "Extended Display" });
            this.cmbxTamper.Name = "cmbxTamper";
            this.cmbxTamper.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxTamper.Items.AddRange(new object[] { "On", "Off" });
            this.cmbxTamperSticky.Name = "cmbxTamperSticky";
            this.cmbxTamperSticky.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxTamperSticky.Items.AddRange(new object[] { "After Every Default Cycle", "Permanent" });
            AddRow(this.grpbxFormats, this.lblDisplayFormat, "Display Format", this.cmbxDisplayFormat, 0);
            AddRow(this.grpbxFormats, this.lblFreedomDisplay, "IHD Display Parameter View", this.cmbxFreedomDisplay, 1);
            AddRow(this.grpbxFormats, this.lblTamper, "Events on IHD Display", this.cmbxTamper, 2);
            AddRow(this.grpbxFormats, this.lblTamperSticky, "Tamper Message On Display", this.cmbxTamperSticky, 3);
            // 
            // grpbxDisplays
            // 
            this.grpbxDisplays.Location = new System.Drawing.Point(0, 170);
            this.grpbxDisplays.Name = "grpbxDisplays";
            this.grpbxDisplays.Size = new System.Drawing.Size(790, 330);
            this.grpbxDisplays.Text = "Displays on Each Key";
            this.grpbxDisplays.Controls.AddRange(new Control[] { this.lblKey, this.cmbxKey, this.lblGroup, this.cmbxGroup, this.lblSearch,
                this.txtSearch, this.lstAvailable, this.lstSelected, this.btnAdd, this.btnRemove, this.btnUp, this.btnDown, this.lblCount });
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new System.Drawing.Point(420, 24);
            this.lblKey.Name = "lblKey";
            this.lblKey.Text = "Display List";
            this.cmbxKey.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxKey.Location = new System.Drawing.Point(500, 21);
            this.cmbxKey.Name = "cmbxKey";
            this.cmbxKey.Size = new System.Drawing.Size(180, 21);
            this.cmbxKey.SelectedIndexChanged += new EventHandler(this.cmbxKey_SelectedIndexChanged);
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(6, 24);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Display Group";
            this.cmbxGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbxGroup.Location = new System.Drawing.Point(100, 21);
            this.cmbxGroup.Name = "cmbxGroup";
            this.cmbxGroup.Size = new System.Drawing.Size(230, 21);
            this.cmbxGroup.SelectedIndexChanged += new EventHandler(this.cmbxGroup_SelectedIndexChanged);
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(6, 52);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Text = "Search";
            this.txtSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSearch.Location = new System.Drawing.Point(100, 49);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(230, 20);
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            this.lstAvailable.Location = new System.Drawing.Point(6, 78);
            this.lstAvailable.Name = "lstAvailable";
            this.lstAvailable.Size = new System.Drawing.Size(324, 238);
            this.lstSelected.Location = new System.Drawing.Point(420, 50);
            this.lstSelected.Name = "lstSelected";
            this.lstSelected.Size = new System.Drawing.Size(260, 238);
            this.btnAdd.Location = new System.Drawing.Point(340, 120);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(70, 23);
            this.btnAdd.Text = "Add >>";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnRemove.Location = new System.Drawing.Point(340, 150);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(70, 23);
            this.btnRemove.Text = "<< Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnUp.Location = new System.Drawing.Point(690, 120);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(70, 23);
            this.btnUp.Text = "Up";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnDown.Location = new System.Drawing.Point(690, 150);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(70, 23);
            this.btnDown.Text = "Down";
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(420, 300);
            this.lblCount.Name = "lblCount";
            // 
            // Config_DisplayFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Display";
            this.Name = "Config_DisplayFrame";
            this.NoConnectionPanelVisible = false;
            this.bottomPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
