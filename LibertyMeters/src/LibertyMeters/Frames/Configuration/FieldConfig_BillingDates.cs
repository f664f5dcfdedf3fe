/*
 * A Windows Forms configuration frame that keeps a list of billing dates in a grid, fills it from
 * a BillingDates object and writes it back. LoadConfig turns each BillDate into a dd/MM/yyyy
 * string row, the add, static-date and delete buttons edit those rows, and SaveConfig splits each
 * row's text back into a BillDate with an all-zero BillTime. The globaldata field is fetched in
 * PopulateControls, which the constructor calls, and the button and checkbox handlers read it, so
 * they depend on construction having finished. The checkbox state is mirrored into
 * globaldata.blnSaveBilling.
 */
using System;
using System.Windows.Forms;

namespace LibertyMeters.Frames.Configuration
{
    using LibertyMeters.Common;
    using LibertyMeters.ConfigurationData;
    using JalnoDor;

    public partial class FieldConfig_BillingDates : BaseConfigFrame, ILiberty150BillingDatesFrame
    {
        #region Data Members

        private PanelMeter _panelMeter;
        private MainFrame _mainFrame;
        private GlobalData globaldata;
        #endregion

        public FieldConfig_BillingDates(Config_CreditFrame MeterTariffframe, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            _panelMeter = MeterTariffframe.PanelMeter;
            // InitializeComponent must run before PopulateControls, because PopulateControls
            // touches dgBilling and lblMaxdate, which only exist afterwards.
            InitializeComponent();
            Clear();
            PopulateControls();

        }

        #region ILiberty150BillingDatesFrame Implementation

