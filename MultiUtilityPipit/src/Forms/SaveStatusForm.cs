/*
 * Small dialog whose OK button sets DialogResult to OK, which closes it when shown modally;
 * SetConfigurationObject only stores the configuration reference it is given.
 */
using System;
using System.Windows.Forms;
using MultiUtilityPipit.Common;
using MultiUtilityPipit.ConfigurationData;


namespace MultiUtilityPipit.Forms
{
    public partial class SaveStatusForm : Form
    {
       
        IHDConfiguration objMeterConfig;
        
        const string FDEFAULTFILENAME = "NewTariff1";
        
        public SaveStatusForm()
        {
            InitializeComponent();
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
          
            // No saving is done here; the caller acts on the result.
            this.DialogResult = DialogResult.OK;
        }

        private void SaveStatusForm_Load(object sender, EventArgs e)
        {
            
        }

        public void SetConfigurationObject(IHDConfiguration aObjCfgData)
        {
            objMeterConfig = aObjCfgData;
        }


    }
}
