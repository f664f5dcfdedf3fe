using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;

namespace JalnoDor
{
	/// <summary>
	/// Summary description for CeweMCPlugIn.
	/// </summary>
	[Serializable()]
	[XmlRoot()]
	public class CeweMCPlugIn : System.Windows.Forms.UserControl, JalnoDor.ITalsaviaMCPlugIn
	{
		// constructors and destructors
		public CeweMCPlugIn()
		{
			InitializeComponent();

      // Paints everything in WM_PAINT into a back buffer, which avoids flicker when the panel
      // redraws.
      this.SetStyle(ControlStyles.UserPaint | 
        ControlStyles.AllPaintingInWmPaint | 
        ControlStyles.OptimizedDoubleBuffer, true);

      // These are the default languages. A derived plugin can replace the whole list through the
      // protected setter.
      _supportedLanguages.Add(new CultureInfo("en-GB"));
      _supportedLanguages.Add(new CultureInfo("fr-FR"));
      _supportedLanguages.Add(new CultureInfo("es-ES"));
      _supportedLanguages.Add(new CultureInfo("de-DE"));
      _supportedLanguages.Add(new CultureInfo("sv-SE"));
    }

    private List<CultureInfo> _supportedLanguages = new List<CultureInfo>();

    /// <summary>
    /// Languages supported by the Plugin
    /// </summary>
    public List<CultureInfo> SupportedLanguages
    {
      get { return _supportedLanguages; }
      protected set { _supportedLanguages = value; }
    }

    protected string _caption = "PlugIn";
    private string _clingyErrorMessage = string.Empty;

    /// <summary>
    /// Help topic of the frame on show; the host opens it from its help menu, an empty id opens the contents.
    /// </summary>
    public static string HelpContextID = string.Empty;

    // Product and launch details the host sets at start (written as BaseListboxFrame.*, read by every kind of frame).
    public static int BaseProductCode;
    public static string BaseProductName = string.Empty;
    // Read with ToUpper(), so it is never null.
    public static string LaunchedProductName = string.Empty;
    public static string BaseConnectionProperty = string.Empty;
    public static string BaseAccessLevelDetail = string.Empty;
    public static bool FreeLicenseProductKey;

    public event ClickDelegate Clicked;
    public event AddRemovePluginDelegate AddRemovePlugin;
    public event UpdateMeterStatusDetailDelegate UpdateMeterStatusDetail;
    public event UpdateProgressStatusDelegate UpdateProgressStatus;
    public event ShowHelpUsingContextIDDelegate ShowHelpUsingContextID;

    /// <summary>
    ///     Raise the Clicked event
    /// </summary>
    public void DoClick(EventArgs e)
    {
      // If there are no subscribers, nothing happens.
      if (Clicked != null)
      {
        Clicked(this, e);
      }
    }

    // fields
    private TreeNode _treeNode = null;								// TreeNode to display the Plugin
		private int _imageIndex = 0;									// ImageIndex
		private Image _image = null;									// Image
		private CewePlugInType _plugInType = CewePlugInType.TREEVIEW_PLUGIN;	// PlugIn Type

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;



		// public functions

    [XmlIgnore()]
    public string CodeBasePath
    {
      get
      {
        return Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath);
      }

    }


    public virtual string GetPath()
    {
			// Location is a plain file system path to the assembly that holds this base class.
			return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
		}

    /// <summary>
    /// TreeNode of the Plugin
    /// </summary>
    public TreeNode treeNode
    {
      get
      {
        return _treeNode;
      }
      set
      {
        _treeNode = value;
      }
    }
        
