/*
 * Runs the dialog that opens a meter configuration, either new (Add mode) or reopened from a saved
 * XML file (Load mode), and writes every result into the shared GlobalDataInfo.gGlobalData. The
 * constructors set the product key, the Load handler reads a saved file into mXmlFileDatadic, and
 * PopulateControls lays out the rows. Picking a var file runs FillVarFileGlobalData on a pool
 * thread; it collects the file's parameters and, in Load mode, unpacks the saved configuration. A
 * prepay tariff XML is accepted only when its CRC matches. OK waits for the load, and
 * FillBtnOkGlobalData then copies the var file's limits and defaults and files the data under a
 * new key.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using RalleRex.Common.UTRN;

using System.Collections.Generic;
using LibertyMeters.DataOperation;

using Spark.Extensions;

using LibertyMeters.ConfigurationData;
using LibertyMeters.Common;
using static LibertyMeters.DataOperation.LibertyMetersMasterData;
using LibertyMeters.Properties;

using ObteVan;
using VelriNex.GenricClass;
using PrepaymentInfo = LibertyMeters.ConfigurationData.PrepaymentInfo;
using TokenType = LibertyMeters.ConfigurationData.TokenType;
using CommonLibrary = LibertyMeters.Common.CommonLibrary;
using CommonFunctions = LibertyMeters.Common.CommonFunctions;

namespace LibertyMeters.Forms
{
    public partial class AddMeterForm : Form
    {
        /// <summary>
        /// Almost everything this dialog reads is written into mGlobalData, which is
        /// GlobalDataInfo.gGlobalData and is shared with the configuration editor. Nothing is kept
        /// per instance except file paths and the selected product.
        /// </summary>
        private string prepayXmlpath = "";
        /// <summary>
        /// Only InitialiseForm sets this. btnSelectVarFile_Click looks it up against FamilyName to
        /// pick the file type for the dialog filter, so it must equal one of the supported family
        /// names. With the parameterless constructor it stays null.
        /// </summary>
        private string mProductName = null;
        /// <summary>
        /// Full path of the var file last passed to FillVarFileGlobalData. OK and
        /// FillBtnOkGlobalData later read hash information, event resolution and byte order from
        /// this path, so a var file load has to have run before either of them.
        /// </summary>
        private string varfile = null;       
        /// <summary>
        /// InitialiseForm sets this to false. PopulateControls sets it to true when the arguments
        /// report a correct launch and the save name is not "PP". Nothing sets it back, so once it
        /// is true, FillVarFileGuiData and the Load handler never enable OK for the rest of the
        /// form's life.
        /// </summary>
        bool IsLaunchFromConfigMaster;
        /// <summary>
        /// Every method that queries the database first assigns a new DataFilter here. No method
        /// relies on an instance created by another method.
        /// </summary>
        private DataFilter ObjDataFilter = null;
        /// <summary>
        /// PopulateControls fills this. Only entry 0 is read: for the family name shown in the text
        /// box, the family id given to the var file loader, and the version reference lookup on OK.
        /// </summary>
        private List<FamilyMaster> mProductLst = null;
        /// <summary>
        /// Rebuilt on each FillVarFileGlobalData call from the family id and the var file version.
        /// It decides which parameter names the var file must contain before the file is accepted.
        /// </summary>
        private List<VarFileParametersNew> varfileparameterlist = null;
        /// <summary>
        /// The display name of the chosen var file. It is passed to FillVarFileGuiData, which puts
        /// it in the var file text box, and OK and FillBtnOkGlobalData later take version text from
        /// that box.
        /// </summary>
        private string tempPath;
        /// <summary>
        /// The same object as GlobalDataInfo.gGlobalData, taken in InitialiseForm. Every write
        /// through this field changes the data that the editor and any other holder of that object
        /// see.
        /// </summary>
        private GlobalData mGlobalData;
        /// <summary>
        /// The text of the tree node the form was opened from. Only the two TreeNode constructors
        /// set it.
        /// </summary>
        private string productname;
        /// <summary>
        /// Kept as a field because LoadVarFileComplete has to call EndInvoke on the same delegate
        /// instance that BeginInvoke was called on in btnSelectVarFile_Click.
        /// </summary>
        LoadDataFromVarFileDelegate loadDataFromVarFileDelegate;
        /// <summary>
        /// Optional callback from the caller. OK invokes it only when it is not null, just before
        /// the version reference is looked up.
        /// </summary>
        MainFrame.ShowProgress showProgressBar;
        /// <summary>
        /// Starts signalled, so OK's WaitOne does not block when no background load was ever
        /// started. It is reset before each BeginInvoke and set again in LoadVarFileComplete's
        /// finally block, so the wait ends once the latest load has ended, whether it succeeded or
        /// failed.
        /// </summary>
        private ManualResetEvent varFileLoaded = new ManualResetEvent(true);
        
        /// <summary>
        /// Values passed on the command line. The FPAT and FISPAT members decide which controls are
        /// shown and whether files are taken from arguments instead of dialogs.
        /// </summary>
        private LibraryCommandLineArguments SetArguments = Singleton<LibraryCommandLineArguments>.Instance;
        /// <summary>
        /// Despite the name, this holds the full path of the last var file chosen. The prepay
        /// dialog opens in the folder part of it, so it stays "" until a var file is picked.
        /// </summary>
        private string VarFolder = "";

        /// <summary>
        /// Same shape as FillVarFileGlobalData: the var file path and a family id go in, success
        /// comes out. With this type the loader can be started with BeginInvoke and finished with
        /// EndInvoke.
        /// </summary>
        public delegate bool LoadDataFromVarFileDelegate(string varPath, int productId);

        #region Initialise Form
        /// <summary>
        /// Creates the controls only. mGlobalData stays null until InitialiseForm runs, and the
        /// Load handler reads it.
        /// </summary>
        public AddMeterForm()
        {
            this.InitializeComponent();        
        }

        /// <summary>
        /// Used when there is no tree node. The version is empty, so the product key becomes
        /// "&lt;product&gt;_" with nothing after the underscore.
        /// </summary>
        public AddMeterForm(string productName)
        {            
            this.InitialiseForm(productName, string.Empty);
        }

        /// <summary>
        /// tn must belong to a TreeView. The version comes from that view's selected node, not from
        /// tn.
        /// </summary>
        public AddMeterForm(TreeNode tn)
        {
            // The node's text is both kept here and passed to InitialiseForm as the product name,
            // so the two always agree.
            productname = tn.Text;
            string productVersion = CommonFunctions.GetCurrentProductVersion(tn.TreeView.SelectedNode);
            this.InitialiseForm(tn.Text, productVersion);
        }

        /// <summary>
        /// Same as the TreeNode constructor above, and it also keeps the progress callback that OK
        /// calls before its database lookup.
        /// </summary>
        public AddMeterForm(TreeNode tn, MainFrame.ShowProgress progress)
        {
            productname = tn.Text;
            this.showProgressBar = progress;
            string productVersion = CommonFunctions.GetCurrentProductVersion(tn.TreeView.SelectedNode);
            this.InitialiseForm(tn.Text, productVersion);
        }

        /// <summary>
        /// Sets control visibility and state for Add or Load mode. In Load mode it also reads the
        /// saved configuration's CRC, mode flags and tariff set names. It runs both from the Load
        /// handler and from LoadGlobalData.
        /// </summary>
        public void PopulateControls()
        {
            // A new filter on every call. LoadGlobalData also calls this method, so the supported
            // product list is read again each time it runs.
            ObjDataFilter = new DataFilter();
            // The supported product list must contain at least one entry; index 0 is the family
            // shown and used for every family id in this form.
            mProductLst = ObjDataFilter.GetGBSMProductListSupported();
            txtProductList.Text = mProductLst[0].FamilyName;

            // Set to true on every call. A loaded configuration or a chosen prepay file may then
            // change it before OK reads it for hash extraction.
            mGlobalData.bln560HashInfo = true;
            // When the save name argument is "PP", none of the var-file layout below is applied.
            // In Load mode, only the prepay update controls are hidden.
            if (SetArguments.FPATSaveTariffFileName != "PP")
            {
                // The launch check happens here, not in a constructor, so IsLaunchFromConfigMaster
                // is correct only after the first PopulateControls call. btnSelectVarFile_Click
                // and FillVarFileGuiData read it later.
                if (SetArguments.FISPATLaunchCorrectly)
                {
                    IsLaunchFromConfigMaster = true;
                }

                // Load mode shows the saved file and checks its CRC before any var file is chosen.
                // The same file is read twice below: once as raw text for the checksum, once as
                // XML for the mode flags and tariff names.
                if (mGlobalData.IsOperationTypeLoad)
                {
                    // LoadTariffFileName holds the full path of the saved configuration. Only its
                    // file name is shown to the user.
                    string tmp = mGlobalData.LoadTariffFileName;
                    // Keeps only the file name: "C:\cfg\A.xml" becomes "A.xml".
                    tmp = Path.GetFileName(tmp);
                    txtLoadFileName.Text = tmp;

                    txtLoadFileName.Text = tmp;
                    // label2 holds the "(Optional)" text for the prepay selection row, and Load
                    // mode does not show that row.
                    label2.Visible = false;
                    // Load mode swaps the prepay selection row for the optional prepay update row
                    // and shows the loaded file name in the same place.
                    lblprepay.Visible = txtbxSelectPrepayFile.Visible = btnSelectPrepayFile.Visible = false;
                    lblPrepayUpdate.Visible = txtUpdatePrepay.Visible = btnUpdatePrepay.Visible = lblOptional.Visible = true;
                    lblPrepayUpdate.Enabled = btnUpdatePrepay.Enabled = lblOptional.Enabled = true;
                    lblload.Visible = txtLoadFileName.Visible = true;

                    {
                        try
                        {
                            // The raw text is used here rather than a parsed document because the
                            // checksum is computed over the file's exact characters, minus the CRC
                            // element.
                            StreamReader rd = new StreamReader(mGlobalData.LoadTariffFileName);
                            // Starts at 0 and goes to GetByteCrc by reference. Only the value that
                            // call returns is compared with the stored CRC.
                            ushort crc = 0;

                            string str= rd.ReadToEnd();
                            // Cuts the CRC element out of the raw text. The length is from the
                            // start of "<CRC>" to the start of "</CRC>", plus 6 for "</CRC>"
                            // itself. With "<CRC>" at 100 and "</CRC>" at 110, that is 16
                            // characters, which covers "<CRC>12345</CRC>". The value between the
                            // tags is parsed as decimal. If there is no CRC element, IndexOf gives
                            // -1, Substring throws, and the outer catch reports an incorrect
                            // prepay file and disables OK and var file selection.
                            uint oldcrc = Convert.ToUInt32(str.Substring(str.IndexOf("<CRC>"), (str.IndexOf("</CRC>") - str.IndexOf("<CRC>")) + 6).Replace("<CRC>", "").Replace("</CRC>", ""));
                            // Removes the same span from the text: from the start of "<CRC>"
                            // through the end of "</CRC>". In the example above, the 16 characters
                            // starting at index 100 are dropped before the checksum is taken.
                            str = str.Remove(str.IndexOf("<CRC>"), (str.IndexOf("</CRC>") - str.IndexOf("<CRC>")) + 6);
                            // Removing the element leaves a line of two spaces before the closing
                            // tag. These two replaces collapse it so the checksummed text has no
                            // trace of the CRC line. One covers a self-closing last element and
                            // one covers a normal end tag. Any other indentation, or a line ending
                            // other than the one this system writes, leaves the blank line in
                            // place and changes the checksum.
                            str = str.Replace("/>" + Environment.NewLine + "  " + Environment.NewLine + "</Configuration>", "/>" + Environment.NewLine + "</Configuration>");
                            str = str.Replace(">" + Environment.NewLine + "  " + Environment.NewLine + "</Configuration>", ">" + Environment.NewLine + "</Configuration>");
                           
                            // The checksum covers everything left in str once the CRC element and
                            // its blank line are gone. Any other change to the file's text,
                            // including whitespace, gives a different value.
                            uint calcrc = CommonLibrary.GetByteCrc(str, ref crc);
                            // A mismatch only shows a message. The configuration is still read
                            // below and the dialog stays usable.
                            if(oldcrc!=calcrc)
                            {
                                 MessageBox.Show(Resources.LoadFileError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }


                            try
                            {
                                // A separate parse of the same file, loaded from disk again. The
                                // CRC element removed from str is therefore still present in this
                                // document, and the XPath reads below do not depend on it.
                                XmlDocument xDoc = new XmlDocument();
                                // No external resources such as DTDs are fetched while this
                                // document is loaded.
                                xDoc.XmlResolver = null;
                                xDoc.Load(mGlobalData.LoadTariffFileName);

                                // Only the integer 1 counts as true. A missing node or text that
                                // is not an integer throws, and the catch below falls back to Non
                                // BIS. bln560HashInfo may already have been set when the BIS flag
                                // fails.
                                mGlobalData.bln560HashInfo = (int.Parse(xDoc.SelectSingleNode("/Configuration/ConfigType/Is560Config").InnerText) == 1) ? true : false;
                                mGlobalData.blnDLMSConfig = (int.Parse(xDoc.SelectSingleNode("/Configuration/ConfigType/IsBISConfig").InnerText) == 1) ? true : false;
                                // The radio buttons follow the BIS flag just read. Because the two
                                // buttons share a group, setting one also raises the handler for
                                // the other.
                                if (mGlobalData.blnDLMSConfig)
                                {
                                    // Setting Checked raises rdoDLMS_CheckedChanged, which writes
                                    // blnDLMSConfig again with the same value.
                                    rdoDLMS.Checked = true;
                                    rdoNonDLMS.Checked = false;
                                }
                                else
                                {
                                    rdoDLMS.Checked = false;
                                    rdoNonDLMS.Checked = true;
                                }

                                try
                                {
                                    // GroupTariffCode is optional. When it is absent,
                                    // PrepayGrpCodefromxml and TariffSetNames keep whatever values
                                    // they held before this call.
                                    if (xDoc.SelectSingleNode("/Configuration/GroupTariffCode") != null)
                                    {
                                        int NoofTariffSets = xDoc.SelectSingleNode("/Configuration/GroupTariffCode").ChildNodes.Count;

                                        if (NoofTariffSets > 0)
                                        {
                                            // GroupCode must exist whenever GroupTariffCode has
                                            // children. If it does not, SelectSingleNode returns
                                            // null, the InnerText read throws, and the empty catch
                                            // leaves every tariff set name unchanged.
                                            mGlobalData.PrepayGrpCodefromxml = xDoc.SelectSingleNode("/Configuration/GroupTariffCode/GroupCode").InnerText;

                                            // GroupCode is itself a child of GroupTariffCode, so
                                            // the set count is one less than the child count. With
                                            // GroupCode plus Set1 to Set3 there are 4 children, so
                                            // i runs 0 to 2 and fills TariffSetNames[0..2] from
                                            // Set1 to Set3.
                                            for (int i = 0; i < NoofTariffSets - 1; i++)
                                            {
                                                // A missing Set<n> or TariffCode node throws, and
                                                // the empty catch stops the loop at that set; names
                                                // already stored for earlier sets remain.
                                                // TariffSetNames needs at least one slot per set.
                                                mGlobalData.TariffSetNames[i] = xDoc.SelectSingleNode("/Configuration/GroupTariffCode/Set" + (i + 1) + "/TariffCode").InnerText;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                                // Any failure while reading the mode flags or tariff names selects
                                // Non BIS. Changing Checked raises rdoDLMS_CheckedChanged, so
                                // blnDLMSConfig becomes false as well.
                                rdoDLMS.Checked = false;
                                rdoNonDLMS.Checked = true;
                            }

                            // The deserializer reads the load file by its path, independently of
                            // the two reads above, so its result does not depend on the CRC check
                            // passing.
                            PrepayXmlDeserializer objPrepay = new PrepayXmlDeserializer();
                            // Both charge arrays are read from the same load file by path. A
                            // failure here lands in the catch below and disables OK and var file
                            // selection.
                            mGlobalData.LMCh = objPrepay.GetMinChValueFromLoadXml(mGlobalData.LoadTariffFileName);
                            mGlobalData.LFixCh = objPrepay.GetFixedChValueFromLoadXml(mGlobalData.LoadTariffFileName);
                        }
                        catch (System.Exception)
                        {
                            // Any failure in this block ends up here: a file with no CRC element,
                            // a file that cannot be read, a non-numeric CRC, or a failure while
                            // reading the charges.
                            MessageBox.Show(Resources.IncorrectPrepay.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // With OK and var file selection both disabled, the dialog can only be
                            // left without OK, and the FormClosing handler then clears both
                            // operation flags.
                            btnOk.Enabled = false;
                            btnSelectVarFile.Enabled = false;
                        }
                    }
                }

                // Add mode: the prepay selection row is shown in place of the load file row, and
                // no saved file is read.
                if (mGlobalData.IsOperationTypeAdd)
                {
                    // Add mode has no load file, so its name is cleared.
                    txtLoadFileName.Text = "";
                    // "(Optional)" next to the prepay row is shown only when the dialog was not
                    // launched from config master.
                    if (!IsLaunchFromConfigMaster)
                    {
                        label2.Visible = true;
                    }
                    else
                    {
                        label2.Visible = false;
                        // In Add mode launched from config master, OK stays disabled until a
                        // prepay file selection enables it.
                        btnOk.Enabled = false;
                    }
                    // The prepay selection row replaces the update row and the load file name used
                    // in Load mode. The same three-control groups are toggled, with opposite
                    // values, in the Load branch above.
                    lblprepay.Visible = txtbxSelectPrepayFile.Visible = btnSelectPrepayFile.Visible = true;
                    lblPrepayUpdate.Visible = txtUpdatePrepay.Visible = btnUpdatePrepay.Visible = lblOptional.Visible = false;
                    lblload.Visible = txtLoadFileName.Visible = false;
                }


                // When launched from config master, OK stays disabled here. FillVarFileGuiData and
                // the Load handler also leave it disabled on this path, so a prepay file selection
                // is what enables it.
                if (IsLaunchFromConfigMaster)
                {
                    label2.Visible = false;
                    lblOptional.Visible = false;
                    btnOk.Enabled = false;
                }
            }
            else if (mGlobalData.IsOperationTypeLoad)
            {
                // In "PP" Load mode the prepay update row is hidden, because no var file is picked
                // in this dialog.
                lblPrepayUpdate.Visible = txtUpdatePrepay.Visible = btnUpdatePrepay.Visible = lblOptional.Visible = false;
                lblPrepayUpdate.Enabled = btnUpdatePrepay.Enabled = lblOptional.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the chosen var file name and decides whether OK can be enabled. When called from
        /// btnSelectVarFile_Click, FillVarFileGlobalData may still be running, so nothing here
        /// depends on its results.
        /// </summary>
        public void FillVarFileGuiData(string varFileName)
        {
            // The text is set before the check below, so an empty argument also clears any name
            // shown earlier.
            txtbxSelectVarFile.Text = varFileName;
            // An empty or whitespace-only name stops here with an error. OK is left as it was.
            if (txtbxSelectVarFile.Text.Trim() == string.Empty)
            {
                // ClemError is the same message OK shows when the var file text box is empty, so
                // both places reject a missing var file in the same way.
                MessageBox.Show(Resources.ClemError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (mGlobalData.IsOperationTypeLoad)
            {
                // In Load mode the calling thread pauses 500 ms here and 200 ms more below, 700 ms
                // in all. From btnSelectVarFile_Click that is the UI thread.
                Thread.Sleep(500);
            }

            // OK is enabled in Load mode always, and in Add mode only once a prepay file name is
            // shown. When launched from config master it is never enabled here.
            if (mGlobalData.IsOperationTypeLoad || (mGlobalData.IsOperationTypeAdd && !string.IsNullOrEmpty(txtbxSelectPrepayFile.Text)))
            {
                // Only Load mode waits here. Add mode reaches the OK decision with no pause once a
                // prepay name is shown.
                if (mGlobalData.IsOperationTypeLoad)
                {
                    Thread.Sleep(200);
                }
                
                if (!IsLaunchFromConfigMaster)
                {
                    btnOk.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Reads the var file into mGlobalData.mVarFileParametersdic and, in Load mode, also parses
        /// the saved configuration. btnSelectVarFile_Click starts it through BeginInvoke, so it
        /// runs off the UI thread. It writes only to mGlobalData and shows message boxes; it must
        /// not touch form controls. It returns false, with blnCorrectVarFile false, at the first
        /// required parameter that is missing or empty.
        /// </summary>
        public bool FillVarFileGlobalData(string varFileName, int pID)
        {
            // Runs with the product key as it stands before any var file value is read.
            // FillBtnOkGlobalData calls FillNewMeterInfo again later with a new key.
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);

            // Kept in the field so OK and FillBtnOkGlobalData can read the same file again later,
            // after this method has returned.
            varfile = varFileName;
            // Only the file name part goes into the shared data: "C:\m\CLEM3.v2d" gives
            // "CLEM3.v2d".
            mGlobalData.clemvarfile = Path.GetFileName(varFileName);
            ObjDataFilter = new DataFilter();
            
            // Under unit testing the hash information is taken here with the current
            // bln560HashInfo. Otherwise btnOk_Click takes it when OK is pressed, after any prepay
            // file has changed that flag.
            if (mGlobalData.IsUnitTesting)
            {
                mGlobalData.HashInformation = CommonLibrary.ExtractVarHashinfoFromClemFile(varfile, mGlobalData.bln560HashInfo);
            }
            // CnVCLEMVer is read directly from the file, not from the dictionary, because its
            // value decides which parameter list is fetched next. The same number is later used
            // for "Version" strings and for the version reference number.
            mGlobalData.CnvClemVersion = CommonLibrary.ConvertHextoint(CommonLibrary.ExtractVarValueFromClemFile("CnVCLEMVer", varfile));
            // Cleared first because every value below is added with Add, which throws on a key
            // that is already present. Without the clear, picking a second var file in the same
            // session would fail.
            mGlobalData.mVarFileParametersdic.Clear();

            // Supported parameter names are looked up per var-file version. A CnVCLEMVer of 3 asks
            // for "Version3".
            varfileparameterlist = ObjDataFilter.GetSuppVarFileParameters(pID, "Version" + mGlobalData.CnvClemVersion);
            // Only the names are needed. They are checked in the order the database returns them,
            // so the first missing one named in the error depends on that order.
            List<string> lstVarFileParameterLst = varfileparameterlist.Select(p=>p.ParameterName).ToList();
            foreach (string var in lstVarFileParameterLst)
            {
                // Each value is read from the var file itself, one extraction per parameter name.
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile(var, varfile);
                // Null and "" are treated alike: the var file is rejected and the parameter name
                // appears in the message.
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), var), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                // If the supported list names the same parameter twice, Add throws
                // ArgumentException here.
                mGlobalData.mVarFileParametersdic.Add(var, parametervalue);
            }
            #region Manadatory Variables
            // The count variables sit one step off from their names. auto holds the K0 count, k0
            // holds the K1 count, and so on, and k9 holds the Au count. Each loop below pairs a
            // count with the codes of the same key: the loop over auto reads CnVDfK0Cd1..n, and
            // the loop over k9 reads CnVDfAuCd1..n. If you rename a variable, move it together
            // with the loop that uses it, or counts and codes get crossed. The counts are hex, so
            // "1A" reads 26 codes.
            NumberStyles nstyle = NumberStyles.HexNumber;
            // Each count key must be one of the parameters returned for this version, because only
            // those were added to mVarFileParametersdic above. A missing key throws
            // KeyNotFoundException, and a value that is not hex throws FormatException. Neither is
            // caught in this method.
            int auto = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK0Cnt"], nstyle);
            int k0 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK1Cnt"], nstyle);
            int k1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK2Cnt"], nstyle);
            int k2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK3Cnt"], nstyle);
            int k3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK4Cnt"], nstyle);
            int k4 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK5Cnt"], nstyle);
            int k5 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK6Cnt"], nstyle);
            int k6 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK7Cnt"], nstyle);
            int k7 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK8Cnt"], nstyle);
            int k8 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK9Cnt"], nstyle);
            int k9 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfAuCnt"], nstyle);
            // The code loops run for K0 to K9 first, then Au. A missing code stops the method at
            // once, and codes already added for earlier keys stay in the dictionary until the next
            // call clears it.
            for (int i = 0; i < auto; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK0Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK0Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                // Codes are stored under generated names from "CnVDfK0Cd1" up. If the supported
                // list already contained one of these names, this Add throws.
                mGlobalData.mVarFileParametersdic.Add("CnVDfK0Cd" + (i + 1).ToString(), parametervalue);
            }
            // k0 holds the K1 count, so this loop reads CnVDfK1Cd1 onward and stores them under
            // the same names.
            for (int i = 0; i < k0; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK1Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK1Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK1Cd" + (i + 1).ToString(), parametervalue);
            }
            // k1 holds the K2 count, so this loop reads CnVDfK2Cd1 onward.
            for (int i = 0; i < k1; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK2Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK2Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK2Cd" + (i + 1).ToString(), parametervalue);
            }
            // k2 holds the K3 count, so this loop reads CnVDfK3Cd1 onward.
            for (int i = 0; i < k2; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK3Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK3Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK3Cd" + (i + 1).ToString(), parametervalue);
            }
            // k3 holds the K4 count, so this loop reads CnVDfK4Cd1 onward.
            for (int i = 0; i < k3; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK4Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK4Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK4Cd" + (i + 1).ToString(), parametervalue);
            }
            // k4 holds the K5 count, so this loop reads CnVDfK5Cd1 onward.
            for (int i = 0; i < k4; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK5Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK5Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK5Cd" + (i + 1).ToString(), parametervalue);
            }
            // k5 holds the K6 count, so this loop reads CnVDfK6Cd1 onward.
            for (int i = 0; i < k5; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK6Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK6Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK6Cd" + (i + 1).ToString(), parametervalue);
            }
            // k6 holds the K7 count, so this loop reads CnVDfK7Cd1 onward.
            for (int i = 0; i < k6; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK7Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK7Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK7Cd" + (i + 1).ToString(), parametervalue);
            }
            // k7 holds the K8 count, so this loop reads CnVDfK8Cd1 onward.
            for (int i = 0; i < k7; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK8Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK8Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK8Cd" + (i + 1).ToString(), parametervalue);
            }
            // k8 holds the K9 count, so this loop reads CnVDfK9Cd1 onward.
            for (int i = 0; i < k8; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfK9Cd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfK9Cd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfK9Cd" + (i + 1).ToString(), parametervalue);
            }
            // k9 holds the Au count, so the last loop reads CnVDfAuCd1 onward. A count of "0"
            // skips its loop, and no code is needed for that key.
            for (int i = 0; i < k9; i++)
            {
                string parametervalue = CommonLibrary.ExtractVarValueFromClemFile("CnVDfAuCd" + (i + 1).ToString(), varfile);
                if (parametervalue == null || parametervalue == "")
                {
                    MessageBox.Show(string.Format(Resources.WrngClemFile.ToString(), "CnVDfAuCd" + (i + 1).ToString()), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }
                mGlobalData.mVarFileParametersdic.Add("CnVDfAuCd" + (i + 1).ToString(), parametervalue);
            }

            // Load-only: the saved configuration is parsed against this var file.
            if (mGlobalData.IsOperationTypeLoad)
            {
                // The product name is looked up from the family id, so it comes from the database
                // rather than from the tree node text.
                mGlobalData.selectedproductname = ObjDataFilter.GetProductName(pID);
                // This form puts a space after "Version". FillBtnOkGlobalData writes the same
                // field without a space, and in LoadGlobalData it runs after this method.
                mGlobalData.selectedproductversion = "Version " + mGlobalData.CnvClemVersion;
                // "C:\m\CLEM3.v2d" gives "CLEM3". FillBtnOkGlobalData later writes this field
                // again from the var file text box.
                mGlobalData.selectedproductclem = Path.GetFileNameWithoutExtension(varFileName);

                // Byte order and resolution must be set before LoadConfigurationfromXMLFile,
                // because almost every key there picks big- or little-endian reads from
                // IsLittleEndean.
                mGlobalData.DfResolution   = CommonLibrary.ConvertHextoint(CommonLibrary.ExtractVarValueFromClemFile("CnVEvtReso", varfile));
                mGlobalData.IsLittleEndean = CommonLibrary.ConvertHextoint(CommonLibrary.ExtractVarValueFromClemFile("CnVEndean", varfile));

                // On this return the var file is marked as not usable.
                if (!LoadConfigurationfromXMLFile(mGlobalData.LoadTariffFileName))
                {
                    mGlobalData.blnCorrectVarFile = false;
                    return false;
                }

                // The decimal texts are joined, not added. pID 12 and version 3 give "123", so
                // 123. A joined text above 2147483647 throws OverflowException.
                mGlobalData.selectedversionrefno = Convert.ToInt32(pID.ToString() + mGlobalData.CnvClemVersion.ToString());

                // Looks for a companion file named "Prepayment_" plus the load file name in the
                // same folder. C:\cfg\A.xml gives C:\cfg\Prepayment_A.xml.
                if (System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(mGlobalData.LoadTariffFileName), "Prepayment_" + Path.GetFileName(mGlobalData.LoadTariffFileName))))
                {
                    try
                    {
                        // A fresh document for the companion file. The load file itself is not
                        // modified.
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(Path.Combine(Path.GetDirectoryName(mGlobalData.LoadTariffFileName), "Prepayment_" + Path.GetFileName(mGlobalData.LoadTariffFileName)));
                        XmlNode node;
                        // All four nodes must exist. The first missing one throws, the empty catch
                        // absorbs it, and StrPrepayxmlDoc keeps its earlier value because it is
                        // only set after every removal has succeeded.
                        node = doc.SelectSingleNode("/TariffExportDataSet/CRC");
                        node.ParentNode.RemoveChild(node);
                        node = doc.SelectSingleNode("/TariffExportDataSet/MeterRangeFrom");
                        node.ParentNode.RemoveChild(node);
                        node = doc.SelectSingleNode("/TariffExportDataSet/MeterRangeTo");
                        node.ParentNode.RemoveChild(node);
                        node = doc.SelectSingleNode("/TariffExportDataSet/AccountingEnergies");
                        node.ParentNode.RemoveChild(node);
                        // The stored text is the companion document without those four elements,
                        // as XmlDocument serialises it.
                        string strpreentxml = doc.InnerXml.ToString();
                        mGlobalData.StrPrepayxmlDoc = strpreentxml;
                    }
                    catch
                    {
                    }
                }
            }

            #endregion Manadatory Variables
            // This is reached only when every required parameter and code was found.
            mGlobalData.blnCorrectVarFile = true;
            return true;
        }

        /// <summary>
        /// Turns each stored 2-byte display entry into a 4-character hex string, with one array per
        /// key sized by the count given for that key. It writes only into a new displayOneachKey
        /// object and returns true whenever it finishes; any problem surfaces as an exception to
        /// the caller.
        /// </summary>
        public bool ParseDisplaysOnEachKey(int auto, int k0, int k1, int k2, int k3, int k4, int k5, int k6, int k7, int k8, int k9)
        {
            // The eleven counts come in as arguments. They are evaluated from the previous
            // displayOneachKey before this line replaces it. Reading them from displayOneachKey
            // after this point would read the new object.
            mGlobalData.DisplayConfig.displayOneachKey = new DisplayOnEachKey();
            // Reused for every entry. Each branch below assigns it before reading it.
            byte[] bytestring = null;
            // Convert.ToUInt16 throws OverflowException for a count below 0 or above 65535. The
            // caller passes ushort values, so that range always holds on the current path.
            mGlobalData.DisplayConfig.displayOneachKey.AutokeyDispCount = Convert.ToUInt16(auto);
            // Slot i holds entry AutoDisplay<i+1>, so AutoDisplay1 lands in slot 0. With a count
            // of 0 the array is empty and the loop does not run.
            mGlobalData.DisplayConfig.displayOneachKey.AutoKeyDisplays = new string[auto];
            for (int i = 0; i < auto; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("AutoDisplay" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["AutoDisplay" + (i + 1)];
                    string tmpStrg = null;
                    // Each stored display entry is expected to be exactly 2 bytes and becomes 4
                    // uppercase hex characters, first byte first. "X" does not pad, which is why
                    // the "0" is added by hand. Bytes 0x05 and 0x3C give "053C".
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        // The 16-bit read is narrowed with a byte cast, so only its low 8 bits
                        // decide the first two hex characters.
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        // The second byte is taken directly from index 1, with no multi-byte read,
                        // and padded to two characters in the same way.
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;
                    }
                    // If the entry is not 2 bytes long, tmpStrg is still null here and this throws
                    // NullReferenceException. LoadConfigurationfromXMLFile calls this method
                    // inside its catch-all, so such an entry leaves the remaining display arrays
                    // unfilled. It also skips the event bit mask step that follows the call. Keys
                    // with no entry in mXmlFileDatadic leave a null slot in the array instead.
                    mGlobalData.DisplayConfig.displayOneachKey.AutoKeyDisplays[i] = tmpStrg.ToString();
                }
            }

            // Key 0: entries KEY0Display1 upward fill an array sized by k0, with the same 2-byte
            // rule.
            mGlobalData.DisplayConfig.displayOneachKey.K0DispCount = Convert.ToUInt16(k0);
            mGlobalData.DisplayConfig.displayOneachKey.K0Displays = new string[k0];
            for (int i = 0; i < k0; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY0Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY0Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K0Displays[i] = tmpStrg.ToString();
                }
            }

            // Key 1: entries KEY1Display1 upward, sized by k1.
            mGlobalData.DisplayConfig.displayOneachKey.K1DispCount = Convert.ToUInt16(k1);
            mGlobalData.DisplayConfig.displayOneachKey.K1Displays = new string[k1];
            for (int i = 0; i < k1; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY1Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY1Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K1Displays[i] = tmpStrg.ToString();
                }

            }

            // Key 2: entries KEY2Display1 upward, sized by k2.
            mGlobalData.DisplayConfig.displayOneachKey.K2DispCount = Convert.ToUInt16(k2);
            mGlobalData.DisplayConfig.displayOneachKey.K2Displays = new string[k2];
            for (int i = 0; i < k2; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY2Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY2Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K2Displays[i] = tmpStrg.ToString();
                }

            }

            // Key 3: entries KEY3Display1 upward, sized by k3.
            mGlobalData.DisplayConfig.displayOneachKey.K3DispCount = Convert.ToUInt16(k3);
            mGlobalData.DisplayConfig.displayOneachKey.K3Displays = new string[k3];
            for (int i = 0; i < k3; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY3Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY3Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K3Displays[i] = tmpStrg.ToString();
                }
            }

            // Key 4: entries KEY4Display1 upward, sized by k4.
            mGlobalData.DisplayConfig.displayOneachKey.K4DispCount = Convert.ToUInt16(k4);
            mGlobalData.DisplayConfig.displayOneachKey.K4Displays = new string[k4];
            for (int i = 0; i < k4; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY4Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY4Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K4Displays[i] = tmpStrg.ToString();
                }
            }

            // Key 5: entries KEY5Display1 upward, sized by k5.
            mGlobalData.DisplayConfig.displayOneachKey.K5DispCount = Convert.ToUInt16(k5);
            mGlobalData.DisplayConfig.displayOneachKey.K5Displays = new string[k5];
            for (int i = 0; i < k5; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY5Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY5Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K5Displays[i] = tmpStrg.ToString();
                }

            }

            // Key 6: entries KEY6Display1 upward, sized by k6.
            mGlobalData.DisplayConfig.displayOneachKey.K6DispCount = Convert.ToUInt16(k6);
            mGlobalData.DisplayConfig.displayOneachKey.K6Displays = new string[k6];
            for (int i = 0; i < k6; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY6Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY6Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K6Displays[i] = tmpStrg.ToString();
                }

            }

            // Key 7: entries KEY7Display1 upward, sized by k7.
            mGlobalData.DisplayConfig.displayOneachKey.K7DispCount = Convert.ToUInt16(k7);
            mGlobalData.DisplayConfig.displayOneachKey.K7Displays = new string[k7];
            for (int i = 0; i < k7; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY7Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY7Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K7Displays[i] = tmpStrg.ToString();
                }

            }

            // Key 8: entries KEY8Display1 upward, sized by k8.
            mGlobalData.DisplayConfig.displayOneachKey.K8DispCount = Convert.ToUInt16(k8);
            mGlobalData.DisplayConfig.displayOneachKey.K8Displays = new string[k8];
            for (int i = 0; i < k8; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY8Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY8Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K8Displays[i] = tmpStrg.ToString();
                }

            }

            // Key 9: entries KEY9Display1 upward, sized by k9. This is the last array filled.
            mGlobalData.DisplayConfig.displayOneachKey.K9DispCount = Convert.ToUInt16(k9);
            mGlobalData.DisplayConfig.displayOneachKey.K9Displays = new string[k9];
            for (int i = 0; i < k9; i++)
            {
                if (mGlobalData.mXmlFileDatadic.ContainsKey("KEY9Display" + (i + 1)))
                {
                    bytestring = mGlobalData.mXmlFileDatadic["KEY9Display" + (i + 1)];
                    string tmpStrg = null;
                    if (bytestring.Length == 2)
                    {
                        string tmpStr1 = "";
                        string tmpStr2 = "";
                        if (Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X").Length == 1)
                        {
                            tmpStr1 = "0" + Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        else
                        {
                            tmpStr1 = Convert.ToUInt16((byte)BufferUtils.ReadUInt16(bytestring, 0)).ToString("X");
                        }
                        if (Convert.ToUInt16(bytestring[1]).ToString("X").Length == 1)
                        {
                            tmpStr2 = "0" + Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        else
                        {
                            tmpStr2 = Convert.ToUInt16(bytestring[1]).ToString("X");
                        }
                        tmpStrg = tmpStr1 + tmpStr2;

                    }
                    mGlobalData.DisplayConfig.displayOneachKey.K9Displays[i] = tmpStrg.ToString();
                }

            }
            // Reached only when every entry that was present had exactly 2 bytes.
            return true;
        }

        /// <summary>
        /// Fills mGlobalData's configuration objects from mGlobalData.mXmlFileDatadic, which must
        /// already hold the parsed load file. tariff_file is only used on the IsUnitTesting path;
        /// the default configuration name comes from LoadTariffFileName. It returns false only when
        /// that re-read flags the XML as incorrect. Any exception while parsing is swallowed and
        /// true is returned, with mGlobalData partly filled.
        /// </summary>
        public bool LoadConfigurationfromXMLFile(string tariff_file)
        {
            // Holds the current key's value inside each case below.
            byte[] bytestring = null;

            // Seven hex accumulators for the event blocks, packed after the loop. Each starts
            // empty, so a key that appears once leaves exactly its own hex text.
            string event_block = "";
            string temp_device_block = "";
            string fraud_block = "";
            string def_block = "";
            string led_block = "";
            string alarms_block = "";
            string sw_block = "";

            try
            {
                // Only the unit-testing path reads the file again here. Otherwise mXmlFileDatadic
                // holds whatever the Load handler's reader left in it, and tariff_file is not
                // used.
                if (mGlobalData.IsUnitTesting)
                {
                    // Only the constructor's side effects are used. The code below relies on it to
                    // fill mXmlFileDatadic and set Iscorrectxml.
                    ReadXmlConfigurationData XMLReadFile = new ReadXmlConfigurationData(tariff_file);

                    if (!mGlobalData.Iscorrectxml)
                    {
                        MessageBox.Show(Resources.IncorrectLoadFileFrmt.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;

                    }
                }

#region variable declaration
                PersistenceTime PTimeConfig = new PersistenceTime();
                ThresholdLimits ThresholdConfig = new ThresholdLimits();
                Display DisplayConfig = new Display();
                // Every configuration object is replaced before the keys are read. Keys missing
                // from the file therefore leave fresh objects, not values from an earlier load.
                mGlobalData.ConfigurationNameConfig = new ConfigurationName();
                mGlobalData.PTimeConfig = new PersistenceTime();
                mGlobalData.ThresholdConfig = new ThresholdLimits();
                mGlobalData.DisplayConfig = new Display();
                mGlobalData.DisplayConfig.displaytimeouts = new DisplayTimeOuts();
                // Energy channel settings below are written into this new object. Keys such as
                // VoltageRange and FraudMode attach their own sub-objects to it.
                mGlobalData.EnergyChannelConfig = new EnergyChannels();
                // Seven slots, matching the cases "erChanDefs 0" to "erChanDefs 6". Slots whose
                // key is absent stay null.
                mGlobalData.EnergyChannelConfig.EngyDefinition = new EnergyDefinition[7];
                mGlobalData.DisplayConfig.displayOneachKey = new DisplayOnEachKey();
                mGlobalData.MetrLEDConfig = new MetrologicalLED();
                // Created here so the secondary LED keys have an object to write into, whatever
                // their order in the dictionary.
                mGlobalData.MetrLEDConfig.secLEDconfig = new SecondaryLEDConfig();
                mGlobalData.LoadSurveyConfig = new LoadSurvey();
                mGlobalData.EventConfig = new Events();
                // Created here so the snapshot flag keys have an object to write into.
                mGlobalData.EventConfig.ConfiguredSnapshots = new ConfiguredSnapshots();
                mGlobalData.TimeAdjConfig = new TimeAdjustment();
                mGlobalData.AlarmConfig = new Alarms();
                mGlobalData.SwitchControlConfig = new SwitchControl();
                mGlobalData.TokenConfig = new TokenEntry();
                mGlobalData.ABCCodeGenerationConfig = new ABCCodeGeneration();
                mGlobalData.DefaultTarIndexConfig = new DefaultTarIndex();
                mGlobalData.TestModeConfig = new TestModeValidity();
                mGlobalData.PrepayConfig = new PrepaymentInfo();
#endregion variable declaration


                // The default name is the file name with ".j2D.xml" removed; acfCfgName below
                // replaces it when present. "\cfg\Cfg1.j2D.xml" gives "Cfg1". The match is
                // case-sensitive, so "Cfg1.J2D.XML" keeps its extension.
                string tmpConfigName = Path.GetFileName(mGlobalData.LoadTariffFileName).Replace(".j2D.xml", "");
                mGlobalData.ConfigurationNameConfig.configname = tmpConfigName;

                // Several cases depend on the order in which mXmlFileDatadic yields its keys.
                // SuppAccActive1 creates AccEngy, which SuppAccActive2 and SuppAccApp write into.
                // "IPCode 0" allocates the array filled by "IPCode 1" and "IPCode 2". "ParamTyp 0"
                // does the same for ParamTyp 1 to 6. If a later key comes first, it meets a null
                // object and throws, and the catch at the end silently abandons the rest of the
                // load. If a "0" key comes after its siblings, it replaces the array and drops
                // what they wrote.
                foreach (KeyValuePair<string, byte[]> kvp in mGlobalData.mXmlFileDatadic)
                {
                    // Keys with no matching case are ignored, so extra entries in the file have no
                    // effect.
                    switch (kvp.Key)
                    {
                        case "acfCfgName":
                            {
                                bytestring = kvp.Value;
                                string configname = string.Empty;

                                // A new object here drops the file-name default set above.
                                mGlobalData.ConfigurationNameConfig = new ConfigurationName();
                                // Each byte becomes one ASCII character: 0x43 0x46 0x47 gives
                                // "CFG".
                                mGlobalData.ConfigurationNameConfig.configname = ASCIIEncoding.ASCII.GetString(bytestring);
                                if (mGlobalData.ConfigurationNameConfig.configname.Length < GlobalDataInfo.gGlobalData.ConfigNamelength)
                                {
                                    mGlobalData.ConfigurationNameConfig.configname.PadRight(GlobalDataInfo.gGlobalData.ConfigNamelength, '0');
                                }
                                // Names longer than ConfigNamelength are cut. With a length of 16,
                                // a 20-character name keeps its first 16 characters.
                                if (mGlobalData.ConfigurationNameConfig.configname.Length > GlobalDataInfo.gGlobalData.ConfigNamelength)
                                {
                                    configname = mGlobalData.ConfigurationNameConfig.configname.Substring(0, GlobalDataInfo.gGlobalData.ConfigNamelength);
                                    mGlobalData.ConfigurationNameConfig.configname = configname;
                                }
                                break;
                            }

                        case "erChanDefs 0":
                            {
                                bytestring = kvp.Value;
                                EnergyDefinition Energy = null;
                                // Each channel definition is unpacked from offset 0 of its own
                                // value, using the byte order flag.
                                Energy = EnergyChannels.UnpackEngyChannels(bytestring, 0, mGlobalData.IsLittleEndean);
                                mGlobalData.EnergyChannelConfig.EngyDefinition[0] = Energy;
                                break;
                            }
                        case "erChanDefs 1":
                            {
                                bytestring = kvp.Value;
                                // Channel definition for slot 1, unpacked the same way as slot 0.
                                EnergyDefinition Energy = EnergyChannels.UnpackEngyChannels(bytestring, 0, mGlobalData.IsLittleEndean);
                                mGlobalData.EnergyChannelConfig.EngyDefinition[1] = Energy;
                                break;
                            }
                        case "erChanDefs 2":
                            {
                                bytestring = kvp.Value;
                                // Slot 2, same unpacking rule.
                                EnergyDefinition Energy = EnergyChannels.UnpackEngyChannels(bytestring, 0, mGlobalData.IsLittleEndean);
                                mGlobalData.EnergyChannelConfig.EngyDefinition[2] = Energy;
                                break;
                            }
                        case "erChanDefs 3":
                            {
                                bytestring = kvp.Value;
                                // Slot 3, same unpacking rule.
                                EnergyDefinition Energy = EnergyChannels.UnpackEngyChannels(bytestring, 0, mGlobalData.IsLittleEndean);
                                mGlobalData.EnergyChannelConfig.EngyDefinition[3] = Energy;
                                break;
                            }
                        case "erChanDefs 4":
                            {
                                bytestring = kvp.Value;
                                // Slot 4, same unpacking rule.
                                EnergyDefinition Energy = EnergyChannels.UnpackEngyChannels(bytestring, 0, mGlobalData.IsLittleEndean);
                                mGlobalData.EnergyChannelConfig.EngyDefinition[4] = Energy;
                                break;
                            }
                        case "erChanDefs 5":
                            {
                                bytestring = kvp.Value;
                                // Slot 5, same unpacking rule.
                                EnergyDefinition Energy = EnergyChannels.UnpackEngyChannels(bytestring, 0, mGlobalData.IsLittleEndean);
                                mGlobalData.EnergyChannelConfig.EngyDefinition[5] = Energy;
                                break;
                            }
                        case "erChanDefs 6":
                            {
                                bytestring = kvp.Value;
                                // Slot 6, the last of the seven slots allocated above.
                                EnergyDefinition Energy = EnergyChannels.UnpackEngyChannels(bytestring, 0, mGlobalData.IsLittleEndean);
                                mGlobalData.EnergyChannelConfig.EngyDefinition[6] = Energy;
                                break;
                            }

                        case "SuppAccActive1":
                            {
                                bytestring = kvp.Value;
                                // AccEngy is created only by this key. SuppAccActive2 and
                                // SuppAccApp write into it and need this key to come first.
                                mGlobalData.EnergyChannelConfig.AccEngy = new AccountingEngy();
                                // A single byte has no byte order, so both branches read the same
                                // value.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.EnergyChannelConfig.AccEngy.Active1EnergyCode = bytestring[0];
                                }
                                else
                                {
                                    mGlobalData.EnergyChannelConfig.AccEngy.Active1EnergyCode = bytestring[0];
                                }
                                break;
                            }
                        case "SuppAccActive2":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.EnergyChannelConfig.AccEngy.Active2EnergyCode = bytestring[0];
                                }
                                else
                                {
                                    mGlobalData.EnergyChannelConfig.AccEngy.Active2EnergyCode = bytestring[0];
                                }
                                break;
                            }
                        case "SuppAccApp":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.EnergyChannelConfig.AccEngy.ApparentEnergyCode = bytestring[0];
                                }
                                else
                                {
                                    mGlobalData.EnergyChannelConfig.AccEngy.ApparentEnergyCode = bytestring[0];
                                }
                                break;
                            }
                        case "admDIP":
                            {
                                bytestring = kvp.Value;
                                // DIP and the three settings below each create their own object
                                // before writing into it, so the order of these keys in the
                                // dictionary does not matter.
                                mGlobalData.EnergyChannelConfig.DIPSetting = new DIP();
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.EnergyChannelConfig.DIPSetting.DIPvalue = bytestring[0];
                                }
                                else
                                {
                                    mGlobalData.EnergyChannelConfig.DIPSetting.DIPvalue = bytestring[0];
                                }
                                break;
                            }

                        case "VoltageRange":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.EnergyChannelConfig.voltagerange = new VoltageRange();
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    // IsLittleEndean 0 means big-endian. The bytes 0x01 0x2C read
                                    // as 300 big-endian and as 11265 little-endian.
                                    mGlobalData.EnergyChannelConfig.voltagerange.VoltageRangevalue = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.EnergyChannelConfig.voltagerange.VoltageRangevalue = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "FraudMode":
                            {
                                bytestring = kvp.Value;
                                // A new FraudMode each time this key is met, read as a 16-bit
                                // value in the flagged byte order, as for VoltageRange.
                                mGlobalData.EnergyChannelConfig.fraudmode = new FraudMode();
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.EnergyChannelConfig.fraudmode.FraudMetering = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.EnergyChannelConfig.fraudmode.FraudMetering = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "PFDeficiency":
                            {
                                bytestring = kvp.Value;
                                // The power factor for deficiency metering, another 16-bit value
                                // under the same byte order rule.
                                mGlobalData.EnergyChannelConfig.deficiencymetering = new DeficiencyMetering();
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.EnergyChannelConfig.deficiencymetering.PowerFactor = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }

                        case "fliCurImbTim":
                            {
                                bytestring = kvp.Value;

                                // Persistence time keys write into the PTimeConfig created above.
                                // Occurrence times come from these keys, and the matching reset
                                // times from the keys ending in "_Res".
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.EarthLoadOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.EarthLoadOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "fliCurRevTim":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.CTReversalOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.CTReversalOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "fliOvrLdTim":
                            {
                                bytestring = kvp.Value;
                                break;
                            }
                        case "fliOvrCurTim":
                            {
                                bytestring = kvp.Value;
                                break;
                            }
                        case "fliPFailTim":
                            {
                                bytestring = kvp.Value;
                                // The power failure occurrence time, stored in PowerFailOcc.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.PowerFailOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.PowerFailOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliMagTim":
                            {
                                bytestring = kvp.Value;
                                // Magnet, high voltage and low voltage occurrence times follow the
                                // same 16-bit pattern.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.MagnetOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.MagnetOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliHiVTim":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.HVOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.HVOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliLoVTim":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.LVOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.LVOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "PrimaryLED":
                            {
                                bytestring = kvp.Value;
                                // The primary LED's energy index, stored on MetrLEDConfig itself.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.MetrLEDConfig.PrimaryLEDEngyIndex = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.MetrLEDConfig.PrimaryLEDEngyIndex = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "SecondaryLEDFun":
                            {
                                bytestring = kvp.Value;
                                // Note the crossed naming: SecondaryLEDFun fills the LED's config
                                // type, and SecondaryLEDConfig, below, fills its energy index.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDConfigtype = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDConfigtype = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "SecondaryLEDConfig":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDEngyIndex = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.MetrLEDConfig.secLEDconfig.SecondaryLEDEngyIndex = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "ResetMethod":
                            {
                                bytestring = kvp.Value;
                                // The reset method is stored on the secondary LED settings, not on
                                // MetrLEDConfig itself.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.MetrLEDConfig.secLEDconfig.ResetMethod = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.MetrLEDConfig.secLEDconfig.ResetMethod = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "IPCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    // These 32-bit values need at least 4 bytes from offset 0.
                                    mGlobalData.LoadSurveyConfig.IPcount = BufferUtils.ReadUInt32_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.LoadSurveyConfig.IPcount = BufferUtils.ReadUInt32_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "EnergyCount":
                            {
                                bytestring = kvp.Value;
                                // EnergyCount fills LScount, another 32-bit read.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.LoadSurveyConfig.LScount = BufferUtils.ReadUInt32_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.LoadSurveyConfig.LScount = BufferUtils.ReadUInt32_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "IPCode 0":
                            {
                                bytestring = kvp.Value;
                                // Allocates the three slots that "IPCode 1" and "IPCode 2" fill,
                                // so this key must come before them.
                                mGlobalData.LoadSurveyConfig.ConfiguredIPCode = new byte[3];
                                mGlobalData.LoadSurveyConfig.ConfiguredIPCode[0] = bytestring[0];
                                break;
                            }
                        case "IPCode 1":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredIPCode[1] = bytestring[0];
                                break;
                            }
                        case "IPCode 2":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredIPCode[2] = bytestring[0];
                                break;
                            }

                        case "ParamTyp 0":
                            {
                                bytestring = kvp.Value;
                                // Allocates the seven slots filled by "ParamTyp 1" to "ParamTyp
                                // 6", so this key must come before them.
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode = new byte[7];
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[0] = bytestring[0];
                                break;
                            }
                        case "ParamTyp 1":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[1] = bytestring[0];
                                break;
                            }
                        case "ParamTyp 2":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[2] = bytestring[0];
                                break;
                            }
                        case "ParamTyp 3":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[3] = bytestring[0];
                                break;
                            }
                        case "ParamTyp 4":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[4] = bytestring[0];
                                break;
                            }
                        case "ParamTyp 5":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[5] = bytestring[0];
                                break;
                            }
                        case "ParamTyp 6":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.LoadSurveyConfig.ConfiguredEngiesCode[6] = bytestring[0];
                                break;
                            }
                        case "SIP":
                            {
                                bytestring = kvp.Value;
                                // SIP and DayCount are 32-bit values, like the two counts above.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.LoadSurveyConfig.SIP = BufferUtils.ReadUInt32_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.LoadSurveyConfig.SIP = BufferUtils.ReadUInt32_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "DayCount":
                            {
                                bytestring = kvp.Value;
                                // DayCount is stored as NoOfDaysIndex.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.LoadSurveyConfig.NoOfDaysIndex = BufferUtils.ReadUInt32_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.LoadSurveyConfig.NoOfDaysIndex = BufferUtils.ReadUInt32_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliCurImbTim_Res":
                            {
                                bytestring = kvp.Value;
                                // The reset time for the earth load case, paired with
                                // fliCurImbTim.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.EarthLoadRes = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.EarthLoadRes = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }

                        case "fliCurRevTim_Res":
                            {
                                bytestring = kvp.Value;
                                // The reset time paired with fliCurRevTim.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.CTReversalRes = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.CTReversalRes = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliOvrLdTim_Res":
                            {
                                bytestring = kvp.Value;
                                break;
                            }
                        case "fliOvrCurTim_Res":
                            {
                                bytestring = kvp.Value;
                                break;
                            }

                        case "fliMagTim_Res":
                            {
                                bytestring = kvp.Value;
                                // Magnet, high voltage and low voltage reset times, each paired
                                // with its occurrence key above.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.MagnetRes = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.MagnetRes = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliHiVTim_Res":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.HVRes = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.HVRes = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliLoVTim_Res":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.PTimeConfig.LVRes = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.PTimeConfig.LVRes = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }

                        case "fliHiVOLim":
                            {
                                bytestring = kvp.Value;
                                // Threshold limits come in occurrence and restore pairs: the "O"
                                // key fills the Occ field and the "R" key fills the Res field.
                                // These two are for high voltage.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.HVOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.HVOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliHiVRLim":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.HVRes = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.HVRes = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliLoVOLim":
                            {
                                bytestring = kvp.Value;
                                // The low voltage pair, with the same occurrence and restore rule.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.LVOcc = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.LVOcc = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliLoVRLim":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.LVRes = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.LVRes = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliCTRLim":
                            {
                                bytestring = kvp.Value;
                                // The CT reversal limit is a single value with no pair.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.CTReversal = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.CTReversal = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliOCurLim":
                            {
                                bytestring = kvp.Value;
                                break;
                            }
                        case "fliOLdLim":
                            {
                                bytestring = kvp.Value;
                                break;
                            }

                        case "fliHiLdWrn":
                            {
                                bytestring = kvp.Value;

                                // High load and high current warnings, then the earth load limit,
                                // each a 16-bit value.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.HLWarning = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.HLWarning = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliHiCurWrn":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.HCWarning = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.HCWarning = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "fliCrImbOLim":
                            {
                                bytestring = kvp.Value;
                                // fliCrImbOLim fills EarthLoad, matching the earth load naming of
                                // the persistence time keys.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ThresholdConfig.EarthLoad = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.ThresholdConfig.EarthLoad = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }

                        case "dsiAutoTOut":
                            {
                                bytestring = kvp.Value;
                                // Display timeouts go into the displaytimeouts object created
                                // above.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.AutoTimeOut = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.AutoTimeOut = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "dsiManTOut":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.ManualTimeOut = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.ManualTimeOut = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "dsiHdrTOut":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.HeaderTimeOut = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.HeaderTimeOut = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "dsiOffTOutMtr":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.OffTimeOut = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.OffTimeOut = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }

                        case "dsiOffTOutIhd":
                            {
                                bytestring = kvp.Value;
                                // The IHD off timeout is stored as FreedomOffTimeOut.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.FreedomOffTimeOut = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displaytimeouts.FreedomOffTimeOut = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "gliEnrgyFrmt":
                            {
                                bytestring = kvp.Value;
                                // Display format values from here on are written onto
                                // DisplayConfig itself.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.DisplayFormat = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.DisplayFormat = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "gliFrdmDsFrmt":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.FreedomDisplay = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.FreedomDisplay = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "gliTmpOnFrdm":
                            {
                                bytestring = kvp.Value;
                                // gliTmpOnFrdm fills Tamper, and gliTmpMsgOnDisp below fills
                                // TamperSticky.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.Tamper = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.Tamper = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "gliTmpMsgOnDisp":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.TamperSticky = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.TamperSticky = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "eliSnpLog1":
                            {
                                bytestring = kvp.Value;
                                // The save writes each snapshot flag as one byte (0xFF or 0), like
                                // the log counts below.
                                if (bytestring[0] == 0)
                                {
                                    mGlobalData.EventConfig.ConfiguredSnapshots.blnSSCurrentRelated = false;
                                }
                                else
                                {
                                    mGlobalData.EventConfig.ConfiguredSnapshots.blnSSCurrentRelated = true;
                                }
                                break;
                            }
                        case "eliSnpLog4":
                            {
                                bytestring = kvp.Value;
                                // Any non-zero first byte gives true.
                                if (bytestring[0] == 0)
                                {
                                    mGlobalData.EventConfig.ConfiguredSnapshots.blnSSOthers = false;
                                }
                                else
                                {
                                    mGlobalData.EventConfig.ConfiguredSnapshots.blnSSOthers = true;
                                }
                                break;
                            }
                        case "eliSnpLog7":
                            {
                                bytestring = kvp.Value;
                                // Log 7's flag is the third snapshot flag.
                                if (bytestring[0] == 0)
                                {
                                    mGlobalData.EventConfig.ConfiguredSnapshots.blnSSManuSpSnapshot = false;
                                }
                                else
                                {
                                    mGlobalData.EventConfig.ConfiguredSnapshots.blnSSManuSpSnapshot = true;
                                }
                                break;
                            }

                        case "elinLog1":
                            {
                                bytestring = kvp.Value;
                                // Each log count is the first byte of its value; any further bytes
                                // are ignored.
                                mGlobalData.EventConfig.CurretRelatedEventLogCount = bytestring[0];
                                break;
                            }
                        case "elinLog2":
                            {
                                bytestring = kvp.Value;
                                // Power, transaction, others and non-rollover log counts follow,
                                // each the first byte of its value.
                                mGlobalData.EventConfig.PowerRelatedEventLogCount = bytestring[0];
                                break;
                            }
                        case "elinLog3":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.EventConfig.TransactionRelatedEventLogCount = bytestring[0];
                                break;
                            }
                        case "elinLog4":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.EventConfig.OthersEventLogCount = bytestring[0];
                                break;
                            }
                        case "elinLog5":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.EventConfig.NonRollOverEventLogCount = bytestring[0];
                                break;
                            }
                        case "elinLog6":
                            {
                                bytestring = kvp.Value;
                                // The connect and disconnect control log count.
                                mGlobalData.EventConfig.ControlEventforConnDisConnCount = bytestring[0];
                                break;
                            }
                        case "elinLog7":
                            {
                                bytestring = kvp.Value;
                                // Logs 7 to 9 are manufacturer-specific snapshot, diagnostic and
                                // token logs, going by the field names, and are stored the same
                                // way.
                                mGlobalData.EventConfig.ManuSpSnapsotEventLogCount = bytestring[0];
                                break;
                            }
                        case "elinLog8":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.EventConfig.ManuSpDiagnosticEventLogCount = bytestring[0];
                                break;
                            }
                        case "elinLog9":
                            {
                                bytestring = kvp.Value;
                                mGlobalData.EventConfig.ManuSpTokenEventLogCount = bytestring[0];
                                break;
                            }
                        case "gliTestMdValidity":
                            {
                                bytestring = kvp.Value;
                                // Test mode validity, a 16-bit value.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.TestModeConfig.ValidityInDays = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.TestModeConfig.ValidityInDays = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "gliTimAdj":
                            {
                                bytestring = kvp.Value;
                                // Time adjustment value, a 16-bit value.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.TimeAdjConfig.TimeAdjValue = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.TimeAdjConfig.TimeAdjValue = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "aciDefTarIdx":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DefaultTarIndexConfig.DefTarIndex = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DefaultTarIndexConfig.DefTarIndex = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                // The index is also copied to DfTarIndex. A prepay file chosen
                                // afterwards overwrites DfTarIndex with its own DefaultIndex.
                                mGlobalData.DfTarIndex = mGlobalData.DefaultTarIndexConfig.DefTarIndex;
                                break;
                            }
                        case "aciABCPara":
                            {
                                bytestring = kvp.Value;
                                // ABC parameter and BC support both go into
                                // ABCCodeGenerationConfig.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ABCCodeGenerationConfig.ABCParameter = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.ABCCodeGenerationConfig.ABCParameter = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "aciBCSupport":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.ABCCodeGenerationConfig.BCSupport = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.ABCCodeGenerationConfig.BCSupport = BufferUtils.ReadUInt16_LE(bytestring, 0);
                                }
                                break;
                            }
                        case "aciQuitEndTm":
                            {
                                bytestring = kvp.Value;
                                // Alarm quiet end and start times, then the alarm enable flag, all
                                // 16-bit values.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.AlarmConfig.alarmQuiteEndTime = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.AlarmConfig.alarmQuiteEndTime = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "aciQuitStTm":
                            {
                                bytestring = kvp.Value;

                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.AlarmConfig.alarmQuiteStartTime = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.AlarmConfig.alarmQuiteStartTime = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "aciAlarmEn":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.AlarmConfig.alarmsupport = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.AlarmConfig.alarmsupport = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "aciTknEntryTOut":
                            {
                                bytestring = kvp.Value;
                                // The keypad timeout for token entry.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.TokenConfig.KeyPadTimeOut = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.TokenConfig.KeyPadTimeOut = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        // The wrong-token count has no place in this configuration (nothing
                        // holds or saves it), so it is passed over and SwitchCount comes from
                        // aciSwtchOp alone.
                        case "aciWrngTknCnt":
                            break;
                        case "aciSwtchOp":
                            {
                                bytestring = kvp.Value;
                                // The switch operation count, then below it the switch state.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.SwitchControlConfig.SwitchCount = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.SwitchControlConfig.SwitchCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "aciSwtchState":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.SwitchControlConfig.SwitchState = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.SwitchControlConfig.SwitchState = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }

                        case "eliEvent":
                            {
                                bytestring = kvp.Value;
                                // Bytes are reversed before being turned into hex, so 01 02 04 is
                                // stored as "040201". FillBtnOkGlobalData reverses its defaults
                                // the same way before packing.
                                event_block += BufferUtils.ToHex(bytestring.Reverse().ToArray());
                                break;

                            }

                        case "eliTmpDsp":
                            {
                                bytestring = kvp.Value;
                                // The other six blocks are reversed in the same way as eliEvent
                                // before they are packed.
                                temp_device_block += BufferUtils.ToHex(bytestring.Reverse().ToArray());
                                break;

                            }

                        case "eliFraud":
                            {
                                bytestring = kvp.Value;
                                fraud_block += BufferUtils.ToHex(bytestring.Reverse().ToArray());
                                break;
                            }

                        case "eliDefcncy":
                            {
                                bytestring = kvp.Value;
                                def_block += BufferUtils.ToHex(bytestring.Reverse().ToArray());
                                break;
                            }

                        case "eliLEDInd":
                            {
                                bytestring = kvp.Value;
                                led_block += BufferUtils.ToHex(bytestring.Reverse().ToArray());
                                break;
                            }

                        case "eliAlarm":
                            {
                                bytestring = kvp.Value;
                                alarms_block += BufferUtils.ToHex(bytestring.Reverse().ToArray());
                                break;
                            }
                        case "eliSW":
                            {
                                bytestring = kvp.Value;
                                sw_block += BufferUtils.ToHex(bytestring.Reverse().ToArray());
                                break;
                            }

                        case "AutoDisplayCount":
                            {
                                bytestring = kvp.Value;
                                // The display counts read here are passed to
                                // ParseDisplaysOnEachKey only after the loop. The object they are
                                // written into is replaced inside that method.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.AutokeyDispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);

                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.AutokeyDispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;

                            }

                        case "KEY0DisplayCount":
                            {
                                bytestring = kvp.Value;
                                // Counts for keys 0 to 9 follow the same 16-bit rule.
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K0DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K0DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY1DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K1DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K1DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY2DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K2DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K2DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY3DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K3DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K3DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY4DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K4DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K4DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY5DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K5DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K5DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY6DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K6DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K6DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY7DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K7DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K7DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY8DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K8DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K8DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "KEY9DisplayCount":
                            {
                                bytestring = kvp.Value;
                                if (mGlobalData.IsLittleEndean == 0)
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K9DispCount = BufferUtils.ReadUInt16_BE(bytestring, 0);
                                }
                                else
                                {
                                    mGlobalData.DisplayConfig.displayOneachKey.K9DispCount = BufferUtils.ReadUInt16_LE(bytestring, 0);

                                }
                                break;
                            }
                        case "oacTariffInfo":
                            {
                                bytestring = kvp.Value;
                                // The second byte is read as a decimal number and mapped to a run
                                // of ones: 1 gives "1", 3 gives "11", and so on up to 63 giving
                                // "111111". Any other value leaves ConfigurationBitMask unchanged.
                                // The configuration name has already been stored, so reusing this
                                // local does not affect it.
                                tmpConfigName = bytestring[1].ToString();
                                switch (tmpConfigName)
                                {
                                    case "1":
                                        mGlobalData.ConfigurationBitMask = "1";
                                        break;
                                    case "3":
                                        mGlobalData.ConfigurationBitMask = "11";
                                        break;
                                    case "7":
                                        mGlobalData.ConfigurationBitMask = "111";
                                        break;
                                    case "15":
                                        mGlobalData.ConfigurationBitMask = "1111";
                                        break;
                                    case "31":
                                        mGlobalData.ConfigurationBitMask = "11111";
                                        break;
                                    case "63":
                                        mGlobalData.ConfigurationBitMask = "111111";
                                        break;
                                }
                                break;
                            }
                        case "oacTariff0":
                            {
                                bytestring = kvp.Value;
                                TokenType[] arr_Tokens_Set1 = null;
                                PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                // The saved configuration's tariff values are unpacked from offset
                                // 2. The PrepaymentInfo passed out is discarded; only the token
                                // array is kept.
                                arr_Tokens_Set1 = PrepaymentInfo.UnpackSet1(bytestring, 2, out prepayconfig);
                                mGlobalData.PrepayConfig.set1config = arr_Tokens_Set1;
                                break;
                            }
                        case "oacTariff1":
                            {
                                bytestring = kvp.Value;
                                TokenType[] arr_Tokens_Set2 = null;
                                PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                // Sets 2 to 6 are unpacked in the same way, from offset 2, each
                                // into its own setNconfig field.
                                arr_Tokens_Set2 = PrepaymentInfo.UnpackSet2(bytestring, 2, out prepayconfig);
                                mGlobalData.PrepayConfig.set2config = arr_Tokens_Set2;
                                break;
                            }
                        case "oacTariff2":
                            {
                                bytestring = kvp.Value;
                                TokenType[] arr_Tokens_Set3 = null;
                                PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                arr_Tokens_Set3 = PrepaymentInfo.UnpackSet3(bytestring, 2, out prepayconfig);
                                mGlobalData.PrepayConfig.set3config = arr_Tokens_Set3;
                                break;
                            }
                        case "oacTariff3":
                            {
                                bytestring = kvp.Value;
                                TokenType[] arr_Tokens_Set4 = null;
                                PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                arr_Tokens_Set4 = PrepaymentInfo.UnpackSet4(bytestring, 2, out prepayconfig);
                                mGlobalData.PrepayConfig.set4config = arr_Tokens_Set4;
                                break;
                            }
                        case "oacTariff4":
                            {
                                bytestring = kvp.Value;
                                TokenType[] arr_Tokens_Set5 = null;
                                PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                arr_Tokens_Set5 = PrepaymentInfo.UnpackSet5(bytestring, 2, out prepayconfig);
                                mGlobalData.PrepayConfig.set5config = arr_Tokens_Set5;
                                break;
                            }

                        case "oacTariff5":
                            {
                                bytestring = kvp.Value;
                                TokenType[] arr_Tokens_Set6 = null;
                                PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                arr_Tokens_Set6 = PrepaymentInfo.UnpackSet6(bytestring, 2, out prepayconfig);
                                mGlobalData.PrepayConfig.set6config = arr_Tokens_Set6;
                                break;
                            }

                    }

                }
                // Taken after the loop, so it holds whatever DecodedTokenValues contains once
                // every oacTariff key has been handled.
                mGlobalData.mPrepayXmlValues = mGlobalData.DecodedTokenValues;
                // Counts are passed in from the values just read. ParseDisplaysOnEachKey then
                // replaces displayOneachKey, so the count fields on the new object are filled
                // inside that method.
                ParseDisplaysOnEachKey(mGlobalData.DisplayConfig.displayOneachKey.AutokeyDispCount, mGlobalData.DisplayConfig.displayOneachKey.K0DispCount, mGlobalData.DisplayConfig.displayOneachKey.K1DispCount, mGlobalData.DisplayConfig.displayOneachKey.K2DispCount, mGlobalData.DisplayConfig.displayOneachKey.K3DispCount, mGlobalData.DisplayConfig.displayOneachKey.K4DispCount, mGlobalData.DisplayConfig.displayOneachKey.K5DispCount, mGlobalData.DisplayConfig.displayOneachKey.K6DispCount, mGlobalData.DisplayConfig.displayOneachKey.K7DispCount, mGlobalData.DisplayConfig.displayOneachKey.K8DispCount, mGlobalData.DisplayConfig.displayOneachKey.K9DispCount);

                // Packs the seven event blocks into one buffer as length-prefixed runs, always in
                // this order: event, temp device, fraud, deficiency, LED, alarms, SW. With a
                // 4-byte event block and 2 bytes for each of the others, 7 length bytes plus 16
                // data bytes fill the first 23 of the 512 bytes; the rest stay zero. A block whose
                // key never appeared is still "" and should write a zero length.
                // ConfiguredEventBitMask.Unpack reads back from offset 0, so the order has to
                // match FillBtnOkGlobalData, which builds the same layout.
                byte[] daline9 = new byte[512];
                int tOffset = 0;
                // The length is cast to byte, so it only holds blocks of up to 255 bytes. A
                // 256-byte block would be recorded as 0. All seven blocks plus their prefixes must
                // fit in 512 bytes.
                BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(event_block).Length);
                BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(event_block));

                // Each later length byte follows the previous block's data directly, because
                // tOffset carries through every write.
                BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(temp_device_block).Length);
                BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(temp_device_block));

                BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(fraud_block).Length);
                BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(fraud_block));

                BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(def_block).Length);
                BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(def_block));

                BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(led_block).Length);
                BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(led_block));

                BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(alarms_block).Length);
                BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(alarms_block));

                BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(sw_block).Length);
                BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(sw_block));

                ConfiguredEventBitMask EventBM = null;
                // Unpack starts at offset 0, where the event block's length byte sits.
                ConfiguredEventBitMask.Unpack(daline9, 0, out EventBM);
                mGlobalData.ConfigEventBM = EventBM;
            }
            catch (System.Exception)
            {
            }
            // Reached even after the catch above, so a failed parse still reports success.
            return true;
        }

        /// <summary>
        /// Runs the same steps as choosing a var file by hand, but synchronously on the caller's
        /// thread. The var file is read before FillVarFileGuiData and FillBtnOkGlobalData run. Any
        /// exception is shown only as its message text.
        /// </summary>
        public void LoadGlobalData(string vfile, string productName)
        {
            try
            {
                ObjDataFilter = new DataFilter();
                // mProductLst must be filled before FillBtnOkGlobalData and any var-file
                // selection, because both take the first product from it.
                PopulateControls();
                // The family id is looked up from the product name passed in, not taken from
                // mProductLst[0] as the interactive path does.
                int pid = ObjDataFilter.GetFamilyId(productName);

                // Calling the loader directly, not through BeginInvoke, means the two calls below
                // see a finished load. When it returns false neither runs, so DialogResult is not
                // set.
                if (FillVarFileGlobalData(vfile, pid))
                {
                    // Passes the full path, so the var file text box holds the whole path, not
                    // just the file name.
                    FillVarFileGuiData(vfile);
                    FillBtnOkGlobalData();
                }
            }
            catch (Exception ex)
            {
                // Only the message text is shown, with no title or icon.
                MessageBox.Show(ex.Message.ToString());
            }

            
        }

        /// <summary>
        /// This runs on the pool thread that ran FillVarFileGlobalData, and IsCompleted is already
        /// true by then. EndInvoke rethrows any exception from that method on this thread. Its bool
        /// result is dropped, so callers rely on blnCorrectVarFile instead.
        /// </summary>
        public void LoadVarFileComplete(IAsyncResult result)
        {
            try
            {
                // EndInvoke is called only when the call has completed.
                if (result.IsCompleted)
                {
                    loadDataFromVarFileDelegate.EndInvoke(result);
                }
            }
            catch (System.Exception)
            {
                // An exception from the loader marks the var file as not usable, so OK shows
                // VarFileIncomplete instead of going on.
                mGlobalData.blnCorrectVarFile = false;
            }
            finally
            {
                // Set in finally so OK's wait always ends, whatever the loader did.
                varFileLoaded.Set();
            }
        }

#endregion Initialise Form

        /// <summary>
        /// In Load mode the saved configuration is parsed before the controls are set up, because
        /// PopulateControls uses the load file name.
        /// </summary>
        private void AddMeterForm_Load(object sender, EventArgs e)
        {
            // Load mode reads the saved file here, before PopulateControls checks its CRC and
            // before any var file is chosen.
            if (mGlobalData.IsOperationTypeLoad)
            {
                // The product name is fixed for Load mode before FillNewMeterInfo runs.
                // FillBtnOkGlobalData later overwrites it from the product text box.
                mGlobalData.selectedproductname = "Liberty 150";
                // Runs with the key set by InitialiseForm, after the product name above has been
                // stored.
                GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);
                
                // The reader fills mXmlFileDatadic. LoadConfigurationfromXMLFile, which runs later
                // from FillVarFileGlobalData, walks that dictionary, so this read has to come
                // before any var file is picked.
                ReadXmlConfigurationData XMLReadFile = new ReadXmlConfigurationData(mGlobalData.LoadTariffFileName);
                
                if (!mGlobalData.Iscorrectxml)
                {
                    MessageBox.Show(Resources.IncorrectLoadFileFrmt.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Close does not end this handler. PopulateControls and the argument handling
                    // below still run after the error.
                    Close();
                }
            }

            // Runs in every mode. In Load mode it reads LoadTariffFileName for its CRC check.
            PopulateControls();

            // With valid command-line arguments, the meter range and files come from the arguments
            // instead of the user.
            if (SetArguments.FISPATLaunchCorrectly)
            {
                // The meter range comes from the arguments whenever they are valid, in any mode,
                // including "PP".
                mGlobalData.MeterRangeFrom = SetArguments.FPATLib150StartMeterNo;
                mGlobalData.MeterRangeTo = SetArguments.FPATLib150EndMeterNo;
                if (SetArguments.FPATSaveTariffFileName != "PP")
                {                    
                    lblSelectVarFile.Visible = txtbxSelectVarFile.Visible = btnSelectVarFile.Visible = true;
                    // The argument holds a full path. The click handler below passes a file name
                    // to FillVarFileGuiData, which replaces this text.
                    txtbxSelectVarFile.Text = SetArguments.FPATClemFileName;

                    // The var file from the arguments is loaded through the same path as the
                    // Browse button. Inside that handler the FISPAT branch is taken, so no dialog
                    // appears.
                    btnSelectVarFile_Click(sender, e);

                    // The prepay file can be picked as soon as the var file load has started.
                    btnSelectPrepayFile.Enabled = true;
                    if (!IsLaunchFromConfigMaster)
                    {
                        btnOk.Enabled = true;
                    }
                }
                else
                {
                    // "PP" mode needs no var file, so its row is hidden and OK is available at
                    // once.
                    lblSelectVarFile.Visible = txtbxSelectVarFile.Visible = btnSelectVarFile.Visible = false;
                    // "PP" mode enables OK even when launched from config master.
                    btnOk.Enabled = true;
                }

                string CurrentClemfilename = SetArguments.FPATLoadTariffFileName;
                if (CurrentClemfilename != "")
                {
                    // Shows only the last path segment: "C:\a\b.xml" becomes "b.xml". The path
                    // must contain a backslash or Substring throws.
                    CurrentClemfilename = CurrentClemfilename.Substring(CurrentClemfilename.LastIndexOf("\\"));
                    CurrentClemfilename = CurrentClemfilename.Replace("\\", "");
                    txtLoadFileName.Text = CurrentClemfilename;
                }
            }
        }

        /// <summary>
        /// Shared by the product constructors. The product key is set before mGlobalData is taken,
        /// and the Load handler reads it through FillNewMeterInfo.
        /// </summary>
        private void InitialiseForm(string productName, string productVersion)
        {
            // The controls must exist before the mode-specific layout below moves and resizes
            // them.
            this.InitializeComponent();
            IsLaunchFromConfigMaster = false;
            this.mProductName = productName;
            // The key has the form "<product>_<version>". FillBtnOkGlobalData later replaces it
            // with the product and var file base name.
            GlobalDataInfo.ProductInfoKey = string.Format("{0}_{1}", productName, productVersion);           
            // From here on, every write to mGlobalData changes the shared object.
            mGlobalData = GlobalDataInfo.gGlobalData;

            if (mGlobalData.IsOperationTypeLoad)
            {
                // Load mode is checked first. If both flags were set, the Add block below would
                // override this layout.
                this.Text = "Load Configuration";
                // Load mode has one more row than Add mode, so the buttons sit 30 pixels lower and
                // the form is 25 pixels taller.
                btnCancel.Location = new System.Drawing.Point(322, 177);
                btnOk.Location = new System.Drawing.Point(240, 177);
                grpbxSelVarFile.Height = 207;
                this.Height = 245;
            }

            if (mGlobalData.IsOperationTypeAdd)
            {
                // The BIS and Non BIS choice is offered only for new configurations.
                rdoDLMS.Visible = rdoNonDLMS.Visible = true;
                // The assignment chains right to left: lblMode is made visible, and blnDLMSConfig
                // becomes true. That matches the BIS radio button, which the designer checks by
                // default.
                mGlobalData.blnDLMSConfig = lblMode.Visible = true;
                this.Text = "New Configuration";
                btnCancel.Location = new System.Drawing.Point(322, 147);
                btnOk.Location = new System.Drawing.Point(240, 147);
                grpbxSelVarFile.Height = 183;
                this.Height = 220;
            }
        }

        #region Events Region
        /// <summary>
        /// Outside "PP" mode, this validates the var file, fills the editor's limits and defaults,
        /// and closes by setting DialogResult. In "PP" mode it reads the tariff sets from the load
        /// file named on the command line and closes with Close.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Everything other than "PP" mode goes through the var file path below.
                if (SetArguments.FPATSaveTariffFileName != "PP")
                {
                    // Without a var file name nothing else happens, and the dialog stays open.
                    if (string.IsNullOrEmpty(txtbxSelectVarFile.Text))
                    {
                        MessageBox.Show(Resources.ClemError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The version is the last character of the file name once ".V2D" is removed.
                    // "Clem3.v2d" gives "CLEM3" and then "Version3". Only one character is used,
                    // so "CLEM12" gives "Version2".
                    string clemVersion = txtbxSelectVarFile.Text.ToUpper().Replace(".V2D", "");
                    clemVersion = "Version" + clemVersion.Substring(clemVersion.Length - 1);
                    // A product and version pair that is already open cannot be added a second
                    // time.
                    if (GlobalDataInfo.GlobalDataDic.ContainsKey(this.txtProductList.Text + "_" + clemVersion))
                    {
                        MessageBox.Show(Resources.ClemAlrdyError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // This flag is set by FillVarFileGlobalData, which may run on a pool thread.
                    // It holds the result of the last load that reached it. OK waits for that
                    // load to finish first.
                    varFileLoaded.WaitOne();
                    if (!mGlobalData.blnCorrectVarFile)
                    {
                        MessageBox.Show(Resources.VarFileIncomplete.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    #region load product version reference number
                    // The callback runs on the UI thread, before the database lookup.
                    if (showProgressBar != null)
                    {
                        showProgressBar();
                    }
                    // The version reference is looked up for the first supported family, not the
                    // family named in the text box.
                    GlobalDataInfo.CurrentVersionRefNo = ObjDataFilter.GetGBSMProductVersionMasterData(Convert.ToInt32(mProductLst[0].FamilyId), clemVersion);
                    #endregion load product version reference number

                    // Read at OK time, not when the var file is chosen. A prepay file picked in
                    // between may change bln560HashInfo, and that flag decides which hash
                    // information is taken.
                    mGlobalData.HashInformation = CommonLibrary.ExtractVarHashinfoFromClemFile(varfile, mGlobalData.bln560HashInfo);

                    // FillBtnOkGlobalData sets DialogResult to OK, which closes the modal dialog
                    // when this handler returns.
                    FillBtnOkGlobalData();
                }
                else
                {
                    // "PP" mode stores the arguments and fills the tariff sets under a fixed
                    // product key.
                    mGlobalData.gSetArguments = SetArguments;
                    // A fixed key replaces the one set by the constructor, and FillNewMeterInfo
                    // below runs with it.
                    GlobalDataInfo.ProductInfoKey = "Liberty150_Prepayment";
                    GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);

                    // The product name and clem value are fixed here instead of being read from a
                    // var file.
                    mGlobalData.selectedproductname = "Liberty 150";
                    mGlobalData.selectedproductclem = "Version1";
                    // The reader's constructor fills mXmlFileDatadic from the file named on the
                    // command line.
                    ReadXmlConfigurationData XMLReadFile = new ReadXmlConfigurationData(SetArguments.FPATLoadTariffFileName);

                    // After the error the loop still runs over whatever the reader left in
                    // mXmlFileDatadic.
                    if (!mGlobalData.Iscorrectxml)
                    {
                        MessageBox.Show(Resources.IncorrectLoadFileFrmt.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // A fresh object, so tariff sets missing from the file stay unset instead of
                    // keeping earlier values.
                    mGlobalData.PrepayConfig = new PrepaymentInfo();

                    // The uppercased file name without ".XML": "C:\cfg\t1.xml" gives "T1".
                    string tmpConfigName = mGlobalData.LoadTariffFileName.ToString().ToUpper().Substring(mGlobalData.LoadTariffFileName.LastIndexOf("\\")).Replace(".XML", "").Replace("\\", "");
                    byte[] bytestring = null;
                    byte[] newBytestring = null;
                    int index;
                    int size;

                    // Only the six oacTariff keys are handled. Every other entry in the dictionary
                    // is skipped.
                    foreach (KeyValuePair<string, byte[]> kvp in mGlobalData.mXmlFileDatadic)
                    {
                        switch (kvp.Key)
                        {
                            case "oacTariff0":
                                {
                                    bytestring = kvp.Value;
                                    // An empty value shows which set is missing. The break leaves
                                    // the switch for this key only, and the other sets are still
                                    // read.
                                    if (bytestring.Length == 0)
                                    {
                                        MessageBox.Show("Tariff Set 1 Not Configured In Meter");
                                        break;
                                    }
                                    // Each tariff value starts with a 28-byte block. Byte 27
                                    // decides how many extra bytes follow it: 0x81 to 0x84 add 1
                                    // to 4, and any other value adds none. For a 100-byte value
                                    // with 0x82 at byte 27, 30 bytes are skipped and the remaining
                                    // 70 are unpacked from offset 0. A value shorter than 28 bytes
                                    // throws at the index and ends up in the catch of this
                                    // handler.
                                    index = bytestring[27];
                                    size = 28;
                                    switch (index)
                                    {
                                        case 0x81:
                                            size += 1;
                                            break;

                                        case 0x82:
                                            size += 2;
                                            break;

                                        case 0x83:
                                            size += 3;
                                            break;

                                        case 0x84:
                                            size += 4;
                                            break;

                                    }
                                    // The copy starts after the skipped header, so the unpack
                                    // below reads from offset 0, unlike the offset of 2 used when
                                    // loading a saved configuration.
                                    newBytestring = new byte[bytestring.Length - size];
                                    System.Buffer.BlockCopy(bytestring, size, newBytestring, 0, bytestring.Length - size);

                                    TokenType[] arr_Tokens_Set1_old = null;
                                    PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                    // Unpacked from offset 0 of the copy. The PrepaymentInfo
                                    // passed out is not used.
                                    arr_Tokens_Set1_old = PrepaymentInfo.UnpackSet1(newBytestring, 0, out prepayconfig);
                                    mGlobalData.PrepayConfig.set1config = arr_Tokens_Set1_old;
                                    break;
                                }
                            case "oacTariff1":
                                {
                                    bytestring = kvp.Value;
                                    if (bytestring.Length == 0)
                                    {
                                        MessageBox.Show("Tariff Set 2 Not Configured In Meter");
                                        break;
                                    }
                                    // Set 2 skips its header in the same way as set 1.
                                    index = bytestring[27];
                                    size = 28;
                                    switch (index)
                                    {
                                        case 0x81:
                                            size += 1;
                                            break;

                                        case 0x82:
                                            size += 2;
                                            break;

                                        case 0x83:
                                            size += 3;
                                            break;

                                        case 0x84:
                                            size += 4;
                                            break;

                                    }
                                    newBytestring = new byte[bytestring.Length - size];
                                    System.Buffer.BlockCopy(bytestring, size, newBytestring, 0, bytestring.Length - size);

                                    TokenType[] arr_Tokens_Set2 = null;
                                    PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                    arr_Tokens_Set2 = PrepaymentInfo.UnpackSet2(newBytestring, 0, out prepayconfig);
                                    mGlobalData.PrepayConfig.set2config = arr_Tokens_Set2;
                                    break;
                                }
                            case "oacTariff2":
                                {
                                    bytestring = kvp.Value;
                                    if (bytestring.Length == 0)
                                    {
                                        MessageBox.Show("Tariff Set 3 Not Configured In Meter");
                                        break;
                                    }
                                    // Set 3 skips its header in the same way.
                                    index = bytestring[27];
                                    size = 28;
                                    switch (index)
                                    {
                                        case 0x81:
                                            size += 1;
                                            break;

                                        case 0x82:
                                            size += 2;
                                            break;

                                        case 0x83:
                                            size += 3;
                                            break;

                                        case 0x84:
                                            size += 4;
                                            break;

                                    }
                                    newBytestring = new byte[bytestring.Length - size];
                                    System.Buffer.BlockCopy(bytestring, size, newBytestring, 0, bytestring.Length - size);
                                    TokenType[] arr_Tokens_Set3 = null;
                                    PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                    arr_Tokens_Set3 = PrepaymentInfo.UnpackSet3(newBytestring, 0, out prepayconfig);
                                    mGlobalData.PrepayConfig.set3config = arr_Tokens_Set3;
                                    break;
                                }
                            case "oacTariff3":
                                {
                                    bytestring = kvp.Value;
                                    if (bytestring.Length == 0)
                                    {
                                        MessageBox.Show("Tariff Set 4 Not Configured In Meter");
                                        break;
                                    }
                                    // Set 4 skips its header in the same way.
                                    index = bytestring[27];
                                    size = 28;
                                    switch (index)
                                    {
                                        case 0x81:
                                            size += 1;
                                            break;

                                        case 0x82:
                                            size += 2;
                                            break;

                                        case 0x83:
                                            size += 3;
                                            break;

                                        case 0x84:
                                            size += 4;
                                            break;

                                    }
                                    newBytestring = new byte[bytestring.Length - size];
                                    System.Buffer.BlockCopy(bytestring, size, newBytestring, 0, bytestring.Length - size);

                                    TokenType[] arr_Tokens_Set4 = null;
                                    PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                    arr_Tokens_Set4 = PrepaymentInfo.UnpackSet4(newBytestring, 0, out prepayconfig);
                                    mGlobalData.PrepayConfig.set4config = arr_Tokens_Set4;
                                    break;
                                }
                            case "oacTariff4":
                                {
                                    bytestring = kvp.Value;
                                    if (bytestring.Length == 0)
                                    {
                                        MessageBox.Show("Tariff Set 5 Not Configured In Meter");
                                        break;
                                    }
                                    // Set 5 skips its header in the same way.
                                    index = bytestring[27];
                                    size = 28;
                                    switch (index)
                                    {
                                        case 0x81:
                                            size += 1;
                                            break;

                                        case 0x82:
                                            size += 2;
                                            break;

                                        case 0x83:
                                            size += 3;
                                            break;

                                        case 0x84:
                                            size += 4;
                                            break;

                                    }
                                    newBytestring = new byte[bytestring.Length - size];
                                    System.Buffer.BlockCopy(bytestring, size, newBytestring, 0, bytestring.Length - size);

                                    TokenType[] arr_Tokens_Set5 = null;
                                    PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                    arr_Tokens_Set5 = PrepaymentInfo.UnpackSet5(newBytestring, 0, out prepayconfig);
                                    mGlobalData.PrepayConfig.set5config = arr_Tokens_Set5;
                                    break;
                                }

                            case "oacTariff5":
                                {
                                    bytestring = kvp.Value;
                                    if (bytestring.Length == 0)
                                    {
                                        MessageBox.Show("Tariff Set 6 Not Configured In Meter");
                                        break;
                                    }
                                    // Set 6 skips its header in the same way.
                                    index = bytestring[27];
                                    size = 28;
                                    switch (index)
                                    {
                                        case 0x81:
                                            size += 1;
                                            break;

                                        case 0x82:
                                            size += 2;
                                            break;

                                        case 0x83:
                                            size += 3;
                                            break;

                                        case 0x84:
                                            size += 4;
                                            break;

                                    }
                                    newBytestring = new byte[bytestring.Length - size];
                                    System.Buffer.BlockCopy(bytestring, size, newBytestring, 0, bytestring.Length - size);

                                    TokenType[] arr_Tokens_Set6 = null;
                                    PrepaymentInfo prepayconfig = new PrepaymentInfo();
                                    arr_Tokens_Set6 = PrepaymentInfo.UnpackSet6(newBytestring, 0, out prepayconfig);
                                    mGlobalData.PrepayConfig.set6config = arr_Tokens_Set6;
                                    break;
                                }

                        }

                    }

                    // Read after the loop, so it holds DecodedTokenValues as the last unpack left
                    // it.
                    mGlobalData.mPrepayXmlValues = mGlobalData.DecodedTokenValues;

                    // DialogResult is not set to OK on this path unless it was set earlier, so
                    // AddMeterForm_FormClosing clears both operation flags as the form closes.
                    this.Close();
                }
            }
            catch (Exception ex)
            {
	              // The stack trace is the message body, and the exception message is the caption.
	              MessageBox.Show(ex.StackTrace, ex.Message);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Both operation flags are cleared here, and again by FormClosing because DialogResult
            // is not OK.
            mGlobalData.IsOperationTypeLoad = false;
            mGlobalData.IsOperationTypeAdd = false;
            this.Close();
        }

        private void btnSelectVarFile_Click(object sender, EventArgs e)
        {
            // A fresh filter for the product list read below.
            ObjDataFilter = new DataFilter();

            try
            {
                // Reading the product list opens the database. A missing database raises
                // OleDbException, which the catch below reports. Other exceptions are not caught
                // here.
                List<FamilyMaster> lstFamilyMaster = new List<FamilyMaster>(ObjDataFilter.GetGBSMProductListSupported());

                // Argument launch: the var file path comes from the arguments and no dialog is
                // shown.
                if (SetArguments.FISPATLaunchCorrectly)
                {
                    // Both locals hold the same argument value.
                    string clemFileName = SetArguments.FPATClemFileName;
                    string varFilePath = SetArguments.FPATClemFileName;
                    string varFileName = Path.GetFileNameWithoutExtension(varFilePath);
                    // VarFolder keeps the full path. The prepay dialog later takes its folder from
                    // it.
                    VarFolder = varFilePath;
                    // The hash information file must sit next to the var file with the extension
                    // J2D, so "C:\m\x.v2d" is checked as "C:\m\x.J2D".
                    string strhashinfo = System.Text.RegularExpressions.Regex.Replace(varFilePath, @"\.V2D", ".J2D", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    // On this path the hardware type is fixed to "2D". The dialog path takes it
                    // from the family's file type instead.
                    mGlobalData.selectedHWtype = "2D";

                    if (!System.IO.File.Exists(strhashinfo))
                    {
                        // Without the hash file nothing is loaded, and OK keeps its current state.
                        MessageBox.Show("Hash Information File '" + varFileName + ".j2d' Missing", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // mProductLst is set by PopulateControls, which must have run before this
                    // handler.
                    int familyid = mProductLst[0].FamilyId;
                    // A new delegate for each pick, stored so that LoadVarFileComplete can end
                    // this call.
                    loadDataFromVarFileDelegate = new LoadDataFromVarFileDelegate(FillVarFileGlobalData);
                    // Keeps only the file name for display, using the same last-backslash rule as
                    // elsewhere.
                    tempPath = SetArguments.FPATClemFileName.Substring(clemFileName.LastIndexOf("\\")).Replace("\\", "");
                    // FillVarFileGlobalData runs on a thread-pool thread. FillVarFileGuiData runs
                    // right after without waiting, so the name and OK state can change before the
                    // file has been validated.
                    varFileLoaded.Reset();
                    // The completion callback is LoadVarFileComplete, and no state object is
                    // passed.
                    loadDataFromVarFileDelegate.BeginInvoke(varFilePath, familyid, new AsyncCallback(LoadVarFileComplete), null);
                    FillVarFileGuiData(tempPath);
                }
                else
                {
                    // Interactive pick: the dialog allows only one file.
                    OpenFileDialog openFileDialogVarFile = new OpenFileDialog();
                    openFileDialogVarFile.Title = "Select Clem Variable File";
                    openFileDialogVarFile.Multiselect = false;

                    // mProductName must match a FamilyName in the list, or First throws
                    // InvalidOperationException, which the catch below does not handle.
                    string type = lstFamilyMaster.First(p => p.FamilyName == mProductName).FileType;

                    // The filter is built from the family's file type, so "2D" offers "Variable
                    // files (*.V2D)|*.v2D".
                    openFileDialogVarFile.Filter = "Variable files (*.V" + lstFamilyMaster.First(p => p.FamilyName == mProductName).FileType + ")|*.v" + lstFamilyMaster.First(p => p.FamilyName == mProductName).FileType ;

                    // Cancelling the dialog changes nothing.
                    if (openFileDialogVarFile.ShowDialog() == DialogResult.OK)
                    {
                        // The hardware type is taken from the family only after a file has been
                        // chosen.
                        mGlobalData.selectedHWtype = type;
                        string varFilePath = openFileDialogVarFile.FileName;
                        VarFolder = varFilePath;

                        string varFileName = Path.GetFileNameWithoutExtension(varFilePath);

                        // Same hash file rule as the argument path: ".V2D" is replaced by ".J2D",
                        // ignoring case.
                        if (!System.IO.File.Exists(System.Text.RegularExpressions.Regex.Replace(varFilePath, @"\.V2D", ".J2D", System.Text.RegularExpressions.RegexOptions.IgnoreCase)))
                        {
                            MessageBox.Show("Hash Information File '" + varFileName + ".j2d' Missing", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The family id comes from the first supported family, not from
                        // mProductName.
                        int familyid = mProductLst[0].FamilyId;
                        loadDataFromVarFileDelegate = new LoadDataFromVarFileDelegate(FillVarFileGlobalData);
                        // SafeFileName is the file name without its folder.
                        tempPath = openFileDialogVarFile.SafeFileName;
                        varFileLoaded.Reset();
                        loadDataFromVarFileDelegate.BeginInvoke(openFileDialogVarFile.FileName, familyid, new AsyncCallback(LoadVarFileComplete), null);
                        FillVarFileGuiData(tempPath);

                        // After a successful pick, the prepay file can be chosen and the var file
                        // cannot be changed again in this dialog.
                        btnSelectPrepayFile.Enabled = true;
                        btnSelectVarFile.Enabled = false;

                        // OK is enabled after any successful pick on this path, even before a
                        // prepay file is chosen and whatever FillVarFileGuiData decided.
                        btnOk.Enabled = true;
                    }
                }
            }
            catch (System.Data.OleDb.OleDbException)
            {
                // Shown when reading the product list fails with a database error.
                MessageBox.Show(Resources.DBMissing.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Any close other than OK, including the window's close box, leaves the editor in neither
        /// Add nor Load mode.
        /// </summary>
        private void AddMeterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                mGlobalData.IsOperationTypeLoad = false;
                mGlobalData.IsOperationTypeAdd = false;
            }
        }
        #endregion Events Region

        /// <summary>
        /// Copies every limit, default and code the editor needs from mVarFileParametersdic into
        /// mGlobalData, then stores the result under a new product key. varfile and
        /// mVarFileParametersdic must already be filled by FillVarFileGlobalData.
        /// </summary>
        private void FillBtnOkGlobalData()
        {
            // A fresh filter for the subsections and events read below.
            ObjDataFilter = new DataFilter();

            // The supported subsections are stored for the whole editor.
            GlobalDataInfo.lstLogicalSections = ObjDataFilter.GetSupportedSubsecions();
            // Setting DialogResult on a modal form closes it after the current handler returns.
            // Everything below still runs first.
            DialogResult = DialogResult.OK;

            // The part before the first dot: "CLEM3.v2d" gives "CLEM3". A name without a dot is
            // used whole. The result becomes part of the product key at the end.
            string sclemversion = txtbxSelectVarFile.Text.Split(new char[] { '.' })[0];

            // The product name is the text box value, which PopulateControls set to the first
            // supported family.
            mGlobalData.selectedproductname = txtProductList.Text;
            // No space here: version 3 gives "Version3".
            mGlobalData.selectedproductversion = "Version" + mGlobalData.CnvClemVersion;
            mGlobalData.selectedproductclem = sclemversion;


            NumberStyles nstyle = NumberStyles.HexNumber;

            // Resolution and byte order are read from the var file again, so Add mode sets them
            // too.
            mGlobalData.DfResolution = CommonLibrary.ConvertHextoint(CommonLibrary.ExtractVarValueFromClemFile("CnVEvtReso", varfile));
            mGlobalData.IsLittleEndean = CommonLibrary.ConvertHextoint(CommonLibrary.ExtractVarValueFromClemFile("CnVEndean", varfile));
            // The maximum name length is ConfigNamelength as it stands.
            mGlobalData.MaxNameLength = GlobalDataInfo.gGlobalData.ConfigNamelength;
            // Every value below is parsed as hex, so "1F4" gives 500. Each key must be in the
            // supported parameter list for this var file version. A missing key throws
            // KeyNotFoundException, and the assignments before it are kept.
            mGlobalData.MaxEnergySupported = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxChDef"], nstyle);
            // The minimum channel definitions, then the display and load survey limits, follow the
            // same hex rule.
            mGlobalData.MinEergySupported = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnChDef"], nstyle);
            mGlobalData.MaxEnergiesToDisplay = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxSup"], nstyle);
            mGlobalData.MinTotalLoadSurvey = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnlsParams"], nstyle);
            mGlobalData.MaxTotalLoadSurvey = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxlsParams"], nstyle);
            mGlobalData.MinLSEnergies = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEnrglsPara"], nstyle);
            mGlobalData.MaxLSEnergies = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEnrglsPara"], nstyle);
            mGlobalData.MinLSInsPmt = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnInstlsPara"], nstyle);
            mGlobalData.MaxLSInsPmt = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxInstlsPara"], nstyle);
            // Four mandatory energy codes, then the mandatory load survey codes.
            mGlobalData.ManditEngy1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMdEnCd1"], nstyle);
            mGlobalData.ManditEngy2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMdEnCd2"], nstyle);
            mGlobalData.ManditEngy3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMdEnCd3"], nstyle);
            mGlobalData.ManditEngy4 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMdEnCd4"], nstyle);
            mGlobalData.ManditLSEngy1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMdLSEnCd1"], nstyle);
            mGlobalData.ManditLSEngy2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMdLSEnCd2"], nstyle);
            mGlobalData.ManditLSInst1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMdLSInCd1"], nstyle);

            // Alarm quiet start and end times.
            mGlobalData.AlarmStartTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVQuitStTm"], nstyle);
            mGlobalData.AlarmEndTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVQuitEndTm"], nstyle);

            // The minimum number of load survey days, then a minimum and maximum for each display
            // timeout.
            mGlobalData.MinConfigDaysSupported = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnlsDays"], nstyle);
            mGlobalData.MinAutoTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnAutoT"], nstyle);
            mGlobalData.MaxAutoTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxAutoT"], nstyle);
            mGlobalData.MinManualTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnManT"], nstyle);
            mGlobalData.MaxManualTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxManT"], nstyle);
            mGlobalData.MinHeaderTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnHdrT"], nstyle);
            mGlobalData.MaxHeaderTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxHdrT"], nstyle);
            mGlobalData.MinOffTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnOffT"], nstyle);
            mGlobalData.MaxOffTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxOffT"], nstyle);

            // The IHD off timeout limits are stored under the Freedom names.
            mGlobalData.MinFreedomOffTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVIHDMnOffT"], nstyle);
            mGlobalData.MaxFreedomOffTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVIHDMxOffT"], nstyle);

            // Thresholds come in max, min and default triples. Their keys differ only in the Mx,
            // Mn or Df part.
            mGlobalData.MaxHV = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxOHiVLmt"], nstyle);
            mGlobalData.MinHV = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnOHiVLmt"], nstyle);
            mGlobalData.DefaultHV = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfOHiVLmt"], nstyle);
            mGlobalData.MaxLV = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxOLoVLmt"], nstyle);
            mGlobalData.MinLV = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnOLoVLmt"], nstyle);
            mGlobalData.DefaultLV = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfOLoVLmt"], nstyle);
            mGlobalData.MaxCTReversal = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxCtRLmt"], nstyle);
            mGlobalData.MinCTReversal = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnCtRLmt"], nstyle);
            mGlobalData.DefaultCTReversal = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfCtRLmt"], nstyle);
            mGlobalData.MaxEarthLoad = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxCurILmt"], nstyle);
            mGlobalData.MinEarthLoad = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnCurILmt"], nstyle);
            mGlobalData.DefaultEarthLoad = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfCurILmt"], nstyle);
            mGlobalData.MaxHCWarning = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxHiCurWrn"], nstyle);
            mGlobalData.MinHCWarning = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnHiCurWrn"], nstyle);
            mGlobalData.DefaultHCWarning = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfHiCurWrn"], nstyle);
            mGlobalData.MaxHLWarning = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxHiLdWrn"], nstyle);
            mGlobalData.MinHLWarning = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnHiLdWrn"], nstyle);
            mGlobalData.DefaultHLWarning = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfHiLdWrn"], nstyle);

            // Default alarm enable.
            mGlobalData.DfAlamSupp = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfAlarmEn"], nstyle);

            // Default ABC parameter and BC support.
            mGlobalData.DfABCPara = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfABCPara"], nstyle);
            mGlobalData.DfBCSupp = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfBCSupport"], nstyle);

            //start Reset Times
            mGlobalData.MaxELPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxCurIPTim"], nstyle);
            // Persistence times use the same max, min and default pattern, one triple per
            // condition.
            mGlobalData.MinELPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnCurIPTim"], nstyle);
            mGlobalData.DefaultELPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfCurIPTim"], nstyle);
            mGlobalData.MaxCTPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxRevPTim"], nstyle);
            mGlobalData.MinCTPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnRevPTim"], nstyle);
            mGlobalData.DefaultCTPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfRevPTim"], nstyle);
            mGlobalData.MaxPFPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxPFailPTim"], nstyle);
            mGlobalData.MinPFPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnPFailPTim"], nstyle);
            mGlobalData.DefaultPFPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfPFailPTim"], nstyle);
            mGlobalData.MaxHVPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxHiVPTim"], nstyle);
            mGlobalData.MinHVPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnHiVPTim"], nstyle);
            mGlobalData.DefaultHVPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfHiVPTim"], nstyle);
            mGlobalData.MaxLVPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxLoVPTim"], nstyle);
            mGlobalData.MinLVPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnLoVPTim"], nstyle);
            mGlobalData.DefaultLVPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfLoVPTim"], nstyle);
            mGlobalData.MaxOLPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxOvrLPTim"], nstyle);
            mGlobalData.MinOLPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnOvrLPTim"], nstyle);
            mGlobalData.DefaultOLPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfOvrLPTim"], nstyle);
            mGlobalData.MaxOCPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxOvrCPTim"], nstyle);
            mGlobalData.MinOCPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnOvrCPTim"], nstyle);
            mGlobalData.DefaultOCPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfOvrCPTim"], nstyle);
            mGlobalData.MaxMagnetPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxMagPTim"], nstyle);
            mGlobalData.MinMagnetPTime = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnMagPTim"], nstyle);
            // The magnet default is stored as DfMagnetOcc.
            mGlobalData.DfMagnetOcc    = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfMagPTim"], nstyle);
            //end Reset Times


            mGlobalData.MinEventsInLog1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog1"], nstyle);
            mGlobalData.MinEventsInLog2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog2"], nstyle);
            mGlobalData.MinEventsInLog3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog3"], nstyle);
            mGlobalData.MinEventsInLog4 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog4"], nstyle);
            mGlobalData.MinEventsInLog5 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog5"], nstyle);

            mGlobalData.MinEventsInLog6 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog6"], nstyle);
            mGlobalData.MinEventsInLog7 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog7"], nstyle);
            mGlobalData.MinEventsInLog8 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog8"], nstyle);
            mGlobalData.MinEventsInLog9 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnEvLog9"], nstyle);

            // Maximum event counts for logs 1 to 9.
            mGlobalData.MaxEventsInLog1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog1"], nstyle);
            mGlobalData.MaxEventsInLog2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog2"], nstyle);
            mGlobalData.MaxEventsInLog3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog3"], nstyle);
            mGlobalData.MaxEventsInLog4 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog4"], nstyle);
            mGlobalData.MaxEventsInLog5 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog5"], nstyle);

            mGlobalData.MaxEventsInLog6 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog6"], nstyle);
            mGlobalData.MaxEventsInLog7 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog7"], nstyle);
            mGlobalData.MaxEventsInLog8 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog8"], nstyle);
            mGlobalData.MaxEventsInLog9 = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvLog9"], nstyle);

            // Default event counts for logs 1 to 9.
            mGlobalData.DefaultEventsCountInLog1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog1"], nstyle);
            mGlobalData.DefaultEventsCountInLog2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog2"], nstyle);
            mGlobalData.DefaultEventsCountInLog3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog3"], nstyle);
            mGlobalData.DefaultEventsCountInLog4 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog4"], nstyle);
            mGlobalData.DefaultEventsCountInLog5 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog5"], nstyle);

            mGlobalData.DefaultEventsCountInLog6 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog6"], nstyle);
            mGlobalData.DefaultEventsCountInLog7 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog7"], nstyle);
            mGlobalData.DefaultEventsCountInLog8 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog8"], nstyle);
            mGlobalData.DefaultEventsCountInLog9 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEvLog9"], nstyle);

            // One overall cap on events.
            mGlobalData.MaxCummulativeEventsExceptToken = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxEvent"], nstyle);



            // Four default energy codes, copied into EngyCode below.
            mGlobalData.DfEngyCode1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEnCd1"], nstyle);
            mGlobalData.DfEngyCode2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEnCd2"], nstyle);
            mGlobalData.DfEngyCode3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEnCd3"], nstyle);
            mGlobalData.DfEngyCode4 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEnCd4"], nstyle);

            // Here each count is stored under its own key's name, for example DspDfAuCnt from
            // CnVDfAuCnt. The shift used by the count variables in FillVarFileGlobalData does not
            // apply.
            mGlobalData.DspDfAuCnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfAuCnt"], nstyle);
            mGlobalData.DspDfK0Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK0Cnt"], nstyle);
            mGlobalData.DspDfK1Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK1Cnt"], nstyle);
            mGlobalData.DspDfK2Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK2Cnt"], nstyle);
            mGlobalData.DspDfK3Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK3Cnt"], nstyle);
            mGlobalData.DspDfK4Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK4Cnt"], nstyle);
            mGlobalData.DspDfK5Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK5Cnt"], nstyle);
            mGlobalData.DspDfK6Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK6Cnt"], nstyle);
            mGlobalData.DspDfK7Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK7Cnt"], nstyle);
            mGlobalData.DspDfK8Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK8Cnt"], nstyle);
            mGlobalData.DspDfK9Cnt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfK9Cnt"], nstyle);

            // The four default energy codes in order. In Add mode they seed the first four energy
            // channel definitions.
            mGlobalData.EngyCode = new int[4];
            mGlobalData.EngyCode[0] = mGlobalData.DfEngyCode1;
            mGlobalData.EngyCode[1] = mGlobalData.DfEngyCode2;
            mGlobalData.EngyCode[2] = mGlobalData.DfEngyCode3;
            mGlobalData.EngyCode[3] = mGlobalData.DfEngyCode4;

            // Limits and defaults for accounting energies.
            mGlobalData.MaxAccEnergySupported = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxAcChDef"], nstyle);
            mGlobalData.MinAccEergySupported  = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnAcChDef"], nstyle);

            mGlobalData.DfAccEngyCode1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfAcEr1"], nstyle);
            mGlobalData.DfAccEngyCode2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfAcEr2"], nstyle);
            mGlobalData.DfAccEngyCode3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfAcEr3"], nstyle);

            // Default configured accounting energy and DIP.
            mGlobalData.DfConfAccEngy = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfSpAcEr"], nstyle);
            mGlobalData.DfDIP = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfDIP"], nstyle);

            // Default primary and secondary LED energies.
            mGlobalData.DfPriLed = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfPrLDEr"], nstyle);
            mGlobalData.DfSecLed = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfScLDEr"], nstyle);

            // Default fraud limit and power factor deficiency.
            mGlobalData.DfFraudLimit = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfFrLimit"], nstyle);
            mGlobalData.DfPFDeficiency = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfDefPF"], nstyle);

            // The default secondary LED reset method comes from CnVDfLEDEvt.
            mGlobalData.DfSecLEDResetMethod  = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfLEDEvt"], nstyle);

            // Three default load survey codes, then SIP and day count.
            mGlobalData.DfLSPmt1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfLSCd1"], nstyle);
            mGlobalData.DfLSPmt2 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfLSCd2"], nstyle);
            mGlobalData.DfLSPmt3 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfLSCd3"], nstyle);
            mGlobalData.DfSIP = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfSIP"], nstyle);
            mGlobalData.DfLSDayCount = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfLsDays"], nstyle);

            // Defaults for snapshot logs 1 and 4.
            mGlobalData.DfSSLog1 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfSnpLg1"], nstyle);
            mGlobalData.DfSSLog4 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfSnpLg4"], nstyle);
            // DfSSLog6 takes the log 7 default. This matches the third snapshot flag, which
            // LoadConfigurationfromXMLFile reads from eliSnpLog7.
            mGlobalData.DfSSLog6 = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfSnpLg7"], nstyle);

            // Default display timeouts.
            mGlobalData.DfAutoTimeOut    = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfAutoT"], nstyle);
            mGlobalData.DfManualTimeOut  = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfManT"], nstyle);
            mGlobalData.DfHeaderTimeOut  = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfHdrT"], nstyle);
            mGlobalData.DfOFFTimeOut     = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfOffT"], nstyle);

            // The default IHD off timeout, stored under the Freedom name.
            mGlobalData.DfFreedomOFFTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVIHDDfOffT"], nstyle);

            // Default energy and IHD display formats.
            mGlobalData.DfEngyDisplayFormat = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfEnrgyFrmt"], nstyle);
            mGlobalData.DfFreedmDisplayFrmt = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfDsFrmt"], nstyle);
            // Set to 0 rather than read from the var file.
            mGlobalData.TamperDispFrmt = 0;

            // Default tamper message stickiness.
            mGlobalData.TamperSticky = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfTmpMsg"], nstyle);

            // Restore limits for high and low voltage, again as max, min and default.
            mGlobalData.MaxHVRest = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxRHiVLmt"], nstyle);
            mGlobalData.MinHVRest = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnRHiVLmt"], nstyle);
            mGlobalData.DfHVRest = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfRHiVLmt"], nstyle);
            mGlobalData.MaxLVRest = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxRLoVLmt"], nstyle);
            mGlobalData.MinLVRest = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnRLoVLmt"], nstyle);
            mGlobalData.DfLVRest = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfRLoVLmt"], nstyle);

            // Test mode validity limits and default.
            mGlobalData.MaxTestModeValidity = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxValidity"], nstyle);
            mGlobalData.MinTestModeValidity = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnValidity"], nstyle);
            mGlobalData.DfTestModeValidity = int.Parse(mGlobalData.mVarFileParametersdic["CnvDfValidity"], nstyle);
            #region  read hexvalues in reverse order
            // Built from the var file defaults, in the same order and layout as the blocks
            // LoadConfigurationfromXMLFile builds from a saved file.
            string event_block = "";
            string temp_device_block = "";
            string fraud_block = "";
            string def_block = "";
            string led_block = "";
            string alarms_block = "";
            string sw_block = "";

            // Each default is reversed byte by byte, as in LoadConfigurationfromXMLFile, so both
            // paths pack the blocks the same way. The hex "010204" becomes "040201".
            event_block += BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVDfEvtEnbl"]).Reverse().ToArray());
            // Every default key must be present. A missing one throws KeyNotFoundException and the
            // rest of this method does not run, although DialogResult is already OK.
            temp_device_block += BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVDfTmpDsp"]).Reverse().ToArray());
            fraud_block += BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVDfFraud"]).Reverse().ToArray());
            def_block += BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVDfDefcy"]).Reverse().ToArray());
            led_block += BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVDfLEDInd"]).Reverse().ToArray());
            alarms_block += BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVDfAlarm"]).Reverse().ToArray());
            sw_block += BufferUtils.ToHex(BufferUtils.HexToByteArray(mGlobalData.mVarFileParametersdic["CnVDfSW"]).Reverse().ToArray());
            #endregion read hexvalues in reverse order

            // Same 512-byte layout as the Load path: for each of the seven blocks in order, one
            // length byte and then the data.
            byte[] daline9 = new byte[512];
            int tOffset = 0;
            BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(event_block).Length);
            BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(event_block));

            BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(temp_device_block).Length);
            BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(temp_device_block));

            BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(fraud_block).Length);
            BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(fraud_block));

            BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(def_block).Length);
            BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(def_block));

            BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(led_block).Length);
            BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(led_block));

            BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(alarms_block).Length);
            BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(alarms_block));

            BufferUtils.WriteUInt8(daline9, ref tOffset, (byte)BufferUtils.HexToByteArray(sw_block).Length);
            BufferUtils.WriteArray(daline9, ref tOffset, BufferUtils.HexToByteArray(sw_block));

            // Only Add mode takes the event bit mask from the var file defaults. In Load mode,
            // ConfigEventBM keeps the mask that LoadConfigurationfromXMLFile unpacked from the
            // configuration file, even though daline9 is built above either way.
            if (mGlobalData.IsOperationTypeAdd)
            {
                ConfiguredEventBitMask EventBM = null;
                ConfiguredEventBitMask.Unpack(daline9, 0, out EventBM);
                mGlobalData.ConfigEventBM = EventBM;
            }



            #region Auto increment Variable values
            // Time adjustment and switch operation limits and defaults.
            mGlobalData.MaxTimeAdj = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxTAdj"], nstyle);
            mGlobalData.MinTimeAdj = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnTAdj"], nstyle);
            mGlobalData.DfTimeAdj = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfTAdj"], nstyle);
            mGlobalData.MaxSwOptDay = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxSwOp"], nstyle);
            mGlobalData.MinSwOptDay = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnSwOp"], nstyle);
            mGlobalData.DfSwOptDay = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfSwOp"], nstyle);
            // Default initial switch state.
            mGlobalData.DfSwInitialState = int.Parse(mGlobalData.mVarFileParametersdic["CnvDfSwtchStat"], nstyle);
            // Token entry timeout limits and default.
            mGlobalData.MaxTokenTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxTknTout"], nstyle);
            mGlobalData.MinTokenTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnTknTout"], nstyle);
            mGlobalData.DfTokenTimeOut = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfTknTout"], nstyle);

            // Table indexes for the auto list and for keys 0 to 9.
            mGlobalData.IndexAutoKey = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgAutoTbl"], nstyle);
            mGlobalData.IndexK0 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey0Tbl"], nstyle);
            mGlobalData.IndexK1 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey1Tbl"], nstyle);
            mGlobalData.IndexK2 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey2Tbl"], nstyle);
            mGlobalData.IndexK3 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey3Tbl"], nstyle);
            mGlobalData.IndexK4 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey4Tbl"], nstyle);
            mGlobalData.IndexK5 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey5Tbl"], nstyle);
            mGlobalData.IndexK6 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey6Tbl"], nstyle);
            mGlobalData.IndexK7 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey7Tbl"], nstyle);
            mGlobalData.IndexK8 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey8Tbl"], nstyle);
            mGlobalData.IndexK9 = int.Parse(mGlobalData.mVarFileParametersdic["dsiCfgKey9Tbl"], nstyle); 
            
            // Limits on how many parameters a key, the auto list and the whole display may hold.
            mGlobalData.MaxOnKey = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxKeyPara"], nstyle);
            mGlobalData.MinOnKey = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnKeyPara"], nstyle);
            mGlobalData.MaxOnAuto = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxAutoPara"], nstyle);
            mGlobalData.MinOnAuto = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnAutoPara"], nstyle);
            mGlobalData.MaxTotalDisplay = int.Parse(mGlobalData.mVarFileParametersdic["CnVMxTotPara"], nstyle);
            mGlobalData.MinTotalDisplay = int.Parse(mGlobalData.mVarFileParametersdic["CnVMnTotPara"], nstyle);

            #endregion Auto increment Variable values

            // Default nominal voltage and secondary LED function.
            mGlobalData.DfVoltage = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfVnom"], nstyle);
            mGlobalData.DfSecLEDType = int.Parse(mGlobalData.mVarFileParametersdic["CnVDfSecLEDFn"], nstyle);


            // One description per supported event, in the order the database returns them.
            List<EventsMaster> lstevents = new List<EventsMaster>(ObjDataFilter.GetSupportedEvents());
            // Sized to the list, so Events has exactly one slot per supported event.
            mGlobalData.Events = new string[lstevents.Count];
            // c counts from 0 in step with the foreach.
            int c = 0;
            foreach (EventsMaster _kvp in lstevents)
            {
                mGlobalData.Events[c] = _kvp.EventDesc.ToString();
                c++;
            }

            // Builds a quoted, comma-separated list. Starting from an empty field, codes "1" and
            // "A" give ",'1','10'", and the Substring below trims it to "'1','10'". Codes are
            // converted from hex to decimal text.
            for (int count = 0; count < mGlobalData.MaxEnergiesToDisplay; count++)
            {
                string energycodes = "CnVEnergy" + (count + 1);
                // The field is not cleared first, so whatever it already holds becomes the prefix.
                // Each key from CnVEnergy1 to CnVEnergy<MaxEnergiesToDisplay> must exist.
                mGlobalData.SupportedEngyCodes = mGlobalData.SupportedEngyCodes + ",'" + int.Parse(mGlobalData.mVarFileParametersdic[energycodes], nstyle).ToString() + "'";
            }

            // Drops the leading comma. If the field is still empty here, because
            // MaxEnergiesToDisplay is 0, Substring(1) throws.
            mGlobalData.SupportedEngyCodes = mGlobalData.SupportedEngyCodes.Substring(1);
            // Always exactly two instantaneous codes, CnVInstPrm1 and CnVInstPrm2, in the same
            // quoted form.
            for (int count = 0; count < 2; count++)
            {
                string IPcodes = "CnVInstPrm" + (count + 1);
                mGlobalData.SupportedLoadSurveyIPCodes = mGlobalData.SupportedLoadSurveyIPCodes + ",'" + int.Parse(mGlobalData.mVarFileParametersdic[IPcodes], nstyle).ToString() + "'";
            }

            // Same trim of the leading comma.
            mGlobalData.SupportedLoadSurveyIPCodes = mGlobalData.SupportedLoadSurveyIPCodes.Substring(1);

            // Add mode starts from empty configuration objects. Load mode keeps the objects
            // LoadConfigurationfromXMLFile filled.
            if (mGlobalData.IsOperationTypeAdd)
            {
                // Add mode: fresh objects for the editor to fill, replacing anything left from an
                // earlier configuration.
                mGlobalData.ConfigurationNameConfig = new ConfigurationName();

                mGlobalData.DisplayConfig = new Display();

                mGlobalData.EnergyChannelConfig = new EnergyChannels();
                // Seven channel slots, as on the Load path.
                mGlobalData.EnergyChannelConfig.EngyDefinition = new EnergyDefinition[7];

                mGlobalData.EventConfig = new Events();

                mGlobalData.LoadSurveyConfig = new LoadSurvey();

                mGlobalData.MetrLEDConfig = new MetrologicalLED();

                mGlobalData.PTimeConfig = new PersistenceTime();

                mGlobalData.ThresholdConfig = new ThresholdLimits();
                // Only the first four of the seven slots get a definition. The byte cast keeps the
                // low 8 bits of each code, and the index is the slot number.
                for (int slot = 0; slot < mGlobalData.EngyCode.Count(); slot++)
                {
                    mGlobalData.EnergyChannelConfig.EngyDefinition[slot] = new EnergyDefinition();
                    mGlobalData.EnergyChannelConfig.EngyDefinition[slot].EnergyCode = (byte)mGlobalData.EngyCode[slot];
                    mGlobalData.EnergyChannelConfig.EngyDefinition[slot].EnergyIndex = (byte)slot;
                }

                mGlobalData.AlarmConfig = new Alarms();
                mGlobalData.SwitchControlConfig = new SwitchControl();

                mGlobalData.TimeAdjConfig = new TimeAdjustment();

                mGlobalData.TokenConfig = new TokenEntry();

                mGlobalData.ABCCodeGenerationConfig = new ABCCodeGeneration();

                mGlobalData.DefaultTarIndexConfig = new DefaultTarIndex();

                // Billing dates and DIP/SIP objects are created only here, in Add mode.
                // LoadConfigurationfromXMLFile does not create them.
                mGlobalData.BillingDatesConfig = new BillingDates();

                mGlobalData.DipSipConfig = new DipSip();

                mGlobalData.TestModeConfig = new TestModeValidity();
            }

            // The stored key combines the product name and the var file base name, for example
            // "<product>_CLEM3".
            GlobalDataInfo.ProductInfoKey = mGlobalData.selectedproductname + "_" + mGlobalData.selectedproductclem;
            // Runs after every field is set, with the new key.
            GlobalDataInfo.FillNewMeterInfo(GlobalDataInfo.ProductInfoKey, mGlobalData);
        }

        /// <summary>
        /// Reads a prepay tariff export chosen by the user and checks its CRC. If it matches, the
        /// tariff values, charges, group code and bit mask are stored for the editor. Several
        /// values are stored before the check, so they stay set even when it fails.
        /// </summary>
        private void btnSelectPrepayFile_Click(object sender, EventArgs e)
        {
            try
            {
                // A single-file XML dialog.
                OpenFileDialog xmlDialog = new OpenFileDialog();
                xmlDialog.Title = "Select Prepayment xml File";
                xmlDialog.Multiselect = false;
                // VarFolder holds the full var file path, and the dialog starts in its folder.
                // Before a var file is picked, VarFolder is "", GetDirectoryName throws, and the
                // catch below reports an incorrect prepay file.
                xmlDialog.InitialDirectory = Path.GetDirectoryName(VarFolder);
                xmlDialog.Filter = "XML files (*.xml)|*.xml"; 
                // Cancelling changes nothing.
                if (xmlDialog.ShowDialog() == DialogResult.OK)
                {
                    // OK is enabled as soon as a file is picked, if a var file is shown. A failed
                    // CRC check below disables it again.
                    if (!string.IsNullOrEmpty(txtbxSelectVarFile.Text))
                    {
                        btnOk.Enabled = true;
                    }
                    // The full path is kept in a field, and the dialog's FileName is read below.
                    prepayXmlpath = xmlDialog.FileName;
                    string xmlfilename = Path.GetFileNameWithoutExtension(prepayXmlpath);
                    // Shows the base name with ".xml" added: "Tariff.XML" is shown as
                    // "Tariff.xml".
                    txtbxSelectPrepayFile.Text = xmlfilename + ".xml";

                    // These receive DeserializeXML's out parameters. That call replaces the arrays
                    // allocated here.
                    Lib150TokenRequestType tokenRequestType;
                    LocalMinimumCharges[] localMinimumCharges = new LocalMinimumCharges[6];
                    LocalFixedCharge[] localFixedCharges = new LocalFixedCharge[6];
                    string PrepayGrpCodeXmlInput = "";
                    string ConfigBitMaskXmlInput = "";

                    // Parsed here for the CRC, tariff names and group code. External resources are
                    // not fetched.
                    System.Xml.XmlDocument xmlPrepayDoc = new System.Xml.XmlDocument();
                    xmlPrepayDoc.XmlResolver = null;
                    xmlPrepayDoc.Load(xmlDialog.FileName);
                    // Stored without the extension.
                    mGlobalData.prepayFilename = xmlfilename;

                    // A missing CRC node gives null. The InnerText read below then throws and
                    // lands in the catch.
                    System.Xml.XmlNode crcNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/CRC");
                    // The default tariff index is stored before the CRC is checked.
                    mGlobalData.DfTarIndex = int.Parse(xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/DefaultIndex").InnerText);
                    // The CRC is parsed as decimal, and its node is removed before the document
                    // text is taken. The stored value is then compared against the checksum of the
                    // document without it.
                    uint xmlcrc = Convert.ToUInt32(crcNode.InnerText);
                    crcNode.ParentNode.RemoveChild(crcNode);

                    System.Xml.XmlNode TariffCodeNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/TariffCodes");
                    // A missing TariffCodes node throws here.
                    for (int cnt = 0; cnt < TariffCodeNode.ChildNodes.Count; cnt++)
                    {
                        // Names are taken in child order. TariffSetNames must have room for every
                        // child, or the index throws and the catch below runs.
                        mGlobalData.TariffSetNames[cnt] = TariffCodeNode.ChildNodes[cnt].InnerText;
                    }
                    System.Xml.XmlNode PrepayGrpCodeNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/GroupCode");
                    // The group code is stored before the CRC check.
                    mGlobalData.PrepayGrpCodefromxml = PrepayGrpCodeNode.InnerText;

                    // Starts at 0 and goes to GetByteCrc by reference.
                    ushort crc = 0;
                    // InnerXml is the document as XmlDocument serialises it, without the file's
                    // insignificant whitespace. The CRC matches only if it was computed over that
                    // same compact text.
                    string str1 = xmlPrepayDoc.InnerXml.ToString();
                    // Stored before the check, so it holds the document even when the CRC does not
                    // match.
                    mGlobalData.StrPrepayxmlDoc = str1;
                    // Compared with the stored CRC next.
                    uint calcrc = CommonLibrary.GetByteCrc(str1, ref crc);

                    // On a mismatch, only OK is disabled. The file name stays shown, and the
                    // values read above stay in mGlobalData.
                    if (xmlcrc != calcrc)
                    {
                        MessageBox.Show(Resources.CRCError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOk.Enabled = false;
                    }
                    else
                    {
                        // Only a matching CRC reaches the deserializer.
                        PrepayXmlDeserializer objreadprepayXML = new PrepayXmlDeserializer();
    
                        // DeserializeXML reads the file again from its path. It does not use the
                        // document loaded above.
                        mGlobalData.mPrepayXmlValues = objreadprepayXML.DeserializeXML(xmlDialog.FileName, out tokenRequestType, out localMinimumCharges, out localFixedCharges, out PrepayGrpCodeXmlInput, out ConfigBitMaskXmlInput);
                        // Charges, group code and bit mask from the file replace any earlier
                        // values.
                        mGlobalData.LMCh = localMinimumCharges;
                        mGlobalData.LFixCh = localFixedCharges;
                        mGlobalData.PrepayGrpCode = PrepayGrpCodeXmlInput;
                        mGlobalData.ConfigurationBitMask = ConfigBitMaskXmlInput;

                        // OK is enabled whether or not a var file has been chosen. OK itself
                        // rejects an empty var file name.
                        btnOk.Enabled = true;

                        System.Xml.XmlNode mtrInfoNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/MeterType");
                        // Without MeterType the name is cleared and a message shown, but OK,
                        // enabled above, stays enabled and the values already stored remain. With
                        // it, only "1" counts as true.
                        if (mtrInfoNode == null)
                        {
 	                          MessageBox.Show("Meter Type Information Missing in Prepayment Xml", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                              txtbxSelectPrepayFile.Text = "";
                        }
                        else
                            mGlobalData.bln560HashInfo = (mtrInfoNode.InnerText == "1") ? true : false;
                    }
                }
            }
            catch (System.Exception)
            {
                // Any exception, from parsing, a missing node or the dialog's folder, clears the
                // shown name. Values already stored stay in mGlobalData.
                MessageBox.Show(Resources.IncorrectPrepay.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtbxSelectPrepayFile.Text = "";
            }
        }

        /// <summary>
        /// The BIS button and the Non BIS button share one group, so choosing Non BIS unchecks BIS
        /// and raises this handler too. That is how blnDLMSConfig also follows programmatic
        /// changes.
        /// </summary>
        private void rdoDLMS_CheckedChanged(object sender, EventArgs e)
        {
            // The BIS button's checked state becomes the flag directly.
            mGlobalData.blnDLMSConfig = rdoDLMS.Checked;
        }

        /// <summary>
        /// Same as btnSelectPrepayFile_Click, for a loaded configuration. The differences: the
        /// dialog starts in its default folder, the file name is shown in the update row, and an
        /// existing DefaultTarIndexConfig is updated as well.
        /// </summary>
        private void btnUpdatePrepay_Click(object sender, EventArgs e)
        {
            try
            {
                // InitialDirectory is not set, so the dialog opens in its default folder.
                OpenFileDialog xmlDialog = new OpenFileDialog();
                xmlDialog.Title = "Select Prepayment xml File";
                xmlDialog.Multiselect = false;
                xmlDialog.Filter = "XML files (*.xml)|*.xml"; 
                if (xmlDialog.ShowDialog() == DialogResult.OK)
                {
                    // Checked before the text box is filled below, so it is false on the first
                    // pick and only matters on a later one.
                    if (!string.IsNullOrEmpty(txtUpdatePrepay.Text))
                    {
                        btnOk.Enabled = true;
                    }
                    // From here the steps match btnSelectPrepayFile_Click, with the name shown in
                    // the update row.
                    prepayXmlpath = xmlDialog.FileName;
                    string xmlfilename = Path.GetFileNameWithoutExtension(prepayXmlpath);
                    txtUpdatePrepay.Text = xmlfilename + ".xml";

                    Lib150TokenRequestType tokenRequestType;
                    LocalMinimumCharges[] localMinimumCharges = new LocalMinimumCharges[6];
                    LocalFixedCharge[] localFixedCharges = new LocalFixedCharge[6];
                    string PrepayGrpCodeXmlInput = "";
                    string ConfigBitMaskXmlInput = "";

                    System.Xml.XmlDocument xmlPrepayDoc = new System.Xml.XmlDocument();
                    xmlPrepayDoc.XmlResolver = null;
                    xmlPrepayDoc.Load(xmlDialog.FileName);
                    mGlobalData.prepayFilename = xmlfilename;

                    System.Xml.XmlNode crcNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/CRC");
                    // The default index is parsed as decimal and stored before the CRC check.
                    mGlobalData.DfTarIndex = int.Parse(xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/DefaultIndex").InnerText);
                    if (mGlobalData.DefaultTarIndexConfig != null)
                    {
                        // The cast keeps the low 16 bits: 70000 becomes 4464.
                        // DefaultTarIndexConfig exists only after a configuration has been loaded
                        // or an Add has filled it.
                        mGlobalData.DefaultTarIndexConfig.DefTarIndex = (ushort)mGlobalData.DfTarIndex;
                    }
                    // The CRC is read before its node is removed, then compared with the checksum
                    // of what remains.
                    uint xmlcrc = Convert.ToUInt32(crcNode.InnerText);
                    crcNode.ParentNode.RemoveChild(crcNode);

                    System.Xml.XmlNode TariffCodeNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/TariffCodes");
                    // Tariff set names in child order, as in the select handler.
                    for (int cnt = 0; cnt < TariffCodeNode.ChildNodes.Count; cnt++)
                    {
                        mGlobalData.TariffSetNames[cnt] = TariffCodeNode.ChildNodes[cnt].InnerText;
                    }
                    System.Xml.XmlNode PrepayGrpCodeNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/GroupCode");
                    mGlobalData.PrepayGrpCodefromxml = PrepayGrpCodeNode.InnerText;

                    ushort crc = 0;
                    string str1 = xmlPrepayDoc.InnerXml.ToString();
                    // Stored before the check, as in the select handler.
                    mGlobalData.StrPrepayxmlDoc = str1;
                    uint calcrc = CommonLibrary.GetByteCrc(str1, ref crc);

                    if (xmlcrc != calcrc)
                    {
                        MessageBox.Show(Resources.CRCError.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A mismatch disables OK, even in Load mode.
                        btnOk.Enabled = false;
                    }
                    else
                    {
                        PrepayXmlDeserializer objreadprepayXML = new PrepayXmlDeserializer();

                        // The deserializer reads the file again from its path.
                        mGlobalData.mPrepayXmlValues = objreadprepayXML.DeserializeXML(xmlDialog.FileName, out tokenRequestType, out localMinimumCharges, out localFixedCharges, out PrepayGrpCodeXmlInput, out ConfigBitMaskXmlInput);
                        mGlobalData.LMCh = localMinimumCharges;
                        mGlobalData.LFixCh = localFixedCharges;
                        mGlobalData.PrepayGrpCode = PrepayGrpCodeXmlInput;
                        mGlobalData.ConfigurationBitMask = ConfigBitMaskXmlInput;

                        // OK is enabled on a matching CRC.
                        btnOk.Enabled = true;

                        System.Xml.XmlNode mtrInfoNode = xmlPrepayDoc.SelectSingleNode("/TariffExportDataSet/ConfigurationGroupInfo/MeterType");
                        // Without MeterType, the update row name is cleared, but the values stay
                        // and OK stays enabled.
                        if (mtrInfoNode == null)
                        {
                            MessageBox.Show("Meter Type Information Missing in Prepayment Xml", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtUpdatePrepay.Text = "";
                        }
                        else
                            mGlobalData.bln560HashInfo = (mtrInfoNode.InnerText == "1") ? true : false;

                    }
                }
            }
            catch (System.Exception)
            {
                // Clears the update row name. Values stored before the failure stay.
                MessageBox.Show(Resources.IncorrectPrepay.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtUpdatePrepay.Text = "";
            }
        }
    }
}
