/*
 * Builds an object file from a chosen Clem variable file, hash info file and configuration file,
 * written to a chosen output path. When the frame is shown, it clears the paths and may prefill
 * them from command-line options. On apply, it finds the product of the meter selected in the main
 * frame's tree and copies that product's bit masks and parameters. It also encodes each display
 * item of the product's multi-line display section as a four-hex-digit scan number. All of this
 * goes to GenerateObjFile, and the fading label reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConfigViewSPM.ConfigOptionProvider;
using JalnoDor;
using System.IO;
using VelriNex.GenricClass;
using ObteVan;

namespace ConfigViewSPM.Frames
{
    public partial class SaveBatchFileFrame : BaseReadingFrame
    {      
        /// <summary>
        /// Supplies the tree whose selected node picks the meter frame, and the caption that
        /// command-line product names are matched against.
        /// </summary>
        private MainFrame _mainFrame = null;
        
        public SaveBatchFileFrame(MainFrame mainFrame)
        {           
            // The VisibleChanged handler wired in InitializeComponent reads _mainFrame.Caption, so
            // the field is set before that wiring.
            _mainFrame = mainFrame;                               
            InitializeComponent();
        }

        private void applyBtn_Click(object sender, EventArgs e)
        {
            bool Result = false;
            string mainEnergySuppBitMask = string.Empty;
            string suppConfigBitMask = string.Empty;
            string suppFeaturesBitMask = string.Empty;
            string suppMinMaxReadingParam = string.Empty;
            string suppInstReadingParam = string.Empty;
            string suppOOnOffParam = string.Empty;
            string mdResetCount = string.Empty;
            string exportImportType = string.Empty;
            MultiLineDisplaySection multiDisplay = null;

            // If no meter frame belongs to the selected node, the click does nothing and shows no
            // message.
            PanelMeterFrame frame = MainFrame.GetMeterFrame(_mainFrame.treeNode.TreeView.SelectedNode);
            if (frame != null)
            {
                //Prepare the production data
                try
                {
                    // The first product whose Id equals the meter's ProductId supplies every
                    // value. If none matches, the strings stay empty and multiDisplay stays null,
                    // so the loop below throws and the catch block shows the exception message.
                    for (int index = 0; index < frame.MainFrame.ConfigurationOptions.Products.Count; index++)
                    {
                        if (frame.MainFrame.ConfigurationOptions.Products[index].Id == frame.PanelMeter.ProductId)
                        {
                            mainEnergySuppBitMask = frame.MainFrame.ConfigurationOptions.Products[index].MainEnergySuppBitMask;
                            suppConfigBitMask = frame.MainFrame.ConfigurationOptions.Products[index].SuppConfigBitMask;                           
                            suppFeaturesBitMask = frame.MainFrame.ConfigurationOptions.Products[index].SuppFeaturesBitMask;
                            suppMinMaxReadingParam = frame.MainFrame.ConfigurationOptions.Products[index].SuppMinMaxReadingParam;
                            suppInstReadingParam = frame.MainFrame.ConfigurationOptions.Products[index].SuppInstReadingParam;
                            suppOOnOffParam = frame.MainFrame.ConfigurationOptions.Products[index].SuppOnOffParam;
                            mdResetCount = frame.MainFrame.ConfigurationOptions.Products[index].MDResetCount;
                            exportImportType = frame.MainFrame.ConfigurationOptions.Products[index].ImportExportType;

                            for(int inner = 0;inner < frame.MainFrame.ConfigurationOptions.Products[index].Sections.Count;inner++)
                            {
                                // Only the first section with the multi-line display number is
                                // taken.
                                if (frame.MainFrame.ConfigurationOptions.Products[index].Sections[inner].Number == Convert.ToInt32(SectionNumber.MultiLineDisplay))
                                {
                                    multiDisplay = (MultiLineDisplaySection)frame.MainFrame.ConfigurationOptions.Products[index].Sections[inner];
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    string scanDatailStr = string.Empty;
                    byte[] numberInBytes = new byte[2];
                    List<string> lstScanNumber = new List<string>();
                  
                    for (int i = 0; i < multiDisplay.DisplayGroups.Count; i++)
                    {
                        for (int j = 0; j < multiDisplay.DisplayGroups[i].DisplayItems.Count; j++)
                        {
                            // Only the low four bits of the group number are kept and moved into
                            // bits 12 to 15, with the item number ORed into the lower bits. For
                            // example, group 3 and item 37 (0x25) give 0x3025, and group 18 keeps
                            // only 2. An item number of 4096 or more spills into the group bits.
                            int first = int.Parse(multiDisplay.DisplayGroups[i].Number.ToString());
                            first = first & 0xf;

                            int second = int.Parse(multiDisplay.DisplayGroups[i].DisplayItems[j].Number.ToString());
                            int third = first << 12;
                            int retValue = second | third;
                            numberInBytes = BitConverter.GetBytes(retValue);

                            // On a little-endian machine, byte 1 is the high byte of the low 16
                            // bits, so the string reads most significant first: 0x3025 becomes
                            // "3025". Bytes 2 and 3 are dropped.
                            scanDatailStr = numberInBytes[1].ToString("X2") + numberInBytes[0].ToString("X2");

                            lstScanNumber.Add(scanDatailStr);
                        }
                    }
                   
                    // Keeps the chosen output folder and name but takes the hash file's extension.
                    // For example, output "out\a.HDE" with hash file "b.H01" gives "out\a.H01".
                    // This same path is then given the CRC.
                    string filePath = Path.ChangeExtension(txtSelectOutPutFile.Text, Path.GetExtension(txtSelectHashFile.Text));
                    Result = frame.PanelMeter.ApplicationController.GenerateObjFile(frame.PanelMeter.ProductId, txtSelectClemVariableFile.Text, txtSelectHashFile.Text, txtSelectTariffFile.Text, filePath, mainEnergySuppBitMask, suppFeaturesBitMask, suppConfigBitMask, suppMinMaxReadingParam, suppInstReadingParam, suppOOnOffParam, mdResetCount, exportImportType,lstScanNumber);

                    if (Result)
                    {
                        //Append CRC 
                        CommonLibrary.AppendCRCToFile(filePath);
                        // A successful result turns fading off, so the green message stays
                        // visible.
                        readingErrorFLl.Text = "Object file created successfully";
                        readingErrorFLl.FadingEnabled = false;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Green;
                    }
                    else
                    {
                        readingErrorFLl.Text = "Could not create Object file";
                        // A failure re-enables fading, which the success path may have turned off.
                        readingErrorFLl.FadingEnabled = true;
                        readingErrorFLl.Visible = true;
                        readingErrorFLl.ForeColor = Color.Red;
                    }
                }
                catch (Exception ex)
                {
                    // Failures in the product lookup, scan encoding, generation or CRC appending
                    // all land here, and the exception text replaces the label.
                    readingErrorFLl.Text = ex.Message;
                    readingErrorFLl.FadingEnabled = true;
                    readingErrorFLl.Visible = true;
                    readingErrorFLl.ForeColor = Color.Red;
                }
            }
       
        }

        private void clemVariableFileLbl_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// openFileDialog is shared by three buttons, so each handler sets its own Filter and
        /// DefaultExt before showing it.
        /// </summary>
        private void BtnselectClemVariableFile_Click(object sender, EventArgs e)
        {
            // Configure open file dialog box
            openFileDialog.Filter = Properties.Resources.ClemVariableFile;
            openFileDialog.DefaultExt = "V*";
            // Prefills the name box with a wildcard pattern, here "*.V*". Because Multiselect is
            // on, FileName returns only the first selected file.
            openFileDialog.FileName = string.Format("*.{0}", openFileDialog.DefaultExt);
            // Show open file dialog box
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
               
                txtSelectClemVariableFile.Text = openFileDialog.FileName;
            }
        }
      

        

        private void BtnSelectTariffFile_Click(object sender, EventArgs e)
        {
            // Configure open file dialog box
            openFileDialog.Filter = Properties.Resources.TariffFileFilter;
            openFileDialog.DefaultExt = "z*";
            // The prefilled pattern becomes "*.z*".
            openFileDialog.FileName = string.Format("*.{0}", openFileDialog.DefaultExt);
            // Show open file dialog box
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                txtSelectTariffFile.Text = openFileDialog.FileName;
            }
        }

        private void BtnSelectOutputFile_Click(object sender, EventArgs e)
        {
            saveFileDialog.Filter = Properties.Resources.OutputFileFilter;
            // The chosen extension matters little, since applyBtn_Click replaces it with the hash
            // file's extension.
            saveFileDialog.DefaultExt = "HDE";  // Default file extension
            saveFileDialog.FileName = string.Format("*.{0}", saveFileDialog.DefaultExt);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtSelectOutPutFile.Text = saveFileDialog.FileName;
            }
        }

        private void BtnSelectHashFile_Click(object sender, EventArgs e)
        {
            // Uses the same resource filter as the output dialog.
            openFileDialog.Filter = Properties.Resources.OutputFileFilter;
            openFileDialog.DefaultExt = "HDE";  // Default file extension
            openFileDialog.FileName = string.Format("*.{0}", openFileDialog.DefaultExt);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtSelectHashFile.Text = openFileDialog.FileName;
            }
        }

        private void SaveBatchFileFrame_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on hide as well as show; only showing clears the message and
            // the four paths.
            if (Visible)
            {
                readingErrorFLl.Visible = false;
                txtSelectClemVariableFile.Text = "";
                txtSelectHashFile.Text = "";
                txtSelectOutPutFile.Text = "";
                txtSelectTariffFile.Text = "";
                // Command-line options are read from a shared singleton instance.
                LibraryCommandLineArguments _libraryOptions = Singleton<LibraryCommandLineArguments>.Instance;
                if (_libraryOptions.FISPATLaunchCorrectly)
                {
                    // Paths are prefilled only when the command line names the product this main
                    // frame shows.
                    if (_libraryOptions.FPATProductName == _mainFrame.Caption)
                    {
                        // The Clem variable path is the Clem file name with extension VDE, while
                        // the hash path uses the Clem file name unchanged.
                        txtSelectClemVariableFile.Text = Path.ChangeExtension(_libraryOptions.FPATClemFileName, "VDE");
                        txtSelectHashFile.Text = _libraryOptions.FPATClemFileName;
                        // The output path comes from the tariff save name with extension HDE. The
                        // tariff box is filled only if that file already exists.
                        txtSelectOutPutFile.Text = Path.ChangeExtension(_libraryOptions.FPATSaveTariffFileName, "HDE");
                        if (File.Exists(_libraryOptions.FPATSaveTariffFileName))
                            txtSelectTariffFile.Text = _libraryOptions.FPATSaveTariffFileName;
                    }
                }
            }
        }
    }
}