        /// <summary>
        /// ImageIndex of the Plugin
        /// </summary>
        public int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			set
			{
				_imageIndex = value;
			}
		}

        /// <summary>
        /// Image of the Plugin
        /// </summary>
        public Image PlugInImage
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
			}
		}

		/// <summary>
		/// Type of the Plugin
		/// </summary>
		public CewePlugInType PlugInType
		{
			get
			{
				return _plugInType;
			}
			set
			{
				_plugInType = value;
			}
		}
		 
        /// <summary>
        /// Caption of the Plugin
        /// </summary>
        [Localizable(true)]
        public virtual string Caption
        {
          get
          {
            return _caption;
          }
          set
          {
            _caption = value;
            // Keeps the header label and any tree node showing the same caption.
            _topLabel.Text = _caption;
            if (_treeNode != null)
            {
              _treeNode.Text = _caption;
            }
          }
        }

		// public overrides

		/// <summary>
		/// ToString()
		/// </summary>
		/// <returns>Caption</returns>
		public override string ToString()
		{
			// Lists and trees that call ToString show the caption.
			return _caption;
		}

    /// <summary>
    /// Called when a new plugin is to be tested
    /// </summary>
    public virtual void TestFunction()
    {
    }

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Tells the host to show or hide this plugin's tool strip items along with the panel.
			// This is skipped unless both the delegate and the items have been set.
			if (this.SetMenu != null && _toolStripItems != null)
			{
				this.SetMenu(this.Visible, _toolStripItems);
			}
			base.OnVisibleChanged (e);
		}

		protected override void OnEnter(EventArgs e)
		{
		}

		protected override void OnLeave(EventArgs e)
		{
		}

      // virtual public functions

      public virtual void InsertMenuItems(MenuStrip menuStrip)
      {
      }

      /// <summary>
      ///     Add the tool bar items
      /// </summary>
      public virtual void InsertToolBarItems(ToolStrip toolStrip)
      {
      }

      public virtual void RemoveMenuItems(MenuStrip menuStrip)
      {
      }



      public virtual void RemoveToolBarItems(ToolStrip toolStrip)
      {
      }

      /// <summary>
      /// Add the child plugins
      /// </summary>
      public virtual void AddChilds(XmlNodeList nodes)
      {
      }

      public virtual void SetLanguage(CultureInfo cultureInfo)
      {
        // Sets both the formatting culture and the resource culture of the calling thread before
        // the children and this panel reload their text.
        Thread.CurrentThread.CurrentCulture = cultureInfo;
        Thread.CurrentThread.CurrentUICulture = cultureInfo;
                
        // apply to childs
        foreach (CeweMCPlugIn plugIn in _childPlugIns)
        {
          plugIn.SetLanguage(cultureInfo);
        }

        LanguageChangerSingleton.Instance.ChangeLanguage(this, cultureInfo);
      }

      public virtual bool SupportsLanguage(CultureInfo cultureInfo)
      {
        // Cultures are matched by name, so "fr-FR" matches only "fr-FR" and not the neutral "fr".
        foreach (CultureInfo c in _supportedLanguages)
        {
          if (c.Name == cultureInfo.Name)
            return true;
        }
        return false;
      }

      /// <summary>
      ///     Add a child PlugIn
      /// </summary>
      protected virtual void AddChildPlugIn(CeweMCPlugIn plugIn)
      {
        lock (_childPlugIns)
        {
          _childPlugIns.Add(plugIn);
        }
      }

      /// <summary>
      /// Add a Dynamic Child plugin
      /// </summary>
      protected virtual void AddDynamicChildPlugIn(CeweMCPlugIn plugIn, TreeNode treeNode)
      {
        lock (_childPlugIns)
        {
          _childPlugIns.Add(plugIn);
        }
        // The child is added to the list before the host is told, so the host already sees it
        // through GetChildPlugIns. A subscriber to AddRemovePlugin is required.
        AddRemovePlugin(true, plugIn, treeNode);
      }

		/// <summary>
		/// Remove a Dynamic child plugin
		/// </summary>
		protected virtual void RemoveDynamicChildPlugIn(CeweMCPlugIn plugIn, TreeNode treeNode)
		{
			// The host is told before the child leaves the list, so the child is still listed
			// while the host removes it.
			AddRemovePlugin(false, plugIn, treeNode);
			lock (_childPlugIns)
			{
				_childPlugIns.Remove(plugIn);
			}
		}


		 /// <summary>
		 /// Retrieve the child plugins
		 /// </summary>
		 public virtual CeweMCPlugIn[] GetChildPlugIns()
		 {
			 // Returns a copy, so callers cannot add to or remove from the internal list.
			 CeweMCPlugIn[] plugIns = new CeweMCPlugIn[_childPlugIns.Count];
			 for (int i = 0; i < _childPlugIns.Count; i++)
			 {
				 plugIns[i] = _childPlugIns[i];
			 }
			 return	plugIns;
		 }


		 /// <summary>
		 /// Update the meter status detail in the Main window
		 /// </summary>
		 protected virtual void UpdateMeterStatusDetailPlugIn(string desc)
		 {
			 UpdateMeterStatusDetail(desc);
		 }

		 /// <summary>
		 /// Update the progress status in the Main window
		 /// </summary>
		 protected virtual void UpdateProgressStatusPlugIn(int ResultCode = -99)
		 {
			// -99 is sent when the caller gives no result code.
			UpdateProgressStatus(ResultCode);
		 }

		 /// <summary>
		 /// Show the on-line help in the Main window
		 /// </summary>
		 protected virtual void ShowHelpUsingContextIDPlugIn()
		 {
			ShowHelpUsingContextID();
		 }


        protected virtual void menu_Click(object sender, EventArgs e)
        {
         if (sender is ToolStripMenuItem)
         {
            ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)sender;
            // The menu item's Tag carries the plugin it targets. Items without a plugin in the Tag
            // are ignored.
            if (toolStripMenu.Tag != null && toolStripMenu.Tag is CeweMCPlugIn)
            {
               ((CeweMCPlugIn)toolStripMenu.Tag).DoClick(e);
            }
         }
        }

        /// <summary>
        /// PlugIn persist data
        /// </summary>
        public virtual string GetPersistData()
        {
          return "";
        }


        /// <summary>
        /// PlugIn persist data
        /// </summary>
        public virtual void WritePersistData(XmlWriter writer)
        {
          Assembly assembly = Assembly.GetAssembly(this.GetType());

          string[] list = assembly.FullName.Split(new char[] {','});

          writer.WriteAttributeString("Location", assembly.Location);
          writer.WriteAttributeString("Name", String.Format("{0}.{1}", list[0], this.Name));
          writer.WriteAttributeString("Version", assembly.GetName().Version.ToString());
          // The caption is written as the product group, so changing Caption changes what is saved
          // here.
          writer.WriteAttributeString("ProductGroup", Caption);
          
          
        }

        /// <summary>
        /// Allow the plugin to update parameters inited by instance of the 
        /// plugin. Called when plugin is loaded from the manifest file.
        /// </summary>
        public virtual void SetInstanceParameters()
        {
        }

        private void CeweMCPlugIn_VisibleChanged(object sender, EventArgs e)
        {
        }

       public virtual void DoActivatePlugIn()
       {
       }

       #region Styling

       private ToolStripItemCollection _toolStripItems = null;
       
       // ^ Properties
       /// <summary>
       /// Returns the ToolStripItem, if any.
       /// </summary>
       public ToolStripItemCollection ToolStripItems
       {
         get { return _toolStripItems; }
         set { _toolStripItems = value; }
       }

       ContextMenuStrip _contextMenuStrip = null;

       /// <summary>
       /// Returns the ContextToolStripItem, if any
       /// </summary>
       public ContextMenuStrip ContextMenuStripItem
       {
         get { return _contextMenuStrip; }
         set { _contextMenuStrip = value; }
       }

       Panel _topPanel = null;
       Label _topLabel = null;
       StatusStrip _statusPanel = null;
       protected Panel contentPanel = null;
       public SetMenuDelegate SetMenu = null;

       public StatusStrip StatusPanel
       {
         get { return _statusPanel; }
         set { _statusPanel = value; }
       }

       /// <summary>
       /// ^ Components
       /// </summary>
       private void InitializeComponent()
       {
         this.components = new System.ComponentModel.Container();
         this._topPanel = new System.Windows.Forms.Panel();
         this._topLabel = new System.Windows.Forms.Label();
         this._contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.contentPanel = new System.Windows.Forms.Panel();
         this._topPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // _topPanel
         // 
         this._topPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
         this._topPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this._topPanel.Controls.Add(this._topLabel);
         this._topPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this._topPanel.Location = new System.Drawing.Point(0, 0);
         this._topPanel.Name = "_topPanel";
         this._topPanel.Size = new System.Drawing.Size(592, 24);
         this._topPanel.TabIndex = 1;
         // 
         // _topLabel
         // 
         this._topLabel.Dock = System.Windows.Forms.DockStyle.Top;
         this._topLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this._topLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
         this._topLabel.Location = new System.Drawing.Point(0, 0);
         this._topLabel.Name = "_topLabel";
         this._topLabel.Size = new System.Drawing.Size(588, 20);
         this._topLabel.TabIndex = 0;
         this._topLabel.Text = "SubPanel";
         this._topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // _contextMenuStrip
         // 
         this._contextMenuStrip.Name = "contextMenuStrip1";
         this._contextMenuStrip.Size = new System.Drawing.Size(61, 4);
         // 
         // contentPanel
         // 
         this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.contentPanel.Location = new System.Drawing.Point(0, 24);
         this.contentPanel.Name = "contentPanel";
         this.contentPanel.Size = new System.Drawing.Size(592, 408);
         this.contentPanel.TabIndex = 2;
         // 
         // CeweMCPlugIn
         // 
         this.AutoScroll = true;
         this.Controls.Add(this.contentPanel);
         this.Controls.Add(this._topPanel);
         this.DoubleBuffered = true;
         this.Name = "CeweMCPlugIn";
         this.Size = new System.Drawing.Size(592, 432);
         this.VisibleChanged += new System.EventHandler(this.CeweMCPlugIn_VisibleChanged);
         this._topPanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }

       // ^ Functions
       /// <summary>
       /// ^ Status Label Text
       /// </summary>
       public void ClearStatusLabelText()
       {
         SetStatusLabelText("");
       }

       /// <summary>
       /// Set the Statuslabel text
       /// </summary>
       public void SetStatusLabelText(string statusText)
       {
         if (StatusLabel != null)
         {
           this.StatusLabel.Text = statusText;
           // An empty string hides the label and any other text shows it. The text must not be
           // null, because its Length is read.
           if (statusText.Length > 0)
             this.StatusLabel.Visible = true;
           else
             this.StatusLabel.Visible = false;
           // Forces the label to repaint straight away with the new text.
           this.StatusLabel.Invalidate();
         }
       }

       /// <summary>
       /// ^ Error Label Text
       /// </summary>
       public void ClearErrorLabelText()
       {
         SetErrorLabelText("");
       }

       /// <summary>
       /// Set the Errorlabel text
       /// </summary>
       public void SetErrorLabelText(string errorText)
       {
         if (ErrorLabel != null)
         {
           this.ErrorLabel.Text = errorText;
           if (errorText.Length > 0)
             this.ErrorLabel.Visible = true;
           else
             this.ErrorLabel.Visible = false;
         }
       }


       public string ClingyErrorMessage
       {
         get { return _clingyErrorMessage; }
         set { _clingyErrorMessage = value; }
       }

       /// <summary>
       /// ^ Clingy Error Label Text
       /// </summary>
       public void ClearClingyErrorLabelText()
       {
         SetClingyErrorLabelText("");
       }

       /// <summary>
       /// Set the Clingy Error Text
       /// </summary>
       public void SetClingyErrorLabelText(string errorText)
       {
         if (ClingyErrorLabel != null)
         {
           this.ClingyErrorLabel.Text = errorText;
           if (errorText.Length > 0)
             this.ClingyErrorLabel.Visible = true;
           else
             this.ClingyErrorLabel.Visible = false;
         }
       }

       /// <summary>
       /// ^ Version Label Text
       /// </summary>
       public void ClearVersionLabelText()
       {
         SetVersionLabelText("");
       }

       /// <summary>
       /// Set the Versionlabel text
       /// </summary>
       public void SetVersionLabelText(string text)
       {
         if (VersionStatusLabel != null)
         {
           this.VersionStatusLabel.Text = text;
           if (text.Length > 0)
             this.VersionStatusLabel.Visible = true;
           else
             this.VersionStatusLabel.Visible = false;

         }
       }

       /// <summary>
       /// ^ Picture Label
       /// </summary>
       public void ClearPictureLabel()
       {
         // A null image hides the picture label.
         SetPictureLabel(null);
       }

       /// <summary>
       /// Set the Picture label
       /// </summary>
       public void SetPictureLabel(Image picture)
       {
         if (PictureLabel != null)
         {
           // Layout is suspended while the image and visibility change, so the strip lays out once
           // when it resumes.
           this._statusPanel.SuspendLayout();
           this.PictureLabel.Image = picture;
           if (picture != null)
             this.PictureLabel.Visible = true;
           else
             this.PictureLabel.Visible = false;
           this._statusPanel.ResumeLayout();
         }
       }

       /// <summary>
       /// ^ Progress Bar
       /// </summary>
       public ToolStripProgressBar ProgressBar
       {
         get
         {
           if (_statusPanel != null)
           {
             // The progress bar has to be the first item of the status strip. If another item type
             // sits there, this returns null and every progress method does nothing.
             return _statusPanel.Items[0] as ToolStripProgressBar;
           }
           return null;
         }
       }

       /// <summary>
       ///     Initialize the progress bar
       /// </summary>
       public void InitializeProgressBar()
       {
         // The default range is 0 to 100, so values can be read as percentages.
         InitializeProgressBar(0, 100);
       }
       /// <summary>
       /// Initialize the progress bar
       /// </summary>
       public void InitializeProgressBar(int minimum, int maximum)
       {
         if (ProgressBar != null)
         {
           ProgressBar.Minimum = minimum;
           ProgressBar.Maximum = maximum;
           ProgressBar.Value = minimum;
         }
       }

       /// <summary>
       /// Report progress change value
       /// </summary>
       public void ReportProgressChange(int change)
       {
         if (ProgressBar != null)
         {
           // Caps the bar at Maximum. The first test catches a single step larger than the whole
           // range, the second catches a step that would pass the end. With Maximum 100, Value 95
           // and change 10, the bar stops at 100.
           if (change > ProgressBar.Maximum || ProgressBar.Value + change > ProgressBar.Maximum)
           {
             ProgressBar.Value = ProgressBar.Maximum;
           }
           else
           {
             ProgressBar.Value = ProgressBar.Value + change;
           }
         }
       }

       /// <summary>
			 /// Report progress value
			 /// </summary>
			 public void ReportProgress(int complete)
			 {
				 if (ProgressBar != null)
				 {
					 if (complete > ProgressBar.Maximum)
					 {
						 ProgressBar.Value = ProgressBar.Maximum;
					 }
					 else
					 {
						 ProgressBar.Value = complete;
					 }
				 }
			 }

       /// <summary>
       /// Report progress change view percentage value
       /// </summary>
       public void ReportProgressChangePercent(int percentChange)
       {
         if (ProgressBar != null)
         {
           // Multiplies before dividing so integer division loses as little as possible. With
           // Minimum 0, Maximum 200 and percentChange 10, change is 10 * 200 / 100 = 20; with
           // Maximum 30 and percentChange 5, 150 / 100 truncates to 1.
           int change = percentChange * (ProgressBar.Maximum - ProgressBar.Minimum) / 100;
           if (change > ProgressBar.Maximum || ProgressBar.Value + change > ProgressBar.Maximum)
           {
             ProgressBar.Value = ProgressBar.Maximum;
           }
           else
           {
             ProgressBar.Value = ProgressBar.Value + change;
           }
         }
       }

       /// <summary>
			 /// Report progress view percentage value
			 /// </summary>
			 public void ReportProgressPercent(int percentComplete)
			 {
        if (ProgressBar != null)
				 {
					 // Converts a percentage into bar units from Minimum to Maximum. With Minimum 0,
					 // Maximum 250 and percentComplete 40 the bar is set to 40 * 250 / 100 = 100;
					 // 120 percent gives 300, which the next test caps at 250.
					 int complete = ProgressBar.Minimum + percentComplete * (ProgressBar.Maximum - ProgressBar.Minimum) / 100;
					 if (complete > ProgressBar.Maximum)
					 {
						 ProgressBar.Value = ProgressBar.Maximum;
					 }
					 else
					 {
						 ProgressBar.Value = complete;
					 }
				 }
			 }

       public ToolStripStatusLabel PictureLabel
       {
         // Each status label is looked up by its item name in the host's status strip. If the
         // strip is not set or has no item of that name, this returns null and the matching Set
         // and Clear methods do nothing.
         get { return (_statusPanel == null) ? null : _statusPanel.Items["pictureStatusLabel"] as ToolStripStatusLabel; }
       }

       public ToolStripStatusLabel StatusLabel
       {
         get { return (_statusPanel == null) ? null : _statusPanel.Items["textStatusLabel"] as ToolStripStatusLabel; }
       }

       public ToolStripStatusLabel ErrorLabel
       {
         get { return (_statusPanel == null) ? null : _statusPanel.Items["errorStatusLabel"] as ToolStripStatusLabel; }
       }

       public ToolStripStatusLabel ClingyErrorLabel
       {
         get { return (_statusPanel == null) ? null : _statusPanel.Items["clingyErrorStatusLabel"] as ToolStripStatusLabel; }
       }

       public ToolStripStatusLabel VersionStatusLabel
       {
         get { return (_statusPanel == null) ? null : _statusPanel.Items["versionStatusLabel"] as ToolStripStatusLabel; }
       }

       #endregion

       private List<CeweMCPlugIn> _childPlugIns = new List<CeweMCPlugIn>();

    }
}
