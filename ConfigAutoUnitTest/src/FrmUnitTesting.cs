using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ConfigAutoUnitTest.AppController;
using ConfigAutoUnitTest.AppDataObject;

namespace ConfigAutoUnitTest
{
    /// <summary>
    /// The batch execution dialog: every configuration archive (*.zip) of the data-bank folder is
    /// loaded through the configuration program, saved again into the output folder and compared
    /// with the original (CRC and TAR bytes); the list shows pass or fail, a PDF report sums the
    /// run up, and View Tariff shows both TARs of the selected archive side by side.
    /// </summary>
    public partial class FrmUnitTesting : Form
    {
        App_c_Data obj_App_C_data = Singleton<App_c_Data>.Instance;

        App_o_UnitTesting objApp_o_Ut = Singleton<App_o_UnitTesting>.Instance;

        public FrmUnitTesting()
        {
            InitializeComponent();
            obj_App_C_data.LoadDefaultSettings();
            TxtDataBankPath.Text = objApp_o_Ut.FTariffDataBankPath;
            TxtOutputPath.Text = objApp_o_Ut.FAppOutPutPath;
        }

        private void BtnBrowseDataBank_Click(object sender, EventArgs e)
        {
            FolderBrowser.SelectedPath = TxtDataBankPath.Text;
            if (FolderBrowser.ShowDialog() == DialogResult.OK)
            {
                TxtDataBankPath.Text = FolderBrowser.SelectedPath;
            }
        }

        private void BtnBrowseOutput_Click(object sender, EventArgs e)
        {
            FolderBrowser.SelectedPath = TxtOutputPath.Text;
            if (FolderBrowser.ShowDialog() == DialogResult.OK)
            {
                TxtOutputPath.Text = FolderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// Lists the archives of the data-bank folder (subfolders included), each not yet run.
        /// </summary>
        private void BtnLoadDataBank_Click(object sender, EventArgs e)
        {
            objApp_o_Ut.FTariffDataBankPath = TxtDataBankPath.Text.Trim();
            objApp_o_Ut.FAppOutPutPath = TxtOutputPath.Text.Trim();
            objApp_o_Ut.FDataBankTariffs = null;
            obj_App_C_data.LoadDataBank();

            LvTariffs.Items.Clear();
            if (objApp_o_Ut.FDataBankTariffs == null)
            {
                LblStatus.Text = "The data bank folder cannot be read.";
                return;
            }
            foreach (string tariff in objApp_o_Ut.FDataBankTariffs)
            {
                ListViewItem item = LvTariffs.Items.Add(tariff);
                item.SubItems.Add(string.Empty);
            }
            LblStatus.Text = objApp_o_Ut.FDataBankTariffs.Length + " configuration(s) found.";
        }

        /// <summary>
        /// Runs every listed archive through load, save and compare and shows its result.
        /// </summary>
        private void BtnExecute_Click(object sender, EventArgs e)
        {
            if (objApp_o_Ut.FDataBankTariffs == null)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            for (int i = 0; i < objApp_o_Ut.FDataBankTariffs.Length; i++)
            {
                LblStatus.Text = "Executing " + Path.GetFileName(objApp_o_Ut.FDataBankTariffs[i]);
                Application.DoEvents();
                obj_App_C_data.Executefile(i);
                ListViewItem item = LvTariffs.Items[i];
                item.UseItemStyleForSubItems = false;
                item.SubItems[1].Text = objApp_o_Ut.FResult[i] ? "Pass" : "Fail";
                item.SubItems[1].ForeColor = objApp_o_Ut.FResult[i] ? Color.Green : Color.Red;
            }
            Cursor = Cursors.Default;
            LblStatus.Text = "Execution finished.";
        }

        private void BtnReport_Click(object sender, EventArgs e)
        {
            if (objApp_o_Ut.FResult == null)
            {
                return;
            }
            SaveReport.Filter = "PDF Files (*.pdf)|*.pdf";
            if (SaveReport.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    obj_App_C_data.PublishReport(SaveReport.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shows the original and the saved TAR of the selected archive, where the compare left them
        /// (LibUTT: TarFiles\Input and TarFiles\Output beside the saved archive).
        /// </summary>
        private void BtnViewTariff_Click(object sender, EventArgs e)
        {
            if (LvTariffs.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = LvTariffs.SelectedIndices[0];
            string developed = objApp_o_Ut.FDevelopedTariffs[index];
            string inputTar = null;
            string outputTar = null;
            if (developed != null)
            {
                string tarFilePath = Path.Combine(Path.GetDirectoryName(developed), "TarFiles");
                inputTar = tarFilePath + "\\Input" + @"\" + Path.GetFileNameWithoutExtension(objApp_o_Ut.FDataBankTariffs[index]) + ".tar";
                outputTar = tarFilePath + "\\Output" + @"\" + Path.GetFileNameWithoutExtension(developed) + ".tar";
            }
            if (developed == null || !File.Exists(inputTar) || !File.Exists(outputTar))
            {
                MessageBox.Show("Execute the configuration first.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FrmViewTariff viewTariff = new FrmViewTariff(inputTar, outputTar);
            viewTariff.ShowDialog();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
