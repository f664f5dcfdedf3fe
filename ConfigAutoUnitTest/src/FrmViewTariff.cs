/*
 * Shows two tariff byte arrays side by side, eight bytes per row in hex, and highlights entries by
 * color after a comparison. Both arrays live on the App_o_TariffAnalyzer instance from Singleton,
 * not on the form. Compare calls CompareTariff on App_c_Data and then reads FColorArray1 and
 * FColorArray2 back from the analyzer. Rows must be built by RefreshList before RepaintListView,
 * because repainting only styles items that already exist. The two-file constructor loads both
 * arrays up front, and the Load handler then lists, compares and repaints them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ConfigAutoUnitTest.AppDataObject;
using ConfigAutoUnitTest.AppController;
using ConfigAutoUnitTest.AppLib;

namespace ConfigAutoUnitTest
{
    public partial class FrmViewTariff : Form
    {

        App_o_TariffAnalyzer Obj_o_TA=Singleton<App_o_TariffAnalyzer>.Instance;

        App_c_Data obj_App_C_data = Singleton<App_c_Data>.Instance;

        /// <summary>
        /// Set only by the two-file constructor; it tells frmViewTariff_Load to populate and
        /// compare at once.
        /// </summary>
        private bool defaultLoad;


        public FrmViewTariff()
        {
            InitializeComponent();
        }

        public FrmViewTariff(string aFile1, string aFile2)
        {
            InitializeComponent();
            defaultLoad = true;
            // The arrays are filled before the form is shown, so the Load handler can list them
            // straight away.
            Obj_o_TA.FTariffArray1 = LibUTT.LoadTariffFromFile(aFile1).ToArray();
            Obj_o_TA.FTariffArray2 = LibUTT.LoadTariffFromFile(aFile2).ToArray();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

        }

        private void openTariff1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenTariff1.Filter = "Tariff Files (*.TAR)|*.TAR";
            if (OpenTariff1.ShowDialog() == DialogResult.OK)
            {
                Obj_o_TA.FTariffArray1 = GetTariff(OpenTariff1.FileName);
                RefreshList(Obj_o_TA.FTariffArray1, LvViewtariff1);
            }

           
        }

        /// <summary>
        /// Rebuilds the list with one row per eight bytes. Column 0 holds the block number, columns
        /// 1 to 8 hold the bytes as two-digit hex, and the last column holds a label. For example,
        /// a 16-byte array gives rows "1" and "2", labelled "Block 1" and "Block 2".
        /// </summary>
        private void RefreshList(byte[] ATarArray, ListView ALv) {
            // Lets pending window messages run before the list is cleared, such as the repaint
            // left behind by a file dialog that has just closed.
            Application.DoEvents();
            ALv.Items.Clear();
            ListViewItem anItem;
            int ArrayIndex = 0;
            int TariffBlockCounter = 1;
            while (ArrayIndex < ATarArray.Count()) {
                anItem = ALv.Items.Add(TariffBlockCounter.ToString());
                anItem.UseItemStyleForSubItems = false;  //to allow different display for each line
                for (int EntryCounter = 0; EntryCounter < 8; EntryCounter++) {
                    anItem.SubItems.Add(ATarArray[ArrayIndex].ToString("X2"));    
                    ArrayIndex++;
                }
                anItem.SubItems.Add("Block " + TariffBlockCounter.ToString());
                TariffBlockCounter++;
            }
        }
        
        /// <summary>
        /// Walks the color array in step with the bytes, so row r, entry e uses color index
        /// r*8+e-1. Any entry whose color is not black is also made bold. Only rows already in the
        /// list are touched.
        /// </summary>
        private void RepaintListView(byte[] ATarArray, Color[] AColorArray, ListView ALv) {
            
            int ColorArrayCounter = 0;
            for (int TariffBlockCounter = 0; TariffBlockCounter < ALv.Items.Count; TariffBlockCounter++) {
                // Sub-items start at 1 because sub-item 0 is the block number.
                for (int EntryCounter = 1; EntryCounter <= 8; EntryCounter++) {
                    ALv.Items[TariffBlockCounter].SubItems[EntryCounter].ForeColor = AColorArray[ColorArrayCounter];
                    
                    System.Drawing.Font aBoldFont;
                    if (AColorArray[ColorArrayCounter] != Color.Black) {
                        aBoldFont = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Bold);
                        ALv.Items[TariffBlockCounter].SubItems[EntryCounter].Font = aBoldFont;
                    }
                    else {
                        aBoldFont = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
                        ALv.Items[TariffBlockCounter].SubItems[EntryCounter].Font = aBoldFont;
                    }
                    
                    ColorArrayCounter++;
                }

            }
        }

        private void openTariff2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenTariff2.Filter = "Tariff Files (*.TAR)|*.TAR";
            if (OpenTariff2.ShowDialog() == DialogResult.OK)
            {
                Obj_o_TA.FTariffArray2 = GetTariff(OpenTariff2.FileName);
                RefreshList(Obj_o_TA.FTariffArray2, LvViewtariff2);
            }
        }

        private byte[] GetTariff(String aFileName) {
            return LibUTT.LoadTariffFromFile(aFileName).ToArray();
        }

        private void compareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Comparing needs both tariffs, so nothing happens until each one has been loaded.
            if (Obj_o_TA.FTariffArray1 == null || Obj_o_TA.FTariffArray2 == null)
                return;
            // The repaint below uses the color arrays on the analyzer, so this call comes first.
            obj_App_C_data.CompareTariff();
            RepaintListView(Obj_o_TA.FTariffArray1, Obj_o_TA.FColorArray1, LvViewtariff1);
            RepaintListView(Obj_o_TA.FTariffArray2, Obj_o_TA.FColorArray2, LvViewtariff2);
        }

        private void frmViewTariff_Load(object sender, EventArgs e) {
            if(defaultLoad){
                RefreshList(Obj_o_TA.FTariffArray1, LvViewtariff1);
                RefreshList(Obj_o_TA.FTariffArray2, LvViewtariff2);
                obj_App_C_data.CompareTariff();
                RepaintListView(Obj_o_TA.FTariffArray1, Obj_o_TA.FColorArray1, LvViewtariff1);
                RepaintListView(Obj_o_TA.FTariffArray2, Obj_o_TA.FColorArray2, LvViewtariff2);
            }
        }

        private void subSectionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            obj_App_C_data.AnalyzeSubSections();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
