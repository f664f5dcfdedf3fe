/*
 * Shows a dialog that presets the product type and product from a tree node, lets the user pick a
 * version, and on OK writes the selection into GlobalData. The Load handler calls PopulateControls
 * to bind the master lists, then selects the product. Selecting the product fires a handler that
 * rebinds the version list to that product. In load mode, OK also reads a saved file through
 * LoadConfigurationFile, which rebuilds GlobalData.GateWayConfig from its Setcfg and
 * LockConfiguration lines; otherwise OK starts an empty configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GBHUBDevices.DataOperation;
using GBHUBDevices.Common;
using static GBHUBDevices.DataOperation.GBSMMasterData;
using System.IO;
using Spark.Extensions;
using GBHUBDevices.ConfigurationData;
namespace GBHUBDevices.Forms
{
	/// <summary>
	/// Dialog that fixes product type, name and version, then either starts an empty gateway
	/// configuration or loads one from file into GlobalData.
	/// </summary>
	public class AddGatewayForm : Form
	{
		/// <summary>
		/// Holds the tree node's text; the Load handler uses it to preselect the product and its
		/// type.
		/// </summary>
		private string productname;
		private GBHUBDevices.DataOperation.DataFilter ObjDataFilter;
		private List<ProductMst> pmstlist;
		private List<ProductTypeMst> ptmstlist;
		private List<ProductVersionMst> pvmstlist;
		/// <summary>
		/// Set by LoadConfigurationFile to true as soon as the header line matches, before any key
		/// lines are parsed.
		/// </summary>
		public bool blnIsCorrectFileLoaded;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grpbxProductSelection;
		private System.Windows.Forms.ComboBox CmbxMeterTypeList;
		private System.Windows.Forms.Label LblProductType;
		private System.Windows.Forms.ComboBox CmbxProductList;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.ComboBox CmbxVersionInfo;
		private System.Windows.Forms.Label LblVersionInfo;
		private System.Windows.Forms.ComboBox CmbxClemName;
		private System.Windows.Forms.Label LblClemName;
		private System.Windows.Forms.GroupBox grpbxbtncontrols;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Leaves productname null, so the Load handler looks up a product whose name is null.
		/// </summary>
		public AddGatewayForm()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// The node's text must match a ProductName in the master list, or the First call in the
		/// Load handler throws.
		/// </summary>
		public AddGatewayForm(TreeNode tn)
		{
			this.InitializeComponent();
			this.productname = tn.Text;
		}
		public void PopulateControls()
		{
			this.ObjDataFilter = new GBHUBDevices.DataOperation.DataFilter();
			this.ptmstlist = new List<ProductTypeMst>(this.ObjDataFilter.GetGBSMProductTypeOptionsSuppported());
			this.pmstlist = new List<ProductMst>(this.ObjDataFilter.GetGBSMProductListSupported());
			// The version list must be filled before the product combo is bound below, because
			// that binding runs CmbxProductList_SelectedIndexChanged, which filters pvmstlist.
			this.pvmstlist = new List<ProductVersionMst>(this.ObjDataFilter.GetGBSMProductVersionMasterData());
			this.CmbxMeterTypeList.DisplayMember = "PTypeDescription";
			this.CmbxMeterTypeList.ValueMember = "PTypeID";
			this.CmbxMeterTypeList.DataSource = this.ptmstlist;
			// DisplayMember and ValueMember are set before DataSource because binding fires
			// SelectedIndexChanged, whose handler casts SelectedValue to int.
			this.CmbxProductList.DisplayMember = "ProductName";
			this.CmbxProductList.ValueMember = "PId";
			this.CmbxProductList.DataSource = this.pmstlist;
		}
		/// <summary>
		/// Any exception here is swallowed by the empty catch; no message is shown.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.ObjDataFilter = new GBHUBDevices.DataOperation.DataFilter();
				// A version value that cannot convert to an integer throws here, before
				// DialogResult is set, so the dialog stays open.
				System.Convert.ToInt32(this.CmbxVersionInfo.SelectedValue);
				// From here on the result is already OK, so if a later line throws, the dialog
				// still returns OK with GlobalData only partly updated.
				base.DialogResult = System.Windows.Forms.DialogResult.OK;
				GBHUBDevices.Common.GlobalData.HashInformation = "#SkyLine i510 #GBSM #Gateway";
				// SelectedValue is the PTypeID of the chosen type, while the product name and
				// version are taken from the combos' display text.
				GBHUBDevices.Common.GlobalData.selectedproducttype = System.Convert.ToInt32(this.CmbxMeterTypeList.SelectedValue);
				GBHUBDevices.Common.GlobalData.selectedproductname = this.CmbxProductList.Text;
				GBHUBDevices.Common.GlobalData.selectedproductversion = this.CmbxVersionInfo.Text;
				// New mode gets an empty configuration; load mode reads the saved file and locks
				// the product choice.
				if (!GBHUBDevices.Common.GlobalData.IsOperationTypeLoad)
				{
					GBHUBDevices.Common.GlobalData.GateWayConfig = new GBHUBDevices.ConfigurationData.ConfigurationParams();
					GBHUBDevices.Common.GlobalData.GateWayConfig.aGatewayConfiguration = new GBHUBDevices.GatewayContracts.GatewayConfiguration();
				}
				else
				{
					this.LoadConfigurationFile(GBHUBDevices.Common.GlobalData.LoadTariffFileName);
					this.grpbxProductSelection.Enabled = false;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Closes without touching GlobalData, so no configuration is created or loaded.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void AddMeterForm_Load(object sender, System.EventArgs e)
		{
			this.PopulateControls();
			// Setting SelectedValue fires CmbxProductList_SelectedIndexChanged, which rebinds the
			// version combo to this product's versions.
			this.CmbxProductList.SelectedValue = this.pmstlist.First((ProductMst p) => p.ProductName == this.productname).PId;
			// The type is taken from the product's own PTypeId, so type and product always agree;
			// both combos are disabled by the designer.
			this.CmbxMeterTypeList.SelectedValue = this.pmstlist.First((ProductMst p) => p.ProductName == this.productname).PTypeId;
			if (GBHUBDevices.Common.GlobalData.IsOperationTypeLoad)
			{
				this.grpbxProductSelection.Enabled = false;
			}
			else
			{
				this.grpbxProductSelection.Enabled = true;
			}
			this.btnOk.Enabled = true;
		}
		private void CmbxMeterTypeList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// The cast unboxes SelectedValue, so it needs PId to be an int. Example: with PId 3
		/// selected, only versions whose PId is 3 are listed, each shown by VersionNo with
		/// VersionRefNo as its value.
		/// </summary>
		private void CmbxProductList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.CmbxVersionInfo.DisplayMember = "VersionNo";
			this.CmbxVersionInfo.ValueMember = "VersionRefNo";
			this.CmbxVersionInfo.DataSource = (from p in this.pvmstlist
			where p.PId == (int)this.CmbxProductList.SelectedValue
			select p).ToList<ProductVersionMst>();
		}
		/// <summary>
		/// Replaces GlobalData.GateWayConfig before validating, so a rejected file still discards
		/// the previous configuration. Errors are logged, not rethrown.
		/// </summary>
		public void LoadConfigurationFile(string data_File)
		{
			try
			{
				// Used only to call UnpackGatewayConfig; it is never stored.
				GBHUBDevices.ConfigurationData.ConfigurationParams configurationParams = new GBHUBDevices.ConfigurationData.ConfigurationParams();
				GBHUBDevices.Common.GlobalData.GateWayConfig = new GBHUBDevices.ConfigurationData.ConfigurationParams();
				string[] array = File.ReadAllLines(data_File);
				// The first line must start with "Count". An empty file or a first line shorter
				// than five characters throws and goes to the catch.
				if (array[0].Substring(0, 5) != "Count")
				{
					MessageBox.Show("Invalid configuration file selected");
					// Clears the global load flag, so later code treats the operation as a new
					// configuration.
					GBHUBDevices.Common.GlobalData.IsOperationTypeLoad = false;
					this.blnIsCorrectFileLoaded = false;
				}
				else
				{
					this.blnIsCorrectFileLoaded = true;
					string[] array2 = array;
					for (int i = 0; i < array2.Length; i++)
					{
						string value = array2[i];
						// Lines are key=value; keys other than Setcfg and LockConfiguration are
						// ignored.
						string[] array3 = value.ToString().Split(new char[]
						{
							'='
						});
						string text = array3[0];
						if (text != null)
						{
							if (!(text == "Setcfg"))
							{
								// The key's presence locks the configuration; its value is not
								// read.
								if (text == "LockConfiguration")
								{
									GBHUBDevices.Common.GlobalData.GateWayConfig.LockConfig = true;
								}
							}
							else
							{
								// Setcfg holds the gateway configuration as hex; a later Setcfg
								// line replaces an earlier one.
								GBHUBDevices.Common.GlobalData.GateWayConfig.aGatewayConfiguration = configurationParams.UnpackGatewayConfig(BufferUtils.HexToByteArray(array3[1]));
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Logged under the "MainFrame" source tag; nothing is rethrown.
				Logger.Log("MainFrame", "LoadConfigurationFile - On Exe: " + ex.Message);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Only the version combo is editable, since the type and product combos start disabled and
		/// the Clem combo and label are hidden. Both group boxes dock to the top, giving heights of
		/// 125 and 50 inside the 180-pixel client area.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpbxProductSelection = new System.Windows.Forms.GroupBox();
			this.CmbxProductList = new System.Windows.Forms.ComboBox();
			this.CmbxVersionInfo = new System.Windows.Forms.ComboBox();
			this.lblProductName = new System.Windows.Forms.Label();
			this.CmbxClemName = new System.Windows.Forms.ComboBox();
			this.LblVersionInfo = new System.Windows.Forms.Label();
			this.CmbxMeterTypeList = new System.Windows.Forms.ComboBox();
			this.LblClemName = new System.Windows.Forms.Label();
			this.LblProductType = new System.Windows.Forms.Label();
			this.grpbxbtncontrols = new System.Windows.Forms.GroupBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.grpbxProductSelection.SuspendLayout();
			this.grpbxbtncontrols.SuspendLayout();
			base.SuspendLayout();
			this.grpbxProductSelection.Controls.Add(this.CmbxProductList);
			this.grpbxProductSelection.Controls.Add(this.CmbxVersionInfo);
			this.grpbxProductSelection.Controls.Add(this.lblProductName);
			this.grpbxProductSelection.Controls.Add(this.CmbxClemName);
			this.grpbxProductSelection.Controls.Add(this.LblVersionInfo);
			this.grpbxProductSelection.Controls.Add(this.CmbxMeterTypeList);
			this.grpbxProductSelection.Controls.Add(this.LblClemName);
			this.grpbxProductSelection.Controls.Add(this.LblProductType);
			this.grpbxProductSelection.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpbxProductSelection.Location = new System.Drawing.Point(0, 0);
			this.grpbxProductSelection.Name = "grpbxProductSelection";
			this.grpbxProductSelection.Size = new System.Drawing.Size(404, 125);
			this.grpbxProductSelection.TabIndex = 0;
			this.grpbxProductSelection.TabStop = false;
			this.grpbxProductSelection.Text = "Product Selection";
			this.CmbxProductList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxProductList.Enabled = false;
			this.CmbxProductList.FormattingEnabled = true;
			this.CmbxProductList.Location = new System.Drawing.Point(184, 55);
			this.CmbxProductList.Name = "CmbxProductList";
			this.CmbxProductList.Size = new System.Drawing.Size(164, 21);
			this.CmbxProductList.TabIndex = 1;
			this.CmbxProductList.SelectedIndexChanged += new System.EventHandler(this.CmbxProductList_SelectedIndexChanged);
			this.CmbxVersionInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxVersionInfo.FormattingEnabled = true;
			this.CmbxVersionInfo.Location = new System.Drawing.Point(184, 90);
			this.CmbxVersionInfo.Name = "CmbxVersionInfo";
			this.CmbxVersionInfo.Size = new System.Drawing.Size(164, 21);
			this.CmbxVersionInfo.TabIndex = 2;
			this.lblProductName.AutoSize = true;
			this.lblProductName.Location = new System.Drawing.Point(30, 58);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(75, 13);
			this.lblProductName.TabIndex = 0;
			this.lblProductName.Text = "Product Name";
			this.CmbxClemName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxClemName.FormattingEnabled = true;
			this.CmbxClemName.Location = new System.Drawing.Point(184, 125);
			this.CmbxClemName.Name = "CmbxClemName";
			this.CmbxClemName.Size = new System.Drawing.Size(164, 21);
			this.CmbxClemName.TabIndex = 1;
			this.CmbxClemName.Visible = false;
			this.LblVersionInfo.AutoSize = true;
			this.LblVersionInfo.Location = new System.Drawing.Point(30, 93);
			this.LblVersionInfo.Name = "LblVersionInfo";
			this.LblVersionInfo.Size = new System.Drawing.Size(59, 13);
			this.LblVersionInfo.TabIndex = 0;
			this.LblVersionInfo.Text = "Version No";
			this.CmbxMeterTypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CmbxMeterTypeList.Enabled = false;
			this.CmbxMeterTypeList.FormattingEnabled = true;
			this.CmbxMeterTypeList.Location = new System.Drawing.Point(184, 20);
			this.CmbxMeterTypeList.Name = "CmbxMeterTypeList";
			this.CmbxMeterTypeList.Size = new System.Drawing.Size(164, 21);
			this.CmbxMeterTypeList.TabIndex = 0;
			this.CmbxMeterTypeList.SelectedIndexChanged += new System.EventHandler(this.CmbxMeterTypeList_SelectedIndexChanged);
			this.LblClemName.AutoSize = true;
			this.LblClemName.Location = new System.Drawing.Point(30, 128);
			this.LblClemName.Name = "LblClemName";
			this.LblClemName.Size = new System.Drawing.Size(61, 13);
			this.LblClemName.TabIndex = 0;
			this.LblClemName.Text = "Clem Name";
			this.LblClemName.Visible = false;
			this.LblProductType.AutoSize = true;
			this.LblProductType.Location = new System.Drawing.Point(30, 23);
			this.LblProductType.Name = "LblProductType";
			this.LblProductType.Size = new System.Drawing.Size(71, 13);
			this.LblProductType.TabIndex = 0;
			this.LblProductType.Text = "Product Type";
			this.grpbxbtncontrols.Controls.Add(this.btnCancel);
			this.grpbxbtncontrols.Controls.Add(this.btnOk);
			this.grpbxbtncontrols.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpbxbtncontrols.Location = new System.Drawing.Point(0, 125);
			this.grpbxbtncontrols.Name = "grpbxbtncontrols";
			this.grpbxbtncontrols.Size = new System.Drawing.Size(404, 50);
			this.grpbxbtncontrols.TabIndex = 3;
			this.grpbxbtncontrols.TabStop = false;
			this.btnCancel.Location = new System.Drawing.Point(199, 19);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 21);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOk.Location = new System.Drawing.Point(118, 19);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 21);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(404, 180);
			base.Controls.Add(this.grpbxbtncontrols);
			base.Controls.Add(this.grpbxProductSelection);
			base.Name = "AddGatewayForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Gateway";
			base.Load += new System.EventHandler(this.AddMeterForm_Load);
			this.grpbxProductSelection.ResumeLayout(false);
			this.grpbxProductSelection.PerformLayout();
			this.grpbxbtncontrols.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
