/*
 * Parses the module card section of the configuration XML into a tree of slots and the cards each
 * slot accepts. ModuleCardsInformationSection makes one SupportedSlot per SlotSupported child.
 * Each slot reads its number and, for every CardSupported child, casts the Code attribute to
 * CardType and asks SupportedCardCreator for the matching SupportedCard subclass. The
 * SupportedCard base constructor reads Code and Description first, then the subclass reads channel
 * numbers and option lists from child elements whose names carry a card-specific prefix. A missing
 * required attribute or non-numeric number throws, and the exception leaves the whole section
 * unbuilt.
 */
using System.Collections.Generic;
using System.Xml;

namespace ConfigViewSPM.ConfigOptionProvider
{
    class ModuleCardsInformationSection : SectionBase
    {
        #region Properties

        /// <summary>
        /// Returns the field list itself rather than a copy, so a caller's changes are visible to
        /// every other reader of this section.
        /// </summary>
        public List<SupportedSlot> SupportedSlots
        {
            get { return _supportedSlots; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Starts empty, so a section with no SlotSupported children gives an empty list, never
        /// null.
        /// </summary>
        private List<SupportedSlot> _supportedSlots = new List<SupportedSlot>();

        #endregion

        #region Constructor
        /// <summary>
        /// Builds one SupportedSlot per SlotSupported child; a failure in any slot or card throws
        /// out of the whole section.
        /// </summary>
        public ModuleCardsInformationSection(XmlNode sectionNode)
            : base(sectionNode)
        {
            // This relative path matches only direct SlotSupported children, so slot elements
            // nested deeper are not found.
            XmlNodeList SupportedSlotNodeList = sectionNode.SelectNodes("SlotSupported");

            foreach (XmlNode supportedSlotNode in SupportedSlotNodeList)
            {
                // Slots are kept in document order and are not sorted or merged by number. Two
                // elements with number "1" give two separate entries.
                _supportedSlots.Add(new SupportedSlot(supportedSlotNode));
            }
        }
        #endregion
    }

    /// <summary>
    /// One slot of the module and the cards it accepts. SupportedCards is typed as the base class,
    /// so reaching a card's own lists needs a cast to its subclass.
    /// </summary>
    class SupportedSlot
    {
        #region Properties

        public int Number
        {
            get { return _number; }
        }

        public List<SupportedCard> SupportedCards
        {
            get { return _supportedCards; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// The int.MinValue default survives only when the node has no attribute collection. A slot
        /// element without a number attribute throws instead.
        /// </summary>
        private int _number = int.MinValue;
        private List<SupportedCard> _supportedCards = new List<SupportedCard>();
        #endregion

        #region Constructor
        /// <summary>
        /// Reads the slot number from the lowercase "number" attribute, then builds each supported
        /// card through SupportedCardCreator according to its Code.
        /// </summary>
        public SupportedSlot(XmlNode supportedSlotNode)
        {
            XmlAttributeCollection attributeList = supportedSlotNode.Attributes;
            if (attributeList != null)
            {
                // The lookup is case-sensitive and the name is lowercase "number", so an attribute
                // written "Number" is not found and the line throws NullReferenceException.
                _number = int.Parse(attributeList["number"].InnerText);
            }
            // Only direct CardSupported children are read. A slot with none keeps an empty card
            // list.
            XmlNodeList supportedCardNodeList = supportedSlotNode.SelectNodes("CardSupported");

            foreach (XmlNode supportedCardNode in supportedCardNodeList)
            {
                XmlAttributeCollection tempAttribList = supportedCardNode.Attributes;
                // Any integer is cast to CardType without a range check; a code with no matching
                // case gets null from CreateCard, and that null is stored in the list.
                CardType cardCode = (CardType)int.Parse(tempAttribList["Code"].InnerText);
                // The whole card node is passed on, so the created card reads Code again in the
                // SupportedCard constructor and then walks its own child elements.
                _supportedCards.Add(SupportedCardCreator.CreateCard(cardCode, supportedCardNode));
            }
        }
        #endregion
    }

    /// <summary>
    /// Common base for all card kinds, holding the Code and Description that every CardSupported
    /// element carries. The subclasses add lists read from their own child elements.
    /// </summary>
    class SupportedCard
    {
        #region Properties

        public int Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Code stays int.MinValue only if the node has no attribute collection. A missing Code
        /// attribute throws.
        /// </summary>
        private int _code = int.MinValue;
        private string _description = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Base for every card kind; Code and Description are read here before the derived class
        /// reads its own children.
        /// </summary>
        public SupportedCard(XmlNode supportedCardNode)
        {
            XmlAttributeCollection cardAttributeList = supportedCardNode.Attributes;
            if (cardAttributeList != null)
            {
                // This parses the same attribute that SupportedSlot already cast to CardType, so
                // Code equals the numeric value of the card's CardType.
                _code = int.Parse(cardAttributeList["Code"].InnerText);
                _description = cardAttributeList["Description"].InnerText;
            }
        }
        #endregion
    }

    /// <summary>
    /// No extra data beyond Code and Description; both branches of the child check are empty.
    /// </summary>
    class NoCard : SupportedCard
    {
        #region Constructor
        public NoCard(XmlNode noCardNode)
            : base(noCardNode)
        {
            if (noCardNode.HasChildNodes == true)
            {
            }
            else
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// Card with pulse inputs and pulse outputs. It keeps the supported channel numbers for each
    /// side plus the selectable input identifiers, output multiplier factors and output duration
    /// identifiers.
    /// </summary>
    class TwoPulseInputTwoPulseOutputCard : SupportedCard
    {
        #region Properties

        /// <summary>
        /// Public despite the leading underscore in its name. It returns the field list itself
        /// rather than a copy.
        /// </summary>
        public List<int> _PulseInputSupportedChannels
        {
            get { return _pulseInputSupportedChannels; }
        }

        public List<int> PulseOutputSupportedChannels
        {
            get { return _pulseOutputputSupportedChannels; }
        }

        public List<PulseInputIdentifier> InputIdentifierList
        {
            get { return _inputIdentifierList; }
        }
        
        public List<PulseOutputMultiplierFactor> OutputMultiplierFactor
        {
            get { return _outputMultiplierFactor; }
        }

        public List<PulseOutputDurationIdentifier> OutputDurationIdentifier
        {
            get { return _outputDurationIdentifier; }
        }
        #endregion

        #region Data Members

        /// <summary>
        /// Channel numbers are stored in document order and duplicates are kept. For example,
        /// entries 1, 2, 1 give a three-item list.
        /// </summary>
        private List<int> _pulseInputSupportedChannels = new List<int>();
        private List<int> _pulseOutputputSupportedChannels = new List<int>();
        private List<PulseInputIdentifier> _inputIdentifierList = new List<PulseInputIdentifier>();
        private List<PulseOutputMultiplierFactor> _outputMultiplierFactor = new List<PulseOutputMultiplierFactor>();
        private List<PulseOutputDurationIdentifier> _outputDurationIdentifier = new List<PulseOutputDurationIdentifier>();

        #endregion
        #region Constructor
        /// <summary>
        /// Reads channel numbers and option lists from the PulseInput and PulseOutput children. The
        /// element names carry the "Card1" prefix, so they must match the catalogue exactly.
        /// </summary>
        public TwoPulseInputTwoPulseOutputCard(XmlNode CardNode)
            : base(CardNode)
        {

            // The path matches Card1PISupportedChannels elements that are children of any
            // PulseInput child of the card. With two PulseInput elements, numbers from both are
            // collected, the first element's numbers first.
            XmlNodeList PIChannelSupportedNodeList = CardNode.SelectNodes("PulseInput/Card1PISupportedChannels");
            foreach (XmlNode piChannelSupportedNode in PIChannelSupportedNodeList)
            {
                XmlAttributeCollection attributeList = piChannelSupportedNode.Attributes;
                if (attributeList != null)
                {
                    // Each channel number entry must have a numeric Number attribute, or the whole
                    // card fails.
                    _pulseInputSupportedChannels.Add(int.Parse(attributeList["Number"].InnerText));
                }
            }

            // Output channel numbers come from PulseOutput children, read the same way as the
            // input numbers above, and a non-numeric Number throws.
            XmlNodeList POChannelSupportedNodeList = CardNode.SelectNodes("PulseOutput/Card1POSupportedChannels");
            foreach (XmlNode poChannelSupportedNode in POChannelSupportedNodeList)
            {
                XmlAttributeCollection attributeList = poChannelSupportedNode.Attributes;
                if (attributeList != null)
                {
                    _pulseOutputputSupportedChannels.Add(int.Parse(attributeList["Number"].InnerText));
                }
            }

            // Identifier codes are kept as text, so a non-numeric code is accepted here even
            // though the card's own Code must parse.
            XmlNodeList PIIdentifierNodeList = CardNode.SelectNodes("PulseInput/Card1PIIdentifier");
            foreach (XmlNode PulseIdentifierNode in PIIdentifierNodeList)
            {
                PulseInputIdentifier pulseInputIdentifierList = new PulseInputIdentifier(PulseIdentifierNode);
                if (pulseInputIdentifierList != null)
                {
                    _inputIdentifierList.Add(pulseInputIdentifierList);
                }
            }

            // Multiplier factors are kept as Code and Description text pairs in document order.
            XmlNodeList MFNodeList = CardNode.SelectNodes("PulseOutput/Card1MultiplierFactor");
            foreach (XmlNode MultiplierNode in MFNodeList)
            {
                PulseOutputMultiplierFactor pulseoutputMultiplierFactorList = new PulseOutputMultiplierFactor(MultiplierNode);
                if (pulseoutputMultiplierFactorList != null)
                {
                    _outputMultiplierFactor.Add(pulseoutputMultiplierFactorList);
                }
            }

            // Duration identifiers are read from PulseOutput just like the multiplier factors,
            // also as text pairs.
            XmlNodeList PODINodeList = CardNode.SelectNodes("PulseOutput/Card1PODurationIdentifier");
            foreach (XmlNode DurationIdentifierNode in PODINodeList)
            {
                PulseOutputDurationIdentifier pulseoutputDurationIdentifierList = new PulseOutputDurationIdentifier(DurationIdentifierNode);
                if (pulseoutputDurationIdentifierList != null)
                {
                    _outputDurationIdentifier.Add(pulseoutputDurationIdentifierList);
                }
            }

           
        }
        #endregion
    
    }

    /// <summary>
    /// Card with pulse inputs and control outputs. It keeps channel numbers for both sides, the
    /// input identifiers, and one ControlOutput per parameter type with its low and high fraction
    /// limits.
    /// </summary>
    class TwoPulseInputTwoControlOutputCard : SupportedCard
    {
        #region Properties

        public List<int> _PulseInputSupportedChannels
        {
            get { return _pulseInputSupportedChannels; }
        }
        public List<int> _ControlOutputSupportedChannels
        {
            get { return _controlOutputSupportedChannels; }
        }

        public List<PulseInputIdentifier> InputIdentifierList
        {
            get { return _inputIdentifierList; }
        }

        public List<ControlOutput> ControlOutputList
        {
            get { return _controlOutputList; }
        }
        #endregion

        #region Data Members

        private List<int> _pulseInputSupportedChannels = new List<int>();
        private List<int> _controlOutputSupportedChannels = new List<int>();
        private List<PulseInputIdentifier> _inputIdentifierList = new List<PulseInputIdentifier>();
        private List<ControlOutput> _controlOutputList = new List<ControlOutput>();

        #endregion
        #region Constructor
        /// <summary>
        /// Same layout as the pulse output card but with "Card2" names; control output entries sit
        /// under Card2ControlOutput, not under a PulseOutput element.
        /// </summary>
        public TwoPulseInputTwoControlOutputCard(XmlNode CardNode)
            : base(CardNode)
        {
            // Input channel numbers use the "Card2" element name under PulseInput. A file using
            // "Card1" names for this card yields empty lists.
            XmlNodeList PIChannelSupportedNodeList = CardNode.SelectNodes("PulseInput/Card2PISupportedChannels");
            foreach (XmlNode piChannelSupportedNode in PIChannelSupportedNodeList)
            {
                XmlAttributeCollection attributeList = piChannelSupportedNode.Attributes;
                if (attributeList != null)
                {
                    _pulseInputSupportedChannels.Add(int.Parse(attributeList["Number"].InnerText));
                }
            }

            // Control output channel numbers sit under Card2ControlOutput, and each needs a
            // numeric Number attribute or the card fails.
            XmlNodeList COChannelSupportedNodeList = CardNode.SelectNodes("Card2ControlOutput/Card2COSupportedChannels");
            foreach (XmlNode coChannelSupportedNode in COChannelSupportedNodeList)
            {
                XmlAttributeCollection attributeList = coChannelSupportedNode.Attributes;
                if (attributeList != null)
                {
                    _controlOutputSupportedChannels.Add(int.Parse(attributeList["Number"].InnerText));
                }
            }

            // Input identifiers are read as text pairs, the same as on the pulse output card.
            XmlNodeList PIIdentifierNodeList = CardNode.SelectNodes("PulseInput/Card2PIIdentifier");
            foreach (XmlNode PulseIdentifierNode in PIIdentifierNodeList)
            {
                PulseInputIdentifier pulseIdentifierList = new PulseInputIdentifier(PulseIdentifierNode);
                if (pulseIdentifierList != null)
                {
                    _inputIdentifierList.Add(pulseIdentifierList);
                }
            }

            // Each ControlOutput reads its own FractionLimitLow and FractionLimitHigh from under
            // its entry.
            XmlNodeList ControlOutputNodeList = CardNode.SelectNodes("Card2ControlOutput/Card2COParameterType");
            foreach (XmlNode ControlOutputNode in ControlOutputNodeList)
            {
                ControlOutput controloutputList = new ControlOutput(ControlOutputNode);
                if (controloutputList != null)
                {
                    _controlOutputList.Add(controloutputList);
                }
            }
        }
        #endregion
       
    }

    /// <summary>
    /// Card with analog outputs. It keeps the supported analog channel numbers and one parameter
    /// definition per selectable parameter with its limits.
    /// </summary>
    class FourAnalogOutputCard : SupportedCard
    {
        #region Properties

        public List<int> AnalogOutputSupportedChannels
        {
            get { return _analogOutputSupportedChannels; }
        }

        public List<AnalogOutputParameterDefinition> AnalogOutputList
        {
            get { return _analogOutputList; }
        }
        #endregion

        #region Data Members

        private List<int> _analogOutputSupportedChannels = new List<int>();
        private List<AnalogOutputParameterDefinition> _analogOutputList = new List<AnalogOutputParameterDefinition>();
        #endregion
        #region Constructor
        /// <summary>
        /// Reads the analog output channel numbers and their parameter definitions from the "Card3"
        /// elements under AnalogOutput.
        /// </summary>
        public FourAnalogOutputCard(XmlNode CardNode)
            : base(CardNode)
        {
            // Channel numbers come from Card3AOSupportedChannels children of AnalogOutput and are
            // stored in document order.
            XmlNodeList AOChannelSupportedNodeList = CardNode.SelectNodes("AnalogOutput/Card3AOSupportedChannels");
            foreach (XmlNode aoChannelSupportedNode in AOChannelSupportedNodeList)
            {
                XmlAttributeCollection attributeList = aoChannelSupportedNode.Attributes;
                if (attributeList != null)
                {
                    _analogOutputSupportedChannels.Add(int.Parse(attributeList["Number"].InnerText));
                }
            }

            // Each Card3ParameterDefinition must carry numeric LowLimit and HighLimit attributes,
            // so one bad definition makes the whole card throw.
            XmlNodeList AnalogOutputNodeList = CardNode.SelectNodes("AnalogOutput/Card3ParameterDefinition");
            foreach (XmlNode AnalogOutputNode in AnalogOutputNodeList)
            {
                AnalogOutputParameterDefinition analogOutputList = new AnalogOutputParameterDefinition(AnalogOutputNode);
                if (analogOutputList != null)
                {
                    _analogOutputList.Add(analogOutputList);
                }
            }
        }
        #endregion
      
    }

    /// <summary>
    /// Only Code and Description are read; both branches of the child check are empty.
    /// </summary>
    class OneAlarmOutputThreeControlOutputCard : SupportedCard
    {
        #region Constructor
        public OneAlarmOutputThreeControlOutputCard(XmlNode CardNode)
            : base(CardNode)
        {
            if (CardNode.HasChildNodes == true)
            {

            }
            else
            {
            }
        }
        #endregion
    }

    /// <summary>
    /// Turns a card code into the subclass that knows that card's child elements, so SupportedSlot
    /// needs no per-card parsing of its own.
    /// </summary>
    class SupportedCardCreator
    {

        /// <summary>
        /// Maps a card code to the class that parses its children; unlisted codes return null.
        /// </summary>
        internal static SupportedCard CreateCard(CardType cardType, XmlNode supportedCardNode)
        {
            // The switch compares enum values. Because SupportedSlot casts any integer to
            // CardType, codes outside the defined members reach the default.
            switch (cardType)
            {
                case CardType.NoCard:
                    return new NoCard(supportedCardNode);
                case CardType.TwoPulseInputTwoPulseOutput:
                    return new TwoPulseInputTwoPulseOutputCard(supportedCardNode);
                case CardType.TwoPulseInputTwoControlOutput:
                    return new TwoPulseInputTwoControlOutputCard(supportedCardNode);
                case CardType.FourAnalogOutput:
                    return new FourAnalogOutputCard(supportedCardNode);
                case CardType.OneAlarmOutputThreeControlOutput:
                    return new OneAlarmOutputThreeControlOutputCard(supportedCardNode);
                // A new card class is reached only if a case for its CardType is added here.
                // Otherwise its code falls through to this null.
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// One selectable pulse input identifier. Code is held as a string, unlike SupportedCard.Code,
    /// which is parsed to int.
    /// </summary>
    class PulseInputIdentifier
    {
        #region Properties

        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }
        #endregion

        #region Data Members

        private string _code = string.Empty;
        private string _description = string.Empty;
        #endregion
        #region Constructor
        public PulseInputIdentifier(XmlNode PulseIdentifierNode)
        {

            XmlAttributeCollection attributeList = PulseIdentifierNode.Attributes;
            if (attributeList != null)
            {
                _code = attributeList["Code"].InnerText;
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    }

    /// <summary>
    /// One selectable pulse output multiplier, held as Code and Description text.
    /// </summary>
    class PulseOutputMultiplierFactor
    {
        #region Properties

        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }
        #endregion

        #region Data Members

        private string _code = string.Empty;
        private string _description = string.Empty;
        #endregion

        #region Constructor
        public PulseOutputMultiplierFactor(XmlNode PulseMultiplierNode)
        {

            XmlAttributeCollection attributeList = PulseMultiplierNode.Attributes;
            if (attributeList != null)
            {
                _code = attributeList["Code"].InnerText;
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    }

    /// <summary>
    /// One selectable pulse output duration, held as Code and Description text.
    /// </summary>
    class PulseOutputDurationIdentifier
    {
        #region Properties

        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }
        #endregion

        #region Data Members

        private string _code = string.Empty;
        private string _description = string.Empty;
        #endregion

        #region Constructor
        public PulseOutputDurationIdentifier(XmlNode PulseDurationIdentifierNode)
        {

            XmlAttributeCollection attributeList = PulseDurationIdentifierNode.Attributes;
            if (attributeList != null)
            {
                _code = attributeList["Code"].InnerText;
                _description = attributeList["Description"].InnerText;
            }
        }
        #endregion
    }

    /// <summary>
    /// One control output parameter type. Code and Description come from attributes, and the low
    /// and high limits come from the Value attribute of FractionLimitLow and FractionLimitHigh
    /// elements below it.
    /// </summary>
    class ControlOutput
    {
        #region Properties

        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Valuelow, with a lowercase l, is the low fraction limit, and ValueHigh is the high one.
        /// </summary>
        public int Valuelow
        {
            get { return _valueLow; }
        }

        public int ValueHigh
        {
            get { return _valueHigh; }
        }
        #endregion

        #region Data Members

        private string _code = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// int.MinValue in either limit means the matching FractionLimit element was not found
        /// under this node.
        /// </summary>
        private int _valueLow = int.MinValue;
        private int _valueHigh = int.MinValue;
        #endregion
        #region Constructor
        public ControlOutput(XmlNode ControlOutputNode)
        {

            XmlAttributeCollection attributeList = ControlOutputNode.Attributes;
            if (attributeList != null)
            {
                _code = attributeList["Code"].InnerText;
                _description = attributeList["Description"].InnerText;
            }

            // The ".//" path searches only under this node; a missing limit element leaves the
            // value at int.MinValue.
            XmlNode FractionLimitLowNode = ControlOutputNode.SelectSingleNode(".//FractionLimitLow");
            // A missing FractionLimitLow element gives null here instead of throwing. For example,
            // an entry with only FractionLimitHigh Value="80" yields Valuelow int.MinValue and
            // ValueHigh 80.
            XmlAttributeCollection attributeList1 = FractionLimitLowNode != null ? FractionLimitLowNode.Attributes : null;
            if (attributeList1 != null)
            {
                // Once the element exists, its Value attribute is required. Without it the lookup
                // is null and the line throws, so the card, its slot and the section are not
                // built.
                _valueLow = int.Parse(attributeList1["Value"].InnerText);
            }
            XmlNode FractionLimitHighNode = ControlOutputNode.SelectSingleNode(".//FractionLimitHigh");
            XmlAttributeCollection attributeList2 = FractionLimitHighNode != null ? FractionLimitHighNode.Attributes : null;
            if (attributeList2 != null)
            {
                _valueHigh = int.Parse(attributeList2["Value"].InnerText);
            }
        }
        #endregion

        
    }

    /// <summary>
    /// One analog output parameter. Unlike ControlOutput, its limits are attributes on the
    /// definition element itself rather than on child elements.
    /// </summary>
    class AnalogOutputParameterDefinition
    {
        #region Properties

        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Valuelow1 and ValueHigh1 carry the LowLimit and HighLimit attributes. Valuelow2 and
        /// ValueHigh2 exist alongside them with the same int.MinValue default.
        /// </summary>
        public int Valuelow1
        {
            get { return _valueLow1; }
        }

        public int ValueHigh1
        {
            get { return _valueHigh1; }
        }
        public int Valuelow2
        {
            get { return _valueLow2; }
        }

        public int ValueHigh2
        {
            get { return _valueHigh2; }
        }
        #endregion
        #region Data Members

        private string _code = string.Empty;
        private string _description = string.Empty;
        private int _valueLow1 = int.MinValue;
        private int _valueHigh1 = int.MinValue;
        private int _valueLow2 = int.MinValue;
        private int _valueHigh2 = int.MinValue;
        #endregion
        #region Constructor
        /// <summary>
        /// Only the first limit pair is read from LowLimit and HighLimit; Valuelow2 and ValueHigh2
        /// stay int.MinValue.
        /// </summary>
        public AnalogOutputParameterDefinition(XmlNode AnalogOutputNode)
        {

            XmlAttributeCollection attributeList = AnalogOutputNode.Attributes;
            if (attributeList != null)
            {
                _code = attributeList["Code"].InnerText;
                _description = attributeList["Description"].InnerText;
                // LowLimit and HighLimit must be present and numeric, or the constructor throws.
                _valueLow1 = int.Parse(attributeList["LowLimit"].InnerText);
                _valueHigh1 = int.Parse(attributeList["HighLimit"].InnerText);
            }
        }
        #endregion

    }
    /// <summary>
    /// Holds Code, Description and a low and high limit in the same shape as ControlOutput. The
    /// limits are taken from "Card4A"-named elements and their Value attributes.
    /// </summary>
    class AlarmOutput
    {
        #region Properties

        public string Code
        {
            get { return _code; }
        }
        public string Description
        {
            get { return _description; }
        }

        public int Valuelow
        {
            get { return _valueLow; }
        }

        public int ValueHigh
        {
            get { return _valueHigh; }
        }
        #endregion
        #region Data Members

        private string _code = string.Empty;
        private string _description = string.Empty;
        private int _valueLow = int.MinValue;
        private int _valueHigh = int.MinValue;
        #endregion
        #region Constructor
        public AlarmOutput(XmlNode AlarmOutputNode)
        {

            XmlAttributeCollection attributeList = AlarmOutputNode.Attributes;
            if (attributeList != null)
            {
                _code = attributeList["Code"].InnerText;
                _description = attributeList["Description"].InnerText;
            }

            // These paths search the whole document and a missing element gives a
            // NullReferenceException on the next line.
            XmlNode cardAFractionLimitLowNode = AlarmOutputNode.SelectSingleNode("//Card4AFractionLimitLow");

            // The search starts at the document root, so every AlarmOutput takes the Value of the
            // first matching element in the document, whichever node it was built from.
            XmlAttributeCollection attributeList1 = cardAFractionLimitLowNode.Attributes;
            if (attributeList1 != null)
            {
                _valueLow = int.Parse(attributeList1["Value"].InnerText);
            }
            // The element name "Caed4AFractionLimitHigh" must match the catalogue spelling
            // exactly.
            XmlNode caed4AFractionLimitHighNode = AlarmOutputNode.SelectSingleNode("//Caed4AFractionLimitHigh");
            XmlAttributeCollection attributeList2 = caed4AFractionLimitHighNode.Attributes;
            if (attributeList2 != null)
            {
                _valueHigh = int.Parse(attributeList2["Value"].InnerText);
            }
        }
        #endregion
    }

}
