/*
 * Shows a meter's billing history in five tabbed list views: billing dates, main energy,
 * main-energy maximum demand, time-of-use energy and time-of-use maximum demand. Clicking Read
 * checks the From/To entry range, clears the tables and starts an asynchronous profile read on the
 * panel meter's controller. The UI thread then blocks on an AutoResetEvent until
 * ReadProfileCallBack signals from the worker thread. On success the UI thread drains the
 * controller's queued billing DTOs in setUpValues. Each setUp method builds its column headers
 * only while isBillingEnergyGUISetup is false, then appends rows; failures open
 * ConnectionStatusForm dialogs, and Save exports the read data to PDF.
 */
using System;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ObteVan;
using JalnoDor;
using Evnevio.Components.Common;
using Spark.Extensions;
using EvreRia;
using System.Collections.Generic;
using SEMDLMSReading.DTO.Reading;
using SEMDLMSReading.DTO;
using System.Linq;
using VelriNex;
using System.Globalization;
using System.Resources;
using IxraRen.Forms;
using ZalviLin;
using System.ComponentModel;
using System.Xml.Linq;
using SEMDLMSReading;

namespace IxraRen.Frames.Reading
{
    /// <summary>
    /// Frame hosted by a PanelMeterFrame; all meter access goes through the PanelMeter's
    /// FObjController, whose DLMS reading data is both filled by the read and consumed by the table
    /// builders.
    /// </summary>
    public class BillingReadingFrame : BaseReadingFrame
    {
        /// <summary>
        /// Taken from the owning PanelMeterFrame in the constructor; SetUpGUI and every read and
        /// save go through its FObjController, so it must be set before Load fires.
        /// </summary>
        PanelMeter _panelMeter;
        /// <summary>
        /// Starts at -1; ReadProfileCallBack stores a non-zero read status here, and
        /// SetFailureStatus later reads it to pick the status text for the failure dialog.
        /// </summary>
        int FStatusCode = -1;
        /// <summary>
        /// Rebuilt in ReadProfileCallBack to marshal SetFailureStatus onto the UI thread.
        /// </summary>
        UpdateProgressForm UpdateProgressFormDelegate;
        /// <summary>
        /// Bound to the controller's ReadProfieData in btnReadBilling_Click; the
        /// BeginInvoke/EndInvoke pair on this same instance must match, because ReadProfileCallBack
        /// calls EndInvoke on this field.
        /// </summary>
        ReadProfileDelegate _readProfileDataDelegate;
        /// <summary>
        /// Bound to the controller's PrintDLMSReadingData in btnSave_Click; PrintPDFCallback calls
        /// EndInvoke on this field, so it only works for a BeginInvoke made on the same instance.
        /// </summary>
        ReadPrintDelegate _readPrintDataDelegate;
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Created lazily by CommsBusyState or SetFailureStatus and reused for every later dialog.
        /// </summary>
        ConnectionStatusForm frmStatus;
        /// <summary>
        /// Handshake between the UI thread and the read callback: the click handler waits on it,
        /// and ReadProfileCallBack sets it on success, failure and exception. It starts signaled so
        /// the first wait passes at once.
        /// </summary>
        AutoResetEvent autoResetEvent = new AutoResetEvent(true);
        /// <summary>
        /// False means the column headers still have to be built; setUpValues sets it true after
        /// the first DTO that has any data, so only that DTO's register sets define the columns.
        /// </summary>
        bool isBillingEnergyGUISetup;
        /// <summary>
        /// Written by ReadProfileCallBack on the worker thread and read by the click loop after the
        /// event wakes it; true only when the read succeeded and the controller's DTO queue is
        /// non-empty.
        /// </summary>
        bool isDataAvailable;
        /// <summary>
        /// Holds the IAsyncResult returned by the latest profile-read BeginInvoke.
        /// </summary>
        private IAsyncResult result;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlBillingSelection;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnReadBilling;
        private System.Windows.Forms.GroupBox grpBillingPeriod;
        private System.Windows.Forms.NumericUpDown numToEntry;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numFromEntry;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private Evnevio.Components.Common.FadingLabel fadingLabel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TabControl tabCtrlBilling;
        private System.Windows.Forms.TabPage tabPageBillngeDates;
        private System.Windows.Forms.ListView lvBillingDates;
        private System.Windows.Forms.ColumnHeader colPeriod;
        private System.Windows.Forms.ColumnHeader colBillingDate;
        private System.Windows.Forms.ColumnHeader colCauseOfBilling;
        private System.Windows.Forms.TabPage tabPageMainEnergy;
        private System.Windows.Forms.ListView lvMainEnergy;
        private System.Windows.Forms.TabPage tabPageMainEnergyMD;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lvMDMainEnergy;
        private System.Windows.Forms.TabPage tabPageTOUEnergy;
        private System.Windows.Forms.ListView lvTOUEnergy;
        private System.Windows.Forms.TabPage tabPageTOUMD;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ListView lvMD_TOU;
        ResourceManager resources;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTipBillingReading;

        /// <summary>
        /// Marshals setUpValues through Control.Invoke from the read loop.
        /// </summary>
        private delegate void UpdateHandler();
        /// <summary>
        /// Signature of SetFailureStatus, so the callback can Invoke it with an operation code.
        /// </summary>
        private delegate void UpdateProgressForm(int OpnCode);
        /// <summary>
        /// Matches the controller's PrintDLMSReadingData; btnSave_Click passes sessionID 2, the
        /// same session number used for the profile read.
        /// </summary>
        private delegate int ReadPrintDelegate(string AFileName, bool OpenIt, int sessionID, bool isEnergy, int dropname);

        /// <summary>
        /// Builds the designer controls first, then loads this type's resource strings, then keeps
        /// the panel meter. The ListView setup is deferred to Load, because SetUpGUI needs
        /// _panelMeter.
        /// </summary>
        public BillingReadingFrame(PanelMeterFrame panelMeterFrame)
        {
            this.InitializeComponent();
            // base.GetType() returns the runtime type, so the strings come from this frame's own
            // resources such as "ReadBilling" and "FileExportMessage".
            this.resources = new ResourceManager(base.GetType());
            this._panelMeter = panelMeterFrame.PanelMeter;
        }

        /// <summary>
        /// Runs once when the frame is first loaded; SetUpGUI subscribes the draw handlers, so it
        /// must not run twice for the same list views.
        /// </summary>
        private void BillingReadingFrame_Load(object sender, EventArgs e)
        {
            this.SetUpGUI();
        }

