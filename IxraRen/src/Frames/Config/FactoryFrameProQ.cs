/*
 * Shows a factory configuration frame that edits a shared settings object reached through
 * _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ. On load it marks the
 * tamper section as visited and configured, fills four combo boxes, copies the stored values into
 * them, and builds a three-level tree of tamper limits. Each combo box handler writes its
 * selection straight back into the settings object. A tree edit is first checked by the
 * controller's ValidateRecord, and only an accepted value is stored with UpdateTamperLimitValue. A
 * fading label reports the outcome of each edit.
 */
using JalnoDor;
using Evnevio.Components.Common;
using IxraRen.Properties;
using VelriNex;
using VelriNex.FactoryConfig;
using ZalviLin;
using EvreRia;
using Spark.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxraRen.Frames.Config
{
    /// <summary>
    /// Load reads _panelMeter, so only the constructor that takes a PanelMeterFrame gives the
    /// handlers a model to read and write.
    /// </summary>
    public class FactoryFrameProQ : BaseConfigFrame
    {
        /// <summary>
        /// Source of the controller and configuration data that every handler reads and writes; it
        /// stays null when the parameterless constructor is used.
        /// </summary>
        private PanelMeter _panelMeter;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private FadingLabel FdgLblErrorMsg;
        private ImageList imageList1;
        private Button btnHelp;
        private GroupBox groupBox2;
        private TreeView tvLimitsTamper;
        private GroupBox groupBox1;
        private ComboBox cmbxMarketType;
        private Label label2;
        private ComboBox cmbxIEC61850;
        private Label label1;
        private ComboBox cmbxLicenseType;
        private Label lblLicense;
        private Label lblSVK;
        private ComboBox cmbxSVK;

        #region Constructor

        public FactoryFrameProQ()
        {
            InitializeComponent();
            //set the border to same color as back color
            btnHelp.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            
        }

        /// <summary>
        /// Stores the PanelMeter before the controls are built, so it is in place by the time the
        /// Load event fires.
        /// </summary>
        public FactoryFrameProQ(PanelMeterFrame panelMeterFrame)
        {
            _panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// Sets the error message .
        /// </summary>
        /// <param name="Aflag">The setting which defines whether the message will be error message or a information message.</param>
        private void SetStatusMessage(bool Aflag)
        {
            try
            {
                // Looks up strings in the resources keyed by the runtime type of this frame.
                var lResMan = new System.Resources.ResourceManager(this.GetType());
                // Fading is switched off so the message stays on screen.
                FdgLblErrorMsg.FadingEnabled = false;
                // For an error only the colour changes; the caller sets the message text
                // afterwards, as tvLimitsTamper_AfterLabelEdit does with ResultCodeDesc.
                if (Aflag)
                {
                    FdgLblErrorMsg.ForeColor = Color.Red;
                }
                else
                {
                    FdgLblErrorMsg.ForeColor = Color.Green;
                    FdgLblErrorMsg.Text = lResMan.GetString("Rx_Info");
                }
            }
            catch (Exception lex)
            {
                Logger.Log(GetType().Name, "SetStatusMessage :-" + lex.Message);
            }
        }

        private void FactoryFrameProQ_Load(object sender, EventArgs e)
        {
            try
            {
                //Set the flag as visited for this frame.
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FIsVisited = true;
                //Set the tamper frame as configured section.
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FIsSectionConfigured = true;
                SetStatusMessage(false);
                // BindIEC has to run before SetUpValues, because SetUpValues sets SelectedIndex 1,
                // which throws on an empty item list; that exception would land in the catch below
                // and skip the tree fill.
                BindIEC();
                SetUpValues();
                Filltreeview();
                // The read and apply buttons inherited from BaseConfigFrame are disabled in this
                // frame.
                applyBtn.Enabled = false;
                readBtn.Enabled = false;
                if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == 4)
                {
                    applyBtn.Enabled = false;
                    readBtn.Enabled = false;
                }
            }
            catch (Exception lex)
            {
                Logger.Log(GetType().Name, "FactoryFrameTamper_Load :-" + lex.Message);
            }
        }

        /// <summary>
        /// Fills the combo boxes with fixed items whose list index equals the stored value, 0 or 1.
        /// SetUpValues and the handlers rely on this when they map SelectedIndex to the model.
        /// </summary>
        private void BindIEC()
        {
            try
            {
                cmbxIEC61850.Items.Clear();
                cmbxIEC61850.Items.Insert(0, new ComboItem("Disable", 0));
                cmbxIEC61850.Items.Insert(1, new ComboItem("Enable", 1));
                // Each handler is detached while its default index is set, so the defaults do not
                // overwrite the stored settings; SetUpValues then loads the real values.
                cmbxIEC61850.SelectedIndexChanged -= new EventHandler(cmbxIEC61850_SelectedIndexChanged);
                cmbxIEC61850.SelectedIndex = 0;
                cmbxIEC61850.SelectedIndexChanged += new EventHandler(cmbxIEC61850_SelectedIndexChanged);
                cmbxMarketType.Items.Clear();
                cmbxMarketType.Items.Insert(0, new ComboItem("India", 0));
                cmbxMarketType.Items.Insert(1, new ComboItem("Rest Of World", 1));
                cmbxMarketType.SelectedIndexChanged -= new EventHandler(cmbxMarketType_SelectedIndexChanged);
                cmbxMarketType.SelectedIndex = 0;
                cmbxMarketType.SelectedIndexChanged += new EventHandler(cmbxMarketType_SelectedIndexChanged);
                cmbxLicenseType.Items.Clear();
                cmbxLicenseType.Items.Insert(0, new ComboItem("Disable", 0));
                cmbxLicenseType.Items.Insert(1, new ComboItem("Enable", 1));
                cmbxLicenseType.SelectedIndexChanged -= new EventHandler(cmbxLicenseType_SelectedIndexChanged);
                // The license box defaults to Enable (index 1), while the others default to index
                // 0.
                cmbxLicenseType.SelectedIndex = 1;
                cmbxLicenseType.SelectedIndexChanged += new EventHandler(cmbxLicenseType_SelectedIndexChanged);

                cmbxSVK.Items.Clear();
                cmbxSVK.Items.Insert(0, new ComboItem("Disable", 0));
                cmbxSVK.Items.Insert(1, new ComboItem("Enable", 1));
                cmbxSVK.SelectedIndexChanged -= new EventHandler(cmbxSVK_SelectedIndexChanged);
                cmbxSVK.SelectedIndex = 0;
                cmbxSVK.SelectedIndexChanged += new EventHandler(cmbxSVK_SelectedIndexChanged);
            }
            catch (Exception lex)
            {
                Logger.Log(GetType().Name, "BindIEC :-" + lex.Message);
            }
        }

        /// <summary>
        /// Copies the stored settings into the combo boxes, and any stored value other than 1 shows
        /// as index 0. When the index actually changes, setting SelectedIndex raises the IEC,
        /// market and SVK handlers. Those handlers write the same value back, and for market they
        /// also set the license visibility.
        /// </summary>
        public void SetUpValues()
        {
            if (_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.IEC61850 == 1)
            {
                cmbxIEC61850.SelectedIndex = 1;
            }
            else
            {
                cmbxIEC61850.SelectedIndex = 0;
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.MarketType == 1)
            {
                cmbxMarketType.SelectedIndex = 1;
            }
            else
            {
                cmbxMarketType.SelectedIndex = 0;
            }
            // License controls are shown only for market 1. A MarketType outside 0 and 1 leaves
            // their visibility as it was, even though the market combo above shows index 0.
            if (_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.MarketType == 0)
            {
                cmbxLicenseType.Visible = false;
                lblLicense.Visible = false;
            }
            else if (_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.MarketType == 1)
            {
                cmbxLicenseType.Visible = true;
                lblLicense.Visible = true;
            }

            if (_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.Freelicensing == 1)
            {
                // The license handler is detached here because it writes MarketType as well as
                // Freelicensing, so loading the box must not trigger it.
                cmbxLicenseType.SelectedIndexChanged -= new EventHandler(cmbxLicenseType_SelectedIndexChanged);
                cmbxLicenseType.SelectedIndex = 1;
                cmbxLicenseType.SelectedIndexChanged += new EventHandler(cmbxLicenseType_SelectedIndexChanged);

            }
            else
            {
                cmbxLicenseType.SelectedIndexChanged -= new EventHandler(cmbxLicenseType_SelectedIndexChanged);
                cmbxLicenseType.SelectedIndex = 0;
                cmbxLicenseType.SelectedIndexChanged += new EventHandler(cmbxLicenseType_SelectedIndexChanged);
            }
            if (_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.SVKlog == 1)
            {
                cmbxSVK.SelectedIndex = 1;
            }
            else
            {
                cmbxSVK.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Maps index 1 to value 1, and anything else, including -1 for no selection, to 0.
        /// </summary>
        private void cmbxIEC61850_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbxIEC61850.SelectedIndex == 1)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.IEC61850 = 1;
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.IEC61850 = 0;
            }
        }
        /// <summary>
        /// Stores the market and toggles the license box and its label with it, so the license
        /// choice is offered only for market 1.
        /// </summary>
        private void cmbxMarketType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbxMarketType.SelectedIndex == 1)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.MarketType = 1;
                cmbxLicenseType.Visible = true;
                lblLicense.Visible = true;

            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.MarketType = 0;
                cmbxLicenseType.Visible = false;
                lblLicense.Visible = false;

            }
        }
        /// <summary>
        /// Freelicensing becomes 1 only when both the market and license boxes are on index 1; for
        /// example, market 0 with license 1 stores 0.
        /// </summary>
        private void cmbxLicenseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbxMarketType.SelectedIndex == 1 && cmbxLicenseType.SelectedIndex == 1)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.MarketType = 1;
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.Freelicensing = 1;

            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.MarketType = 1;
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.Freelicensing = 0;

            }
        }

        /// <summary>
        /// Builds the tree in three levels: the tamper name with its FTamperID as Tag, each option
        /// name with its FOptionNo as Tag, and one child holding the option value as text. Children
        /// are added in list order, which tvLimitsTamper_AfterLabelEdit relies on when it refreshes
        /// option names by index.
        /// </summary>
        private void Filltreeview()
        {
            try
            {
                TreeNode lTempTreeNode = null;
                for (int lCount = 0; lCount < _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Count; lCount++)
                {
                    lTempTreeNode = tvLimitsTamper.Nodes.Add(_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[lCount].FTamperName);
                    lTempTreeNode.Tag = _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[lCount].FTamperID;
                    for (int lOptionListCount = 0; lOptionListCount < _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[lCount].FObjListFactoryLimitOptions.Count; lOptionListCount++)
                    {
                        TreeNode childNode = lTempTreeNode.Nodes.Add(_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[lCount].FObjListFactoryLimitOptions[lOptionListCount].FOptionName);
                        childNode.Tag = _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[lCount].FObjListFactoryLimitOptions[lOptionListCount].FOptionNo;
                        // The value is converted to float before formatting, so the label shows
                        // float precision in the current culture's number format.
                        float value = (float)_panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits[lCount].FObjListFactoryLimitOptions[lOptionListCount].FOptionValue;
                        childNode.Nodes.Add(value.ToString());
                    }
                }

                tvLimitsTamper.ExpandAll();
            }
            catch (Exception lex)
            {
                Logger.Log(GetType().Name, "Filltreeview :-" + lex.Message);
            }
        }

        /// <summary>
        /// Only level 2 nodes, the value leaves, become editable. LabelEdit is switched on just for
        /// this edit and turned off again in tvLimitsTamper_AfterLabelEdit.
        /// </summary>
        private void tvLimitsTamper_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (tvLimitsTamper.SelectedNode == null) { return; }
                if (tvLimitsTamper.SelectedNode.Level == 2)
                {
                    tvLimitsTamper.LabelEdit = true;
                    tvLimitsTamper.SelectedNode.BeginEdit();
                }
            }
            catch (Exception lex)
            {
                Logger.Log(GetType().Name, "tvLimitsTamper_DoubleClick :-" + lex.Message);
            }
        }

        /// <summary>
        /// Searches the top-level tamper nodes for the given Tag and returns the last match, or
        /// null when none matches. The Tag is unboxed as int, so this relies on FTamperID having
        /// been stored as an int.
        /// </summary>
        private TreeNode GetTreeNode(int Atag)
        {
            TreeNode lTreeNode = null;
            for (int lNodesCount = 0; lNodesCount < tvLimitsTamper.Nodes.Count; lNodesCount++)
            {
                if (tvLimitsTamper.Nodes[lNodesCount].Level == 0)
                {
                    if ((int)tvLimitsTamper.Nodes[lNodesCount].Tag == Atag)
                    {
                        lTreeNode = tvLimitsTamper.Nodes[lNodesCount];
                    }
                }
            }
            return lTreeNode;
        }

        /// <summary>
        /// Checks a value typed into a leaf node with the controller before storing it. The tamper
        /// ID and option number come from the grandparent and parent Tags set in Filltreeview.
        /// </summary>
        private void tvLimitsTamper_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // Label is null when the user leaves the edit without changing the text, so there
                // is nothing to validate.
                if (e.Label == null)
                {
                    e.CancelEdit = true;
                    return;
                }

                var lObjValidateObjectForFactoryLmt = new ValidateObjectForFactoryLmt();
                lObjValidateObjectForFactoryLmt.FVTamperID = (int)e.Node.Parent.Parent.Tag;
                lObjValidateObjectForFactoryLmt.FVOptionID = (int)e.Node.Parent.Tag;
                lObjValidateObjectForFactoryLmt.FProposedVal = e.Label;

                // A result of 0 means the value was accepted; any other code is shown through
                // ResultCodeDesc, and the edit is undone.
                var lResultCode = _panelMeter.FObjController.ValidateRecord(lObjValidateObjectForFactoryLmt, 101);

                if (lResultCode == 0)
                {
                    _panelMeter.FObjController.UpdateTamperLimitValue(lObjValidateObjectForFactoryLmt);

                    if (lObjValidateObjectForFactoryLmt.FVTamperID == 6)
                    {
                        // First throws when no limit has ID 7; the catch then logs it after the
                        // new value has already been stored.
                        Cfg_FactoryLimitDefinition internalFactoryLimitDefinition = _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.FObjFactoryTamperMain.FObjListFactoryLimits.Where(row => row.FTamperID == 7).AsEnumerable().First();
                        TreeNode treeNodeSELF = GetTreeNode(7);

                        // Convert.ToInt32 throws on text that is not a whole number, such as
                        // "1.0"; the catch then logs it, and CancelEdit and LabelEdit are left as
                        // they were.
                        if (Convert.ToInt32(lObjValidateObjectForFactoryLmt.FProposedVal) == 1)
                        {
                            for (int i = 0; i < internalFactoryLimitDefinition.FObjListFactoryLimitOptions.Count; i++)
                            {
                                if (internalFactoryLimitDefinition.FObjListFactoryLimitOptions[i].FOptionNo != 18)
                                {
                                    internalFactoryLimitDefinition.FObjListFactoryLimitOptions[i].FOptionName = internalFactoryLimitDefinition.FObjListFactoryLimitOptions[i].FOptionName.Replace("I basic", "I average");
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < internalFactoryLimitDefinition.FObjListFactoryLimitOptions.Count; i++)
                            {
                                if (internalFactoryLimitDefinition.FObjListFactoryLimitOptions[i].FOptionNo != 18)
                                {
                                    internalFactoryLimitDefinition.FObjListFactoryLimitOptions[i].FOptionName = internalFactoryLimitDefinition.FObjListFactoryLimitOptions[i].FOptionName.Replace("I average", "I basic");
                                }
                            }
                        }

                        // Node texts are refreshed by index, matching the list order Filltreeview
                        // used, so the tree must still have one child per option.
                        for (int lOptionListCount = 0; lOptionListCount < treeNodeSELF.Nodes.Count; lOptionListCount++)
                        {
                            treeNodeSELF.Nodes[lOptionListCount].Text = internalFactoryLimitDefinition.FObjListFactoryLimitOptions[lOptionListCount].FOptionName;
                        }
                    }

                    SetStatusMessage(false);
                }
                else
                {
                    SetStatusMessage(true);
                    FdgLblErrorMsg.Text = ResultCodeDesc.GetResultCodeMessage(lResultCode);
                }
                // Cancelling after a failed check makes the tree keep the old text; on success the
                // typed text stays as the node's label.
                e.CancelEdit = lResultCode != 0;
                // Editing is switched off again, so only a double-click on a value leaf can start
                // the next edit.
                tvLimitsTamper.LabelEdit = false;
            }
            catch (Exception lex)
            {
                Logger.Log(GetType().Name, "tvLimitsTamper_AfterLabelEdit :-" + lex.Message);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens help through the base frame's context-ID helper.
            ShowHelpUsingContextIDPlugIn();
        }
        #endregion Method

        /// <summary>
        /// Uses the same 0/1 mapping as the IEC handler, stored in SVKlog.
        /// </summary>
        private void cmbxSVK_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbxSVK.SelectedIndex == 1)
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.SVKlog = 1;
            }
            else
            {
                _panelMeter.FObjController.FObjConfigurationData.FObjFactoryDataProQ.SVKlog = 0;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the fading label and the image list created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls, taking most sizes and texts from the resource file
        /// through ApplyResources. The inherited bottomPanel, noConnectionPnl and contentPanel are
        /// suspended and resumed together with the new panels, so layout runs once at the end. It
        /// also attaches every event handler, which BindIEC and SetUpValues later detach and
        /// reattach.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FactoryFrameProQ));
            tableLayoutPanel1 = new TableLayoutPanel();
            panel1 = new Panel();
            groupBox2 = new GroupBox();
            tvLimitsTamper = new TreeView();
            groupBox1 = new GroupBox();
            cmbxLicenseType = new ComboBox();
            lblLicense = new Label();
            cmbxMarketType = new ComboBox();
            label2 = new Label();
            cmbxIEC61850 = new ComboBox();
            label1 = new Label();
            panel2 = new Panel();
            btnHelp = new Button();
            FdgLblErrorMsg = new FadingLabel(components);
            imageList1 = new ImageList(components);
            cmbxSVK = new ComboBox();
            lblSVK = new Label();
            bottomPanel.SuspendLayout();
            noConnectionPnl.SuspendLayout();
            contentPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(applyBtn, "applyBtn");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(readBtn, "readBtn");
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(panel1, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            panel1.Controls.Add(groupBox2);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(panel2);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tvLimitsTamper);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // tvLimitsTamper
            // 
            tvLimitsTamper.BackColor = SystemColors.Control;
            resources.ApplyResources(tvLimitsTamper, "tvLimitsTamper");
            tvLimitsTamper.Name = "tvLimitsTamper";
            tvLimitsTamper.AfterLabelEdit += new NodeLabelEditEventHandler(tvLimitsTamper_AfterLabelEdit);
            tvLimitsTamper.DoubleClick += new EventHandler(tvLimitsTamper_DoubleClick);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblSVK);
            groupBox1.Controls.Add(cmbxSVK);
            groupBox1.Controls.Add(cmbxLicenseType);
            groupBox1.Controls.Add(lblLicense);
            groupBox1.Controls.Add(cmbxMarketType);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(cmbxIEC61850);
            groupBox1.Controls.Add(label1);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // cmbxLicenseType
            // 
            cmbxLicenseType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxLicenseType.FormattingEnabled = true;
            resources.ApplyResources(cmbxLicenseType, "cmbxLicenseType");
            cmbxLicenseType.Name = "cmbxLicenseType";
            cmbxLicenseType.SelectedIndexChanged += new EventHandler(cmbxLicenseType_SelectedIndexChanged);
            // 
            // lblLicense
            // 
            resources.ApplyResources(lblLicense, "lblLicense");
            lblLicense.Name = "lblLicense";
            // 
            // cmbxMarketType
            // 
            cmbxMarketType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxMarketType.FormattingEnabled = true;
            resources.ApplyResources(cmbxMarketType, "cmbxMarketType");
            cmbxMarketType.Name = "cmbxMarketType";
            cmbxMarketType.SelectedIndexChanged += new EventHandler(cmbxMarketType_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // cmbxIEC61850
            // 
            cmbxIEC61850.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxIEC61850.FormattingEnabled = true;
            resources.ApplyResources(cmbxIEC61850, "cmbxIEC61850");
            cmbxIEC61850.Name = "cmbxIEC61850";
            cmbxIEC61850.SelectedIndexChanged += new EventHandler(cmbxIEC61850_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(btnHelp);
            panel2.Controls.Add(FdgLblErrorMsg);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // btnHelp
            // 
            btnHelp.BackColor = Color.Transparent;
            btnHelp.CausesValidation = false;
            btnHelp.Cursor = Cursors.Hand;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.FlatAppearance.BorderSize = 0;
            btnHelp.FlatAppearance.MouseDownBackColor = SystemColors.Control;
            btnHelp.FlatAppearance.MouseOverBackColor = SystemColors.Control;
            btnHelp.Image = Resources.Apps_help_icon;
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = false;
            btnHelp.Click += new EventHandler(btnHelp_Click);
            // 
            // FdgLblErrorMsg
            // 
            resources.ApplyResources(FdgLblErrorMsg, "FdgLblErrorMsg");
            FdgLblErrorMsg.BackColor = Color.FromArgb(224, 224, 224);
            FdgLblErrorMsg.ChangeRate = 5;
            FdgLblErrorMsg.FadingEnabled = false;
            FdgLblErrorMsg.HeightAutoResize = false;
            FdgLblErrorMsg.Interval = 16;
            FdgLblErrorMsg.Name = "FdgLblErrorMsg";
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "Folder-Open-icon.png");
            // 
            // cmbxSVK
            // 
            cmbxSVK.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbxSVK.FormattingEnabled = true;
            resources.ApplyResources(cmbxSVK, "cmbxSVK");
            cmbxSVK.Name = "cmbxSVK";
            cmbxSVK.SelectedIndexChanged += new EventHandler(cmbxSVK_SelectedIndexChanged);
            // 
            // lblSVK
            // 
            resources.ApplyResources(lblSVK, "lblSVK");
            lblSVK.Name = "lblSVK";
            // 
            // FactoryFrameProQ
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FactoryFrameProQ";
            NoConnectionPanelVisible = false;
            PlugInImage = (Image)resources.GetObject("$this.PlugInImage");
            Load += new EventHandler(FactoryFrameProQ_Load);
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            noConnectionPnl.ResumeLayout(false);
            noConnectionPnl.PerformLayout();
            contentPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