        /// <summary>
        /// Clears all the controls.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// Populates the controls.
        /// </summary>
        private void PopulateControls()
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Column 0 holds the row number and is hidden, so the grid shows only the date text.
            dgBilling.Columns[0].Visible = false;
            globaldata.selectedproductname = "Liberty 150";
            // When the product does not support the year, the note shows the same current-year
            // range that btnAddDate_Click enforces, for example "Min date 01-Jan-Y and Max date
            // 31-Dec-Y" for the current year Y.
            if (!Convert.ToBoolean(globaldata.SUPPORTOFYEAR))
            {
                lblMaxdate.Visible = true;
                lblMaxdate.Text = "Date value bound : Min date 01-Jan-" + DateTime.Now.Year.ToString() + " and Max date 31-Dec-" + DateTime.Now.Year.ToString();
            }
            else
                lblMaxdate.Visible = false;
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="config">The config.</param>
        public void LoadConfig(BillingDates config)
        {
            // Any exception while filling the grid is shown in a message box instead of reaching
            // the caller.
            try
            {
                // A null config or a null date array leaves the grid as it is, since Clear has an
                // empty body.
                if (config == null)
                {
                    Clear();
                    return;
                }
                if (config.BillDatearr == null)
                {
                    Clear();
                    return;
                }

                // Setting the checkbox raises CheckedChanged when it was unchecked, which also
                // sets globaldata.blnSaveBilling.
                chkSaveBillDate.Checked = true;
                // Rows are appended to whatever the grid already holds, numbered from 1 in array
                // order.
                for (int i = 0; i < config.BillDatearr.Length; i++)
                {
                    dgBilling.Rows.Add();
                    dgBilling.Rows[dgBilling.Rows.Count - 1].Cells[0].Value = (i + 1).ToString();
                    string date = "";
                    string month = "";
                    date = config.BillDatearr[i].Day.ToString();
                    month = config.BillDatearr[i].Month.ToString();
                    // Day and month are zero-padded to two digits, so Day 5 and Month 3 give
                    // "05/03/" followed by the year.
                    if (date.Length == 1)
                    {
                        date = "0" + date;
                    }
                    if (month.Length == 1)
                    {
                        month = "0" + month;
                    }
                    dgBilling.Rows[dgBilling.Rows.Count - 1].Cells[1].Value = date + "/" + month + "/" + config.BillDatearr[i].Year.ToString();
                }
                // The cells hold strings, so the rows are ordered by their text, which begins with
                // the day digits.
                dgBilling.Sort(this.dgBilling.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
            }
            catch (Exception e)
            {
                MessageBox.Show("Billing Dates Configuration : " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <returns></returns>
        public Boolean SaveConfig(BillingDates config, DateTime activationTime, UInt32 issuerId)
        {
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // An empty grid is rejected only when saving is checked; unchecked with no rows yields
            // empty arrays and returns true.
            if (chkSaveBillDate.Checked)
            {
                // Check atleast one date is defined.
                if (dgBilling.Rows.Count == 0)
                {
                    MessageBox.Show("Select At least One Billing Date");
                    return false;
                }
            }

            // These limits come from the global product data, not from the grid.
            config.MAXBILLDATE = globaldata.MAXBILLDATE;
            config.SELECTORINDEX = globaldata.SELECTORINDEX;
            config.SUPPORTOFYEAR = globaldata.SUPPORTOFYEAR;
            // A null or odd-length hex string leaves SCRIPTNAME null.
            config.SCRIPTNAME = HexStringToByteArray(globaldata.SCRIPTNAME);
            // Define BillDate Array
            config.BillDatearr = new BillDate[dgBilling.Rows.Count];
            config.BillTimearr = new BillTime[dgBilling.Rows.Count];
            string[] strdate = new string[3];
            for (int i = 0; i < dgBilling.Rows.Count; i++)
            {
                // The text is split on '/' and read as day, month, year in that order; non-numeric
                // parts make Convert.ToUInt16 throw, and nothing here catches it.
                strdate = dgBilling.Rows[i].Cells[1].Value.ToString().Split('/');

                config.BillDatearr[i] = new BillDate();
                config.BillTimearr[i] = new BillTime();

                config.BillDatearr[i].Year = Convert.ToUInt16(strdate[2]);
                config.BillDatearr[i].Month = Convert.ToUInt16(strdate[1]);
                config.BillDatearr[i].Day = Convert.ToUInt16(strdate[0]);
                config.BillDatearr[i].weekDayAfterDate = 0;

                // For each date, set time to zero
                config.BillTimearr[i].Hour = 0;

                config.BillTimearr[i].Minute = 0;

                config.BillTimearr[i].Second = 0;

                config.BillTimearr[i].Sec100 = 0;
            }
            return true;
        }

        /// <summary>
        /// Each pair of characters is parsed as one base-16 byte, so "0A1F" gives { 10, 31 };
        /// invalid digits make Convert.ToByte throw, and the rethrown Exception keeps only the
        /// message.
        /// </summary>
        private static byte[] HexStringToByteArray(string hex)
        {
            if (hex == null)
            {
                return null;
            }

            int numChars = hex.Length;

            if (numChars % 2 == 1)
            {
                return null;
            }

            byte[] bytes = new byte[numChars / 2];

            try
            {
                for (int i = 0; i < numChars; i += 2)
                {
                    bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return bytes;
        }

        #endregion

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // Navigation is delegated to CommonFunctions using the treeNode of this frame.
            CommonFunctions.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            CommonFunctions.NextBtn_Click(sender, e, treeNode, this);
        }

        private void btnAddDate_Click(object sender, EventArgs e)
        {
            Boolean blnregtest = false;
            // Adding stops once the row count equals MAXBILLDATE.
            if (dgBilling.Rows.Count == globaldata.MAXBILLDATE)
            {
                MessageBox.Show("Maximum Billing Dates are already defined i.e. " + globaldata.MAXBILLDATE.ToString());
                return;
            }
            // Duplicates are found by comparing row text with the picker's short date string; the
            // loop does not stop early, and the flag only blocks the add further down.
            for (int i = 0; i < dgBilling.Rows.Count; i++)
            {
                if (dgBilling.Rows[i].Cells[1].Value.ToString() == dtpBillingDate.Value.ToShortDateString())
                {
                    MessageBox.Show("Bill Date already defined");
                    blnregtest = true;
                }
            }
            // The allowed range runs from 1 January of the current year up to and including 1
            // January of the next year.
            DateTime minDeviceDate = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime maxDeviceDate = new DateTime(DateTime.Now.Year + 1, 1, 1);
            if (!Convert.ToBoolean(globaldata.SUPPORTOFYEAR))
            {
                if (dtpBillingDate.Value < minDeviceDate || dtpBillingDate.Value > maxDeviceDate)
                {
                    MessageBox.Show("Value Out of Bound");
                    return;
                }
            }
            if (!blnregtest)
            {
                dgBilling.Columns[1].DefaultCellStyle.Format = "d";
                dgBilling.Rows.Add();
                // The number stored is the row's position before sorting, and it is not renumbered
                // after later sorts or deletions.
                dgBilling.Rows[dgBilling.Rows.Count - 1].Cells[0].Value = dgBilling.Rows.Count;
                dgBilling.Rows[dgBilling.Rows.Count - 1].Cells[1].Value = dtpBillingDate.Value.ToShortDateString();
                dgBilling.Sort(this.dgBilling.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
            }
        }

        private void btnStaticDate_Click(object sender, EventArgs e)
        {
            // Existing rows are replaced by the first day of months 1 to MAXBILLDATE of the
            // current year; a MAXBILLDATE above 12 makes the DateTime constructor throw when it
            // reaches month 13.
            dgBilling.Rows.Clear();

            int year = DateTime.Now.Year;
            int no = 1;

            DateTime tempDT = new DateTime(year, no, 1);
            for (int i = 0; i < globaldata.MAXBILLDATE; i++)
            {
                dgBilling.Rows.Add();
                tempDT = new DateTime(year, i + 1, 1);
                dgBilling.Rows[dgBilling.Rows.Count - 1].Cells[0].Value = (i + 1).ToString();
                dgBilling.Rows[dgBilling.Rows.Count - 1].Cells[1].Value = tempDT.ToShortDateString();
            }
        }

        private void btnDelDate_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, and the remaining rows keep their old
            // numbers after a removal.
            if (dgBilling.CurrentRow != null)
            {
                int rowIndex = dgBilling.CurrentRow.Index;
                if (rowIndex == -1)
                {
                    MessageBox.Show("Please select a date to be deleted");
                    return;
                }
                dgBilling.Rows.RemoveAt(rowIndex);
            }
            else
            {
                MessageBox.Show("No Date to be Deleted");
            }
        }

        private void chkSaveBillDate_CheckedChanged(object sender, EventArgs e)
        {
            // The flag in the shared global data tracks the checkbox every time it changes.
            globaldata.blnSaveBilling = chkSaveBillDate.Checked;
        }
    }
}