        /// <summary>
        /// Sets the allowed billing-entry range from the configured DLMS meter type. It also
        /// applies the shared owner-draw setup to every table and shows the default green status.
        /// </summary>
        private void SetUpGUI()
        {
            // Both spinners share the same range, starting at entry 1.
            numFromEntry.Minimum = numToEntry.Minimum = 1;
            if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ZalviLin.DLMSReadingConstants.DlmsMeterType.BLR)
            {
                // BLR meters allow entries 1 to 25; for meter types other than BLR and BCR, the
                // maximum stays as the designer resources set it.
                numFromEntry.Maximum = numToEntry.Maximum = 25;
            }
            else if (_panelMeter.FObjController.FObjConfigurationData.FObjMasterConfig.DLMSMeterType == (int)ZalviLin.DLMSReadingConstants.DlmsMeterType.BCR)
            {
                numFromEntry.Maximum = numToEntry.Maximum = 16;
            }
            numFromEntry.Value = numFromEntry.Minimum;
            // Defaults to the whole range, e.g. for BLR From = 1 and To = 25; the To spinner takes
            // the From maximum, which equals its own after the branches above.
            numToEntry.Value = numFromEntry.Maximum;
            //Common ListView property across ListViews
            setUpListViewCommonProperties(lvBillingDates);
            setUpListViewCommonProperties(lvMainEnergy);
            setUpListViewCommonProperties(lvTOUEnergy);
            setUpListViewCommonProperties(lvMDMainEnergy);
            setUpListViewCommonProperties(lvMD_TOU);

            // False selects green text and the default "ReadBilling" label.
            this.SetStatusMessage(false);
        }
        /// <summary>
        /// OwnerDraw hands all painting to the three handlers attached here; each call adds another
        /// subscription, so a list must go through this only once.
        /// </summary>
        private void setUpListViewCommonProperties(ListView lv)
        {
            lv.Dock = DockStyle.Fill;
            lv.View = System.Windows.Forms.View.Details;
            lv.GridLines = true;
            lv.FullRowSelect = true;
            lv.LabelWrap = true;
            lv.OwnerDraw = true;
            lv.Alignment = ListViewAlignment.Top;
            lv.AutoArrange = true;
            lv.DrawItem += new DrawListViewItemEventHandler(listView_DrawItem);
            lv.DrawSubItem += new DrawListViewSubItemEventHandler(listView_DrawSubItem);
            lv.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(listView_DrawColumnHeader);
        }
        /// <summary>
        /// A selected row gets a YellowGreen fill and a focus rectangle. Any other row is drawn by
        /// the default renderer; its sub-items are then painted by listView_DrawSubItem.
        /// </summary>
        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                if ((e.State & ListViewItemStates.Selected) != 0)
                {
                    // Draw the background and focus rectangle for a selected item.
                    e.Item.BackColor = SystemColors.Info;
                    // Lets each sub-item keep its own colours instead of taking the row style.
                    e.Item.UseItemStyleForSubItems = false;
                    e.Graphics.FillRectangle(Brushes.YellowGreen, e.Bounds);
                    e.DrawFocusRectangle();
                }

