using System;

namespace RalleRex.Common.UTRN
{
    /// <summary>
    /// A class that represents request for a Lib150 token generation for Vending Main Code.
    /// </summary>
    public class Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets type of the Lib150 token request.
        /// </summary>
        public Lib150TokenRequestType Lib150TokenRequestType    { get; set; }


        /// <summary>
        /// Gets or sets meter number that this token is targeted towards.
        /// </summary>
        public string MeterNo { get; set; }


        /// <summary>
        /// Gets or sets transaction number to be maintained for a meter.
        /// </summary>
        public uint TxnNo { get; set; }


        /// <summary>
        /// Gets or sets group number to be maintained for a meter.
        /// </summary>
        public uint GroupNo { get; set; }


        /// <summary>
        /// Gets or sets transaction type to be maintained for a meter.
        /// </summary>
        public byte TxnType { get; set; }


        /// <summary>
        /// Gets or sets the Meter Authentication key that will be used to sign the token.
        /// </summary>
        public byte[] Lib150AuthKey { get; set; }


        /// <summary>
        /// Gets or sets the Meter Encryption key that will be used to sign the token.
        /// </summary>
        public byte[] Lib150EncKey { get; set; }


        /// <summary>
        /// Gets or sets whether token needs Message Authentication Code.
        /// </summary>
        /// <remarks>Message Authentication Code will be required by default. To omit it, set it to false.</remarks>
        public bool PerformLib150Authentication { get; set; }        


