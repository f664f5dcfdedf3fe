/*
 * Dialog for choosing an IHD product type, product and version. On load it fills the lists from
 * DataFilter, preselects the product whose name matches the tree node text, and rebinds the
 * version list whenever the product changes. OK writes the choices into GlobalData and either
 * creates a blank IHDConfiguration or, in load mode, fills GlobalData.IHDConfig from a key=value
 * configuration file.
 */
using MultiUtilityPipit.ConfigurationData;
using MultiUtilityPipit.DataOperation;
using static MultiUtilityPipit.DataOperation.GBSMMasterData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MultiUtilityPipit.Common;
using Spark.Extensions;

namespace MultiUtilityPipit.Forms
{
    public partial class AddIHDForm : Form
    {
        /// <summary>
        /// Set only by the TreeNode constructor; Load needs a product with exactly this name.
        /// </summary>
        string productname;
        DataFilter ObjDataFilter = null;
        /// <summary>
        /// Becomes true once a file whose first line starts with COUNT has been accepted.
        /// </summary>
        public bool blnIsCorrectFileLoaded = false;

        List<ProductMst> mProductLst;
        List<ProductTypeMst> mProductTypeLst;
        List<ProductVersionMst> mProductVersionLst;

        public AddIHDForm()
        {
            InitializeComponent();
        }

        public AddIHDForm(TreeNode tn)
        {
            InitializeComponent();
            productname = tn.Text;
        }
        /// <summary>
        /// The version list is loaded before the product combo is bound, because binding that combo
        /// can raise SelectedIndexChanged, which filters mProductVersionLst. DisplayMember and
        /// ValueMember are set before DataSource.
        /// </summary>
        public void PopulateControls()
        {
            ObjDataFilter = new DataFilter();
            mProductTypeLst = new List<ProductTypeMst>(ObjDataFilter.GetGBSMProductTypeOptionsSuppported());
            mProductLst = new List<ProductMst>(ObjDataFilter.GetGBSMProductListSupported());
            mProductVersionLst = new List<ProductVersionMst>(ObjDataFilter.GetGBSMProductVersionMasterData());

            CmbxMeterTypeList.DisplayMember ="PTypeDescription";
            CmbxMeterTypeList.ValueMember = "PTypeID";
            CmbxMeterTypeList.DataSource = mProductTypeLst;
                       
            CmbxProductList.DisplayMember = "ProductName";
            CmbxProductList.ValueMember = "PId";
            CmbxProductList.DataSource = mProductLst;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                ObjDataFilter = new DataFilter();
                int nVId = Convert.ToInt32(CmbxVersionInfo.SelectedValue);

                // Set first so the dialog still returns OK even when a later step throws and the
                // catch below swallows it.
                this.DialogResult = DialogResult.OK;
                GlobalData.HashInformation = "#MultiUtility Pipit #GBSM #IHD";
                GlobalData.selectedproducttype = Convert.ToInt32(CmbxMeterTypeList.SelectedValue);
                GlobalData.selectedproductname = CmbxProductList.Text;
                GlobalData.selectedproductversion = CmbxVersionInfo.Text;
               

                // Outside load mode a fresh configuration replaces any earlier one; in load mode
                // it comes from the file named in GlobalData.LoadTariffFileName.
                if (!GlobalData.IsOperationTypeLoad)
                {
                  
                    GlobalData.IHDConfig = new IHDConfiguration();
                }
                else
                {
                    LoadConfigurationFile(GlobalData.LoadTariffFileName);
                    grpbxProductSelection.Enabled = false;
                    
                }
            }
            catch (Exception)
            {
               
            }
        }



        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AddMeterForm_Load(object sender, EventArgs e)
        {
            PopulateControls();
            // First throws when no product has that name, and nothing here catches it. Setting the
            // product also triggers the version reload.
            CmbxProductList.SelectedValue = mProductLst.First(p => p.ProductName == productname).PId;
            CmbxMeterTypeList.SelectedValue = mProductLst.First(p => p.ProductName == productname).PTypeId;
            // In load mode the selection is fixed by the file, so the group is disabled.
            if (GlobalData.IsOperationTypeLoad)
            {
                grpbxProductSelection.Enabled = false;
            }
            else
            {
                grpbxProductSelection.Enabled = true;
            }
            btnOk.Enabled = true;
        }

        private void CmbxMeterTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }


        private void CmbxProductList_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbxVersionInfo.DisplayMember = "VersionNo";
            CmbxVersionInfo.ValueMember = "VersionRefNo";
            // The cast needs SelectedValue to be an int PId; for a product with PId 3 only
            // versions whose PId is 3 are listed.
            CmbxVersionInfo.DataSource =mProductVersionLst.Where(p => p.PId == (int)CmbxProductList.SelectedValue).ToList();
        }

        /// <summary>
        /// Each line is split on '=' into key and value, and unknown keys are skipped; for example
        /// "CFGID:AT$CFGID=ABC" sets ConfigurationID to "ABC". A value containing '=' keeps only
        /// the part before it. An empty file or a first line shorter than five characters throws
        /// and is logged.
        /// </summary>
        public void LoadConfigurationFile(string tariff_file)
        {
            try
            {
                IHDConfiguration objIHDCfgData = new IHDConfiguration();
                // Reset before reading, so a failure part way leaves a partly filled
                // configuration.
                GlobalData.IHDConfig= new IHDConfiguration();
                string[] lines = System.IO.File.ReadAllLines(tariff_file);

                // A wrong header also leaves load mode, so the caller treats the operation as not
                // loaded.
                if (lines[0].Substring(0, 5) != "COUNT")
                {
                    MessageBox.Show("Invalid configuration file selected");
                    GlobalData.IsOperationTypeLoad = false;
                    blnIsCorrectFileLoaded = false;
                    return;
                }

                blnIsCorrectFileLoaded = true;

                foreach (string line in lines)
                {
                    var arrLn = line.ToString().Split('=');
                    switch (arrLn[0])
                    {
                        case ("CFGID:AT$CFGID"):
                            GlobalData.IHDConfig.ConfigurationID = arrLn[1];
                            break;

                        case ("SUPPLIER:AT$SUPPLIER"):
                            // A non-numeric value makes int.Parse throw, and the lines after it
                            // are not read.
                            GlobalData.IHDConfig.SupplierCode = (ConstantDeclaration.SupplierSelection)(int.Parse(arrLn[1]));
                            break;

                        case ("PHNO:AT$PHNO"):
                            GlobalData.IHDConfig.SuppliePhoneNo = arrLn[1];
                            break;
 
                        case ("CURRENCY:AT$CURR"):
                            GlobalData.IHDConfig.CurrencyCode = (ConstantDeclaration.CurrencySelection)(int.Parse(arrLn[1]));
                            // The flag is set only when a currency line is present.
                            GlobalData.IHDConfig.IsCurrencyConfigured = true;
                            break;

                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log("MainFrame", "LoadConfigurationFile - On Exe: " + ex.Message);
            }
        }


    }
}