                else
                {
                    e.DrawDefault = true;
                    e.Item.BackColor = SystemColors.Info;
                    e.Item.UseItemStyleForSubItems = false;
                }
            }
        }
        /// <summary>
        /// Paints each cell in Details view. Even row indexes get a white fill, odd ones
        /// SystemColors.Info, and selected rows GradientActiveCaption. The text is then drawn with
        /// the column's alignment mapped to TextFormatFlags.
        /// </summary>
        private void listView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            TextFormatFlags flags = TextFormatFlags.Default;
            using (StringFormat sf = new StringFormat())
            {
                // Store the column text alignment, letting it default
                // to Left if it has not been set to Center or Right.
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        flags = TextFormatFlags.HorizontalCenter;
                        break;
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        flags = TextFormatFlags.Right;
                        break;
                }
                // Only for columns after the first on a row whose state is exactly Selected; any
                // other state bits make this comparison false.
                if (e.ColumnIndex > 0 && e.ItemState == ListViewItemStates.Selected)
                {
                    Rectangle boundsOfText, boundsOfLable;
                    boundsOfText = e.Bounds;
                    boundsOfLable = e.Item.GetBounds(ItemBoundsPortion.Label);
                    Pen p = new Pen(Color.Black, boundsOfText.Width);
                    e.Graphics.DrawRectangle(p, boundsOfText.X, boundsOfText.Y, boundsOfText.Width, boundsOfText.Height);
                }
                ListViewItem.ListViewSubItem subItem = e.Item.SubItems[e.ColumnIndex];
                // Alternating fill by row index, e.g. row 0 white, row 1 Info, row 2 white.
                Color backBrush = e.ItemIndex % 2 == 0 ? Color.White : SystemColors.Info;
                bool isSelected = (e.ItemState & ListViewItemStates.Selected) != 0;
                if (isSelected)
                {
                    backBrush = SystemColors.GradientActiveCaption;
                }
                // Text is black in every case.
                Color foreBrush = (e.ItemIndex % 2 == 0) ? Color.Black : Color.Black;
                if (isSelected)
                {
                    foreBrush = Color.Black;
                }

                // Draw the background for the sub-item.
                using (Brush b = new SolidBrush(backBrush))
                {
                    e.Graphics.FillRectangle(b, e.Bounds);
                }

                // Text goes on after the background fill so the fill does not cover it.
                e.DrawText(flags);
            }
        }
        /// <summary>
        /// Draws every column header itself: an Ivory fill, the header text in bold 8-point Arial
        /// aligned like the column, and a black line.
        /// </summary>
        private void listView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                // Store the column text alignment, letting it default
                // to Left if it has not been set to Center or Right.
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }

                // Draw a bold Arial font.
                using (Font headerFont = new Font("Arial", 8, FontStyle.Bold))
                {

                    // This pen is not used by the drawing below, which uses Pens.Black.
                    Pen p = new Pen(Color.Black);

                    e.Graphics.FillRectangle(Brushes.Ivory, e.Bounds);
                    e.Graphics.DrawString(e.Header.Text, headerFont, Brushes.Black, e.Bounds, sf);
                    e.Graphics.DrawLine(Pens.Black, e.Bounds.X, e.Bounds.Y, e.Bounds.Left, e.Bounds.Right);
                }
            }
        }
        /// <summary>
        /// Designer layout: a three-row table with the help button and status label on top, the
        /// From/To spinners and the Read and Save buttons in the middle, and the five tab pages
        /// below. Sizes and texts come from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingReadingFrame));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tabCtrlBilling = new System.Windows.Forms.TabControl();
            this.tabPageBillngeDates = new System.Windows.Forms.TabPage();
            this.lvBillingDates = new System.Windows.Forms.ListView();
            this.colPeriod = new System.Windows.Forms.ColumnHeader();
            this.colBillingDate = new System.Windows.Forms.ColumnHeader();
            this.colCauseOfBilling = new System.Windows.Forms.ColumnHeader();
            this.tabPageMainEnergy = new System.Windows.Forms.TabPage();
            this.lvMainEnergy = new System.Windows.Forms.ListView();
            this.tabPageMainEnergyMD = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvMDMainEnergy = new System.Windows.Forms.ListView();
            this.tabPageTOUEnergy = new System.Windows.Forms.TabPage();
            this.lvTOUEnergy = new System.Windows.Forms.ListView();
            this.tabPageTOUMD = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lvMD_TOU = new System.Windows.Forms.ListView();
            this.pnlBillingSelection = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnReadBilling = new System.Windows.Forms.Button();
            this.grpBillingPeriod = new System.Windows.Forms.GroupBox();
            this.numToEntry = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numFromEntry = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.fadingLabel1 = new Evnevio.Components.Common.FadingLabel(this.components);
            this.toolTipBillingReading = new System.Windows.Forms.ToolTip(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabCtrlBilling.SuspendLayout();
            this.tabPageBillngeDates.SuspendLayout();
            this.tabPageMainEnergy.SuspendLayout();
            this.tabPageMainEnergyMD.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageTOUEnergy.SuspendLayout();
            this.tabPageTOUMD.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBillingSelection.SuspendLayout();
            this.grpBillingPeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numToEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFromEntry)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlBillingSelection, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.tabCtrlBilling);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // tabCtrlBilling
            // 
            this.tabCtrlBilling.Controls.Add(this.tabPageBillngeDates);
            this.tabCtrlBilling.Controls.Add(this.tabPageMainEnergy);
            this.tabCtrlBilling.Controls.Add(this.tabPageMainEnergyMD);
            this.tabCtrlBilling.Controls.Add(this.tabPageTOUEnergy);
            this.tabCtrlBilling.Controls.Add(this.tabPageTOUMD);
            resources.ApplyResources(this.tabCtrlBilling, "tabCtrlBilling");
            this.tabCtrlBilling.Name = "tabCtrlBilling";
            this.tabCtrlBilling.SelectedIndex = 0;
            // 
            // tabPageBillngeDates
            // 
            this.tabPageBillngeDates.Controls.Add(this.lvBillingDates);
            resources.ApplyResources(this.tabPageBillngeDates, "tabPageBillngeDates");
            this.tabPageBillngeDates.Name = "tabPageBillngeDates";
            this.tabPageBillngeDates.UseVisualStyleBackColor = true;
            // 
            // lvBillingDates
            // 
            this.lvBillingDates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPeriod,
            this.colBillingDate,
            this.colCauseOfBilling});
            resources.ApplyResources(this.lvBillingDates, "lvBillingDates");
            this.lvBillingDates.GridLines = true;
            this.lvBillingDates.Name = "lvBillingDates";
            this.lvBillingDates.UseCompatibleStateImageBehavior = false;
            this.lvBillingDates.View = System.Windows.Forms.View.Details;
            // 
            // colPeriod
            // 
            resources.ApplyResources(this.colPeriod, "colPeriod");
            // 
            // colBillingDate
            // 
            resources.ApplyResources(this.colBillingDate, "colBillingDate");
            // 
            // colCauseOfBilling
            // 
            resources.ApplyResources(this.colCauseOfBilling, "colCauseOfBilling");
            // 
            // tabPageMainEnergy
            // 
            this.tabPageMainEnergy.Controls.Add(this.lvMainEnergy);
            resources.ApplyResources(this.tabPageMainEnergy, "tabPageMainEnergy");
            this.tabPageMainEnergy.Name = "tabPageMainEnergy";
            this.tabPageMainEnergy.UseVisualStyleBackColor = true;
            // 
            // lvMainEnergy
            // 
            resources.ApplyResources(this.lvMainEnergy, "lvMainEnergy");
            this.lvMainEnergy.Name = "lvMainEnergy";
            this.lvMainEnergy.UseCompatibleStateImageBehavior = false;
            // 
            // tabPageMainEnergyMD
            // 
            this.tabPageMainEnergyMD.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPageMainEnergyMD, "tabPageMainEnergyMD");
            this.tabPageMainEnergyMD.Name = "tabPageMainEnergyMD";
            this.tabPageMainEnergyMD.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lvMDMainEnergy);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lvMDMainEnergy
            // 
            resources.ApplyResources(this.lvMDMainEnergy, "lvMDMainEnergy");
            this.lvMDMainEnergy.GridLines = true;
            this.lvMDMainEnergy.Name = "lvMDMainEnergy";
            this.lvMDMainEnergy.UseCompatibleStateImageBehavior = false;
            // 
            // tabPageTOUEnergy
            // 
            this.tabPageTOUEnergy.Controls.Add(this.lvTOUEnergy);
            resources.ApplyResources(this.tabPageTOUEnergy, "tabPageTOUEnergy");
            this.tabPageTOUEnergy.Name = "tabPageTOUEnergy";
            this.tabPageTOUEnergy.UseVisualStyleBackColor = true;
            // 
            // lvTOUEnergy
            // 
            resources.ApplyResources(this.lvTOUEnergy, "lvTOUEnergy");
            this.lvTOUEnergy.Name = "lvTOUEnergy";
            this.lvTOUEnergy.UseCompatibleStateImageBehavior = false;
            // 
            // tabPageTOUMD
            // 
            this.tabPageTOUMD.Controls.Add(this.panel2);
            resources.ApplyResources(this.tabPageTOUMD, "tabPageTOUMD");
            this.tabPageTOUMD.Name = "tabPageTOUMD";
            this.tabPageTOUMD.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lvMD_TOU);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lvMD_TOU
            // 
            resources.ApplyResources(this.lvMD_TOU, "lvMD_TOU");
            this.lvMD_TOU.GridLines = true;
            this.lvMD_TOU.Name = "lvMD_TOU";
            this.lvMD_TOU.UseCompatibleStateImageBehavior = false;
            this.lvMD_TOU.View = System.Windows.Forms.View.Details;
            // 
            // pnlBillingSelection
            // 
            this.pnlBillingSelection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlBillingSelection.Controls.Add(this.btnSave);
            this.pnlBillingSelection.Controls.Add(this.btnReadBilling);
            this.pnlBillingSelection.Controls.Add(this.grpBillingPeriod);
            resources.ApplyResources(this.pnlBillingSelection, "pnlBillingSelection");
            this.pnlBillingSelection.Name = "pnlBillingSelection";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReadBilling
            // 
            resources.ApplyResources(this.btnReadBilling, "btnReadBilling");
            this.btnReadBilling.Name = "btnReadBilling";
            this.btnReadBilling.UseVisualStyleBackColor = true;
            this.btnReadBilling.Click += new System.EventHandler(this.btnReadBilling_Click);
            // 
            // grpBillingPeriod
            // 
            this.grpBillingPeriod.Controls.Add(this.numToEntry);
            this.grpBillingPeriod.Controls.Add(this.label2);
            this.grpBillingPeriod.Controls.Add(this.numFromEntry);
            this.grpBillingPeriod.Controls.Add(this.label1);
            resources.ApplyResources(this.grpBillingPeriod, "grpBillingPeriod");
            this.grpBillingPeriod.Name = "grpBillingPeriod";
            this.grpBillingPeriod.TabStop = false;
            // 
            // numToEntry
            // 
            resources.ApplyResources(this.numToEntry, "numToEntry");
            this.numToEntry.Name = "numToEntry";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numFromEntry
            // 
            resources.ApplyResources(this.numFromEntry, "numFromEntry");
            this.numFromEntry.Name = "numFromEntry";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.btnHelp);
            this.panel3.Controls.Add(this.fadingLabel1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Image = global::IxraRen.Properties.Resources.Apps_help_icon;
            this.btnHelp.Name = "btnHelp";
            this.toolTipBillingReading.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // fadingLabel1
            // 
            resources.ApplyResources(this.fadingLabel1, "fadingLabel1");
            this.fadingLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.fadingLabel1.ChangeRate = 2;
            this.fadingLabel1.FadingEnabled = false;
            this.fadingLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fadingLabel1.HeightAutoResize = true;
            this.fadingLabel1.Interval = 16;
            this.fadingLabel1.Name = "fadingLabel1";
            // 
            // toolTipBillingReading
            // 
            this.toolTipBillingReading.IsBalloon = true;
            // 
            // BillingReadingFrame
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "BillingReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.Load += new System.EventHandler(this.BillingReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.BillingReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabCtrlBilling.ResumeLayout(false);
            this.tabPageBillngeDates.ResumeLayout(false);
            this.tabPageMainEnergy.ResumeLayout(false);
            this.tabPageMainEnergyMD.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageTOUEnergy.ResumeLayout(false);
            this.tabPageTOUMD.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlBillingSelection.ResumeLayout(false);
            this.grpBillingPeriod.ResumeLayout(false);
            this.grpBillingPeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numToEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFromEntry)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Replaces the thread culture with a new instance built from the same culture name. When
        /// the frame becomes visible, it also sets the help context, resets the progress plug-in to
        /// -1 and shows the meter status for a billing read.
        /// </summary>
        private void BillingReadingFrame_VisibleChanged(object sender, System.EventArgs e)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture.Name);
            if (this.Visible)
            {
                BaseListboxFrame.HelpContextID = "134";
                // -1 is the same reset value the read handler passes before a new read.
                this.UpdateProgressStatusPlugIn(-1);
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, resources.GetString("ReadBilling")));
            }
        }
        /// <summary>
        /// true turns the status label red and keeps whatever text the caller set just before;
        /// false turns it green and restores the default "ReadBilling" text. Fading is turned off
        /// in both cases.
        /// </summary>
        private void SetStatusMessage(bool Aflag)
        {
            fadingLabel1.FadingEnabled = false;
            if (Aflag)
            {
                fadingLabel1.ForeColor = Color.Red;
            }
            else
            {
                fadingLabel1.ForeColor = Color.Green;
                fadingLabel1.Text = resources.GetString("ReadBilling");
            }
        }
        /// <summary>
        /// Completion callback for an asynchronous print started on _readPrintDataDelegate. It ends
        /// the call, resets the cursor on the UI thread, then shows the export message; any
        /// exception is only logged.
        /// </summary>
        private void PrintPDFCallback(IAsyncResult ar)
        {
            try
            {
                this._readPrintDataDelegate.EndInvoke(ar);
                this.Invoke(new MethodInvoker(delegate ()
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }));

                MessageBox.Show(resources.GetString("FileExportMessage"), "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

            }
            catch (Exception exp)
            {
                Logger.Log("BillingreadingFrame", "PrintPDFCallback - On Exe: " + exp.Message);
            }
        }
        /// <summary>
        /// Asks for a PDF path, then runs the controller's print synchronously on the UI thread, so
        /// the frame does not respond until the file is written. Cancelling the dialog does
        /// nothing; exceptions are logged without a message to the user.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                _readPrintDataDelegate = new BillingReadingFrame.ReadPrintDelegate(_panelMeter.FObjController.PrintDLMSReadingData);
                var FbtnCsvFrame = new SaveFileDialog();

                FbtnCsvFrame.Filter = "PDF Files | *.PDF";
                FbtnCsvFrame.DefaultExt = "PDF";
                if (FbtnCsvFrame.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string FileName = FbtnCsvFrame.FileName;
                    // The arguments are file name, OpenIt false, session 2, isEnergy false and
                    // dropname 0, matching the ReadPrintDelegate signature.
                    _readPrintDataDelegate.Invoke(FileName, false, 2, false, 0);
                    MessageBox.Show(resources.GetString("FileExportMessage"), "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                Logger.Log("BillingreadingFrame ", "btnSave_Click :" + ex.Message);
            }
        }
        /// <summary>
        /// Runs one billing read for the chosen entry range and fills the tables from its result.
        /// The UI thread itself waits for the asynchronous read, so the window does not repaint
        /// until the callback signals.
        /// </summary>
        private void btnReadBilling_Click(object sender, System.EventArgs e)
        {
            int fromEntry = 0, currBillingBlock = 0, maxBillingBlocksAssumed = 0;
            try
            {
                // Save stays disabled until a read loop completes; every exit re-enables Read
                // through the finally block.
                this.btnReadBilling.Enabled = false;
                this.btnSave.Enabled = false;
                this.UpdateProgressStatusPlugIn(-1);
                // Makes sure the first WaitOne below returns at once, even if an earlier read left
                // the event unsignaled.
                autoResetEvent.Set();
                // Must be reset before ResetGUI: Clear removes the table columns as well as rows,
                // so the next DTO has to rebuild the headers.
                this.isBillingEnergyGUISetup = false;
                int from = 0, to = 0;
                this.isDataAvailable = false;

                ResetGUI();
                // With no free port, a busy dialog is shown with operation code 62 and the handler
                // returns; the finally block re-enables Read while Save stays disabled.
                if (!_panelMeter.FObjController.CheckComport())
                {
                    this.CommsBusyState(62);
                    return;
                }
                this.UpdateMeterStatusDetailPlugIn(_panelMeter.FObjController.ReturnMeterStatusDetails(_panelMeter.FObjController.FObjConfigurationData, false, true, "Billing Reading"));
                this.Cursor = Cursors.WaitCursor;
                // The spinner values are decimals; both are whole numbers inside the range set in
                // SetUpGUI.
                from = System.Convert.ToInt32(this.numFromEntry.Value);
                to = System.Convert.ToInt32(this.numToEntry.Value);

                // A reversed range such as From 10, To 5 shows the invalid-history message in red
                // and reads nothing.
                if (from > to)
                {
                    this.fadingLabel1.Text = resources.GetString("MsgInvalidBillingHistory");
                    this.SetStatusMessage(true);
                    this.Cursor = Cursors.Default;
                    return;
                }
                else
                {
                    // Clears the controller's billing master data so the new read does not mix
                    // with earlier results.
                    this._panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjBillingMasterDTO.clear();
                    // Fixed to "LIFO", so the LIFO branch below always runs.
                    var _meterType = "LIFO";
                    maxBillingBlocksAssumed = 24;

                    _readProfileDataDelegate = new BillingReadingFrame.ReadProfileDelegate(this._panelMeter.FObjController.ReadProfieData);
                    int billingCntr = 1;
                    // 24 + 1 gives 25 as the upper bound for the block checks.
                    maxBillingBlocksAssumed = maxBillingBlocksAssumed + 1;

                    if (_meterType.Equals("LIFO"))
                    {
                        #region LIFO METER TYPE
                        if (maxBillingBlocksAssumed > 0)
                        {
                            // Blocks the UI thread until ReadProfileCallBack sets the event; the
                            // first pass falls through because of the Set above.
                            while (autoResetEvent.WaitOne())
                            {
                                if (isDataAvailable)
                                {
                                    // Invoke called on the UI thread runs setUpValues directly, so
                                    // the queued DTOs are drained before the range check.
                                    this.Invoke(new UpdateHandler(this.setUpValues));
                                }
                                // Traced with From 1 and To 25: the first pass sees
                                // currBillingBlock 0, starts the read for entries 1 to 25 and sets
                                // currBillingBlock to 25. After the callback, 25 < 25 fails, so
                                // Save is enabled and the loop ends after one read.
                                if (currBillingBlock < to && currBillingBlock < maxBillingBlocksAssumed)
                                {
                                    fromEntry = from;
                                    currBillingBlock = to;
                                    // Cleared before the request so only the callback of this read
                                    // can set it.
                                    isDataAvailable = false;
                                    // With billingCntr at 1 and the bound at 25, the read branch
                                    // is taken.
                                    if (billingCntr <= maxBillingBlocksAssumed)
                                    {
                                        // Session 2, the entry range and OBIS ID 0 go to the
                                        // controller's ReadProfieData on a worker thread;
                                        // ReadProfileCallBack completes it.
                                        result = _readProfileDataDelegate.BeginInvoke(2, fromEntry, currBillingBlock, 0, new AsyncCallback(ReadProfileCallBack), null);
                                    }
                                    else
                                    {
                                        btnSave.Enabled = true;
                                        break;
                                    }
                                    from = from + 2;
                                }
                                else
                                {
                                    btnSave.Enabled = true;
                                    break;
                                }
                            }
                        }
                        #endregion
                    }

                    // Still false means no dequeued DTO had any billing data, or the read failed,
                    // so the range is reported as invalid in red.
                    if (!isBillingEnergyGUISetup)
                    {
                        this.fadingLabel1.Text = resources.GetString("MsgInvalidBillingHistory");
                        this.SetStatusMessage(true);
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception exp)
            {
                // Logged under the callback's name; the finally block re-enables Read again
                // anyway.
                btnReadBilling.Enabled = true;
                Logger.Log("BillingreadingFrame", "ReadProfileCallBack - On Exe: " + exp.Message);
            }
            finally
            {
                btnReadBilling.Enabled = true;
            }
        }
        /// <summary>
        /// Runs on the worker thread when the profile read ends. Status 0 records whether billing
        /// DTOs were queued and wakes the UI loop. Any other status is stored in FStatusCode, the
        /// loop is woken, and the cursor reset and failure dialog are sent to the UI thread.
        /// </summary>
        private void ReadProfileCallBack(IAsyncResult ar)
        {
            int StatusCode = 0;
            try
            {
                StatusCode = this._readProfileDataDelegate.EndInvoke(ar);
                if (StatusCode == 0)
                {

                    // The count of the controller's queued DTOs decides whether setUpValues will
                    // have anything to show.
                    if (this._panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjBillingMaster_Bag_DTO.Count <= 0)
                    {
                        isDataAvailable = false;
                    }
                    else
                    {
                        isDataAvailable = true;
                    }
                    // Wakes the waiting click handler, which then calls setUpValues if data
                    // arrived.
                    autoResetEvent.Set();//Thread Lock - AutoResetEvent
                }
                else
                {
                    // Saved for SetFailureStatus, which runs later on the UI thread and looks up
                    // its status text from this value.
                    FStatusCode = StatusCode;
                    // Must come before the Invoke calls below: the UI thread is blocked in
                    // WaitOne, so a marshalled call could not run until this Set lets the click
                    // handler return to its message loop.
                    autoResetEvent.Set();//Thread Lock - AutoResetEvent

                    System.Windows.Forms.Application.DoEvents();
                    this.Invoke(new MethodInvoker(delegate ()
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        btnReadBilling.Enabled = true;
                    }));
                    UpdateProgressFormDelegate = new BillingReadingFrame.UpdateProgressForm(this.SetFailureStatus);
                    // Shows the failure dialog for operation code 62 with the stored status.
                    this.Invoke(this.UpdateProgressFormDelegate, new object[]
                    {
                                    62
                    });
                }
            }
            catch (Exception exp)
            {
                btnReadBilling.Enabled = true;
                Logger.Log("BillingreadingFrame", "ReadProfileCallBack - On Exe: " + exp.Message);
                // Set here too, so an exception in EndInvoke does not leave the UI thread waiting
                // forever.
                autoResetEvent.Set();
            }
        }
        /// <summary>
        /// Shows a modal status dialog for a port that is not available. The operation and result
        /// texts come from the failure lookup for Opncode, but the status text always uses fixed
        /// code 17 instead of the lookup's own.
        /// </summary>
        public void CommsBusyState(int Opncode)
        {
            string OperationMessage = "";
            string StatusMessage = "";
            string ResultMessage = "";

            if (this.frmStatus == null)
            {
                this.frmStatus = new ConnectionStatusForm();
            }
            // Fills the three texts by ref for the given operation code.
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref OperationMessage, ref StatusMessage, ref ResultMessage);

            this.frmStatus.SetOperationMessage(OperationMessage);
            StatusMessage = ZalviLin.StatusMessageDescription.GetStatusMessages(17);
            this.frmStatus.SetStatusMessage(StatusMessage);
            this.frmStatus.SetResultMessage(ResultMessage);

            // Only the OK button stays active, so the user can only close the dialog.
            this.frmStatus.FPict.Enabled = false;
            this.frmStatus.FButtonOK.Enabled = true;
            this.frmStatus.ShowDialog();
        }
        /// <summary>
        /// Runs on the UI thread through Invoke from ReadProfileCallBack. It clears the status
        /// label, shows the failure dialog with the status text for FStatusCode, and after the
        /// dialog closes restores the green default status.
        /// </summary>
        public void SetFailureStatus(int Opncode)
        {
            string OperationMessage = "";
            string StatusMessage = "";
            string ResultMessage = "";
            this.fadingLabel1.Text = "";
            ZalviLin.OperationTypeDescription.SetUpFailure(Opncode, ref OperationMessage, ref StatusMessage, ref ResultMessage);

            if (this.frmStatus == null)
            {
                this.frmStatus = new ConnectionStatusForm();
            }
            this.frmStatus.SetOperationMessage(OperationMessage);
            // Replaces the status text from SetUpFailure with the one for the code the read
            // returned.
            StatusMessage = ZalviLin.StatusMessageDescription.GetStatusMessages(FStatusCode);
            this.frmStatus.SetStatusMessage(StatusMessage);
            this.frmStatus.SetResultMessage(ResultMessage);

            this.frmStatus.FPict.Enabled = false;
            this.frmStatus.FButtonOK.Enabled = true;
            this.frmStatus.ShowDialog();
            // Runs only after the modal dialog is closed.
            this.SetStatusMessage(false);
        }
        /// <summary>
        /// Empties every table before a new read. The billing-dates list keeps its designer columns
        /// because only its rows are removed; Clear on the other four drops their columns too.
        /// </summary>
        private void ResetGUI()
        {
            int Rowcount = 0, i = 0;
            Rowcount = this.lvBillingDates.Items.Count;
            for (i = 0; i < Rowcount; i++)
            {
                // Always removes the first row, so the loop removes as many rows as were counted
                // beforehand.
                this.lvBillingDates.Items[0].Remove();
            }
            this.lvMainEnergy.Clear();
            this.lvTOUEnergy.Clear();

            this.lvMDMainEnergy.Clear();
            this.lvMD_TOU.Clear();

            // SetStatusMessage(false) then puts back the default green text.
            fadingLabel1.Text = "";
            this.SetStatusMessage(false);
        }
        /// <summary>
        /// Runs on the UI thread after a successful read. It dequeues only the DTOs counted at the
        /// start; items queued later stay for the next call. Each DTO then goes through the five
        /// table builders in a fixed order.
        /// </summary>
        private void setUpValues()
        {
            DLMS_BillingMasterDTO billingDTO = null;
            try
            {
                int queuedCount = this._panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjBillingMaster_Bag_DTO.Count;
                for (int i = 0; i < queuedCount; i++)
                {
                    // A failed TryDequeue skips that slot without stopping the loop.
                    if (this._panelMeter.FObjController.FObjDLMSReadingData.FObjDLMSMasterData.FobjBillingMaster_Bag_DTO.TryDequeue(out billingDTO))
                    {
                        if (billingDTO.dto_billingDates.dicHistoryToBillingDates.Count == 0) //If no billing details, then dont show the billing dates tab
                        {
                            tabPageBillngeDates.Visible = false;
                        }
                        // All five builders run before the flag below is set, so they all build
                        // their headers from the same first DTO with data.
                        setUpBillingDates(billingDTO);
                        setUpMainEnergy(billingDTO);
                        setUpTOUEnergy(billingDTO);
                        setUPMainEnergy_MD(billingDTO);
                        setUpTOU_MD(billingDTO);

                        // Any non-empty section counts as data, which stops later DTOs from adding
                        // headers again and tells the click handler the read produced results.
                        if (billingDTO.dto_billingDates.dicHistoryToBillingDates.Count > 0 ||
                            billingDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.Count > 0
                            || billingDTO.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam.Count > 0
                            || billingDTO.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy.Count > 0
                            || billingDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.Count > 0
                          )
                        {
                            isBillingEnergyGUISetup = true;
                        }
                    }
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception exp)
            {
                Logger.Log("BillingreadingFrame", "setUpValues - On Exe: " + exp.Message);
            }
        }
        /// <summary>
        /// Gives every odd-numbered row, counting from 1, the Info background, e.g. with 5 rows
        /// indexes 0, 2 and 4 are coloured.
        /// </summary>
        private void UITouchUp(ListView lv)
        {
            int RowCount = 0;
            try
            {
                RowCount = lv.Items.Count;
                for (int i = 1; i <= RowCount; i++)
                {
                    if ((i % 2) == 1)
                    {
                        lv.Items[i - 1].BackColor = SystemColors.Info;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("BillingreadingFrame", "setUpValues - On Exe: " + ex.Message);
            }
        }
        /// <summary>
        /// Adds one row per history entry: the period label, the billing date text from
        /// DLMSReadingConstants and the cause of billing. An exception stops the loop and keeps the
        /// rows already added.
        /// </summary>
        private void setUpBillingDates(DLMS_BillingMasterDTO aBillingDTO)
        {
            string billPeriod = string.Empty, billDateAlone = string.Empty, causeString = string.Empty;
            ListViewItem tempLvi = null;
            try
            {
                for (int i = 0; i < aBillingDTO.dto_billingDates.dicHistoryToBillingDates.Count; i++)
                {
                    // ElementAt walks the dictionary in its enumeration order, so rows follow the
                    // order the entries were stored in.
                    var kvp = aBillingDTO.dto_billingDates.dicHistoryToBillingDates.ElementAt(i);
                    billPeriod = GetHistoryPeriodString(kvp.Key);
                    DLMS_BillingDetails billDetailsDTO = kvp.Value;
                    billDateAlone = DLMSReadingConstants.GetBillingDateString(billDetailsDTO.billingDate);
                    causeString = billDetailsDTO.causeOfBilling;

                    tempLvi = new ListViewItem(new string[] { billPeriod, billDateAlone, causeString });
                    lvBillingDates.Items.Add(tempLvi);
                }
            }
            catch (Exception exp)
            {
                Logger.Log("BillingreadingFrame", "setUpBillingDates - On Exe: " + exp.Message);
            }
        }
        /// <summary>
        /// Builds the main-energy table: a "Period" column and one column per register, taken from
        /// the first history entry. Then it adds one row per history entry with each register value
        /// scaled by the energy multiplier.
        /// </summary>
        private void setUpMainEnergy(DLMS_BillingMasterDTO aBillingDTO)
        {
            int ColumnCount = 0; string billPeriod = string.Empty, paramVal = string.Empty, paramName = string.Empty, colHeadingString = string.Empty;
            try
            {
                double FUnitsMultiplier = DLMSReadingConstants.GetUnitsMultiplier(ZalviLin.DLMSReadingConstants.ParamType.pEnergy);
                double energyVal = 0;
                // ElementAt(0) throws when there are no history entries; the outer catch logs it
                // and the table stays empty.
                ColumnCount = aBillingDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.ElementAt(0).Value.dicRegisterData.Count;
                lvMainEnergy.LabelWrap = true;
                // Create column header
                if (!isBillingEnergyGUISetup)
                {
                    try
                    {
                        lvMainEnergy.Columns.Add("Period", 120, System.Windows.Forms.HorizontalAlignment.Left);

                        for (int CieName = 0; CieName < ColumnCount; CieName++)
                        {
                            KeyValuePair<int, DLMS_RegisterDataParam> tempObject = aBillingDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.ElementAt(0).Value.dicRegisterData.ElementAt(CieName);
                            paramName = tempObject.Value.ParamDescription;
                            paramVal = tempObject.Value.ParameterUnit;
                            // The heading is the description plus the unit with a "k" prefix in
                            // brackets, e.g. unit "Wh" gives "(kWh)".
                            colHeadingString = paramName + " (k" + paramVal + ")";
                            lvMainEnergy.Columns.Add(colHeadingString, 150, System.Windows.Forms.HorizontalAlignment.Right);
                        }
                    }
                    catch (Exception innerexp)
                    {
                        Logger.Log("BillingreadingFrame", "setUpMainEnergy setting ListView of mainEnergy - On Exe: " + innerexp.Message);
                    }
                }

                try
                {
                    ListViewItem tempLvi = null;
                    string colText = string.Empty;
                    //Add the items.
                    for (int j = 0; j < aBillingDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.Count; j++)
                    {
                        var kvp = aBillingDTO.dto_billingMainEnergy.dicMainEnergyHistoryToEnergyParam.ElementAt(j);
                        colText = GetHistoryPeriodString(kvp.Key);
                        tempLvi = new ListViewItem();
                        tempLvi.Text = colText;
                        // Every row uses the first entry's register count; an entry with fewer
                        // registers makes ElementAt throw, and the inner catch stops adding rows.
                        for (int CieName = 0; CieName < ColumnCount; CieName++)
                        {
                            // ParameterValue is parsed with the invariant culture, so it must use
                            // a dot as the decimal separator whatever the thread culture is.
                            energyVal = Convert.ToDouble(kvp.Value.dicRegisterData.ElementAt(CieName).Value.ParameterValue, CultureInfo.InvariantCulture) * FUnitsMultiplier;
                            // Rounded to 6 places, then shown with two decimals, e.g. 1234.5 gives
                            // "1234.50" and 0.004 gives "0.00".
                            tempLvi.SubItems.Add(Math.Round(energyVal, 6).ToString("#0.00"));
                        }
                        lvMainEnergy.Items.Add(tempLvi);
                    }
                }
                catch (Exception innerexp)
                {
                    Logger.Log("BillingreadingFrame", "setUpMainEnergy - On Exe: " + innerexp.Message);
                }

            }
            catch (Exception exp)
            {
                Logger.Log("BillingreadingFrame", "setUpMainEnergy - On Exe: " + exp.Message);
            }
        }
        /// <summary>
        /// Builds the time-of-use energy table. The headers come from the first TOU register set of
        /// the first history entry. Each history entry adds a period row followed by one "TOU n"
        /// row per tariff.
        /// </summary>
        private void setUpTOUEnergy(DLMS_BillingMasterDTO aBillingDTO)
        {
            lvTOUEnergy.LabelWrap = true;
            try
            {
                if (!isBillingEnergyGUISetup)
                {
                    // Throws on an empty history or an entry with no TOU sets; the catch logs it
                    // and the table is left as far as it got.
                    Dictionary<int, DLMS_RegisterDataParam> tempDict = aBillingDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.ElementAt(0).Value.dicTodToRegisterColl.ElementAt(0).Value.dicRegisterData;
                    lvTOUEnergy.Columns.Add("Time Of Use", 100, System.Windows.Forms.HorizontalAlignment.Left);

                    for (int CieName = 0; CieName < tempDict.Count; CieName++)
                    {
                        string colHeadingString = tempDict.ElementAt(CieName).Value.ParamDescription + " (k" + tempDict.ElementAt(CieName).Value.ParameterUnit + ")";
                        lvTOUEnergy.Columns.Add(colHeadingString, 150, System.Windows.Forms.HorizontalAlignment.Right);
                    }
                }

                string timeOfUse = string.Empty, paramVal = string.Empty;
                int toucount = 0;
                ListViewItem tempLvi = null;

                double FUnitsMultiplier = DLMSReadingConstants.GetUnitsMultiplier(DLMSReadingConstants.ParamType.pEnergy);
                double energyVal = 0;
                //Add the items.
                for (int j = 0; j < aBillingDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.Count; j++)
                {
                    var kvp = aBillingDTO.dto_billingTODEnergy.dicTOD_HistoryToTODEnergy.ElementAt(j);
                    timeOfUse = GetHistoryPeriodString(kvp.Key);
                    lvTOUEnergy.Items.Add(timeOfUse);
                    int rowIndex = lvTOUEnergy.Items.Count;
                    // E.g. an entry with 3 tariffs adds 4 rows: the period label, then "TOU 1" to
                    // "TOU 3".
                    toucount = kvp.Value.dicTodToRegisterColl.Count(); //A group of energies is added for each TOU
                    for (int touNools = 0; touNools < toucount; touNools++)
                    {
                        tempLvi = new System.Windows.Forms.ListViewItem();
                        var tempkvp = kvp.Value.dicTodToRegisterColl.ElementAt(touNools);
                        tempLvi.Text = "TOU " + (touNools + 1);
                        for (int CieName = 0; CieName < tempkvp.Value.dicRegisterData.Count; CieName++)
                        {
                            energyVal = Convert.ToDouble(tempkvp.Value.dicRegisterData.ElementAt(CieName).Value.ParameterValue, CultureInfo.InvariantCulture) * FUnitsMultiplier;
                            tempLvi.SubItems.Add(Math.Round(energyVal, 6).ToString("#0.00"));
                        }
                        lvTOUEnergy.Items.Add(tempLvi);
                    }
                }

            }
            catch (Exception exp)
            {
                Logger.Log("BillingreadingFrame", "setUpTOUEnergy - On Exe: " + exp.Message);
            }
        }
        /// <summary>
        /// Builds the main maximum-demand table: one row per history entry, each cell holding the
        /// scaled value and, when the register carries a time, that time after a colon.
        /// </summary>
        private void setUPMainEnergy_MD(DLMS_BillingMasterDTO aBillingDTO)
        {
            int totalMD_Params = 0;
            try
            {
                string colHeadingString = string.Empty, colParamName = string.Empty, colParamunit = string.Empty;

                // The first history entry fixes both the headers and how many cells every row
                // gets.
                Dictionary<int, DLMS_RegisterDataParam> tempDict = aBillingDTO.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam.ElementAt(0).Value.dicRegisterData;
                totalMD_Params = tempDict.Count();

                double FUnitsMultiplier = DLMSReadingConstants.GetUnitsMultiplier(ZalviLin.DLMSReadingConstants.ParamType.pEnergy);
                string billPeriod = string.Empty, paramVal = string.Empty, MD_time = string.Empty;
                ListViewItem tempLvi = null;
                string val;

                if (!isBillingEnergyGUISetup)
                {
                    // Layout is suspended while the columns are added and resumed right after.
                    this.lvMDMainEnergy.SuspendLayout();
                    lvMDMainEnergy.Columns.Add("Period", 70, System.Windows.Forms.HorizontalAlignment.Left);
                    for (int CieName = 0; CieName < totalMD_Params; CieName++)
                    {
                        colParamName = tempDict.ElementAt(CieName).Value.ParamDescription;
                        colParamunit = tempDict.ElementAt(CieName).Value.ParameterUnit;
                        colHeadingString = colParamName + " (k" + colParamunit + ")";
                        lvMDMainEnergy.Columns.Add(colHeadingString, 250, System.Windows.Forms.HorizontalAlignment.Right);
                    }
                    this.lvMDMainEnergy.ResumeLayout();
                }
                //Add the items.
                for (int j = 0; j < aBillingDTO.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam.Count; j++)
                {
                    var kvp = aBillingDTO.dto_billingMDMainEnergy.dicMDMain_HistoryToEnergyParam.ElementAt(j);
                    billPeriod = GetHistoryPeriodString(kvp.Key); //Bill Period
                    tempLvi = new ListViewItem();
                    tempLvi.Text = billPeriod; //First column
                    for (int CieName = 0; CieName < totalMD_Params; CieName++)
                    {
                        var tempkvp = kvp.Value.dicRegisterData.ElementAt(CieName);
                        val = Math.Round((Convert.ToDouble(tempkvp.Value.ParameterValue, CultureInfo.InvariantCulture) * FUnitsMultiplier), 6).ToString("#0.00");
                        DateTime? energyVal = tempkvp.Value.dateTime;
                        if (energyVal != null)
                        {
                            // dd-MMM-yyyy HH:mm:ss with the invariant culture, so month names are
                            // English whatever the thread culture.
                            MD_time = energyVal.Value.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            MD_time = "";
                        }
                        // A register with no time shows the value alone.
                        if (MD_time.Equals(string.Empty))
                        {
                            tempLvi.SubItems.Add(val);
                        }
                        else
                        {
                            tempLvi.SubItems.Add(val + "        : " + MD_time);

                        }
                    }
                    lvMDMainEnergy.Items.Add(tempLvi);
                }
            }
            catch (Exception exp)
            {
                Logger.Log("BillingreadingFrame", "setUPMainEnergy_MD - On Exe: " + exp.Message);
            }
        }
        /// <summary>
        /// Builds the time-of-use maximum-demand table: a period row per history entry, then one
        /// "TOU n" row per tariff with scaled values and optional demand times.
        /// </summary>
        private void setUpTOU_MD(DLMS_BillingMasterDTO aBillingDTO)
        {
            int totalMD_Params = 0;
            try
            {
                string colHeadingString = string.Empty, colParamName = string.Empty, colParamunit = string.Empty;

                // Headers come from the first tariff of the first history entry; either being
                // missing throws, and the catch logs it.
                Dictionary<int, DLMS_RegisterDataParam> tempDict = aBillingDTO.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy.ElementAt(0).Value.dicTODNo_To_Energies.ElementAt(0).Value.dicRegisterData;
                totalMD_Params = tempDict.Count();

                double FUnitsMultiplier = DLMSReadingConstants.GetUnitsMultiplier(ZalviLin.DLMSReadingConstants.ParamType.pEnergy);
                string billPeriod = string.Empty, paramVal = string.Empty, MD_time = string.Empty;
                System.Windows.Forms.ListViewItem tempLvi = null;
                string val;
                if (!isBillingEnergyGUISetup)
                {

                    this.lvMD_TOU.SuspendLayout();
                    lvMD_TOU.Columns.Add("Period", 70, System.Windows.Forms.HorizontalAlignment.Left);
                    for (int CieName = 0; CieName < totalMD_Params; CieName++)
                    {
                        colParamName = tempDict.ElementAt(CieName).Value.ParamDescription;
                        colParamunit = tempDict.ElementAt(CieName).Value.ParameterUnit;
                        colHeadingString = colParamName + " (k" + colParamunit + ")";
                        lvMD_TOU.Columns.Add(colHeadingString, 250, System.Windows.Forms.HorizontalAlignment.Right);
                    }
                    this.lvMD_TOU.ResumeLayout();
                }
                //Add the items.
                for (int j = 0; j < aBillingDTO.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy.Count; j++)
                {
                    var kvp = aBillingDTO.dto_billingMDTODEnergy.dicMDTOD_HistoryToTODEnergy.ElementAt(j);
                    billPeriod = GetHistoryPeriodString(kvp.Key); //Bill Period
                    int RowIndex = lvMD_TOU.Items.Count;
                    lvMD_TOU.Items.Add(billPeriod);
                    // Sets a Highlight back colour on the period row, using the index it was added
                    // at.
                    lvMD_TOU.Items[RowIndex].BackColor = SystemColors.Highlight;
                    int touCnt = kvp.Value.dicTODNo_To_Energies.Count();
                    billPeriod = paramVal = MD_time = "";
                    for (int touNools = 0; touNools < touCnt; touNools++)
                    {
                        tempLvi = new ListViewItem();
                        var tempkvp = kvp.Value.dicTODNo_To_Energies.ElementAt(touNools);
                        tempLvi.Text = "TOU " + (touNools + 1);
                        for (int CieName = 0; CieName < tempkvp.Value.dicRegisterData.Count; CieName++)
                        {
                            DLMS_RegisterDataParam paramData = tempkvp.Value.dicRegisterData.ElementAt(CieName).Value;
                            // Rounded to 10 places before the two-decimal format, unlike the 6
                            // places used by the other tables.
                            val = Math.Round((Convert.ToDouble(paramData.ParameterValue, CultureInfo.InvariantCulture) * FUnitsMultiplier), 10).ToString("#0.00");
                            DateTime? energyVal = tempkvp.Value.dicRegisterData.ElementAt(CieName).Value.dateTime;
                            if (energyVal != null)
                            {
                                // Formatted without an explicit culture, so month names follow the
                                // thread culture set in BillingReadingFrame_VisibleChanged.
                                MD_time = energyVal.Value.ToString("dd-MMM-yyyy HH:mm:ss");
                            }
                            else
                            {
                                MD_time = "";
                            }
                            if (MD_time.Equals(string.Empty))
                            {
                                tempLvi.SubItems.Add(val);
                            }
                            else
                            {
                                tempLvi.SubItems.Add(val + "        : " + MD_time);
                            }
                        }
                        lvMD_TOU.Items.Add(tempLvi);
                    }
                }
            }
            catch (Exception exp)
            {
                Logger.Log("BillingreadingFrame", "setUpTOU_MD - On Exe: " + exp.Message);
            }
        }
        /// <summary>
        /// Maps a history number to its label: 1 gives the "sCurrent" text, and any other n gives
        /// "sHistory" followed by n - 1, e.g. 3 gives the "sHistory" text then " 2". A new
        /// ResourceManager is made on each call.
        /// </summary>
        private string GetHistoryPeriodString(int historyNo)
        {
            ResourceManager temp = new ResourceManager(base.GetType());
            if (historyNo == 1)
            {
                return temp.GetString("sCurrent");
            }
            else
            {
                return temp.GetString("sHistory") + " " + (historyNo - 1);
            }
        }
        /// <summary>
        /// Each of these handlers repaints its list so the owner-drawn cells follow the new column
        /// widths.
        /// </summary>
        private void lvMainEnergy_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
        {
            lvMainEnergy.Invalidate();
        }
        private void lvTOUEnergy_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)
        {
            lvTOUEnergy.Invalidate();
        }
        private void lvBillingDates_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
        {
            lvBillingDates.Invalidate();
        }
        private void lvMDMainEnergy_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
        {
            lvMDMainEnergy.Invalidate();
        }
        private void lvMD_TOU_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
        {
            lvMD_TOU.Invalidate();
        }
        /// <summary>
        /// Signature of the controller's ReadProfieData; btnReadBilling_Click calls it with session
        /// 2, the From and To entries and OBIS ID 0.
        /// </summary>
        private delegate int ReadProfileDelegate(int sessionID, int FromEntry = 0, int ToEntry = 0, int OBISCodeID = 0);
        /// <summary>
        /// Opens help for the context ID set when the frame became visible.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelpUsingContextIDPlugIn();
        }
    }
}
