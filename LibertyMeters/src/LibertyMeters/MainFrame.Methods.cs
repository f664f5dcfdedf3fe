/*
 * Builds reports and saved files for the meter configuration held in the shared GlobalData
 * objects, and runs a folder-driven batch that reloads XML tariff files and checks the output.
 * DisplayImagesInPDF lays out product details, per-key display counts and one image row per
 * configured display, then hands the file to AddPageNumber. SaveFieldConfig validates the selected
 * meter, saves it either to a path given by launch arguments or to one chosen in a dialog, then
 * writes a PDF report. PerformBatchSOAutomation calls ExecuteLoadAndSaveTARFile for each input
 * file. That method sets IsAutoSave, runs PerformUnitTest, builds both PDFs, compares the saved
 * .j2d with the expected one and writes Status.txt. These steps share IsAutoSave, ObjDataFilter,
 * panelMeterFrame and GlobalDataInfo.ProductInfoKey, so the order of the calls matters.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Globalization;
using System.Xml.Serialization;
using System.Reflection;
using LibertyMeters.DataOperation;
using static LibertyMeters.DataOperation.LibertyMetersMasterData;
using System.Drawing;
using System.Threading;

using System.IO;
using LibertyMeters.Frames;
using LibertyMeters.Common;
using LibertyMeters.Forms;
using ObteVan;
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using JalnoDor;

#endregion Using Directives
using CommonLibrary = LibertyMeters.Common.CommonLibrary;

namespace LibertyMeters
{
    public partial class MainFrame : BaseListboxFrame
    {
        #region Delegate Functions
        #endregion Delegate Functions
        #region Exposed Instance Parameters

        //  Must override the BaseListboxFrame.RemoveToolBarItems, until then do nothing
        public override void RemoveToolBarItems(ToolStrip toolStrip)
        {
        }// end RemoveToolBarItems(toolStrip)

        //  Must override the BaseListboxFrame.AddChilds, until then do nothing
        public override void AddChilds(XmlNodeList nodes)
        {
        }// end AddChilds(nodes)
        #endregion

        /// <summary>
        /// Writes fname + "_TempDisplays.PDF", then turns it into fname + "_Displays.PDF". For
        /// example, fname "…\Output\t1" produces "…\Output\t1_Displays.PDF". Any exception in the
        /// outer try ends the whole report.
        /// </summary>
        public void DisplayImagesInPDF(string fname)
        {
            try
            {
                GlobalData gdata = null;
                string nkey = "";
                // In auto-save the data comes from the key that PerformUnitTest set. If that key
                // is not in the dictionary, an empty GlobalData is used instead.
                if (IsAutoSave == true)
                {
                    if (GlobalDataInfo.GlobalDataDic.ContainsKey(GlobalDataInfo.ProductInfoKey))
                        gdata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
                    else
                        gdata = new GlobalData();
                }
                else
                {
                    // Interactive use takes the key from the tree node the user selected. A key
                    // missing from the dictionary makes the indexer throw, and the PDF error
                    // message is shown.
                    nkey = CommonFunctions.GetProductDictationaryKey(base.treeNode.TreeView.SelectedNode);
                    gdata = GlobalDataInfo.GlobalDataDic[nkey];
                }

                // Page margins are left 10, right 0, top 15 and bottom 10 points.
                Document mdoc = new Document(PageSize.A4, 10f, 0f, 15f, 10f);
                string strAddress = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                // The content goes to a temporary file first, because the page-numbered copy is a
                // separate second file.
                iTextSharp.text.pdf.PdfWriter.GetInstance(mdoc, new FileStream(fname + "_TempDisplays.PDF", FileMode.Create));
                mdoc.Open();

                iTextSharp.text.Font blackFont = FontFactory.GetFont("Arial", 9, BaseColor.Black);

                // Replaces the shared ObjDataFilter field with a new instance. The image-name
                // lookups below use it.
                ObjDataFilter = new LibertyMeters.DataOperation.DataFilter();

                string strDispObis;
                string imgpath;
                string strDispname = "";
                string imgname;

                // Starts as the auto-display count. The key loop further down reuses the same
                // variable for each key's count.
                int iobiscount = gdata.DisplayConfig.displayOneachKey.AutokeyDispCount;

                Paragraph plogo = new Paragraph();
                // The right-aligned header records the executing assembly version, the Windows
                // user name and the local time the report was made.
                string sMeterRange = "(Tool Used: ConfigView " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version
                    + "  || Created By: " + Environment.UserName + " || On: " +
                    System.DateTime.Now.ToString() + ")";

                plogo = new Paragraph();
                plogo.Add(new Phrase(sMeterRange, FontFactory.GetFont("Arial", 8, BaseColor.Black)));
                plogo.Alignment = Element.ALIGN_RIGHT;
                mdoc.Add(plogo);



                //Create a table for displaying Meter Type Details

                PdfPTable tblDetails = new PdfPTable(2);
                // A 10:4 ratio gives the label column 10/14 of the width, about 71%, and the value
                // column about 29%.
                float[] HTWidths = new float[] { 10, 4 };
                tblDetails.SetWidths(HTWidths);
                tblDetails.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                tblDetails.SpacingBefore = 10.0f;
                tblDetails.SpacingAfter = 20.0f;

                // The header cell spans both columns, so each later pair of AddCell calls fills
                // exactly one row.
                PdfPCell cellWithColspan2 = new PdfPCell(new Phrase("Product Details", blackFont));
                cellWithColspan2.Colspan = 2;
                cellWithColspan2.BackgroundColor = BaseColor.Cyan;
                cellWithColspan2.HorizontalAlignment = 1;
                tblDetails.AddCell(cellWithColspan2);

                tblDetails.AddCell(new Phrase("Product Family Name", blackFont));
                tblDetails.AddCell(new Phrase(gdata.selectedproductname, blackFont));

                tblDetails.AddCell(new Phrase("Program Name", blackFont));
                tblDetails.AddCell(new Phrase(gdata.selectedproductclem, blackFont));

                tblDetails.AddCell(new Phrase("Hardware Type", blackFont));
                tblDetails.AddCell(new Phrase(gdata.selectedHWtype, blackFont));

                tblDetails.AddCell(new Phrase("Meter Type", blackFont));
                // A true bln560HashInfo prints the "5 - 60 A" range; anything else prints "10 -
                // 100 A".
                tblDetails.AddCell(new Phrase(((gdata.bln560HashInfo == true) ? "5 - 60 A" : "10 - 100 A"), blackFont));


                tblDetails.AddCell(new Phrase("Configuration Name", blackFont));
                tblDetails.AddCell(new Phrase(gdata.ConfigurationNameConfig.configname.ToString(), blackFont));

                mdoc.Add(tblDetails);

                PdfPTable tblOnEachkey = new PdfPTable(2);
                float[] tOnEachKey = new float[] { 10, 4 };
                tblOnEachkey.SetWidths(tOnEachKey);
                tblOnEachkey.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                tblOnEachkey.SpacingBefore = 10.0f;
                tblOnEachkey.SpacingAfter = 20.0f;

                PdfPCell cellWithColspan3 = new PdfPCell(new Phrase("Selected Display Count on Each Key", blackFont));
                cellWithColspan3.Colspan = 2;
                cellWithColspan3.HorizontalAlignment = 1;
                cellWithColspan3.BackgroundColor = BaseColor.Cyan;
                tblOnEachkey.AddCell(cellWithColspan3);

                tblOnEachkey.AddCell(new Phrase("Auto Displays", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.AutokeyDispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 0 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K0DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 1 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K1DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 2 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K2DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 3 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K3DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 4 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K4DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 5 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K5DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 6 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K6DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 7 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K7DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 8 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K8DispCount.ToString(), blackFont));

                tblOnEachkey.AddCell(new Phrase("Key 9 ", blackFont));
                tblOnEachkey.AddCell(new Phrase(gdata.DisplayConfig.displayOneachKey.K9DispCount.ToString(), blackFont));

                mdoc.Add(tblOnEachkey);

                // Images are looked up beside the executable's folder, not inside it. An exe in
                // "C:\App\bin" gives "C:\App\LibertyMeters\Images\DisplayImages\".
                string filepath = System.IO.Directory.GetParent(strAddress) + "\\LibertyMeters\\Images\\DisplayImages\\";
                string strPath = filepath + "temp.png";
                // If temp.png cannot be loaded, GetInstance throws to the outer catch and no PDF
                // is produced.
                iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(strPath);
                img.SpacingBefore = 1.0f;

                img.SpacingAfter = 1.0f; img.Alignment = Element.ALIGN_LEFT;


                // Create table for Key wise display Details.

                PdfPTable tblkeyWise = new PdfPTable(2);
                float[] widthskeywise = new float[] { 10, 4 };
                tblkeyWise.SetWidths(widthskeywise);
                tblkeyWise.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                tblkeyWise.SpacingBefore = 10.0f;
                tblkeyWise.SpacingAfter = 20.0f;

                PdfPCell cellWithColspanAuto = new PdfPCell(new Phrase("Auto Displays List", blackFont));
                cellWithColspanAuto.Colspan = 2;
                cellWithColspanAuto.HorizontalAlignment = 1;
                cellWithColspanAuto.BackgroundColor = BaseColor.Cyan;
                tblkeyWise.AddCell(cellWithColspanAuto);

                // Reads AutoKeyDisplays by index up to the configured count. The read sits outside
                // the inner try, so a list shorter than the count aborts the whole document.
                for (int i = 0; i < iobiscount; i++)
                {

                    strDispObis = gdata.DisplayConfig.displayOneachKey.AutoKeyDisplays[i];

                    // Returns the image file name and, through the out parameter, the display name
                    // used as the row label.
                    imgname = ObjDataFilter.GetDisplayImageName(strDispObis, gdata.IsLittleEndean, out strDispname);

                    imgpath = filepath + imgname;
                    // The label cell is added only after the image has loaded. A display whose
                    // image cannot be read is dropped as a whole row, and the two-column rows stay
                    // aligned.
                    try
                    {
                        img = iTextSharp.text.Image.GetInstance(imgpath);

                        tblkeyWise.AddCell(new Phrase(strDispname.ToString(), blackFont));
                        tblkeyWise.AddCell(img);
                    }
                    catch { }
                }

                mdoc.Add(tblkeyWise);

                // One table per key, for keys 0 to 9, each added after the auto-display table.
                for (int k = 0; k < 10; k++)
                {

                    // Each key gets a fresh table so its header and rows stay apart from the
                    // previous key's. The 10:4 widths are reused.
                    tblkeyWise = new PdfPTable(2);

                    tblkeyWise.SetWidths(widthskeywise);
                    tblkeyWise.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                    tblkeyWise.SpacingBefore = 10.0f;
                    tblkeyWise.SpacingAfter = 20.0f;

                    cellWithColspanAuto = new PdfPCell(new Phrase("Key " + k.ToString() + " Displays List", blackFont));
                    cellWithColspanAuto.Colspan = 2;
                    cellWithColspanAuto.HorizontalAlignment = 1;
                    cellWithColspanAuto.BackgroundColor = BaseColor.Cyan;
                    tblkeyWise.AddCell(cellWithColspanAuto);

                    // Picks this key's count. For key 3 the loop below runs K3DispCount times over
                    // K3Displays.
                    switch (k)
                    {
                        case 0: iobiscount = gdata.DisplayConfig.displayOneachKey.K0DispCount; break;
                        case 1: iobiscount = gdata.DisplayConfig.displayOneachKey.K1DispCount; break;
                        case 2: iobiscount = gdata.DisplayConfig.displayOneachKey.K2DispCount; break;
                        case 3: iobiscount = gdata.DisplayConfig.displayOneachKey.K3DispCount; break;
                        case 4: iobiscount = gdata.DisplayConfig.displayOneachKey.K4DispCount; break;
                        case 5: iobiscount = gdata.DisplayConfig.displayOneachKey.K5DispCount; break;
                        case 6: iobiscount = gdata.DisplayConfig.displayOneachKey.K6DispCount; break;
                        case 7: iobiscount = gdata.DisplayConfig.displayOneachKey.K7DispCount; break;
                        case 8: iobiscount = gdata.DisplayConfig.displayOneachKey.K8DispCount; break;
                        case 9: iobiscount = gdata.DisplayConfig.displayOneachKey.K9DispCount; break;

                    }
                    for (int i = 0; i < iobiscount; i++)
                    {
                        // Cleared for each row so no value carries over from the previous display.
                        strDispObis = "";
                        switch (k)
                        {
                            case 0: strDispObis = gdata.DisplayConfig.displayOneachKey.K0Displays[i]; break;
                            case 1: strDispObis = gdata.DisplayConfig.displayOneachKey.K1Displays[i]; break;
                            case 2: strDispObis = gdata.DisplayConfig.displayOneachKey.K2Displays[i]; break;
                            case 3: strDispObis = gdata.DisplayConfig.displayOneachKey.K3Displays[i]; break;
                            case 4: strDispObis = gdata.DisplayConfig.displayOneachKey.K4Displays[i]; break;
                            case 5: strDispObis = gdata.DisplayConfig.displayOneachKey.K5Displays[i]; break;
                            case 6: strDispObis = gdata.DisplayConfig.displayOneachKey.K6Displays[i]; break;
                            case 7: strDispObis = gdata.DisplayConfig.displayOneachKey.K7Displays[i]; break;
                            case 8: strDispObis = gdata.DisplayConfig.displayOneachKey.K8Displays[i]; break;
                            case 9: strDispObis = gdata.DisplayConfig.displayOneachKey.K9Displays[i]; break;

                        }
                        // As in the auto list, a missing image or a failed lookup skips only that
                        // row.
                        try
                        {
                            imgname = ObjDataFilter.GetDisplayImageName(strDispObis, gdata.IsLittleEndean, out strDispname);
                            imgpath = filepath + imgname;
                            img = iTextSharp.text.Image.GetInstance(imgpath);

                            tblkeyWise.AddCell(new Phrase(strDispname.ToString(), blackFont));
                            tblkeyWise.AddCell(img);
                        }
                        catch { }
                    }

                    mdoc.Add(tblkeyWise);
                }

                // Closing finishes the document so the temporary file is complete before it is
                // read for numbering.
                mdoc.Close();

                AddPageNumber(fname + "_TempDisplays.PDF", fname + "_Displays.PDF");
                // The temporary file is removed only after numbering succeeds; any earlier
                // exception leaves it behind and is shown as the PDF error, except in auto-save.
                File.Delete(fname + "_TempDisplays.PDF");
            }
            catch (Exception)
            {
                // Auto-save runs without a user, so the error dialog is suppressed there and the
                // failure passes silently.
                if (IsAutoSave == false)
                    MessageBox.Show(Properties.Resources.PDFerror.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Left empty, so switching culture changes nothing in this frame.
        /// </summary>
        public override void SetLanguage(CultureInfo cultureInfo)
        {

        }

        // called after persistence reading is completed
        public override void SetInstanceParameters()
        {
            base.SetInstanceParameters();
        }

        //  Implementation required. State saving
        public override void WritePersistData(XmlWriter writer)
        {
            // The base state is written first, then one ConfiguredPlugIn element per child frame,
            // in list order.
            base.WritePersistData(writer);

            // The foreach casts every list item to PanelMeterFrame. An item of another type throws
            // InvalidCastException.
            foreach (PanelMeterFrame cpiFrame in childFramesLB.Items)
            {
                writer.WriteStartElement("ConfiguredPlugIn");
                //add the local data
                cpiFrame.WritePersistData(writer);
                //close "ConfiguredPlugIn" node
                writer.WriteEndElement();
            }
        }

        public override string GetPath()
        {
            // Returns the folder that contains the executing assembly file.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        public void SaveAllConfig(object sender, EventArgs e)
        {
            // Forwards to the menu handler with the batch-save menu item as sender, so both routes
            // run the same code.
            this.menuTsmi_Click(this._saveBatchFileTsmi, e);
        }

        public void SaveFieldConfig(object sender, EventArgs e)
        {
            // The supported product list is loaded only to find the FileType of the selected
            // family for the launched-save extension.
            ObjDataFilter = new LibertyMeters.DataOperation.DataFilter();
            List<FamilyMaster> lstProduct = ObjDataFilter.GetGBSMProductListSupported().ToList<FamilyMaster>();

            PrintConfiguration.PrintWrapper objPrint = new PrintConfiguration.PrintWrapper();
            try
            {
                PanelMeterFrame panelMeterFrame = GetMeterFrame(base.treeNode.TreeView.SelectedNode);
                string sProductDictationaryKey = CommonFunctions.GetProductDictationaryKey(this.treeNode.TreeView.SelectedNode);
                // Nothing is saved unless validation passes for the selected meter.
                if (ValidateConfiguredData(panelMeterFrame, sProductDictationaryKey))
                {
                    GlobalData ObjGlobalData = GlobalDataInfo.GlobalDataDic[sProductDictationaryKey];

                    // When the launch flag is set, saving happens only for "Liberty 150" with a
                    // non-empty target name. Any other launched product falls through with no save
                    // and no message.
                    if (SetArguments.FISPATLaunchCorrectly == true)
                    {
                        if (SetArguments.FPATProductName == "Liberty 150" && !string.IsNullOrEmpty(SetArguments.FPATSaveTariffFileName))
                        {
                            // The extension becomes "J" plus the family's FileType. First throws
                            // if no family matches selectedproductname, and the outer catch logs
                            // it.
                            SetArguments.FPATSaveTariffFileName = Path.ChangeExtension(SetArguments.FPATSaveTariffFileName, "J" + lstProduct.First(P => P.FamilyName == ObjGlobalData.selectedproductname).FileType);
                            if (!Directory.Exists(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName));
                            }
                            Issave = true;
                            // Issave is set before the progress window is built, so the window is
                            // created in save mode.
                            FrmProgress tDisplayMessage = ShowWaitWindow(new FrmProgress(Issave));

                            // A return value of 0 means the configuration file was written. Only
                            // then is the CRC appended and the report made.
                            if (SaveFieldConfigurationFile(SetArguments.FPATSaveTariffFileName, sProductDictationaryKey) == 0)
                            {
                                // The CRC goes onto the saved file before the report is produced.
                                CommonLibrary.AppendCRCToFile(SetArguments.FPATSaveTariffFileName);
                                // The launched route always names its report "field.PDF", placed
                                // in the tariff file's folder.
                                int iReturnvalue = objPrint.SavePDFReportFile(Path.Combine(Path.GetDirectoryName(SetArguments.FPATSaveTariffFileName), "field.PDF"), false);
                                // The progress window is closed on every path once saving ends,
                                // so the message does not stay open; 99 from the report writer is
                                // shown as the PDF-open message, other non-zero values as an
                                // error.
                                tDisplayMessage.Close();
                                if (iReturnvalue == 99)
                                {
                                    MessageBox.Show(Properties.Resources.PDFOpen.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else if (iReturnvalue != 0)
                                {
                                    MessageBox.Show(Properties.Resources.PDFerror.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                // The saved-path message follows any PDF message, so the save is
                                // reported even when the report failed.
                                MessageBox.Show(Properties.Resources.CmdSave.ToString() + SetArguments.FPATSaveTariffFileName, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }
                            else
                            {
                                tDisplayMessage.Close();
                                MessageBox.Show(Properties.Resources.SaveError.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            // Returning here ends the launched route after one save attempt,
                            // whether it succeeded or not.
                            return;
                        }
                    }
                    else
                    {
                        // The dialog route runs only when the program was not launched with the
                        // arguments.
                        SaveFileDialog ObjSaveDlg = new SaveFileDialog();
                        // Two filter entries are offered: *.edd and *.bpd.
                        ObjSaveDlg.Filter = "Text files (*.edd)|*.edd|Text files (*.bpd*)|*.bpd";
                        if (ObjSaveDlg.ShowDialog() == DialogResult.OK)
                        {
                            Issave = true;
                            FrmProgress tDisplayMessage = ShowWaitWindow(new FrmProgress(Issave));

                            if (SaveFieldConfigurationFile(ObjSaveDlg.FileName, sProductDictationaryKey) == 0)
                            {
                                // FileName is a full path, so Path.Combine returns it unchanged
                                // plus ".PDF". "C:\x\a.edd" gives "C:\x\a.edd.PDF".
                                int iReturnvalue = objPrint.SavePDFReportFile(Path.Combine(Path.GetDirectoryName(ObjSaveDlg.FileName), ObjSaveDlg.FileName.ToString() + ".PDF"), false);
                                tDisplayMessage.Close();
                                if (iReturnvalue == 99)
                                {
                                    MessageBox.Show(Properties.Resources.PDFOpen.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else if (iReturnvalue != 0)
                                {
                                    MessageBox.Show(Properties.Resources.PDFerror.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                MessageBox.Show(Properties.Resources.SaveSuccess.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }
                            else
                            {
                                tDisplayMessage.Close();
                                MessageBox.Show(Properties.Resources.SaveError.ToString(), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                // Any exception is only logged under the "menuTsmi_Click" label. The user sees no
                // message.
                Spark.Extensions.Logger.Log("MainFrame", "menuTsmi_Click :" + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when both files have the same line count and every differing line contains
        /// one of the Cleminfo, creator or CRC markers. Only the first file's line is checked for
        /// the markers.
        /// </summary>
        private bool CompareFiles(string pathFile1, string pathFile2)
        {
            // Both files are read in full. A missing file throws to the caller.
            string[] file1 = System.IO.File.ReadAllLines(pathFile1);
            string[] file2 = System.IO.File.ReadAllLines(pathFile2);
            // A different line count returns false without comparing any content.
            if (file1.Length == file2.Length)
            {
                for (int i = 0; i < file1.Length; i++)
                {
                    if (file1[i] != file2[i])
                    {
                        if ((!file1[i].Contains(";Cleminfo:")) && (!file1[i].Contains(";File Created By:")) && (!file1[i].Contains(";CRC=")))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
                return false;
        }

        public void PerformBatchSOAutomation(int aSetNumber)
        {
            // The set number is embedded in the folder name, so set 3 reads "...\Temp\Set 3\Input"
            // and writes to the matching "...\Set 3\Output" used by ExecuteLoadAndSaveTARFile. The
            // folders lie in CommonApplicationData (C:\ProgramData on Windows).
            string strInputPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Config Master", "Temp", "Set " + aSetNumber.ToString(), "Input");
            // Subfolders of Input are searched as well as Input itself.
            string[] xmlFiles = Directory.GetFiles(strInputPath, "*.xml", SearchOption.AllDirectories);
            foreach (string xmlfile in xmlFiles)
            {
                // Files named "Prepayment_…" are companions that PerformUnitTest reads next to
                // each main file, so they are not processed on their own.
                if (!Path.GetFileName(xmlfile).StartsWith("Prepayment_"))
                {
                    // Files run one after another. Each call rewrites Status.txt, so after the
                    // batch it holds only the last file's result.
                    ExecuteLoadAndSaveTARFile(aSetNumber, xmlfile);
                }
            }
        }

        public void ExecuteLoadAndSaveTARFile(int aSetNumber, string aConfigFilePath)
        {
            string strVarFile, strBPDFile;
            string strNewFileNameWithPath;
            // The Output, Clem and Input folders all sit under the same "Set N" folder.
            String outputpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Config Master", "Temp", "Set " + aSetNumber.ToString(), "Output");
            String Inputpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Config Master", "Temp", "Set " + aSetNumber.ToString(), "Clem");

            string outFile = Path.Combine(outputpath, "Status.txt");

            strNewFileNameWithPath = Path.Combine(outputpath, Path.GetFileName(aConfigFilePath));
            // Takes the first "*.V*" file in the Clem folder. This line is outside the try, so an
            // empty folder throws to the batch loop and no status is written.
            strVarFile = System.IO.Directory.GetFiles(Inputpath, "*.V*", SearchOption.TopDirectoryOnly)[0].ToString();

            try
            {
                if (!Directory.Exists(outputpath))
                {
                    Directory.CreateDirectory(outputpath);
                }

                LibertyMeters.PrintConfiguration.PrintWrapper objPrint = new LibertyMeters.PrintConfiguration.PrintWrapper();
                // IsAutoSave makes PerformUnitTest read the Prepayment companion file. It also
                // makes DisplayImagesInPDF use ProductInfoKey and stay silent on errors.
                IsAutoSave = true;

                // The product name is passed in upper case. PerformUnitTest sets its dictionary
                // key to "Liberty 150_" on its own.
                bool bSaved = PerformUnitTest(strVarFile, aConfigFilePath, strNewFileNameWithPath, "LIBERTY 150");
                if (bSaved)
                {
                    // Swaps the extension for ".PDF" by cutting at the last dot. "…\Output\t1.xml"
                    // becomes "…\Output\t1.PDF".
                    objPrint.SavePDFReportFile(System.IO.Path.Combine(new string[] { strNewFileNameWithPath.Substring(0, strNewFileNameWithPath.LastIndexOf('.')) + ".PDF" }), false);

                    // Passes the path without its extension, so the display report lands next to
                    // the configuration PDF as "t1_Displays.PDF".
                    DisplayImagesInPDF(strNewFileNameWithPath.Substring(0, strNewFileNameWithPath.LastIndexOf('.')));
                }

                GlobalData ObjGlobalData = new GlobalData();
                ObjGlobalData.IsImportSO = false;
                string str1, str2 = "";
                // The expected file sits beside the input XML, and the produced one sits in
                // Output. "Input\t1.xml" pairs with "Output\t1.j2d".
                str1 = aConfigFilePath.Replace(".xml", ".j2d");
                str2 = strNewFileNameWithPath.Replace(".xml", ".j2d");
                // Compares only when PerformUnitTest returned true, so an output file from an
                // earlier run is not taken as this run's result; if the output .j2d was not
                // written, ReadAllLines throws and the catch records "Fail".
                bool bRes = bSaved && CompareFiles(str1, str2);

                using (StreamWriter sw = new StreamWriter(outFile))
                {
                    // The status line names the .j2d output, for example
                    // "Success&…\Output\t1.j2d".
                    strNewFileNameWithPath = strNewFileNameWithPath.Replace(".xml", ".j2d");
                    if (bRes)
                    {
                        sw.WriteLine("Success&" + strNewFileNameWithPath);
                    }
                    else
                    {
                        sw.WriteLine("Fail&" + strNewFileNameWithPath);
                    }
                }

            }
            catch (Exception)
            {
                // If the failure came before that rename, the recorded path keeps its .xml
                // extension.
                using (StreamWriter sw = new StreamWriter(outFile))
                {
                    sw.WriteLine("Fail&" + strNewFileNameWithPath);
                }
            }

        }

        /// <summary>
        /// Loads varfile and the XML tariff into a new meter frame, validates it and saves it as
        /// NewFileNameWithPath with a ".j" + FileType extension plus a CRC. Returns true only after
        /// all of that succeeds.
        /// </summary>
        public bool PerformUnitTest(string varfile, string xmlFile, string NewFileNameWithPath, string productName)
        {
            GlobalData ObjGlobalData = new GlobalData();
            ObjGlobalData.IsOperationTypeLoad = true;

            // Installs a new GlobalData as the shared object and clears UpdatedOnLoad before
            // loading starts.
            GlobalDataInfo.gGlobalData = ObjGlobalData;
            GlobalDataInfo.UpdatedOnLoad = false;
            if (IsAutoSave == true)
            {

                // The auto-save path fixes the hardware type to "2D" and marks the load as an SO
                // import.
                ObjGlobalData.IsImportSO = true;
                ObjGlobalData.selectedHWtype = "2D";
                XmlDocument objDoc = new XmlDocument();
                // With no resolver, XmlDocument does not fetch external DTDs or entities while
                // loading.
                objDoc.XmlResolver = null;
                // The companion file shares the folder and adds a prefix: "Input\t1.xml" gives
                // "Input\Prepayment_t1.xml".
                string sPrePayTariffFile = Path.Combine(Path.GetDirectoryName(xmlFile), "Prepayment_" + Path.GetFileName(xmlFile));

                objDoc.Load(sPrePayTariffFile);

                // These reads sit before the try. A missing file or node throws to
                // ExecuteLoadAndSaveTARFile, which records "Fail".
                ObjGlobalData.MeterRangeFrom = objDoc.SelectSingleNode(@"/TariffExportDataSet/MeterRangeFrom").InnerText;
                ObjGlobalData.MeterRangeTo = objDoc.SelectSingleNode(@"/TariffExportDataSet/MeterRangeTo").InnerText;
            }

            try
            {
                ObjGlobalData.IsUnitTesting = true;
                AddMeterForm ObjAddMeter = new AddMeterForm(productName);
                ObjGlobalData.LoadTariffFileName = xmlFile;
                // The key is fixed, and the auto-save branch of DisplayImagesInPDF later reads the
                // same key.
                GlobalDataInfo.ProductInfoKey = "Liberty 150_";
                ObjAddMeter.LoadGlobalData(varfile, productName);
                // Replaces the shared panelMeterFrame field with a frame owned by this MainFrame,
                // then fills it from the loaded data.
                panelMeterFrame = new PanelMeterFrame(this);
                LoadConfigurationData(panelMeterFrame);

                if (ValidateConfiguredData(panelMeterFrame, GlobalDataInfo.ProductInfoKey))
                {
                    // Drops the last four characters, an extension like ".xml", before the new one
                    // is added. "…\t1.xml" becomes "…\t1.j" + FileType.
                    string fileName = NewFileNameWithPath.Remove(NewFileNameWithPath.Length - 4);
                    ObjDataFilter = new LibertyMeters.DataOperation.DataFilter();
                    List<FamilyMaster> lstProduct = ObjDataFilter.GetGBSMProductListSupported().ToList<FamilyMaster>();
                    // First throws when no supported family matches the loaded product name. The
                    // catch turns that into false.
                    var fType = lstProduct.First(P => P.FamilyName == ObjGlobalData.selectedproductname).FileType;

                    fileName = fileName + ".j" + fType;
                    SaveConfigurationFile(fileName, GlobalDataInfo.ProductInfoKey);
                    // The CRC is added after the configuration is written. The comparison skips
                    // lines containing ";CRC=" for this reason.
                    CommonLibrary.AppendCRCToFile(fileName);

                    return true; //All Success !! 
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false. The batch caller then writes "Fail".
                Spark.Extensions.Logger.Log("MainFrame", "PerformUnitTest " + ex.Message);
                return false;
            }

        }

        #region Constructor/Destructor

        /// <summary>
        /// Designer components are released only on an explicit dispose, not from finalization. The
        /// base class always gets the call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks a 10-pixel panel along the bottom of the content panel and hooks list selection
        /// changes to childFramesLB_SelectedIndexChanged. Layout is suspended while the sizes are
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // childFramesLB
            // 
            this.childFramesLB.BackColor = System.Drawing.SystemColors.Control;
            this.childFramesLB.Size = new System.Drawing.Size(661, 602);
            this.childFramesLB.SelectedIndexChanged += new System.EventHandler(this.childFramesLB_SelectedIndexChanged);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panel1);
            this.contentPanel.Size = new System.Drawing.Size(661, 607);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 597);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(661, 10);
            this.panel1.TabIndex = 0;
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MainFrame";
            this.PlugInImage = global::LibertyMeters.Properties.Resources.electronic_billing_machine;
            this.Size = new System.Drawing.Size(661, 631);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Constructor/Destructor
    }
}
