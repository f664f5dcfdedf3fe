/*
 * Builds the prepay configuration screen for six tariff sets from tariff requests already stored
 * in the shared global data. When that data marks a load operation, it also turns each stored
 * request into token bytes. The constructor takes the panel meter from the general frame and
 * creates the designer controls. It then calls Clear to set the navigation buttons and
 * PopulateControls to fill the pages. PopulateControls resets the prepay configuration, then looks
 * up keys of the form "SET{n}_Tariff{X}" for every set. A key that is present gets its detail page
 * filled and, on load, a token generated through one shared token controller. A key that is absent
 * has that set's child tab pages removed, so only configured sections stay visible.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using JalnoDor;
using RalleRex.Common.UTRN;
using ObteVan;
using VelriNex;
using Common = LibertyMeters.Common;
using LibertyMeters.ConfigurationData;
using LibertyMeters.Common;
using PrepaymentInfo = LibertyMeters.ConfigurationData.PrepaymentInfo;
using TokenType = LibertyMeters.ConfigurationData.TokenType;

namespace LibertyMeters.Frames.Configuration
{
    public partial class Config_PrepayFrame : BaseConfigFrame, Common.ILiberty150PrepayFrame
    {
        /// <summary>
        /// Process-wide LibraryCommandLineArguments singleton; Clear reads its
        /// FPATSaveTariffFileName to decide whether the Previous and Next buttons can be used.
        /// </summary>
        LibraryCommandLineArguments SetArguments = VelriNex.GenricClass.Singleton<LibraryCommandLineArguments>.Instance;
        /// <summary>
        /// Taken from the general frame passed to the constructor and read only once, at
        /// construction.
        /// </summary>
        PanelMeter _panelMeter;
        MainFrame _mainFrame;

        /// <summary>
        /// Entry of GlobalDataInfo.GlobalDataDic under ProductInfoKey, assigned at the start of
        /// PopulateControls. It supplies the stored tariff requests (mPrepayXmlValues), the load
        /// flag (IsOperationTypeLoad) and the PrepayConfig that PopulateControls rebuilds.
        /// </summary>
        GlobalData globaldata;

        System.ComponentModel.IContainer components;
        Button previousBtn;
        GroupBox grpbxMain;
        Button nextBtn;
        /// <summary>
        /// Top-level tab control; it holds one page per tariff set, tpSet1 to tpSet6.
        /// </summary>
        TabControl tbControl;
        /// <summary>
        /// The set pages are what PopulateControls passes as the target tab to each Create*Details
        /// call for that set, except the FC days call, which always gets tpFC.
        /// </summary>
        TabPage tpSet1;
        TabPage tpSet2;
        TabPage tpSet3;
        TabPage tpSet4;
        TabPage tpSet5;
        TabPage tpSet6;
        /// <summary>
        /// Child tab control for set 1; PopulateControls removes set 1's unused section pages from
        /// it, and sets 2 to 6 use tcSet2Child to tcSet6Child the same way.
        /// </summary>
        TabControl tcSet1Child;
        /// <summary>
        /// Set 1's child pages have no suffix and sets 2 to 6 end in 2 to 6. The basic page for
        /// sets 3 to 6 is spelled tpcBASIC3 to tpcBASIC6 in capitals, so keep the exact case when
        /// editing the switch statements.
        /// </summary>
        TabPage tpcBasic;
        /// <summary>
        /// Removed for a set that has no "_TariffG" entry.
        /// </summary>
        TabPage tpcGS;
        /// <summary>
        /// Removed for a set without a "_TariffE" entry, or whose TariffE request has HasUrbanCess
        /// off.
        /// </summary>
        TabPage tpcU;
        TabControl tcSet2Child;
        TabPage tpcBasic2;
        TabPage tpcGS2;
        TabPage tpcU2;
        TabControl tcSet3Child;
        TabPage tpcBASIC3;
        TabPage tpcGS3;
        TabPage tpcU3;
        TabControl tcSet4Child;
        TabPage tpcBASIC4;
        TabPage tpcGS4;
        TabPage tpcU4;
        TabControl tcSet5Child;
        TabPage tpcBASIC5;
        TabPage tpcGS5;
        TabPage tpcU5;
        TabControl tcSet6Child;
        TabPage tpcBASIC6;
        TabPage tpcGS6;
        TabPage tpcU6;
        /// <summary>
        /// Retro pages, one per set; removed when that set has no "_TariffR" entry.
        /// </summary>
        TabPage tpcRetro;
        TabPage tpcRetro2;
        TabPage tpcRetro3;
        TabPage tpcRetro4;
        TabPage tpcRetro5;
        TabPage tpcRetro6;
        /// <summary>
        /// General pages, one per set; removed when that set has no "_TariffC" entry.
        /// </summary>
        TabPage tpcGeneral;
        TabPage tpcGeneral2;
        TabPage tpcGeneral3;
        TabPage tpcGeneral4;
        TabPage tpcGeneral5;
        TabPage tpcGeneral6;
        /// <summary>
        /// Time zone pages, one per set; removed when that set has no "_TariffD2" entry.
        /// </summary>
        TabPage tpcTimeZone;
        TabPage tpcTimeZone2;
        TabPage tpcTimeZone3;
        TabPage tpcTimeZone4;
        TabPage tpcTimeZone5;
        TabPage tpcTimeZone6;
        /// <summary>
        /// The FC and MC pages for a set stay only when its TariffD1 request has HasMinCHandFCH on,
        /// together with mMinimumCharge.IsFC for FC or mMinimumCharge.IsMinCh for MC.
        /// </summary>
        TabPage tpcFC;
        TabPage tpcMC;
        TabPage tpcFC2;
        TabPage tpcMC2;
        TabPage tpcFC3;
        TabPage tpcMC3;
        TabPage tpcFC4;
        TabPage tpcMC4;
        TabPage tpcFC5;
        TabPage tpcMC5;
        TabPage tpcFC6;
        TabPage tpcMC6;
        /// <summary>
        /// Kept only when the set's TariffE request has HasWaterConsrvtnCess on.
        /// </summary>
        TabPage tpcWC;
        TabPage tpcWC2;
        TabPage tpcWC3;
        TabPage tpcWC4;
        TabPage tpcWC5;
        TabPage tpcWC6;
        /// <summary>
        /// Kept only when the set's TariffE request has HasED on.
        /// </summary>
        TabPage tpcED;
        TabPage tpcED2;
        TabPage tpcED3;
        TabPage tpcED4;
        TabPage tpcED5;
        TabPage tpcED6;
        /// <summary>
        /// A single page shared by every set. CreateFCDaysDetails writes into it for each set that
        /// has a "_TariffF" entry, and PopulateControls never removes it.
        /// </summary>
        TabPage tpFC;
        TabControl tabControl1;
        TabPage tpcFCDCommon;

        Dictionary<string, string> DicXmlValues = new Dictionary<string, string>();
        List<string> lstGeneral = new List<string>();

        List<string> lstTarCat = new List<string>();

        /// <summary>
        /// These fields hold the request last cast from the dictionary for each tariff kind,
        /// overwritten only when a set has that key. If TariffG exists for sets 2 and 5,
        /// tempGRequest ends up as set 5's request after PopulateControls. If no set has the key,
        /// it stays the default instance created here.
        /// </summary>
        Lib150TariffCCodeRequest tempCRequest = new Lib150TariffCCodeRequest();
        Lib150TariffD1CodeRequest tempD1Request = new Lib150TariffD1CodeRequest();
        Lib150TariffD2CodeRequest tempD2Request = new Lib150TariffD2CodeRequest();
        Lib150TariffECodeRequest tempERequest = new Lib150TariffECodeRequest();
        Lib150TariffFCodeRequest tempFRequest = new Lib150TariffFCodeRequest();
        Lib150TariffGCodeRequest tempGRequest = new Lib150TariffGCodeRequest();
        Lib150TariffRCodeRequest tempRRequest = new Lib150TariffRCodeRequest();



        /// <summary>
        /// The order matters: InitializeComponent must create the buttons and tab pages before
        /// Clear sets the buttons' Enabled state and PopulateControls removes pages; calling either
        /// earlier would reach null fields.
        /// </summary>
        public Config_PrepayFrame(Config_GeneralFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            // panelMeterFrame must be non-null, because its PanelMeter is read here.
            _panelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();
            Clear();
            PopulateControls();
        }

        /// <summary>
        /// Sets both navigation buttons together from one exact, case-sensitive string comparison:
        /// "PP" disables both, and any other value, including "pp" or null, enables both.
        /// </summary>
        public void Clear()
        {
            if (SetArguments.FPATSaveTariffFileName == "PP")
            {
                this.previousBtn.Enabled = this.nextBtn.Enabled = false;
            }
            else
            {
                this.previousBtn.Enabled = this.nextBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Every set goes through the same sections in turn: common (C), basic and FC/MC (D1), TOU
        /// (D2), G, FC days (F), E and R. Each section casts the stored request, builds its page,
        /// and on load generates a token and hands it to FillSetDetails. Pages removed here are not
        /// added back, so calling this again cannot restore a section a set once lacked.
        /// </summary>
        public void PopulateControls()
        {
            // Reads the shared entry fresh each time, so changes made to mPrepayXmlValues before
            // this call are what the pages show.
            globaldata = GlobalDataInfo.GlobalDataDic[GlobalDataInfo.ProductInfoKey];
            // Replaces any earlier prepay configuration with a new PrepaymentInfo. Each of the six
            // set arrays has 21 entries, all starting as default values.
            globaldata.PrepayConfig = new PrepaymentInfo();
            globaldata.PrepayConfig.set1config = new TokenType[21];
            globaldata.PrepayConfig.set2config = new TokenType[21];
            globaldata.PrepayConfig.set3config = new TokenType[21];
            globaldata.PrepayConfig.set4config = new TokenType[21];
            globaldata.PrepayConfig.set5config = new TokenType[21];
            globaldata.PrepayConfig.set6config = new TokenType[21];

            // One controller instance serves all six sets and every tariff kind below.
            RalleRex.Common.UTRN.Lib150TokenGenerationController tokenController = new RalleRex.Common.UTRN.Lib150TokenGenerationController();

            // Runs set = 1 to 6 inclusive. The set number is built into every key, so set 3 looks
            // up "SET3_TariffC", "SET3_TariffD1" and so on.
            for (int set = 1; set < 7; ++set)
            {
                // The new TabPage is only an initial value: every set from 1 to 6 has a branch
                // below that replaces it with the matching tpSet page.
                TabPage tab = new TabPage();
                if (set == 1)
                {
                    tab = tpSet1;
                }
                else if (set == 2)
                {
                    tab = tpSet2;
                }
                else if (set == 3)
                {
                    tab = tpSet3;
                }
                else if (set == 4)
                {
                    tab = tpSet4;
                }
                else if (set == 5)
                {
                    tab = tpSet5;
                }
                else if (set == 6)
                {
                    tab = tpSet6;
                }

                #region Common
                // Common section: a TariffC entry fills the set's page through
                // CreateCommonDetails; otherwise the set's General page is removed.
                if (globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffC"))
                {
                    // The cast throws InvalidCastException if the value stored under this key is a
                    // different request type.
                    tempCRequest = (Lib150TariffCCodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffC"];
                    CreateCommonDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffC"], tab);
                    string keyCode = "";
                    byte[] tokenBytes = null;
                    // The request type and TxnType are assigned after CreateCommonDetails has run,
                    // so the page is built from the request as stored, and the token call that
                    // follows uses the TariffC type.
                    tempCRequest.Lib150TokenRequestType = Lib150TokenRequestType.TariffC;
                    tempCRequest.TxnType = (byte)Lib150TokenRequestType.TariffC;
                    // Without a load operation the pages are still built, but no token is
                    // generated and FillSetDetails is not called.
                    if (globaldata.IsOperationTypeLoad)
                    {
                        tokenController.GenerateLib150VendCode(tempCRequest, out keyCode, out tokenBytes);
                        // FillSetDetails receives the set number, the request type both as an int
                        // and as the enum, and the generated token bytes.
                        FillSetDetails(set, (int)Lib150TokenRequestType.TariffC, Lib150TokenRequestType.TariffC, tokenBytes);
                    }
                }
                else
                {
                    // No TariffC for this set: only its General page is removed.
                    switch (set)
                    {
                        case 1:
                            this.tcSet1Child.TabPages.Remove(this.tpcGeneral);
                            break;
                        case 2:
                            this.tcSet2Child.TabPages.Remove(this.tpcGeneral2);
                            break;
                        case 3:
                            this.tcSet3Child.TabPages.Remove(this.tpcGeneral3);
                            break;
                        case 4:
                            this.tcSet4Child.TabPages.Remove(this.tpcGeneral4);
                            break;
                        case 5:
                            this.tcSet5Child.TabPages.Remove(this.tpcGeneral5);
                            break;
                        case 6:
                            this.tcSet6Child.TabPages.Remove(this.tpcGeneral6);
                            break;
                    }
                }
                #endregion

                #region Basic and FC & MC tarrif configuration
                if (globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffD1"))
                {
                    tempD1Request = (Lib150TariffD1CodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffD1"];
                    // The D1 section runs only when at least one of HasSlab, HasMinCHandFCH or
                    // HasRatePrice converts to true, meaning nonzero for a number or "true" for a
                    // string.
                    if ((Convert.ToBoolean(tempD1Request.HasSlab)) || (Convert.ToBoolean(tempD1Request.HasMinCHandFCH)) || (Convert.ToBoolean(tempD1Request.HasRatePrice)))
                    {
                        // The basic page is built only when this set has no TariffD2 entry and
                        // HasSlab or HasRatePrice is on. For example, with HasSlab = 1 and no
                        // "SET2_TariffD2", set 2 shows its basic page; with HasSlab = 1 and a
                        // TariffD2 present, the basic page is removed and the time zone page is
                        // built later instead.
                        if (!(globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffD2")) && ((Convert.ToBoolean(tempD1Request.HasSlab)) || (Convert.ToBoolean(tempD1Request.HasRatePrice))))
                        {
                            CreateBasicDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffD1"], tab);
                        }
                        else
                        {
                            // Also reached when only HasMinCHandFCH is on: with HasSlab = 0,
                            // HasRatePrice = 0 and HasMinCHandFCH = 1, the basic page is removed,
                            // but the FC/MC checks below still run.
                            switch (set)
                            {
                                case 1:
                                    this.tcSet1Child.TabPages.Remove(this.tpcBasic);
                                    break;
                                case 2:
                                    this.tcSet2Child.TabPages.Remove(this.tpcBasic2);
                                    break;
                                case 3:
                                    this.tcSet3Child.TabPages.Remove(this.tpcBASIC3);
                                    break;
                                case 4:
                                    this.tcSet4Child.TabPages.Remove(this.tpcBASIC4);
                                    break;
                                case 5:
                                    this.tcSet5Child.TabPages.Remove(this.tpcBASIC5);
                                    break;
                                case 6:
                                    this.tcSet6Child.TabPages.Remove(this.tpcBASIC6);
                                    break;
                            }
                        }

                        // IsFC and IsMinCh are checked independently, so a set can show the FC
                        // page, the MC page, both or neither.
                        if (Convert.ToBoolean(tempD1Request.HasMinCHandFCH))
                        {
                            if (Convert.ToBoolean(tempD1Request.mMinimumCharge.IsFC))
                            {
                                CreateFixedChargeDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffD1"], tab);
                            }
                            else
                            {
                                // HasMinCHandFCH is on but IsFC is off, so only the FC page goes.
                                switch (set)
                                {
                                    case 1:
                                        this.tcSet1Child.TabPages.Remove(this.tpcFC);
                                        break;
                                    case 2:
                                        this.tcSet2Child.TabPages.Remove(this.tpcFC2);
                                        break;
                                    case 3:
                                        this.tcSet3Child.TabPages.Remove(this.tpcFC3);
                                        break;
                                    case 4:
                                        this.tcSet4Child.TabPages.Remove(this.tpcFC4);
                                        break;
                                    case 5:
                                        this.tcSet5Child.TabPages.Remove(this.tpcFC5);
                                        break;
                                    case 6:
                                        this.tcSet6Child.TabPages.Remove(this.tpcFC6);
                                        break;
                                }                                     
                            }

                            if (Convert.ToBoolean(tempD1Request.mMinimumCharge.IsMinCh))
                            {
                                CreateMinChargeDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffD1"], tab);
                            }
                            else
                            {
                                // HasMinCHandFCH is on but IsMinCh is off, so only the MC page
                                // goes.
                                switch (set)
                                {
                                    case 1:
                                        this.tcSet1Child.TabPages.Remove(this.tpcMC);
                                        break;
                                    case 2:
                                        this.tcSet2Child.TabPages.Remove(this.tpcMC2);
                                        break;
                                    case 3:
                                        this.tcSet3Child.TabPages.Remove(this.tpcMC3);
                                        break;
                                    case 4:
                                        this.tcSet4Child.TabPages.Remove(this.tpcMC4);
                                        break;
                                    case 5:
                                        this.tcSet5Child.TabPages.Remove(this.tpcMC5);
                                        break;
                                    case 6:
                                        this.tcSet6Child.TabPages.Remove(this.tpcMC6);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // HasMinCHandFCH is off, so both the FC and MC pages are removed for
                            // this set, whatever mMinimumCharge holds.
                            switch (set)
                            {
                                case 1:
                                    this.tcSet1Child.TabPages.Remove(this.tpcFC);
                                    this.tcSet1Child.TabPages.Remove(this.tpcMC);
                                    break;
                                case 2:
                                    this.tcSet2Child.TabPages.Remove(this.tpcFC2);
                                    this.tcSet2Child.TabPages.Remove(this.tpcMC2);
                                    break;
                                case 3:
                                    this.tcSet3Child.TabPages.Remove(this.tpcFC3);
                                    this.tcSet3Child.TabPages.Remove(this.tpcMC3);
                                    break;
                                case 4:
                                    this.tcSet4Child.TabPages.Remove(this.tpcFC4);
                                    this.tcSet4Child.TabPages.Remove(this.tpcMC4);
                                    break;
                                case 5:
                                    this.tcSet5Child.TabPages.Remove(this.tpcFC5);
                                    this.tcSet5Child.TabPages.Remove(this.tpcMC5);
                                    break;
                                case 6:
                                    this.tcSet6Child.TabPages.Remove(this.tpcFC6);
                                    this.tcSet6Child.TabPages.Remove(this.tpcMC6);
                                    break;
                            }
                        }
                        // The new instance is replaced at once by the stored D1 request, and that
                        // stored request is what goes to the token call.
                        Lib150TariffD1CodeRequest tariffRequest = new Lib150TariffD1CodeRequest();
                        tariffRequest = (Lib150TariffD1CodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffD1"];
                        string keyCode = "";
                        byte[] tokenBytes = null;
                        // Before the token call, authentication and encryption are turned off and
                        // the request type and TxnType are set to TariffD1 on tempD1Request.
                        tempD1Request.PerformLib150Authentication = false;
                        tempD1Request.PerformEncryption = false;
                        tempD1Request.Lib150TokenRequestType = Lib150TokenRequestType.TariffD1;
                        tempD1Request.TxnType = (byte)Lib150TokenRequestType.TariffD1;
                        // A D1 token is produced only inside this branch, so a TariffD1 entry with
                        // all three flags off yields no token.
                        if (globaldata.IsOperationTypeLoad)
                        {
                            tokenController.GenerateLib150VendCode(tariffRequest, out keyCode, out tokenBytes);
                            FillSetDetails(set, (int)Lib150TokenRequestType.TariffD1, Lib150TokenRequestType.TariffD1, tokenBytes);
                        }
                    }
                    else
                    {
                        // TariffD1 exists but none of its three flags is on, so the same three
                        // pages are removed as when the key is missing.
                        switch (set)
                        {
                            case 1:
                                this.tcSet1Child.TabPages.Remove(this.tpcMC);
                                this.tcSet1Child.TabPages.Remove(this.tpcFC);
                                this.tcSet1Child.TabPages.Remove(this.tpcBasic);
                                break;
                            case 2:
                                this.tcSet2Child.TabPages.Remove(this.tpcMC2);
                                this.tcSet2Child.TabPages.Remove(this.tpcFC2);
                                this.tcSet2Child.TabPages.Remove(this.tpcBasic2);
                                break;
                            case 3:
                                this.tcSet3Child.TabPages.Remove(this.tpcMC3);
                                this.tcSet3Child.TabPages.Remove(this.tpcFC3);
                                this.tcSet3Child.TabPages.Remove(this.tpcBASIC3);
                                break;
                            case 4:
                                this.tcSet4Child.TabPages.Remove(this.tpcMC4);
                                this.tcSet4Child.TabPages.Remove(this.tpcFC4);
                                this.tcSet4Child.TabPages.Remove(this.tpcBASIC4);
                                break;
                            case 5:
                                this.tcSet5Child.TabPages.Remove(this.tpcMC5);
                                this.tcSet5Child.TabPages.Remove(this.tpcFC5);
                                this.tcSet5Child.TabPages.Remove(this.tpcBASIC5);
                                break;
                            case 6:
                                this.tcSet6Child.TabPages.Remove(this.tpcMC6);
                                this.tcSet6Child.TabPages.Remove(this.tpcFC6);
                                this.tcSet6Child.TabPages.Remove(this.tpcBASIC6);
                                break;
                        }
                    }
                }
                else
                {
                    // No TariffD1 for this set: the MC, FC and basic pages are all removed.
                    switch (set)
                    {
                        case 1:
                            this.tcSet1Child.TabPages.Remove(this.tpcMC);
                            this.tcSet1Child.TabPages.Remove(this.tpcFC);
                            this.tcSet1Child.TabPages.Remove(this.tpcBasic);
                            break;
                        case 2:
                            this.tcSet2Child.TabPages.Remove(this.tpcMC2);
                            this.tcSet2Child.TabPages.Remove(this.tpcFC2);
                            this.tcSet2Child.TabPages.Remove(this.tpcBasic2);
                            break;
                        case 3:
                            this.tcSet3Child.TabPages.Remove(this.tpcMC3);
                            this.tcSet3Child.TabPages.Remove(this.tpcFC3);
                            this.tcSet3Child.TabPages.Remove(this.tpcBASIC3);
                            break;
                        case 4:
                            this.tcSet4Child.TabPages.Remove(this.tpcMC4);
                            this.tcSet4Child.TabPages.Remove(this.tpcFC4);
                            this.tcSet4Child.TabPages.Remove(this.tpcBASIC4);
                            break;
                        case 5:
                            this.tcSet5Child.TabPages.Remove(this.tpcMC5);
                            this.tcSet5Child.TabPages.Remove(this.tpcFC5);
                            this.tcSet5Child.TabPages.Remove(this.tpcBASIC5);
                            break;
                        case 6:
                            this.tcSet6Child.TabPages.Remove(this.tpcMC6);
                            this.tcSet6Child.TabPages.Remove(this.tpcFC6);
                            this.tcSet6Child.TabPages.Remove(this.tpcBASIC6);
                            break;
                    }
                }
                #endregion
            
                #region Set TOU Details

                // TOU section: a TariffD2 entry fills the time zone page through CreateTOUDetails;
                // its presence also removed the basic page in the D1 section above.
                if (globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffD2"))
                {
                    tempD2Request = (Lib150TariffD2CodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffD2"];
                    CreateTOUDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffD2"], tab);

                    Lib150TariffD2CodeRequest tariffRequest = new Lib150TariffD2CodeRequest();
                    tariffRequest = (Lib150TariffD2CodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffD2"];
                    string keyCode = "";
                    byte[] tokenBytes = null;
                    // Unlike the C and D1 sections, this section and those after it set no request
                    // type before the token call; each request is passed as stored.
                    if (globaldata.IsOperationTypeLoad)
                    {
                        tokenController.GenerateLib150VendCode(tariffRequest, out keyCode, out tokenBytes);
                        FillSetDetails(set, (int)Lib150TokenRequestType.TariffD2, Lib150TokenRequestType.TariffD2, tokenBytes);
                    }
                }
                else
                {
                    // No TariffD2 for this set: only its time zone page is removed.
                    switch (set)
                    {
                        case 1:
                            this.tcSet1Child.TabPages.Remove(this.tpcTimeZone);
                            break;
                        case 2:
                            this.tcSet2Child.TabPages.Remove(this.tpcTimeZone2);
                            break;
                        case 3:
                            this.tcSet3Child.TabPages.Remove(this.tpcTimeZone3);
                            break;
                        case 4:
                            this.tcSet4Child.TabPages.Remove(this.tpcTimeZone4);
                            break;
                        case 5:
                            this.tcSet5Child.TabPages.Remove(this.tpcTimeZone5);
                            break;
                        case 6:
                            this.tcSet6Child.TabPages.Remove(this.tpcTimeZone6);
                            break;
                    }
                }
                #endregion
            
                #region Govt. Subsidy
                // G section: same pattern, with CreateGovtSubsidyDetails filling the set's page
                // and the token produced as TariffG.
                if (globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffG"))
                {
                    tempGRequest = (Lib150TariffGCodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffG"];
                    CreateGovtSubsidyDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffG"], tab);

                    Lib150TariffGCodeRequest tariffRequest = new Lib150TariffGCodeRequest();
                    tariffRequest = (Lib150TariffGCodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffG"];
                    string keyCode = "";
                    byte[] tokenBytes = null;
                    if (globaldata.IsOperationTypeLoad)
                    {
                        tokenController.GenerateLib150VendCode(tariffRequest, out keyCode, out tokenBytes);
                        FillSetDetails(set, (int)Lib150TokenRequestType.TariffG, Lib150TokenRequestType.TariffG, tokenBytes);
                    }
                }
                else
                {
                    // No TariffG for this set: only its GS page is removed.
                    switch (set)
                    {
                        case 1:
                            this.tcSet1Child.TabPages.Remove(this.tpcGS);
                            break;
                        case 2:
                            this.tcSet2Child.TabPages.Remove(this.tpcGS2);
                            break;
                        case 3:
                            this.tcSet3Child.TabPages.Remove(this.tpcGS3);
                            break;
                        case 4:
                            this.tcSet4Child.TabPages.Remove(this.tpcGS4);
                            break;
                        case 5:
                            this.tcSet5Child.TabPages.Remove(this.tpcGS5);
                            break;
                        case 6:
                            this.tcSet6Child.TabPages.Remove(this.tpcGS6);
                            break;
                    }
                }
                #endregion

                #region FC Days
                // F section: this section has no else branch, so a set without TariffF removes
                // nothing; no per-set FC days page exists to remove.
                if (globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffF"))
                {
                    tempFRequest = (Lib150TariffFCodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffF"];
                    // This writes into the shared tpFC page rather than the set's own tab, so when
                    // several sets have TariffF entries they all pass the same page.
                    CreateFCDaysDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffF"], this.tpFC);

                    Lib150TariffFCodeRequest tariffRequest = new Lib150TariffFCodeRequest();
                    tariffRequest = (Lib150TariffFCodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffF"];
                    string keyCode = "";
                    byte[] tokenBytes = null;
                    if (globaldata.IsOperationTypeLoad)
                    {
                        tokenController.GenerateLib150VendCode(tariffRequest, out keyCode, out tokenBytes);
                        FillSetDetails(set, (int)Lib150TokenRequestType.TariffF, Lib150TokenRequestType.TariffF, tokenBytes);
                    }
                }
                #endregion

                #region Cess, ED
                // E section: HasUrbanCess, HasWaterConsrvtnCess and HasED each keep or remove
                // their own page, independently of one another.
                if (globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffE"))
                {
                    tempERequest = (Lib150TariffECodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffE"];
                    if (Convert.ToBoolean(tempERequest.HasUrbanCess))
                    {
                        // HasUrbanCess is on, so the U page is filled from the same TariffE
                        // request used for the other two checks.
                        CreateUrbancessDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffE"], tab);
                    }
                    else
                    {
                        // HasUrbanCess is off, so only this set's U page is removed.
                        switch (set)
                        {
                            case 1:
                                this.tcSet1Child.TabPages.Remove(this.tpcU);
                                break;
                            case 2:
                                this.tcSet2Child.TabPages.Remove(this.tpcU2);
                                break;
                            case 3:
                                this.tcSet3Child.TabPages.Remove(this.tpcU3);
                                break;
                            case 4:
                                this.tcSet4Child.TabPages.Remove(this.tpcU4);
                                break;
                            case 5:
                                this.tcSet5Child.TabPages.Remove(this.tpcU5);
                                break;
                            case 6:
                                this.tcSet6Child.TabPages.Remove(this.tpcU6);
                                break;
                        }
                    }

                    // The water cess check runs whatever the urban cess result was.
                    if (Convert.ToBoolean(tempERequest.HasWaterConsrvtnCess))
                    {
                        CreateWatercessDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffE"], tab);
                    }
                    else
                    {
                        switch (set)
                        {
                            case 1:
                                this.tcSet1Child.TabPages.Remove(this.tpcWC);
                                break;
                            case 2:
                                this.tcSet2Child.TabPages.Remove(this.tpcWC2);
                                break;
                            case 3:
                                this.tcSet3Child.TabPages.Remove(this.tpcWC3);
                                break;
                            case 4:
                                this.tcSet4Child.TabPages.Remove(this.tpcWC4);
                                break;
                            case 5:
                                this.tcSet5Child.TabPages.Remove(this.tpcWC5);
                                break;
                            case 6:
                                this.tcSet6Child.TabPages.Remove(this.tpcWC6);
                                break;
                        }
                    }

                    // The ED check is the last of the three independent flags on the TariffE
                    // request.
                    if (Convert.ToBoolean(tempERequest.HasED))
                    {
                        CreateEDDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffE"], tab);
                    }
                    else
                    {
                        switch (set)
                        {
                            case 1:
                                this.tcSet1Child.TabPages.Remove(this.tpcED);
                                break;
                            case 2:
                                this.tcSet2Child.TabPages.Remove(this.tpcED2);
                                break;
                            case 3:
                                this.tcSet3Child.TabPages.Remove(this.tpcED3);
                                break;
                            case 4:
                                this.tcSet4Child.TabPages.Remove(this.tpcED4);
                                break;
                            case 5:
                                this.tcSet5Child.TabPages.Remove(this.tpcED5);
                                break;
                            case 6:
                                this.tcSet6Child.TabPages.Remove(this.tpcED6);
                                break;
                        }
                    }

                    // The E token is generated whenever TariffE exists on load, even if all three
                    // flags are off; D1 handles that case differently.
                    Lib150TariffECodeRequest tariffRequest = new Lib150TariffECodeRequest();
                    tariffRequest = (Lib150TariffECodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffE"];
                    string keyCode = "";
                    byte[] tokenBytes = null;
                    if (globaldata.IsOperationTypeLoad)
                    {
                        tokenController.GenerateLib150VendCode(tariffRequest, out keyCode, out tokenBytes);
                        FillSetDetails(set, (int)Lib150TokenRequestType.TariffE, Lib150TokenRequestType.TariffE, tokenBytes);
                    }
                }
                else
                {
                    // No TariffE for this set: the ED, WC and U pages are all removed.
                    switch (set)
                    {
                        case 1:
                            this.tcSet1Child.TabPages.Remove(this.tpcED);
                            this.tcSet1Child.TabPages.Remove(this.tpcWC);
                            this.tcSet1Child.TabPages.Remove(this.tpcU);
                            break;
                        case 2:
                            this.tcSet2Child.TabPages.Remove(this.tpcED2);
                            this.tcSet2Child.TabPages.Remove(this.tpcWC2);
                            this.tcSet2Child.TabPages.Remove(this.tpcU2);
                            break;
                        case 3:
                            this.tcSet3Child.TabPages.Remove(this.tpcED3);
                            this.tcSet3Child.TabPages.Remove(this.tpcWC3);
                            this.tcSet3Child.TabPages.Remove(this.tpcU3);
                            break;
                        case 4:
                            this.tcSet4Child.TabPages.Remove(this.tpcED4);
                            this.tcSet4Child.TabPages.Remove(this.tpcWC4);
                            this.tcSet4Child.TabPages.Remove(this.tpcU4);
                            break;
                        case 5:
                            this.tcSet5Child.TabPages.Remove(this.tpcED5);
                            this.tcSet5Child.TabPages.Remove(this.tpcWC5);
                            this.tcSet5Child.TabPages.Remove(this.tpcU5);
                            break;
                        case 6:
                            this.tcSet6Child.TabPages.Remove(this.tpcED6);
                            this.tcSet6Child.TabPages.Remove(this.tpcWC6);
                            this.tcSet6Child.TabPages.Remove(this.tpcU6);
                            break;
                    }
                }
                #endregion

                #region Retro 
                // R section: a TariffR entry fills the set's Retro page through
                // CreateRetrospectiveDetails and, on load, produces a TariffR token.
                if (globaldata.mPrepayXmlValues.ContainsKey("SET" + set + "_TariffR"))
                {
                    tempRRequest = (Lib150TariffRCodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffR"];
                    CreateRetrospectiveDetails(globaldata.mPrepayXmlValues["SET" + set + "_TariffR"], tab);

                    Lib150TariffRCodeRequest tariffRequest = new Lib150TariffRCodeRequest();
                    tariffRequest = (Lib150TariffRCodeRequest)globaldata.mPrepayXmlValues["SET" + set + "_TariffR"];
                    string keyCode = "";
                    byte[] tokenBytes = null;
                    if (globaldata.IsOperationTypeLoad)
                    {
                        tokenController.GenerateLib150VendCode(tariffRequest, out keyCode, out tokenBytes);
                        FillSetDetails(set, (int)Lib150TokenRequestType.TariffR, Lib150TokenRequestType.TariffR, tokenBytes);
                    }
                }
                else
                {
                    // No TariffR for this set: only its Retro page is removed. This is the last
                    // section, so the loop moves on to the next set.
                    switch (set)
                    {
                        case 1:
                            this.tcSet1Child.TabPages.Remove(this.tpcRetro);
                            break;
                        case 2:
                            this.tcSet2Child.TabPages.Remove(this.tpcRetro2);
                            break;
                        case 3:
                            this.tcSet3Child.TabPages.Remove(this.tpcRetro3);
                            break;
                        case 4:
                            this.tcSet4Child.TabPages.Remove(this.tpcRetro4);
                            break;
                        case 5:
                            this.tcSet5Child.TabPages.Remove(this.tpcRetro5);
                            break;
                        case 6:
                            this.tcSet6Child.TabPages.Remove(this.tpcRetro6);
                            break;
                    }
                }
                #endregion
            }
        }
    }
}
