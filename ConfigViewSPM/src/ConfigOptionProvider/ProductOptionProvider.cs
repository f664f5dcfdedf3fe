using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    /// <summary>
    /// Contains all product specific configuration options
    /// </summary>
    class ProductOptionProvider
    {
        #region Public members
        /// <summary>
        /// Gets the id of the configured product
        /// </summary>
        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets the Description of the configured product
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets the Identity/Version number of the configured product
        /// </summary>
        public string Identity
        {
            get { return _identity; }
        }

        /// <summary>
        /// Gets the HeaderInformation object
        /// </summary>
        internal HeaderOptionProvider HeaderOptionProvider
        {
            get { return _headerOptionProvider; }
        }

        /// <summary>
        /// Gets the NotSupportedSections
        /// </summary>
        public string NotSupportedSection
        {
            get { return _notSupportedSection; }
        }
        
        /// <summary>
        /// Gets the NotSupportedReadings
        /// </summary>
        public string NotSupportedReading
        {
            get { return _notSupportedReading; }
        }

        /// <summary>
        /// Gets the MainEnergySuppBitMask
        /// </summary>
        public string MainEnergySuppBitMask
        {
            get { return _mainEnergySuppBitMask; }
        }

        /// <summary>
        /// Gets the SuppFeaturesBitMask 
        /// </summary>
        public string SuppFeaturesBitMask
        {
            get { return _suppFeaturesBitMask; }
        }

        /// <summary>
        /// Gets the SuppConfigBitMask 
        /// </summary>
        public string SuppConfigBitMask
        {
            get { return _suppConfigBitMask; }
        }

        /// <summary>
        /// Gets the SuppMinMaxReadingParam 
        /// </summary>
        public string SuppMinMaxReadingParam
        {
            get { return _suppMinMaxReadingParam; }
        }

        /// <summary>
        /// Gets the SuppInstReadingParam
        /// </summary>
        public string SuppInstReadingParam
        {
            get { return _suppInstReadingParam; }
        }

        /// <summary>
        /// Gets the SuppOnOffParam
        /// </summary>
        public string SuppOnOffParam
        {
            get { return _suppOnOffParam; }
        }

        /// <summary>
        /// Gets the MD Reset Count 
        /// </summary>
        public string MDResetCount
        {
            get { return _mDResetCount; }
        }

        /// <summary>
        /// Gets the Import Export Type
        /// </summary>
        public string ImportExportType
        {
            get { return _importExportType; }
        }

        /// <summary>
        /// Gets or sets the product group.
        /// </summary>
        /// <value>The product group.</value>
        public string ProductGroup { get; set; }
        #endregion

        #region Dependent class member

        private CommissioningOptionProvider _commissioningOptionProvider = null;

        internal CommissioningOptionProvider CommissioningOptionProvider
        {
            get { return _commissioningOptionProvider; }        
        }

        private List<SectionBase> _sections = new List<SectionBase>();

        internal List<SectionBase> Sections
        {
            get { return _sections; }        
        }
        #endregion

        #region Private members
        private string _id = string.Empty;
        private string _description = string.Empty;
        private string _identity = string.Empty;
        private HeaderOptionProvider _headerOptionProvider = null;
        private string _notSupportedSection = string.Empty;
        private string _notSupportedReading = string.Empty;
        private string _mainEnergySuppBitMask = string.Empty;
        private string _suppFeaturesBitMask = string.Empty;
        private string _suppConfigBitMask = string.Empty;
        private string _suppMinMaxReadingParam = string.Empty;
        private string _suppInstReadingParam = string.Empty;
        private string _suppOnOffParam = string.Empty;
        private string _mDResetCount = string.Empty;
        public string _importExportType = string.Empty;

        #endregion

        #region Constructors
        /// <summary>
        /// Builds the whole product description from one product node, in a fixed order: identity
        /// attributes, header, the optional bit-mask and parameter text elements, commissioning,
        /// then every SectionType child. The Id, Description, Identity and ProductGroup attributes
        /// must all be present, because a missing one makes the indexer return null and InnerText
        /// then throws.
        /// </summary>
        public ProductOptionProvider(XmlNode productNode)
        {
            ///Retrieve the attibutes of the ProductOption node
            XmlAttributeCollection nodeAttributeCollection = productNode.Attributes;
            if (nodeAttributeCollection != null)
            {
                ///Store the attribute values
                _id = nodeAttributeCollection["Id"].InnerText;
                _description = nodeAttributeCollection["Description"].InnerText;
                _identity = nodeAttributeCollection["Identity"].InnerText;
                this.ProductGroup = nodeAttributeCollection["ProductGroup"].InnerText;
                
                ///Retrieve the header options
                XmlNode headerOptionNode = productNode.SelectSingleNode(".//HeaderInformation");
                ///Create an instance of header option provider
                _headerOptionProvider = new HeaderOptionProvider(headerOptionNode);

                // These relative lookups only see direct children of the product node. A missing
                // element leaves the field as an empty string, never null, so callers can test for
                // empty without a null check.
                XmlNode supportedSectionNode = productNode.SelectSingleNode("NotSupportedSection");

                if (supportedSectionNode != null)
                {
                    _notSupportedSection = supportedSectionNode.InnerText.Trim();
                }

                XmlNode supportedReadingNode = productNode.SelectSingleNode("NotSupportedReadings");
                if (supportedReadingNode != null)
                {
                    _notSupportedReading = supportedReadingNode.InnerText.Trim();
                }

                XmlNode mainEnergyNode = productNode.SelectSingleNode("MainEnergySuppBitMask");
                if (mainEnergyNode != null)
                {
                    _mainEnergySuppBitMask = mainEnergyNode.InnerText.Trim();
                }

                XmlNode featuresNode = productNode.SelectSingleNode("SuppFeaturesBitMask");
                if (featuresNode != null)
                {
                    _suppFeaturesBitMask = featuresNode.InnerText.Trim();
                }

                // The element name is matched case-sensitively, so it must be spelled
                // "SuppConfigBitmask" with a lower-case m, unlike the property name; any other
                // spelling leaves the mask empty.
                XmlNode suppConfigNode = productNode.SelectSingleNode("SuppConfigBitmask");
                if (suppConfigNode != null)
                {
                    _suppConfigBitMask = suppConfigNode.InnerText.Trim();
                }

                XmlNode minMaxReadingNode = productNode.SelectSingleNode("SuppMinMaxReadingParam");
                if (minMaxReadingNode != null)
                {
                    _suppMinMaxReadingParam = minMaxReadingNode.InnerText.Trim();
                }

                XmlNode instReadingNode = productNode.SelectSingleNode("SuppInstReadingParam");
                if (instReadingNode != null)
                {

                    _suppInstReadingParam = instReadingNode.InnerText.Trim();
                }

                XmlNode onOffNode = productNode.SelectSingleNode("SuppOnOffParam");
                if (onOffNode != null)
                {

                    _suppOnOffParam = onOffNode.InnerText.Trim();
                }

                XmlNode mdResetCountNode = productNode.SelectSingleNode("MDResetCount");
                if (mdResetCountNode != null)
                {

                    _mDResetCount = mdResetCountNode.InnerText.Trim();
                }

                XmlNode importExportType = productNode.SelectSingleNode("ImportExportType");
                if (importExportType != null)
                {

                    _importExportType = importExportType.InnerText.Trim();
                }

                ///Retrieve and create Commissioning Options
                XmlNode commissioningOptionNode = productNode.SelectSingleNode(".//Commissioning");
                ///Create an instance of commissioning option provider
                _commissioningOptionProvider = new CommissioningOptionProvider(commissioningOptionNode);

                ///Retrieve the ConfigSections node hierarchy starting from the current product node
                XmlNodeList configSectionChildNodes = productNode.ChildNodes;

                ///Retrieve list of available sections
                XmlNodeList sectionNodeList = productNode.SelectNodes("SectionType");

                // Sections are added in document order. A Number that is not an integer throws
                // FormatException, and a number the factory does not recognise adds a null entry,
                // so consumers of Sections must tolerate nulls.
                foreach (XmlNode sectionNode in sectionNodeList)
                {
                    ///Retrieve the attibutes of the Section node
                    XmlAttributeCollection sectionNodeAttributeCollection = sectionNode.Attributes;

                    ///Retrieve the section number
                    SectionNumber sectionNumber = (SectionNumber)(int.Parse(sectionNodeAttributeCollection["Number"].InnerText));

                    ///Call section creator with the numebr and node
                    _sections.Add(SectionCreator.CreateSection(sectionNumber, sectionNode));
                }
            }
            else
            {
                // A node without an attribute collection, such as a text or comment node, cannot
                // describe a product, so construction is refused outright.
                throw new System.Exception();
            }
        }
        #endregion

        #region Private methods

        #endregion
    }

    /// <summary>
    /// Implements the base class for all section options
    /// </summary>
    class SectionBase
    {
        #region Public members
        /// <summary>
        /// Gets the number of section - configurable by user
        /// </summary>
        public int Number
        {
            get { return _number; }
        }
        
        /// <summary>
        /// Gets the description of the section
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Nodes without attributes leave Number at int.MinValue and Description empty, which
        /// callers can use as the sign that nothing was read.
        /// </summary>
        public SectionBase(XmlNode sectionNode)
        {
            XmlAttributeCollection sectionAttributeCollection = sectionNode.Attributes;
            if (sectionAttributeCollection != null)
            {
                ///Store section number
                _number = int.Parse(sectionAttributeCollection["Number"].InnerText);

                ///Store section description
                _description = sectionAttributeCollection["Description"].InnerText;
            }
        }

        #endregion

        #region Private members
        private int _number = int.MinValue;
        private string _description = string.Empty;
        #endregion
    }

    /// <summary>
    /// Acts as a factory class to create individual section provider instances
    /// </summary>
    class SectionCreator
    {
        /// <summary>
        /// Maps a section number to its concrete provider. Any number without a case here returns
        /// null instead of throwing, and the caller adds that null to its list as it is.
        /// </summary>
        internal static SectionBase CreateSection(SectionNumber sectionNumber, XmlNode sectionNode)
        {
            switch (sectionNumber)
            {
                case SectionNumber.EnergyRegister:
                    return new EnergyRegisterSection(sectionNode);

                case SectionNumber.MaximumDemand:
                    return new MaximumDemandSection(sectionNode);

                case SectionNumber.BillingDates:
                    return new BillingDatesSection(sectionNode);

                case SectionNumber.DSTDates:
                    return new DSTDatesSection(sectionNode);

                case SectionNumber.SurveyDefinition:
                    return new SurveyDefinitionSection(sectionNode);

                case SectionNumber.GeneralCommunication:
                    return new GeneralCommunicationSection(sectionNode);

                case SectionNumber.MetrologicalLED:
                    return new MetrologicalLEDSection(sectionNode);

                case SectionNumber.EnergyChannelSnapshots:
                    return new EnergyChannelSnapshotsSection(sectionNode);

                case SectionNumber.MultiLineDisplay:
                    return new MultiLineDisplaySection(sectionNode);

                case SectionNumber.ModuleCardsInformation:
                    return new ModuleCardsInformationSection(sectionNode);
            }
            return null;
        }
    }

    /// <summary>
    /// Implements the survey section
    /// </summary>
    class SurveyDefinitionSection : SectionBase
    {

        #region Public members
        /// <summary>
        /// Gets the maximum number of energy parameters such as kWh, kVarh etc
        /// </summary>
        public int MaximumEnergyParametersSupported
        {
            get { return _maximumEnergyParametersSupported; }
        }
        /// <summary>
        /// Gets a collection of SIP objects
        /// </summary>
        internal List<Survey_SIP> SIPs
        {
            get { return _sIPs; }
        }
        /// <summary>
        /// Gets the maximum number of instantaneous parameters
        /// </summary>
        public int MaximumInstantaneousParameters
        {
            get { return _maximumInstantaneousParameters; }
        }

        public List<InstLoggTypes> InstLogTypes
        {
            get { return _instLogTypes; }
        }

        /// <summary>
        /// Gets the readings applicable for instantaneous loggin.
        /// </summary>
        public List<InstLoggingParameters> InstLoggingParamms
        {
            get { return _instLoggingParamms; }
        }

        /// <summary>
        /// Gets the maximum non elect parameters - such as voltage ok threshold, swell threshold etc
        /// </summary>
        public int MaximumNonElecParameters
        {
            get { return _maximumNonElecParameters; }
        }

        public List<NonElectLogTypes> NonElecLogTypes
        {
            get { return _nonElecLogTypes; }
        }

        /// <summary>
        /// Gets the readings applicable for non electrical loggin.
        /// </summary>
        public List<NonElectLoggingParameters> NonElecLoggingParams
        {
            get { return _nonElecLoggingParams; }
        }
        #endregion

        #region Private members
        int _maximumEnergyParametersSupported = int.MinValue;
        List<Survey_SIP> _sIPs = new List<Survey_SIP>();
        int _maximumInstantaneousParameters = int.MinValue;
        List<InstLoggTypes> _instLogTypes = new List<InstLoggTypes>();
        List<InstLoggingParameters> _instLoggingParamms = new List<InstLoggingParameters>();
        int _maximumNonElecParameters = int.MinValue;
        List<NonElectLogTypes> _nonElecLogTypes = new List<NonElectLogTypes>();
        List<NonElectLoggingParameters> _nonElecLoggingParams = new List<NonElectLoggingParameters>();
        #endregion

        #region Constructor
        /// <summary>
        /// Reads the survey limits and logging catalogues. Every maximum keeps int.MinValue when
        /// its element is absent, so an unset limit can be told apart from a real zero.
        /// </summary>
        public SurveyDefinitionSection(XmlNode sectionNode)
            : base(sectionNode)
        {
            // The ".//" queries here and below search anywhere within this section, so they find
            // the first such element inside this section. The
            // "SurveyIntegrationPeriod/..." style paths, by contrast, follow direct children of
            // this section.
            XmlNode maxEnergyParamsNode = sectionNode.SelectSingleNode(".//MaximumEnergyParametersSupported");
            if (maxEnergyParamsNode != null)
            {
                _maximumEnergyParametersSupported = int.Parse(maxEnergyParamsNode.InnerText.Trim());
            }

            ///Retrieve list of SIPs
            XmlNodeList sipNodeList = sectionNode.SelectNodes("SurveyIntegrationPeriod/SIP");
            foreach (XmlNode sipNode in sipNodeList)
            {
                ///Create an instance of Survey_SIP
                Survey_SIP sip = new Survey_SIP(sipNode);
                // A constructor call never returns null, so this check always passes and entries
                // are added unconditionally.
                if (sip != null)
                {
                    ///Store this SIP
                    _sIPs.Add(sip);
                }
            }
            ///Retrieve node for instantaneous parameters
            XmlNode instantaneousNode = sectionNode.SelectSingleNode(".//InstantaneousParameters");
            // The maximum is read only when an InstantaneousParameters element exists somewhere in
            // this section. Without it, the maximum stays int.MinValue and both instantaneous
            // lists stay empty.
            if (instantaneousNode != null)
            {
                ///Get the maximum number of instantaneous parameters supported
                XmlNode maxInstParamNode = sectionNode.SelectSingleNode(".//MaximumInstParametersSupported");
                if (maxInstParamNode != null)
                {
                    _maximumInstantaneousParameters = int.Parse(maxInstParamNode.InnerText.Trim());
                }

                ///Retrieve node list instantaneous parameters
                XmlNodeList instantaneousParameterNodeList = sectionNode.SelectNodes("InstantaneousParameters/InstLoggingType");
                foreach (XmlNode instantaneousParameterNode in instantaneousParameterNodeList)
                {
                    ///Store this logging type

                    InstLoggTypes instLoggTypes = new InstLoggTypes(instantaneousParameterNode);
                    if (instLoggTypes != null)
                    {
                        _instLogTypes.Add(instLoggTypes);
                    }
                    ///Retrieve node list of parameters of this logging type
                    XmlNodeList serpParameterNodeList = instantaneousParameterNode.SelectNodes("InstantaneousParameterList");
                    // Parameters from every logging type go into one flat list, so the logging
                    // type a parameter came from is not kept.
                    foreach (XmlNode serpParameterNode in serpParameterNodeList)
                    {

                        ///Create an instance of InstLoggingParameters
                        InstLoggingParameters serpParameter = new InstLoggingParameters(serpParameterNode);
                        if (serpParameter != null)
                        {
                            ///Store this parameter
                            _instLoggingParamms.Add(serpParameter);
                        }
                    }
                }
            }

            ///Retrieve node for non electrical parameters
            XmlNode nonElectricalNode = sectionNode.SelectSingleNode(".//NonElectricalParameters");
            if (nonElectricalNode != null)
            {
                ///Get the maximum number of Non Elect parameters supported
                XmlNode maxNonElecParamNode = sectionNode.SelectSingleNode(".//MaximumNonElecParametersSupported");
                if (maxNonElecParamNode != null)
                {
                    _maximumNonElecParameters = int.Parse(maxNonElecParamNode.InnerText.Trim());
                }

                ///Retrieve node list of non electrical parameters
                XmlNodeList nonElecParameterNodeList = sectionNode.SelectNodes("NonElectricalParameters/NonElecLoggingType");
                // As with the instantaneous data, all non-electrical parameters are merged into a
                // single list regardless of which logging type they belong to.
                foreach (XmlNode nonElecParameterNode in nonElecParameterNodeList)
                {
                    NonElectLogTypes nonElecLogTypes = new NonElectLogTypes(nonElecParameterNode);
                    if (nonElecLogTypes != null)
                    {
                        _nonElecLogTypes.Add(nonElecLogTypes);
                    }
                    XmlNodeList nelectParams = nonElecParameterNode.SelectNodes("NonElectricalParameterList");
                    foreach (XmlNode serpParameterNode in nelectParams)
                    {

                        ///Create an instance of NonElectLoggingParameters
                        NonElectLoggingParameters serpParameter = new NonElectLoggingParameters(serpParameterNode);
                        if (serpParameter != null)
                        {
                            ///Store this parameter
                            _nonElecLoggingParams.Add(serpParameter);
                        }
                    }
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// Implements a survey integration period
    /// </summary>
    class Survey_SIP
    {
        #region Public members
        /// <summary>
        /// Gets the period for this survey SIP
        /// </summary>
        public int Period
        {
            get { return _period; }
        }   
        #endregion

        #region Private members
        int _period = int.MinValue;
        #endregion
        
        #region Constructor
        /// <summary>
        /// The Period attribute must be present and an integer, or the constructor throws. When the
        /// node has no attributes, Period stays int.MinValue.
        /// </summary>
        public Survey_SIP(XmlNode sipNode)
        {
            XmlAttributeCollection sipAttributeCollection = sipNode.Attributes;
            if (sipAttributeCollection != null)
            {
                _period = int.Parse(sipAttributeCollection["Period"].InnerText);
            }    
        }
        #endregion
    }

    /// <summary>
    /// Implements an instantaneous logging type
    /// </summary>
    class InstLoggTypes
    {
        #region Public members
        /// <summary>
        /// Gets the code for this Inst Log Type
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets the description of the code
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        #endregion

        #region Private members
        string _code = string.Empty;
        string _description = string.Empty;
        #endregion
       
        #region Constructor
        public InstLoggTypes(XmlNode instLogTypeNode)
        {
            XmlAttributeCollection parameterAttributeCollection = instLogTypeNode.Attributes;
            if (parameterAttributeCollection != null)
            {
                _code = parameterAttributeCollection["Code"].InnerText;
                _description = parameterAttributeCollection["Description"].InnerText;
            }
        }
        #endregion
    }

    /// <summary>
    /// Implements an instantaneous logging parameter
    /// </summary>
    class InstLoggingParameters
    {
        #region Public members
        /// <summary>
        /// Gets the code for this parameter
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets the description of this parameter
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets the Modbus bit mask for this parameter
        /// </summary>
        public int ModbusBitMask
        {
            get { return _modbusBitMask; }
        }
        #endregion

        #region Private members
        string _code = string.Empty;
        string _description = string.Empty;
        int _modbusBitMask = int.MinValue;
        #endregion

        #region Constructor
        /// <summary>
        /// Code, Description and ModbusBitMask are all required. ModbusBitMask must be a decimal
        /// integer for int.Parse, so a hex text such as "0x10" throws FormatException.
        /// </summary>
        public InstLoggingParameters(XmlNode instParameterNode)
        {
            XmlAttributeCollection parameterAttributeCollection = instParameterNode.Attributes;
            if (parameterAttributeCollection != null)
            {
                _code = parameterAttributeCollection["Code"].InnerText;
                _description = parameterAttributeCollection["Description"].InnerText;
                _modbusBitMask = int.Parse(parameterAttributeCollection["ModbusBitMask"].InnerText);
            }
        }
        #endregion
    }

    /// <summary>
    /// Implements a non electrical logging type
    /// </summary>
    class NonElectLogTypes
    {
        #region Public members
        /// <summary>
        /// Gets the code for this logging type
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets the description of this logging type
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        #endregion

        #region Private members
        string _code = string.Empty;
        string _description = string.Empty;
        #endregion

        #region Constructor
        public NonElectLogTypes(XmlNode nonElecLogTypeNode)
        {
            XmlAttributeCollection parameterAttributeCollection = nonElecLogTypeNode.Attributes;
            if (parameterAttributeCollection != null)
            {
                _code = parameterAttributeCollection["Code"].InnerText;
                _description = parameterAttributeCollection["Description"].InnerText;
            }
        }
        #endregion
    }

    /// <summary>
    /// Implements a non electrical logging parameter
    /// </summary>
    class NonElectLoggingParameters
    {
        #region Public members
        /// <summary>
        /// Gets the code for this parameter
        /// </summary>
        public string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets the description of this parameter
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets the Modbus bit mask for this parameter
        /// </summary>
        public int ModbusBitMask
        {
            get { return _modbusBitMask; }
        }
        #endregion

        #region Private members
        string _code = string.Empty;
        string _description = string.Empty;
        int _modbusBitMask = int.MinValue;
        #endregion

        #region Constructor
        /// <summary>
        /// Follows the same attribute rules as InstLoggingParameters: a missing attribute or a
        /// non-decimal ModbusBitMask throws.
        /// </summary>
        public NonElectLoggingParameters(XmlNode nonelecParameterNode)
        {
            XmlAttributeCollection parameterAttributeCollection = nonelecParameterNode.Attributes;
            if (parameterAttributeCollection != null)
            {
                _code = parameterAttributeCollection["Code"].InnerText;
                _description = parameterAttributeCollection["Description"].InnerText;
                _modbusBitMask = int.Parse(parameterAttributeCollection["ModbusBitMask"].InnerText);
            }
        }
        #endregion
    }


    

}