        /// <summary>
        /// Gets or sets whether token needs Encryption Algorithm.
        /// </summary>
        /// <remarks>Encryption Algorithm will be required by default. To omit it, set it to false.</remarks>
        public bool PerformEncryption { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TokenRequest"/> class.
        /// </summary>
        public Lib150TokenRequest()
        {
            // Authentication and encryption both start enabled, so every derived request asks for
            // a signed, encrypted token unless a caller turns them off explicitly.
            this.PerformLib150Authentication = true;
            // Encryption defaults on independently of authentication; clearing one flag leaves the
            // other set.
            this.PerformEncryption = true;
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Main Vending Code.
    /// </summary>
    public class Lib150VendCodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets type of token for vending.
        /// </summary>
        public VendTypeForVend VendTypeV { get; set; }


        /// <summary>
        /// Gets or sets amount - depending upon vending type.
        /// </summary>
        public uint Amount { get; set; }


        /// <summary>
        /// Gets or sets the amount resolution.
        /// </summary>
        public Lib150AmountResolution Resolution { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150VendCodeRequest"/> class.
        /// </summary>
        public Lib150VendCodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Main Code for Class A and Class B meters.
    /// </summary>
    public class Lib150AllTariffTokenRequest : Lib150VendCodeRequest
    {
        /// <summary>
        /// Gets or sets activation month.
        /// </summary>
        public ushort ActivationMonth { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150AllTariffTokenRequest"/> class.
        /// </summary>
        public Lib150AllTariffTokenRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff code for Frequency Allowance on Class A and Class B meters.
    /// </summary>
    public class Lib150TariffACodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets type of frequency allowance.
        /// </summary>
        public FACType FACType { get; set; }


        /// <summary>
        /// Gets or sets the frequency of allowance.
        /// </summary>
        public FACFrequency FACFrequency { get; set; }


        /// <summary>
        /// Gets or sets count of frequency allowance values.
        /// </summary>
        /// <remarks>Allowed values: 0-8 for one day and seven applicable days or 0-4 for one rolling day.</remarks>
        public byte FACValueCount { get; set; }


        /// <summary>
        /// Gets or sets the array of frequency allowance changes during the course of a day.
        /// </summary>
        /// <remarks>Allowed values: 49.95 Hz to 50.05 Hz</remarks>
        public short[] FACValues { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffACodeRequest"/> class.
        /// </summary>
        public Lib150TariffACodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Consumer Category on Class A and Class B meters.
    /// </summary>
    public class Lib150TariffCCodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Consumer Category information.
        /// </summary>
        public byte HasConsumerCategory { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Electrical Limits.
        /// </summary>
        public byte HasElectricalLimits { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Monetory Limits.
        /// </summary>
        public byte HasMonetoryLimits { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Temporary Connection information.
        /// </summary>
        public byte HasTempConn { get; set; }


        /// <summary>
        /// Gets or sets class to store Consumer Category related information.
        /// </summary>
        public ConsumerCategory mConsumerCategory { get; set; }


        /// <summary>
        /// Gets or sets class to store Electrical Limits related information.
        /// </summary>
        public ElectricalLimits mElectricalLimits { get; set; }


        /// <summary>
        /// Gets or sets class to store Monetory Limits related information.
        /// </summary>
        public MonetoryLimits mMonetoryLimits { get; set; }


        /// <summary>
        /// Gets or sets class to store Temporary Connection related information.
        /// </summary>
        public TempConn mTempConn { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffCCodeRequest"/> class.
        /// </summary>
        public Lib150TariffCCodeRequest()
        {
        }        
    }

    /// <summary>
    /// A class that represents Consumer Category information.
    /// </summary>
    public class ConsumerCategory
    {
        /// <summary>
        /// Gets or sets category flag.
        /// </summary>
        public byte CategoryFlag { get; set; }


        /// <summary>
        /// Gets or sets group flag.
        /// </summary>
        public byte GroupFlag { get; set; }


        /// <summary>
        /// Gets or sets account information flag.
        /// </summary>
        public byte AccInfoFlag { get; set; }


        /// <summary>
        /// Gets or sets tariff parameter mask that was active for selected Category.
        /// </summary>
        public byte IsActiveTariffParameterMask { get; set; }


        /// <summary>
        /// Gets or sets category.
        /// </summary>
        public CategoryC Category { get; set; }


        /// <summary>
        /// Gets or sets accounting for energy parameter.
        /// </summary>
        public AccountingEnergy AccountingEnergy { get; set; }


        /// <summary>
        /// Gets or sets two bit slab reset periodicity.
        /// </summary>
        public SlabResetPeriod SlabResetPeriod { get; set; }


        /// <summary>
        /// Gets or sets meter rent.
        /// </summary>
        public int MeterRent { get; set; }


        /// <summary>
        /// Gets or sets group number, in case it is required by the consumer.
        /// </summary>
        public uint GroupNo { get; set; }


        /// <summary>
        /// Gets or sets an array of tariff parameter mask. Each tariff parameter mask is two bytes long.
        /// </summary>
        public ushort[] ActiveTariffParameterMask { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsumerCategory"/> class.
        /// </summary>
        public ConsumerCategory()
        {
        }
    }

    /// <summary>
    /// A class that represents Electrical Limits.
    /// </summary>
    public class ElectricalLimits
    {
        /// <summary>
        /// Gets or sets consumer sanctioned load.
        /// </summary>        
        /// <remarks>Allowed values: 0.1 Kw to 2 Mw.</remarks>
        public Double SanctionedLoad { get; set; }


        /// <summary>
        /// Gets or sets maximum allowed load.
        /// </summary>
        /// <remarks>Allowed values: 0.1 Kw to 2 Mw.</remarks>
        public Double MaxLoadLimit { get; set; }


        /// <summary>
        /// Gets or sets maximum allowed current.
        /// </summary>
        /// <remarks>Allowed values: 5 amp to 10 kA.</remarks>
        public int MaxCurrentLimit { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElectricalLimits"/> class.
        /// </summary>
        public ElectricalLimits()
        {
        }
    }

    /// <summary>
    /// A class that represents Monetory Limits.
    /// </summary>
    public class MonetoryLimits
    {
        /// <summary>
        /// Gets or sets maximum allowed current in monetory terms.
        /// </summary>
        public int MaxCurrentLimitValue { get; set; }


        /// <summary>
        /// Gets or sets maxumim allowed energy in monetory terms.
        /// </summary>
        public int ECLimitValue { get; set; }


        /// <summary>
        /// Gets or sets EC type.
        /// </summary>
        public ECType ECType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MonetoryLimits"/> class.
        /// </summary>
        public MonetoryLimits()
        {
        }
    }

    /// <summary>
    /// A class that represents Temporary Connection.
    /// </summary>
    public class TempConn
    {
        /// <summary>
        /// Gets or sets whether temporary supply settings has been customized or if its default value has been used.
        /// </summary>
        public Lib150ConnectionDaysSetting ConnectionDaysSetting { get; set; }
        

        /// <summary>
        /// Gets or sets the connection type.
        /// </summary>
        public Lib150ConnType ConnType { get; set; }


        /// <summary>
        /// Gets or sets activation date time using Unix time format.
        /// </summary>
        public uint ActivationDateTime { get; set; }


        /// <summary>
        /// Gets or sets supply connection periocity in days.
        /// </summary>
        public ushort ConnectionDays { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TempConn"/> class.
        /// </summary>
        public TempConn()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Rate Price on Class D meters.
    /// </summary>
    public class Lib150TariffD1CodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Slabs information.
        /// </summary>
        public byte HasSlab { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Rate Price.
        /// </summary>
        public byte HasRatePrice { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains either Minimum Charge or Fixed Charge information.
        /// </summary>
        public byte HasMinCHandFCH { get; set; }


        /// <summary>
        /// Gets or sets class to store Slabs related information.
        /// </summary>
        public Slabs mSlabs { get; set; }


        /// <summary>
        /// Gets or sets class to store Rate Price related information.
        /// </summary>
        public RatePrice mRatePrice { get; set; }


        /// <summary>
        /// Gets or sets class to store Minimum Charge related information.
        /// </summary>
        public MinimumCharge mMinimumCharge { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffD1CodeRequest"/> class.
        /// </summary>
        public Lib150TariffD1CodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents Slabs.
    /// </summary>
    public class Slabs
    {
        /// <summary>
        /// Gets or sets count of slabs.
        /// </summary>
        public D1SlabCount SlabCount { get; set; }


        /// <summary>
        /// Gets or sets slab resolution.
        /// </summary>
        public SlabResolutionD1 mSlabResolution { get; set; }


        /// <summary>
        /// Gets or sets slab bit size.
        /// </summary>
        public BitSize SlabBitSize { get; set; }

        
        /// <summary>
        /// Gets or sets unlimited bit.
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort BitSizeText { get; set; }

        
        /// <summary>
        /// Gets or sets an array of Slab Values.
        /// </summary>
        public int[] SlabValues { get; set; }


        /// <summary>
        /// Gets or sets slab type in token.
        /// </summary>
        public SlabTypeInToken SlabTypeInToken { get; set; }
        
        /// <summary>
        /// Gets or sets an array of telscopic or normal slabs.
        /// </summary>
        public ushort[] TelescopicorNot { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Slabs"/> class.
        /// </summary>
        public Slabs()
        {
        }
    }
    /// <summary>
    /// A class that represents Rate Price.
    /// </summary>
    public class RatePrice
    {
        /// <summary>
        /// Gets or sets count of price values that can be changed.
        /// </summary>
        public ushort PriceCount { get; set; }


        /// <summary>
        /// Gets or sets price resolution.
        /// </summary>
        public D1AmountResolution PriceResolution { get; set; }
        

        /// <summary>
        /// Gets or sets price bit size.
        /// </summary>
        /// <remarks>Price bit size is needed, when each Rate Price is different.</remarks>
        public d1BitSize PriceBitSize { get; set; }


        /// <summary>
        /// Gets or sets bit size text.
        /// <para> 0000 -> 7 Bits (Max)            
        ///     1011 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort PriceBitText { get; set; }


        /// <summary>
        /// Gets or sets an array of prices for every slab.
        /// </summary>
        public double[] Prices { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RatePrice"/> class.
        /// </summary>
        public RatePrice()
        {
        }
    }

    /// <summary>
    /// A class that represents Minimum Charge.
    /// </summary>
    public class MinimumCharge
    {
        /// <summary>
        /// Gets or sets flag for whether Minimum Charge is present in the Tariff Code.
        /// </summary>
        /// <remarks>If yes, value will be <see cref="1"/>. Otherwise, value will be <see cref="0"/></remarks>
        public byte IsMinCh { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Fixed Charge is present in the Tariff Code.
        /// </summary>
        /// <remarks>If yes, value will be <see cref="1"/>. Otherwise, value will be <see cref="0"/></remarks>
        public byte IsFC { get; set; }


        /// <summary>
        /// Gets or sets minimum charge type.
        /// </summary>
        /// <remarks>Supported values: <see cref="FixedCharge"/> or <see cref="DependsOnLoad"/></remarks>
        public MinChargeType MinimumChargeType { get; set; }


        /// <summary>
        /// Gets or sets minimum charge bit size.
        /// </summary>
        public d1MinChBitSize MinimumChargeBitSize { get; set; }


        /// <summary>
        /// Gets or sets bit size text.
        /// <para> 0000 -> 7 Bits (Max)            
        ///     1011 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort MinimumChargeBitText { get; set; }


        /// <summary>
        /// Gets or sets minimum charge formula.
        /// </summary>
        public MinimumChargeFormula MinimumChargeFormula { get; set; }


        /// <summary>
        /// Gets or sets minimum charge value.
        /// </summary>
        public int MinimumChargeValue { get; set; }


        /// <summary>
        /// Gets or sets class to store Fixed Charge value when Minimum Charge is not <see cref="FixedCharge"/> type of <see cref="DependsOnLoad"/> type.
        /// </summary>        
        public FixedCharge mFixedCharge { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinimumCharge"/> class.
        /// </summary>
        public MinimumCharge()
        {
        }
    }

    /// <summary>
    /// A class that represents Fixed Charge.
    /// </summary>
    public class FixedCharge
    {
        /// <summary>
        /// Gets or sets Number of Fixed Charge changes.        
        /// </summary>
        public ushort FCPriceCount { get; set; }


        /// <summary>
        /// Gets or sets fixed charge bit size.
        /// </summary>
        public d1FCBitSize FixedChargeBitSize { get; set; }


        /// <summary>
        /// Gets or sets bit size text.
        /// <para> 0000 -> 6 Bits (Max)            
        ///     1001 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort FixedChargeBitText { get; set; }


        /// <summary>
        /// Gets or sets fixed charge resolution.
        /// </summary>
        public D1FCResolution FixedChargeResolution { get; set; }


        /// <summary>
        /// Gets or sets the Type of Fixed Charge.        
        /// </summary>
        public FCType FixedChargeType { get; set; }


        /// <summary>
        /// Gets or sets value to identify whether the Fixed Charge was normal or Telescopic.
        /// </summary>
        /// <remarks>Value <see cref="0"/> is used for Normal Fixed Charge. <see cref="1"/> is used for Telescopic.</remarks>
        public byte IsTelescopic { get; set; }


        /// <summary>
        /// Gets or sets an array of telscopic or normal charge values.
        /// </summary>
        public ushort[] TelescopicorNot { get; set; }


        /// <summary>
        /// Gets or sets an array of Fixed Charge for every period.
        /// </summary>
        public double[] FCPrice { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedCharge"/> class.
        /// </summary>
        public FixedCharge()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Time Zone on Class D meters.
    /// </summary>
    public class Lib150TariffD2CodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Time Zone information.
        /// </summary>
        public byte HasTimeZone { get; set; }


        /// <summary>
        /// Gets or sets class to store Time Zone related information.
        /// </summary>
        public TimeZoneSettings mTimeZoneSettings { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffD2CodeRequest"/> class.
        /// </summary>
        public Lib150TariffD2CodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents Time Zone Settings.
    /// </summary>
    public class TimeZoneSettings
    {
        /// <summary>
        /// Gets or sets number of Time Zone changes.
        /// </summary>
        public TimeZoneCount TimeZoneCount { get; set; }


        /// <summary>
        /// Gets or sets week definition.
        /// </summary>
        public ushort[] WeekDefinition { get; set; }


        /// <summary>
        /// Gets or sets time zone resolution.
        /// </summary>
        public TimeZoneResolution mTimeZoneResolution { get; set; }


        /// <summary>
        /// Gets or sets number of day types.
        /// </summary>
        public D2DayType NumofDayType { get; set; }


        /// <summary>
        /// Gets or sets Time Zone values.
        /// </summary>
        public int[] TimeZoneValues { get; set; }


        /// <summary>
        /// Gets or sets reg 1 time zone rate.
        /// </summary>
        public string[] TimeZoneRateReg1 { get; set; }


        /// <summary>
        /// Gets or sets reg 2 time zone rate.
        /// </summary>
        public string[] TimeZoneRateReg2 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeZoneSettings"/> class.
        /// </summary>
        public TimeZoneSettings()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Government Subsidy on Class D meters.
    /// </summary>
    public class Lib150TariffGCodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Energy Charge.
        /// </summary>
        public byte HasEnergyChargeGS { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains either minimum charge or Fixed Charge.
        /// </summary>
        public byte HasFCDCGovtSub { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Rebate on Government Subsidy.
        /// </summary>
        public byte HasRebateOnGS { get; set; }


        /// <summary>
        /// Gets or sets class to store energy charge subsidy.
        /// </summary>
        public EnergyChargeGS mEnergyChargeGS { get; set; }


        /// <summary>
        /// Gets or sets class to store fixed charge subsidy.
        /// </summary>
        public FCDCGovtSubsidy mFixedChargeGS { get; set; }


        /// <summary>
        /// Gets or sets class to store rebate on government subsidy.
        /// </summary>
        public RebateOnGS mRebateOnGS { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffGCodeRequest"/> class.
        /// </summary>
        public Lib150TariffGCodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents Government Subsidy for Energy Charge.
    /// </summary>
    public class EnergyChargeGS
    {
        /// <summary>
        /// Gets or sets energy charge subsidy resolution.
        /// </summary>
        public FCDCResolution mEngyChGSResolution { get; set; }


        /// <summary>
        /// Gets or sets energy charge slab count.
        /// </summary>
        public ECGSSlabCount ECSlabCount { get; set; }


        /// <summary>
        /// Gets or sets energy charge subsidy supported bit size.
        /// </summary>
        public ECGSBitSize ECSupportedBitSize { get; set; }


        /// <summary>
        /// Gets or sets bit size text.
        /// <para> 00 -> 6 Bits (Max)            
        ///     11 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort ECSupportedBitText { get; set; }


        /// <summary>
        /// Gets or sets an array of slab values.
        /// </summary>
        public double[] ECSlabValues { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnergyChargeGS"/> class.
        /// </summary>
        public EnergyChargeGS()
        {
        }
    }

    /// <summary>
    /// A class that represents Fixed Charge Subsidy.
    /// </summary>
    public class FCDCGovtSubsidy
    {
        /// <summary>
        /// Gets or sets Fixed Charge or Demand Charge subsidy type.
        /// </summary>
        public FCDCGovtSubsidyType FCDCGovtSubsidyType { get; set; }


        /// <summary>
        /// Gets or sets number of values to be sent for fixed charge or demand charge subsidy.
        /// </summary>
        public byte FCDCSlabCount { get; set; }


        /// <summary>
        /// Gets or sets fixed charge or demand charge subsidy bit size.
        /// </summary>
        public FCGSBitSize FCDCSupportedBitSize { get; set; }


        /// <summary>
        /// Gets or sets bit size text.
        /// <para> 00 -> 6 Bits (Max)            
        ///     11 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort FCDCSupportedBitText { get; set; }


        /// <summary>
        /// Gets or sets an array of slab values.
        /// </summary>
        public double[] FCDCSlabValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FCDCGovtSubsidy"/> class.
        /// </summary>
        public FCDCGovtSubsidy()
        {
        }
    }
    
    /// <summary>
    /// A class that represents Rebate on Government Subsidy.
    /// </summary>
    public class RebateOnGS
    {
        /// <summary>
        /// Gets or sets whether Rebate is on Energy Charge or not.
        /// </summary>
        public GSECType GSRebateECType { get; set; }

        
        /// <summary>
        /// Gets or sets Rebate Value between 0 and 1.
        /// </summary>
        public double GSRebateValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RebateOnGS"/> class.
        /// </summary>
        public RebateOnGS()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Fixed Charge Days on Class D meters.
    /// </summary>
    public class Lib150TariffFCodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Fixed Charge days.
        /// </summary>
        public byte HasFixedFCDays { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Varying Fixed Charge days.
        /// </summary>
        public byte HasVaryingFCDays { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Daily Fixed Charge Time.
        /// </summary>
        public byte HasDailyFCTime { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains non-working days.
        /// </summary>
        public byte HasWeekOffDef { get; set; }


        /// <summary>
        /// Gets or sets class to store Fixed Charge days.
        /// </summary>
        public FixedFCDays mFixedFCDays { get; set; }


        /// <summary>
        /// Gets or sets class to store Varying Fixed Charge days.
        /// </summary>
        public VaryingFCDays mVaryingFCDays { get; set; }


        /// <summary>
        /// Gets or sets class to store Daily Fixed Charge Time.
        /// </summary>
        public DailyFCTime mDailyFCTime { get; set; }


        /// <summary>
        /// Gets or sets class to store non-working days.
        /// </summary>
        public WeekOffDefinition mWeekOffDefinition { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffFCodeRequest"/> class.
        /// </summary>
        public Lib150TariffFCodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents Fixed Charge days.
    /// </summary>
    public class FixedFCDays
    {
        /// <summary>
        /// Gets or sets number of Fixed Charge days.
        /// </summary>
        public ushort FixedFCCount { get; set; }


        /// <summary>
        /// Gets or sets an array of Fixed Charge days.
        /// </summary>
        public uint[] FixedFCDay { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedFCDays"/> class.
        /// </summary>
        public FixedFCDays()
        {
        }
    }

    /// <summary>
    /// A class that represents Varying Fixed Charge days.
    /// </summary>
    public class VaryingFCDays
    {
        /// <summary>
        /// Gets or sets number of Varying Fixed Charge days.
        /// </summary>
        public ushort VaryingFCCount { get; set; }


        /// <summary>
        /// Gets or sets an array of Varying Fixed Charge days.
        /// </summary>
        public uint[] VaryingFCDay { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VaryingFCDays"/> class.
        /// </summary>
        public VaryingFCDays()
        {
        }
    }

    /// <summary>
    /// A class that represents Daily Fixed Charge.
    /// </summary>
    public class DailyFCTime
    {
        /// <summary>
        /// Gets or sets daily Fixed Charge start time.
        /// </summary>
        public int DailyFCStartTime { get; set; }


        /// <summary>
        /// Gets or sets daily Fixed Charge end time.
        /// </summary>
        public int DailyFCEndTime { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DailyFCTime"/> class.
        /// </summary>
        public DailyFCTime()
        {
        }
    }

    /// <summary>
    /// A class that represents Week Off Definition.
    /// </summary>
    public class WeekOffDefinition
    {
        /// <summary>
        /// Gets or sets an array of non-working days.
        /// </summary>        
        public ushort[] WeekOffDays { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeekOffDefinition"/> class.
        /// </summary>
        public WeekOffDefinition()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Electricity Duties on Class D meters.
    /// </summary>
    public class Lib150TariffECodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Electricity Duty.
        /// </summary>
        public byte HasED { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Urban Cess.
        /// </summary>
        public byte HasUrbanCess { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Tarif Code contains Water Conservation Cess.
        /// </summary>
        public byte HasWaterConsrvtnCess { get; set; }


        /// <summary>
        /// Gets or sets class to store Electricity Duty.
        /// </summary>
        public ED mED { get; set; }


        /// <summary>
        /// Gets or sets class to store Urban Cess.
        /// </summary>
        public UrbanCess mUrbanCess { get; set; }


        /// <summary>
        /// Gets or sets class to store Water Conservation Cess.
        /// </summary>
        public WaterConsrvtnCess mWaterConsrvtnCess { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffECodeRequest"/> class.
        /// </summary>
        public Lib150TariffECodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents Electricity Duty.
    /// </summary>
    public class ED
    {
        /// <summary>
        /// Gets or sets Electricity Duty type.
        /// </summary>
        public EDType mEDType { get; set; }


        /// <summary>
        /// Gets or sets Electricity Duty different slabs.
        /// </summary>
        public DiffEDSlabs mDiffEDSlabs { get; set; }


        /// <summary>
        /// Gets or sets Electricity Duty information to be sent.
        /// </summary>
        public SendTelescopicData SendData { get; set; }


        /// <summary>
        /// Gets or sets Electricity Duty prices applicible.
        /// </summary>
        public OnlyEDPrices mOnlyEDPrices { get; set; }


        /// <summary>
        /// Gets or sets Electricity Duty Application flag.
        /// </summary>
        public byte ApplyonEnergyCharge { get; set; }


        /// <summary>
        /// Gets or sets Electricity Duty Application flag.
        /// </summary>
        public byte ApplyonDemandCharge { get; set; }


        /// <summary>
        /// Gets or sets Electricity Duty Application flag.
        /// </summary>
        public byte ApplyonMinimumCharge { get; set; }


        /// <summary>
        /// Gets or sets Electricity Duty Application flag.
        /// </summary>
        public byte ApplyonFAC { get; set; }


        /// <summary>
        /// Gets or sets slab count for Electricity Duty.
        /// </summary>
        public EDSlabCount SlabCount { get; set; }


        /// <summary>
        /// Gets or sets slab bit size for Electricity Duty.
        /// </summary>
        public EDSlabBitSize SlabBitSize { get; set; }


        /// <summary>
        /// Gets or sets slab bit size text.
        /// <para> 0000 -> 7 Bits (Max)            
        ///     1100 -> 12 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort SlabBitText { get; set; }


        /// <summary>
        /// Gets or sets slab bit size for Electricity Duty values.
        /// </summary>
        public EDValueBitSize EDBitSize { get; set; }


        /// <summary>
        /// Gets or sets slab bit size text for Electricity Duty values.
        /// <para> 000 -> 6 Bits (Max)            
        ///     100 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort EDBitText { get; set; }


        /// <summary>
        /// Gets or sets an array of slabs for Electricity Duty.
        /// </summary>
        public int[] Slabs { get; set; }


        /// <summary>
        /// Gets or sets an array of telscopic or normal slabs.
        /// </summary>
        /// <value><see cref="1"/> represents a telescopic slab.</value>
        /// <value><see cref="0"/> represents a non-telescopic slab.</value>
        public ushort[] Telescopic { get; set; }


        /// <summary>
        /// Gets or sets an array of slab values.
        /// </summary>
        public double[] EDValues { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ED"/> class.
        /// </summary>
        public ED()
        {
        }
    }

    /// <summary>
    /// A class that represents Urban Cess.
    /// </summary>
    public class UrbanCess
    {
        /// <summary>
        /// Gets or sets Urban Cess type.
        /// </summary>
        public UrbanCessType mUrbanCessType { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Urban Cess is consumption threashold dependent or not.
        /// </summary>
        public byte ConsumptionThresholdCheck { get; set; }


        /// <summary>
        /// Gets or sets Urban Cess value bit size.
        /// </summary>
        public UCBitSize UrbanCessValueBitSize { get; set; }


        /// <summary>
        /// Gets or sets Urban Cess value bit size text.
        /// <para> 000 -> 6 Bits (Max)            
        ///     100 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort UrbanCessValueBitText { get; set; }


        /// <summary>
        /// Gets or sets Urban Cess value.
        /// </summary>
        public double UrbanCessValue { get; set; }


        /// <summary>
        /// Gets or sets Urban Cess threshold value.
        /// </summary>
        /// <remarks>This property is needed if the Urban Cess is consumption threshold dependent.</remarks>
        public int ConsumptionThresholdValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UrbanCess"/> class.
        /// </summary>
        public UrbanCess()
        {
        }
    }

    /// <summary>
    /// A class that represents Water Conservation Cess.
    /// </summary>
    public class WaterConsrvtnCess
    {
        /// <summary>
        /// Gets or sets Water Conservation Cess type.
        /// </summary>
        public WaterCessType mWaterCessType { get; set; }


        /// <summary>
        /// Gets or sets flag for whether Water Conservation Cess is consumption threashold dependent or not.
        /// </summary>
        public byte ConsumptionThresholdCheck { get; set; }


        /// <summary>
        /// Gets or sets Water Conservation Cess value bit size.
        /// </summary>
        public WCCBitSize WaterConsrvtnCessValueBitSize { get; set; }


        /// <summary>
        /// Gets or sets Water Conservation Cess value bit size text.
        /// <para> 000 -> 6 Bits (Max)            
        ///     100 -> 9 Bits</para>
        /// </summary>
        /// <remarks>This property is just a variable to keep account of the frame size that might be produced after generating token.</remarks>
        public ushort WaterConsrvtnCessValueBitText { get; set; }


        /// <summary>
        /// Gets or sets Water Conservation Cess value.
        /// </summary>
        public double WaterConsrvtnCessValue { get; set; }


        /// <summary>
        /// Gets or sets Water Conservation Cess threshold value.
        /// </summary>
        /// <remarks>This property is needed if the Water Conservation Cess is consumption threshold dependent.</remarks>
        public int ConsumptionThresholdValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WaterConsrvtnCess"/> class.
        /// </summary>
        public WaterConsrvtnCess()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Debt Recovery on Class A and Class B meters.
    /// </summary>
    public class Lib150TariffRCodeRequest : Lib150AllTariffTokenRequest
    {
        /// <summary>
        /// Gets or sets flag for whether Vend Code is required while generating Token Value.
        /// </summary>
        public byte HasVend { get; set; }


        /// <summary>
        /// Gets or sets frequency of Debt Recovery.
        /// </summary>
        public AdjustmentDuration DebtRecoveryFrequency { get; set; }


        /// <summary>
        /// Gets or sets type of Debt Recovery.
        /// </summary>
        public AdjustmentType DebtRecoveryType { get; set; }


        /// <summary>
        /// Gets or sets Debt Recovery amount unit.
        /// </summary>
        public Lib150AmountResolution DebtRecoveryTypeUnit { get; set; }


        /// <summary>
        /// Gets or sets Debt Recovery amount.
        /// </summary>
        public double DebtRecoveryAmount { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffRCodeRequest"/> class.
        /// </summary>
        public Lib150TariffRCodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Class E1s meters.
    /// </summary>
    public class Lib150TariffE1CodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets supply control time.
        /// </summary>
        public ulong SupplyControlActivationTime { get; set; }


        /// <summary>
        /// Gets or sets whether it is a connection or disconnection operation.
        /// </summary>
        public ConnectDisconnect ConnectDisconnectType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffE1CodeRequest"/> class.
        /// </summary>
        public Lib150TariffE1CodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Class E2s meters.
    /// </summary>
    public class Lib150TariffE2CodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets generation type.
        /// </summary>
        public GenerationType GenerationType { get; set; }


        /// <summary>
        /// Gets or sets transactional amount.
        /// </summary>
        public uint RetainAmoun { get; set; }


        /// <summary>
        /// Gets or sets transactional amount resolution or unit.
        /// </summary>
        public E2Resolution Resolution { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffE2CodeRequest"/> class.
        /// </summary>
        public Lib150TariffE2CodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Class E3s meters.
    /// </summary>
    public class Lib150TariffE3CodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets tamper reset flag.
        /// </summary>
        /// <value><see cref="1"/> to set and <see cref="0"/> to false.</value>
        public byte TamperReset { get; set; }


        /// <summary>
        /// Gets or sets overload reset count flag.
        /// </summary>
        /// <value><see cref="1"/> to set and <see cref="0"/> to false.</value>
        public byte OverLoadResetCountFlag { get; set; }


        /// <summary>
        /// Gets or sets connecter switch for E3s meter.
        /// </summary>
        /// <value><see cref="1"/> to close the connecter switch and <see cref="0"/> to open it.</value>
        public byte ConnectLoadSwitch { get; set; }


        /// <summary>
        /// Gets or sets connecter switch for E3s meter 3.
        /// </summary>
        /// <value><see cref="1"/> to close the connecter switch and <see cref="0"/> to open it.</value>
        public byte ConnectLoadSwitch3 { get; set; }


        /// <summary>
        /// Gets or sets connecter switch for E3s meter 4.
        /// </summary>
        /// <value><see cref="1"/> to close the connecter switch and <see cref="0"/> to open it.</value>
        public byte ConnectLoadSwitch4 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffE3CodeRequest"/> class.
        /// </summary>
        public Lib150TariffE3CodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Class E4s meters.
    /// </summary>
    public class Lib150TariffE4CodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets testing mode expiry time.
        /// </summary>
        /// <remarks>Testing will stop after that time</remarks>
        public uint ExpiryTime { get; set; }


        /// <summary>
        /// Gets or sets validty of the testing mode in minutes.
        /// </summary>
        public uint ValidityInMin { get; set; }

        /// <summary>
        /// Gets or sets enable or disable testing mode.
        /// </summary>
        public byte TestModeState { get; set; }


        /// <summary>
        /// Gets or sets whether to activate or deactivate testing mode privileges.
        /// </summary>        
        public byte Previleges { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffE4CodeRequest"/> class.
        /// </summary>
        public Lib150TariffE4CodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Meter Health and Energy Audit.
    /// </summary>
    public class Lib150MeterHealthEnergyAudit : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets token generation Month
        /// </summary>
        public ushort TokenGenerationMonth { get; set; }

        /// <summary>
        /// Gets or sets bit in the meter health word.        
        /// </summary>
        public byte MeterHealthStatus { get; set; }

        /// <summary>
        /// Gets or sets energy value.
        /// </summary>
        public uint CumulativeEnergy { get; set; }


        /// <summary>
        /// Gets or sets LSB 16 bits of authentication tag.
        /// </summary>
        public ushort Auth { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150MeterHealthEnergyAudit"/> class.
        /// </summary>
        public Lib150MeterHealthEnergyAudit()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Accumulator (A-Code) values.
    /// </summary>
    public class Lib150TariffABCCodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets ccode identifier.
        /// </summary>
        public CodeIdentifier CodeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets token generation Month.
        /// </summary>
        public ushort TokenGenerationMonth { get; set; }

        /// <summary>
        /// Gets or sets bit in the meter health word.
        /// </summary>
        public byte MeterHealthStatus { get; set; }


        /// <summary>
        /// Gets or sets authentication tag.
        /// </summary>
        public uint Auth { get; set; }

        /// <summary>
        /// Gets or sets energy value
        /// </summary>
        public uint CumulativeEnergy { get; set; }

        /// <summary>
        /// Gets or sets whether consumed money value is present or not.
        /// </summary>
        public byte IsCumulativeMoneyConsumed { get; set; }


        /// <summary>
        /// Gets or sets whether remaining debt is present or not.
        /// </summary>
        public byte IsRemainingDebt { get; set; }


        /// <summary>
        /// Gets or sets consumed money value.
        /// </summary>
        public uint CumulativeMoneyConsumed { get; set; }


        /// <summary>
        /// Gets or sets remaining debt.
        /// </summary>
        public uint RemainingDebt { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffABCCodeRequest"/> class.
        /// </summary>
        public Lib150TariffABCCodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Settlement Code.
    /// </summary>
    public class Lib150TariffSettlementCodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets the code identifier as settlement code.
        /// </summary>
        public CodeIdentifier CodeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets token generation month.
        /// </summary>
        public ushort TokenGenerationMonth { get; set; }

        /// <summary>
        /// Gets or sets bit in the meter health word.
        /// </summary>
        public byte MeterHealthStatus { get; set; }


        /// <summary>
        /// Gets or sets authentication tag.
        /// </summary>
        public uint Auth { get; set; }


        /// <summary>
        /// Gets or sets de-activation Day No.
        /// </summary>
        public ushort DeActivationDayNo { get; set; }


        /// <summary>
        /// Gets or sets whether settlement value is negative or not.
        /// </summary>        
        public byte SettlementAmtSign { get; set; }


        /// <summary>
        /// Gets or sets settlement value.
        /// </summary>
        public uint SettlementAmtValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffSettlementCodeRequest"/> class.
        /// </summary>
        public Lib150TariffSettlementCodeRequest()
        {
        }
    }

    /// <summary>
    /// A class that represents request for a Lib150 token generation for Tariff Code for Refund Code.
    /// </summary>
    public class Lib150TariffRefundCodeRequest : Lib150TokenRequest
    {
        /// <summary>
        /// Gets or sets the code identifier as refund code.
        /// </summary>
        public RefundCodeIdentifier CodeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets refund counter.
        /// </summary>
        public ushort RefundCounter { get; set; }

        /// <summary>
        /// Gets or sets authentication tag.
        /// </summary>
        public uint Auth { get; set; }

        /// <summary>
        /// Gets or sets refund amount.
        /// </summary>
        public ushort RefundAmount { get; set; }

        /// <summary>
        /// Gets or sets refund amount resolution.
        /// </summary>
        public Lib150AmountResolution RefundAmountUnit { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Lib150TariffRefundCodeRequest"/> class.
        /// </summary>
        public Lib150TariffRefundCodeRequest()
        {
        }
    }
}
