/*
 * Reads on/off hour counters from a panel meter and shows them in a list view, one row per counter
 * with hours and minutes. "Get Parameters" (btnRefresh_Click) builds the snapshot file name,
 * fetches the meter's general information, checks its product code against the panel meter's
 * product id and, on a match, fills the period combo with a recent entry followed by one entry per
 * stored energy history. "Read Values" repeats the product check, turns the selected combo index
 * into recent or history mode and lists the returned values. "Save Snapshot" writes the values to
 * the file built earlier, and a timer later hides the confirmation label. The read button is
 * disabled while the combo is empty, so Get Parameters has to run before any read.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Evnevio.Components.Common;
using JalnoDor;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using ConfigViewSPM.Common;
using System.Threading;

namespace ConfigViewSPM.Frames.Reading
{
  public class OnOffHoursReadingFrame : BaseReadingFrame
  {
    #region Members
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.ListView onOffHoursLvw;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.Label readParameterTypeLbl;
    private System.Windows.Forms.GroupBox selectionGbx;
    private FadingLabel saveSnapshotFLl;
    private FadingLabel readingErrorFLl;
    private System.Windows.Forms.Button readValuesBtn;
    private System.Windows.Forms.Button saveSnapshotBtn;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Timer saveSnapshotLabelTmr;

    /// <summary>
    /// Meter used for every read and save; the save handler locks on this same instance.
    /// </summary>
    private PanelMeter _panelMeter = null;
    private ComboBox historySnapshotCbo;
    private Label historyNumberLbl;
    private Button btnRefresh;
    /// <summary>
    /// Last meter information fetched; if a later fetch throws, the field keeps the earlier value
    /// and the product check that follows runs on it.
    /// </summary>
    private MBS_o_MeterGeneralInformation objMeterInformation = null;
    /// <summary>
    /// Holds the bare resource name until BuildFilename replaces it with a plug-in directory path
    /// tagged with the serial number, which only happens from btnRefresh_Click.
    /// </summary>
    private string _fullPathFileName = Properties.Resources.OnOffHourValuesFilename;
    /// <summary>
    /// Created once here and reused by both click handlers; it reports read problems through its
    /// exceptionMsg field as well as by throwing.
    /// </summary>
    private MeterGeneralInformationForm meterGeneralInfoForm = null;
    private System.ComponentModel.IContainer components = null;
    #endregion

    #region Construction

    public OnOffHoursReadingFrame(PanelMeter panelMeter)
    {
      _panelMeter = panelMeter;
      //Initialize the meter general information frame to know the meter information before reading necassary data register
      meterGeneralInfoForm = new MeterGeneralInformationForm();
      InitializeComponent();
    }
    #endregion
    #region Override

    ///<summary>
    ///Initializes the historical register combobox with number
    ///of energy histories in meter.
    ///</summary>
    private void InitializeHistoricalRegisterCombo()
    {
      // Combo layout: index 0 is the recent values and index i is history i, so with 3 stored
      // histories the combo gets 4 items, indices 0 to 3.
      int storedSnapsotNumber = 0;
      historySnapshotCbo.Items.Clear();

      try
      {
        // If this throws, the method returns before adding any item, so the combo stays empty and
        // activateReadValuesButton later keeps the read button off.
        storedSnapsotNumber = _panelMeter.GetNumberOfEnergyHistories();
      }
      catch (Exception exc)
      {
        this.readValuesBtn.Enabled = false;
        this.readingErrorFLl.Text = exc.Message;
        this.readingErrorFLl.Visible = true;
        this.readingErrorFLl.ForeColor = Color.Red;
        return;
      }
      this.historySnapshotCbo.Items.Add(Properties.Resources.HistoricalRegisterRecent);
      for (int i = 1; i <= storedSnapsotNumber; i++)
      {
        this.historySnapshotCbo.Items.Add(string.Format(Properties.Resources.HistoryNumberLblText, i));
      }

      // Selecting index 0 makes recent values the default period.
      this.historySnapshotCbo.SelectedIndex = 0;

    }

    ///<summary>
    ///Gets the history snapshot number.
    ///</summary>
    ///<returns>history snapshot number</returns>
    private int GetHistorySnapshotNumber()
    {
      int historySnapshotNumber = 0;
     // The index is the snapshot number because of the layout built in
     // InitializeHistoricalRegisterCombo; it is -1 when nothing is selected.
     historySnapshotNumber = this.historySnapshotCbo.SelectedIndex;
      return historySnapshotNumber;
    }
    
    private void OnOffHoursReadingFrame_Load(object sender, EventArgs e)
    {
      // Starts with no result and an empty combo, so the read button stays off until Get
      // Parameters fills the combo.
      readingErrorFLl.Visible = false;
      onOffHoursLvw.Items.Clear();
      activateReadValuesButton();
      historySnapshotCbo.Items.Clear();
    }

    private void OnOffHoursReadingFrame_VisibleChanged(object sender, EventArgs e)
    {
      // On becoming visible, hides any old message and re-evaluates the read button from the combo
      // contents.
      if (Visible == true)
      {
        readingErrorFLl.Visible = false;
        activateReadValuesButton();
      }
      else // visible == false
      {
      }
    }

    ///<summary>
    ///Activates the read values button.
    ///</summary>
    private void activateReadValuesButton()
    {
      // An empty combo turns off both read and save; a filled combo only turns read on, and save
      // is turned on only by a successful read.
      if (this.historySnapshotCbo.Items.Count == 0)
      {
        this.readValuesBtn.Enabled = false;
        this.saveSnapshotBtn.Enabled = false;
      }
      else
        this.readValuesBtn.Enabled = true;
    }


    
    #endregion
    #region Overrides
    /// <summary>
    /// Base Reading frame overrides this method, to re-assert the culture
    /// of the thread.
    /// </summary>
    /// <param name="cultureInfo"></param>
    public override void SetLanguage(CultureInfo cultureInfo)
    {
      base.SetLanguage(cultureInfo);
      SuspendLayout();
      Cursor.Current = Cursors.WaitCursor;
      ResumeLayout();
    }
    public override void DoActivatePlugIn()
    {
      //call base first to reset culture to default display language
      base.DoActivatePlugIn();
    }
    private void SetDynamicData()
    {
      // Build the filename, combined with the serial number
      // in parentheses to uniquely identify the information
      BuildFilename();
      // Uses the name just built so the tooltip shows the exact path the save will write to.
      toolTip.SetToolTip(saveSnapshotBtn, String.Format(
                                              ConfigViewSPM.Properties.Resources.SaveSnapshotTooltip,
                                              _fullPathFileName));
    }
    private void BuildFilename()
    {
      string serialNumber = _panelMeter.GetSerialNumber();

      // When no serial number comes back, the caption of the owning meter frame is used in its
      // place.
      if (serialNumber == null) //SPARK readings aren't available. Continue anyway
      {
        serialNumber = MainFrame.GetMeterFrame(this.treeNode).Caption;
      }

      // Create the string combining the base name and serial number
      string baseName = ConfigViewSPM.Properties.Resources.OnOffHourValuesFilename;
      // The tag is inserted before the last dot, so a base name "values.xml" with serial "123"
      // becomes "values(123).xml"; a base name without a dot gives -1 here and Insert throws
      // ArgumentOutOfRangeException.
      _fullPathFileName = Path.Combine( MainFrame.GetPlugInDirectory() , 
                                        baseName.Insert( baseName.LastIndexOf( '.' ), String.Format( "({0})", serialNumber ) ) );
    }
    private void saveSnapshotLabelTmr_Tick(object sender, EventArgs e)
    {
      // Stopping the timer here makes it fire once per save.
      saveSnapshotFLl.Visible = false;
      saveSnapshotLabelTmr.Enabled = false;
    }


    #endregion

    private void saveSnapshotBtn_Click(object sender, EventArgs e)
    {
      // Locking the shared meter object keeps this save from running alongside other code that
      // locks the same instance.
      lock (_panelMeter)
      {
        _panelMeter.SaveOnOffInfoValues( XmlFileHelper.SaveMode.SnapShot, _fullPathFileName );
        
        saveSnapshotFLl.Text = string.Format( Properties.Resources.SaveSnapshotText, DateTime.Now.ToString() );
        saveSnapshotFLl.Visible = true;

        // Stop previous countdown if necessary
        if ( saveSnapshotLabelTmr.Enabled )
        {
          // Turning the timer off and on again restarts its 10 second interval, so the label stays
          // up for the full time after each save.
          saveSnapshotLabelTmr.Enabled = false;
        }
        // Restart countdown
        saveSnapshotLabelTmr.Enabled = true;
      }
    }
    #region Private Methods
    #region On Off Hours Read methods and DisplayMode
    /// <summary>
    /// Unknown enum values give an empty description, so such a row shows no parameter name.
    /// </summary>
    private string GetParamDescription( MBS_o_GlobalDeclaration.OnOffParams onOffParamType )
    {
      switch( onOffParamType )
      {
        case MBS_o_GlobalDeclaration.OnOffParams.PowerOn: return "Power On";
        case MBS_o_GlobalDeclaration.OnOffParams.PowerOff: return "Power Off";
        case MBS_o_GlobalDeclaration.OnOffParams.LoadOn: return "Load On";
        case MBS_o_GlobalDeclaration.OnOffParams.LoadOff: return "Load Off";
        default: return String.Empty;
      }

    }

    #region CheckAdd ListViewItem and return
    /// <summary>
    /// Both overloads build the same row; the compiler picks the int or double version from the
    /// types of Hours and Minutes passed by the wrapper overloads below.
    /// </summary>
    private void AddListViewItem( MBS_o_GlobalDeclaration.OnOffParams onOffParamType, double hours ,double minutes)
    {
      ListViewItem lvItem = new ListViewItem( GetParamDescription( onOffParamType ) );
      lvItem.BackColor = Color.FromArgb( 255, 255, 210 );
      // With item style turned off for sub items, only the first cell gets the bold font and
      // tinted background.
      lvItem.UseItemStyleForSubItems = false;
      System.Drawing.Font newFont = new System.Drawing.Font( lvItem.Font, FontStyle.Bold );
      lvItem.Font = newFont;
      lvItem.SubItems.Add( new ListViewItem.ListViewSubItem( lvItem, hours.ToString() ) );
      lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, minutes.ToString()));
      onOffHoursLvw.Items.Add( lvItem );
    }
    private void AddListViewItem(MBS_o_GlobalDeclaration.OnOffParams onOffParamType, int hours, int minutes)
    {
      ListViewItem lvItem = new ListViewItem(GetParamDescription(onOffParamType));
      lvItem.BackColor = Color.FromArgb(255, 255, 210);
      lvItem.UseItemStyleForSubItems = false;
      System.Drawing.Font newFont = new System.Drawing.Font(lvItem.Font, FontStyle.Bold);
      lvItem.Font = newFont;
      lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, hours.ToString()));
      lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, minutes.ToString()));
      onOffHoursLvw.Items.Add(lvItem);
    }
    private void AddListViewItem( MBS_o_OnOffRecentParams onOffRecentParam )
    {
      AddListViewItem( onOffRecentParam.OnoffType, onOffRecentParam.Hours, onOffRecentParam.Minutes );
    }

    private void AddListViewItem( MBS_o_OnOffHistoryParams onOffHistoryParam )
    {
      AddListViewItem( onOffHistoryParam.OnoffType, onOffHistoryParam.Hours, onOffHistoryParam.Minutes );
    }
    private void AddHistoryGenerationTime(MBS_o_OnOffInfo onOffHistoryParam)
    {
      ListViewItem lvItem = new ListViewItem();
      lvItem.Text = Properties.Resources.HistoryGenerationDateAndTimeCaption;
      lvItem.BackColor = Color.FromArgb(255, 255, 210);
      lvItem.UseItemStyleForSubItems = false;
      System.Drawing.Font newFont = new System.Drawing.Font(lvItem.Font, FontStyle.Bold);
      lvItem.Font = newFont;
      // The clones are taken before the date sub item is added, so they become two blank tinted
      // spacer rows placed above the generation time row.
      ListViewItem temp1 = lvItem.Clone() as ListViewItem;
      temp1.Text = string.Empty;
      ListViewItem temp2 = lvItem.Clone() as ListViewItem;
      temp2.Text = string.Empty;
      onOffHoursLvw.Items.Add(temp1);
      onOffHoursLvw.Items.Add(temp2);

      lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, onOffHistoryParam.HistoryDateTime.ToString()));
      onOffHoursLvw.Items.Add(lvItem);
      // Sets the Hours column, which holds the date text in this row, to 120 pixels.
      onOffHoursLvw.Columns[1].Width = 120;
    }


    #endregion
    /// <summary>
    /// Reads on off parameters from the panel meter
    /// 
    /// Activates the save snapshot button and displays error if any has happened while reading the meter.
    /// </summary>
    private void readValuesBtn_Click(object sender, EventArgs e)
    {
      // The button is turned back on after the product check passes or fails; if no meter
      // information was ever obtained, it stays off.
      readValuesBtn.Enabled = false;
      readingErrorFLl.Visible = false;
      MBS_o_OnOffInfo onOffHours = null;
      //Get meter information to compare meter product and implementation product type. If meter configuration not possible from configview toool then stop reading
      try
      {
          objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
          // A non-empty message is shown but does not stop the read when information was still
          // returned.
          if (!String.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
          {
              readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
              // Ties the label to the frame's own visibility, so nothing shows while the frame is
              // hidden.
              readingErrorFLl.Visible = Visible;
              readingErrorFLl.ForeColor = Color.Red;
          }
      }
      catch (Exception exc)
      {
          readValuesBtn.Enabled = false;
          readingErrorFLl.Text = exc.Message;
          readingErrorFLl.Visible = true;
          readingErrorFLl.ForeColor = Color.Red;
      }

      if (objMeterInformation != null)
      {
          // Takes the three characters after the first dash, so "AB-123-X" gives "123" to compare;
          // with no dash IndexOf returns -1 and the match starts at 0, and fewer than three
          // characters left makes Substring throw outside the try below.
          if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
          {
              try
              {
                  int snapshotNumber = GetHistorySnapshotNumber();
                  // Index 0 reads recent values; any other index reads that history number.
                  MBS_o_GlobalDeclaration.OnOffMode onOffMode = snapshotNumber == 0 ? MBS_o_GlobalDeclaration.OnOffMode.Recent : MBS_o_GlobalDeclaration.OnOffMode.History;
                  // Get on/off hour
                  onOffHours = _panelMeter.GetOnOffHourValues(onOffMode, snapshotNumber, _panelMeter.ProductId);

                  readParameterTypeLbl.Visible = true;
                  StringBuilder displayMode = new StringBuilder();
                  if (onOffMode == MBS_o_GlobalDeclaration.OnOffMode.Recent)
                  {
                      displayMode.Append("On - Off hours - Recent");
                  }
                  else
                  {
                      displayMode.Append("On - Off hours");
                      displayMode.Append(" - ");
                      displayMode.Append((string.Format(ConfigViewSPM.Properties.Resources.HistoryNumberLblText, snapshotNumber)));
                  }
                  readParameterTypeLbl.Text = displayMode.ToString();

                  // A null result leaves the list as it was from the previous read.
                  if (onOffHours != null)
                  {
                      onOffHoursLvw.Items.Clear();
                      if (onOffHours.OnOffRecentParamList.Count > 0)
                      {
                          foreach (MBS_o_OnOffRecentParams key in onOffHours.OnOffRecentParamList)
                          {
                              AddListViewItem(key);
                          }
                      }
                      if (onOffHours.OnOffHistoryParamList.Count > 0)
                      {
                          foreach (MBS_o_OnOffHistoryParams key in onOffHours.OnOffHistoryParamList)
                          {
                              AddListViewItem(key);
                          }
                          // The generation time row is added only when history entries came back,
                          // after all of them.
                          AddHistoryGenerationTime(onOffHours);
                      }
                  }
                  // Reported whenever the read call returns without throwing, including when it
                  // returns null.
                  readingErrorFLl.Text = Properties.Resources.OnOffReadSuccessful + " " + DateTime.Now;
                  readingErrorFLl.ForeColor = Color.Green;
                  readingErrorFLl.Visible = true;
                  saveSnapshotBtn.Enabled = true;
              }
              catch (Exception exception)
              {
                  readingErrorFLl.Text = exception.Message;
                  readingErrorFLl.ForeColor = Color.Red;
                  readingErrorFLl.Visible = true;
                  // Keeps Save Snapshot off after a failed read until a later read succeeds.
                  saveSnapshotBtn.Enabled = false;
                  saveSnapshotFLl.Visible = false;
              }
              readValuesBtn.Enabled = true;
          }
          else
          {
              readValuesBtn.Enabled = false;
              // Shows the full product code of the connected meter so the mismatch can be seen.
              readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
              readingErrorFLl.ForeColor = Color.Red;
              readingErrorFLl.Visible = true;
              readValuesBtn.Enabled = true;
          }
      }
    }

    private void btnRefresh_Click( object sender, EventArgs e )
    {
      // Layout is suspended while every control is reset and refilled, and resumed at the end.
      SuspendLayout();
      
      // Runs first so the file name and tooltip reflect the serial number of the meter now
      // connected.
      SetDynamicData();
      readingErrorFLl.Visible = false;
      historySnapshotCbo.Items.Clear();
      onOffHoursLvw.Items.Clear();
      // Clearing the list also clears what a snapshot would be saved from in the user's view, so
      // save is turned off until the next read.
      saveSnapshotBtn.Enabled = false;

      //Get meter information to compare meter product and implementation product type. If meter configuration not possible from configview toool then stop reading
      try
      {
          objMeterInformation = meterGeneralInfoForm.GetMeterGeneralInformation(_panelMeter);
          if (!String.IsNullOrEmpty(meterGeneralInfoForm.exceptionMsg))
          {
              readingErrorFLl.Text = meterGeneralInfoForm.exceptionMsg;
              readingErrorFLl.Visible = Visible;
              readingErrorFLl.ForeColor = Color.Red;
          }
      }
      catch (Exception exc)
      {
          readValuesBtn.Enabled = false;
          readingErrorFLl.Text = exc.Message;
          readingErrorFLl.Visible = true;
          readingErrorFLl.ForeColor = Color.Red;
      }

      if (objMeterInformation != null)
      {
          if (objMeterInformation.ProductCode.Substring(objMeterInformation.ProductCode.IndexOf('-') + 1, 3) == _panelMeter.ProductId)
          {
              // The combo is filled only when the product matches, so a mismatch leaves it empty.
              InitializeHistoricalRegisterCombo();
              readValuesBtn.Enabled = true;
          }
          else
          {
              readValuesBtn.Enabled = false;
              readingErrorFLl.Text = Properties.Resources.VariantMismatch + ". The connected product is " + objMeterInformation.ProductCode;
              readingErrorFLl.Visible = true;
              readingErrorFLl.ForeColor = Color.Red;
          }
      }

      // Runs last so an empty combo, from a mismatch or a failed history count, turns read off
      // again even after the line that enabled it.
      activateReadValuesButton();
      ResumeLayout();
    }
    #endregion
    #endregion




    #region Designer Generated Code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The container owns the tooltip, timer and fading labels created with it in
      // InitializeComponent.
      if ( disposing )
      {
        if ( components != null )
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }


    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.onOffHoursLvw = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.readParameterTypeLbl = new System.Windows.Forms.Label();
            this.selectionGbx = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.readValuesBtn = new System.Windows.Forms.Button();
            this.historySnapshotCbo = new System.Windows.Forms.ComboBox();
            this.historyNumberLbl = new System.Windows.Forms.Label();
            this.saveSnapshotFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.readingErrorFLl = new Evnevio.Components.Common.FadingLabel(this.components);
            this.saveSnapshotBtn = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveSnapshotLabelTmr = new System.Windows.Forms.Timer(this.components);
            this.noConnectionPnl.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.selectionGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // noConnectionPnl
            // 
            this.noConnectionPnl.Size = new System.Drawing.Size(576, 86);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.groupBox1);
            this.contentPanel.Controls.Add(this.selectionGbx);
            this.contentPanel.Size = new System.Drawing.Size(576, 408);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.onOffHoursLvw);
            this.groupBox1.Controls.Add(this.readParameterTypeLbl);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 83);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(576, 325);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // onOffHoursLvw
            // 
            this.onOffHoursLvw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.onOffHoursLvw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onOffHoursLvw.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onOffHoursLvw.GridLines = true;
            this.onOffHoursLvw.Location = new System.Drawing.Point(3, 39);
            this.onOffHoursLvw.Name = "onOffHoursLvw";
            this.onOffHoursLvw.Size = new System.Drawing.Size(570, 283);
            this.onOffHoursLvw.TabIndex = 1;
            this.onOffHoursLvw.UseCompatibleStateImageBehavior = false;
            this.onOffHoursLvw.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Parameter Type";
            this.columnHeader1.Width = 250;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Hours";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Minutes";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 100;
            // 
            // readParameterTypeLbl
            // 
            this.readParameterTypeLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.readParameterTypeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readParameterTypeLbl.Location = new System.Drawing.Point(3, 16);
            this.readParameterTypeLbl.Name = "readParameterTypeLbl";
            this.readParameterTypeLbl.Size = new System.Drawing.Size(570, 23);
            this.readParameterTypeLbl.TabIndex = 2;
            this.readParameterTypeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readParameterTypeLbl.Visible = false;
            // 
            // selectionGbx
            // 
            this.selectionGbx.Controls.Add(this.btnRefresh);
            this.selectionGbx.Controls.Add(this.readValuesBtn);
            this.selectionGbx.Controls.Add(this.historySnapshotCbo);
            this.selectionGbx.Controls.Add(this.historyNumberLbl);
            this.selectionGbx.Controls.Add(this.saveSnapshotFLl);
            this.selectionGbx.Controls.Add(this.readingErrorFLl);
            this.selectionGbx.Controls.Add(this.saveSnapshotBtn);
            this.selectionGbx.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectionGbx.Location = new System.Drawing.Point(0, 0);
            this.selectionGbx.Name = "selectionGbx";
            this.selectionGbx.Size = new System.Drawing.Size(576, 83);
            this.selectionGbx.TabIndex = 0;
            this.selectionGbx.TabStop = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(207, 11);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(90, 23);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Get &Parameters";
            this.toolTip.SetToolTip(this.btnRefresh, "Get the period of data to read from the meter");
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // readValuesBtn
            // 
            this.readValuesBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.readValuesBtn.Location = new System.Drawing.Point(384, 11);
            this.readValuesBtn.Name = "readValuesBtn";
            this.readValuesBtn.Size = new System.Drawing.Size(90, 23);
            this.readValuesBtn.TabIndex = 2;
            this.readValuesBtn.Text = "&Read Values";
            this.toolTip.SetToolTip(this.readValuesBtn, "Read the parameters from the meter");
            this.readValuesBtn.UseVisualStyleBackColor = true;
            this.readValuesBtn.Click += new System.EventHandler(this.readValuesBtn_Click);
            // 
            // historySnapshotCbo
            // 
            this.historySnapshotCbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.historySnapshotCbo.FormattingEnabled = true;
            this.historySnapshotCbo.Location = new System.Drawing.Point(52, 13);
            this.historySnapshotCbo.Name = "historySnapshotCbo";
            this.historySnapshotCbo.Size = new System.Drawing.Size(149, 21);
            this.historySnapshotCbo.TabIndex = 0;
            // 
            // historyNumberLbl
            // 
            this.historyNumberLbl.AutoSize = true;
            this.historyNumberLbl.Location = new System.Drawing.Point(6, 16);
            this.historyNumberLbl.Name = "historyNumberLbl";
            this.historyNumberLbl.Size = new System.Drawing.Size(40, 13);
            this.historyNumberLbl.TabIndex = 14;
            this.historyNumberLbl.Text = "Period:";
            // 
            // saveSnapshotFLl
            // 
            this.saveSnapshotFLl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotFLl.BackColor = System.Drawing.Color.Transparent;
            this.saveSnapshotFLl.ChangeRate = 2;
            this.saveSnapshotFLl.FadingEnabled = true;
            this.saveSnapshotFLl.HeightAutoResize = true;
            this.saveSnapshotFLl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotFLl.Interval = 16;
            this.saveSnapshotFLl.Location = new System.Drawing.Point(354, 37);
            this.saveSnapshotFLl.MinimumSize = new System.Drawing.Size(204, 13);
            this.saveSnapshotFLl.Name = "saveSnapshotFLl";
            this.saveSnapshotFLl.Size = new System.Drawing.Size(216, 13);
            this.saveSnapshotFLl.TabIndex = 11;
            this.saveSnapshotFLl.Text = "Snapshot saved at 30/06/2010 15:29:00";
            this.saveSnapshotFLl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveSnapshotFLl.Visible = false;
            // 
            // readingErrorFLl
            // 
            this.readingErrorFLl.BackColor = System.Drawing.SystemColors.Control;
            this.readingErrorFLl.ChangeRate = 2;
            this.readingErrorFLl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.readingErrorFLl.FadingEnabled = true;
            this.readingErrorFLl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readingErrorFLl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.readingErrorFLl.HeightAutoResize = true;
            this.readingErrorFLl.Interval = 16;
            this.readingErrorFLl.Location = new System.Drawing.Point(3, 64);
            this.readingErrorFLl.MinimumSize = new System.Drawing.Size(274, 16);
            this.readingErrorFLl.Name = "readingErrorFLl";
            this.readingErrorFLl.Size = new System.Drawing.Size(570, 16);
            this.readingErrorFLl.TabIndex = 6;
            this.readingErrorFLl.Text = "Unable to read parameters from the meter!";
            this.readingErrorFLl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.readingErrorFLl.Visible = false;
            // 
            // saveSnapshotBtn
            // 
            this.saveSnapshotBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveSnapshotBtn.Enabled = false;
            this.saveSnapshotBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.saveSnapshotBtn.Location = new System.Drawing.Point(480, 11);
            this.saveSnapshotBtn.Name = "saveSnapshotBtn";
            this.saveSnapshotBtn.Size = new System.Drawing.Size(90, 23);
            this.saveSnapshotBtn.TabIndex = 3;
            this.saveSnapshotBtn.Text = "Save &Snapshot";
            this.saveSnapshotBtn.UseVisualStyleBackColor = true;
            this.saveSnapshotBtn.Click += new System.EventHandler(this.saveSnapshotBtn_Click);
            // 
            // saveSnapshotLabelTmr
            // 
            this.saveSnapshotLabelTmr.Interval = 10000;
            this.saveSnapshotLabelTmr.Tick += new System.EventHandler(this.saveSnapshotLabelTmr_Tick);
            // 
            // OnOffHoursReadingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "On - Off Parameters";
            this.Name = "OnOffHoursReadingFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::ConfigViewSPM.Properties.Resources.Reading_Child;
            this.Load += new System.EventHandler(this.OnOffHoursReadingFrame_Load);
            this.VisibleChanged += new System.EventHandler(this.OnOffHoursReadingFrame_VisibleChanged);
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.selectionGbx.ResumeLayout(false);
            this.selectionGbx.PerformLayout();
            this.ResumeLayout(false);

    }


    #endregion

  }
}
