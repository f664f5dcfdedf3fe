/*
 * Names the register addresses of a Modbus device as enum constants, plus two small enums of named
 * values, ResetTokens and SlavePointer. ModBusHoldingRegister covers the holding-register table
 * and ModBusInputRegister the input-register table. Modbus keeps these two tables in separate
 * address spaces, so an equal number in both enums, such as 0xA000, names two different registers.
 * Many groups open with a group name that has the same value as the group's first member, so a
 * block can be addressed by its start while each field still has its own name. Members are not
 * always listed in address order, so names that sit next to each other may be far apart in the
 * map.
 */
namespace Evnevio.EvviFen.Communication
{
    /// <summary>
    /// The enum is int-backed, and every value lies within the 16-bit Modbus address range 0x0000
    /// to 0xFFFF, so a cast to ushort keeps it. Because aliases share values, Enum.ToString or
    /// Enum.GetName on a value such as 0x0010 may return any of its names. Two aliases also can't
    /// both be case labels in one switch statement.
    /// </summary>
    public enum ModBusHoldingRegister
    {
        MeasuringParameters = 0x0000,
        MeasuringMethod = 0x0000,
        MDIntegrationPeriod = 0x0001,

        /// <summary>
        /// Quantities and Q values are one register each, four per block: 0x0002 to 0x0005, then
        /// 0x0006 to 0x0009.
        /// </summary>
        AnalogueOutputQuantities = 0x0002,
        OutputQuantity1 = 0x0002,
        OutputQuantity2 = 0x0003,
        OutputQuantity3 = 0x0004,
        OutputQuantity4 = 0x0005,

        AnalogueOutputQValues = 0x0006,
        OutputQValue1 = 0x0006,
        OutputQValue2 = 0x0007,
        OutputQValue3 = 0x0008,
        OutputQValue4 = 0x0009,

        /// <summary>
        /// Each output has nine X/Y breakpoint pairs of one register each, so a block is 18 (0x12)
        /// addresses long. BreakPoint n X of output k is at 0x0010 + (k-1)*0x12 + (n-1)*2, and its
        /// Y is one above. For example, output 3, breakpoint 5 gives 0x0010 + 0x24 + 8 = 0x003C,
        /// which matches BreakPoint5XOutput3.
        /// </summary>
        AnalogueOutputBreakPoints = 0x0010,
        BreakPointsOutput1 = 0x0010,
        BreakPoint1XOutput1 = 0x0010,
        BreakPoint1YOutput1 = 0x0011,
        BreakPoint2XOutput1 = 0x0012,
        BreakPoint2YOutput1 = 0x0013,
        BreakPoint3XOutput1 = 0x0014,
        BreakPoint3YOutput1 = 0x0015,
        BreakPoint4XOutput1 = 0x0016,
        BreakPoint4YOutput1 = 0x0017,
        BreakPoint5XOutput1 = 0x0018,
        BreakPoint5YOutput1 = 0x0019,
        BreakPoint6XOutput1 = 0x001A,
        BreakPoint6YOutput1 = 0x001B,
        BreakPoint7XOutput1 = 0x001C,
        BreakPoint7YOutput1 = 0x001D,
        BreakPoint8XOutput1 = 0x001E,
        BreakPoint8YOutput1 = 0x001F,
        BreakPoint9XOutput1 = 0x0020,
        BreakPoint9YOutput1 = 0x0021,

        /// <summary>
        /// Starts exactly 0x12 addresses after output 1, right after BreakPoint9YOutput1 at 0x0021.
        /// </summary>
        BreakPointsOutput2 = 0x0022,
        BreakPoint1XOutput2 = 0x0022,
        BreakPoint1YOutput2 = 0x0023,
        BreakPoint2XOutput2 = 0x0024,
        BreakPoint2YOutput2 = 0x0025,
        BreakPoint3XOutput2 = 0x0026,
        BreakPoint3YOutput2 = 0x0027,
        BreakPoint4XOutput2 = 0x0028,
        BreakPoint4YOutput2 = 0x0029,
        BreakPoint5XOutput2 = 0x002A,
        BreakPoint5YOutput2 = 0x002B,
        BreakPoint6XOutput2 = 0x002C,
        BreakPoint6YOutput2 = 0x002D,
        BreakPoint7XOutput2 = 0x002E,
        BreakPoint7YOutput2 = 0x002F,
        BreakPoint8XOutput2 = 0x0030,
        BreakPoint8YOutput2 = 0x0031,
        BreakPoint9XOutput2 = 0x0032,
        BreakPoint9YOutput2 = 0x0033,

        BreakPointsOutput3 = 0x0034,
        BreakPoint1XOutput3 = 0x0034,
        BreakPoint1YOutput3 = 0x0035,
        BreakPoint2XOutput3 = 0x0036,
        BreakPoint2YOutput3 = 0x0037,
        BreakPoint3XOutput3 = 0x0038,
        BreakPoint3YOutput3 = 0x0039,
        BreakPoint4XOutput3 = 0x003A,
        BreakPoint4YOutput3 = 0x003B,
        BreakPoint5XOutput3 = 0x003C,
        BreakPoint5YOutput3 = 0x003D,
        BreakPoint6XOutput3 = 0x003E,
        BreakPoint6YOutput3 = 0x003F,
        BreakPoint7XOutput3 = 0x0040,
        BreakPoint7YOutput3 = 0x0041,
        BreakPoint8XOutput3 = 0x0042,
        BreakPoint8YOutput3 = 0x0043,
        BreakPoint9XOutput3 = 0x0044,
        BreakPoint9YOutput3 = 0x0045,

        BreakPointsOutput4 = 0x0046,
        BreakPoint1XOutput4 = 0x0046,
        BreakPoint1YOutput4 = 0x0047,
        BreakPoint2XOutput4 = 0x0048,
        BreakPoint2YOutput4 = 0x0049,
        BreakPoint3XOutput4 = 0x004A,
        BreakPoint3YOutput4 = 0x004B,
        BreakPoint4XOutput4 = 0x004C,
        BreakPoint4YOutput4 = 0x004D,
        BreakPoint5XOutput4 = 0x004E,
        BreakPoint5YOutput4 = 0x004F,
        BreakPoint6XOutput4 = 0x0050,
        BreakPoint6YOutput4 = 0x0051,
        BreakPoint7XOutput4 = 0x0052,
        BreakPoint7YOutput4 = 0x0053,
        BreakPoint8XOutput4 = 0x0054,
        BreakPoint8YOutput4 = 0x0055,
        BreakPoint9XOutput4 = 0x0056,
        BreakPoint9YOutput4 = 0x0057,
        /// <summary>
        /// These sit at higher addresses than the slave pointers and digital outputs listed below.
        /// Each output has four registers, in the order Max X, Max Y, Min X, Min Y, starting at
        /// 0x006C + (k-1)*4. For output 4 that gives 0x0078, which matches.
        /// </summary>
        VirtBreakPointMaxXOutput1 = 0x006C,
        VirtBreakPointMaxYOutput1 = 0x006D,
        VirtBreakPointMinXOutput1 = 0x006E,
        VirtBreakPointMinYOutput1 = 0x006F,
        VirtBreakPointMaxXOutput2 = 0x0070,
        VirtBreakPointMaxYOutput2 = 0x0071,
        VirtBreakPointMinXOutput2 = 0x0072,
        VirtBreakPointMinYOutput2 = 0x0073,
        VirtBreakPointMaxXOutput3 = 0x0074,
        VirtBreakPointMaxYOutput3 = 0x0075,
        VirtBreakPointMinXOutput3 = 0x0076,
        VirtBreakPointMinYOutput3 = 0x0077,
        VirtBreakPointMaxXOutput4 = 0x0078,
        VirtBreakPointMaxYOutput4 = 0x0079,
        VirtBreakPointMinXOutput4 = 0x007A,
        VirtBreakPointMinYOutput4 = 0x007B,

        /// <summary>
        /// 0x0058 is the first address after BreakPoint9YOutput4 (0x0057), so the slave pointers
        /// directly follow the breakpoint blocks in the map.
        /// </summary>
        AnalogueOutputSlavePointers = 0x0058,
        SlavePointerOutput1 = 0x0058,
        SlavePointerOutput2 = 0x0059,
        SlavePointerOutput3 = 0x005A,
        SlavePointerOutput4 = 0x005B,

        /// <summary>
        /// D1 and D2 settings alternate one address apart, so each setting pair takes two
        /// consecutive registers.
        /// </summary>
        DigitalOutputParameters = 0x0060,
        DigitalOutputTypeD1 = 0x0060,
        DigitalOutputTypeD2 = 0x0061,
        DigitalOutputPulseLengthD1 = 0x0062,
        DigitalOutputPulseLengthD2 = 0x0063,
        DigitalOutputEnergyTypeD1 = 0x0064,
        DigitalOutputEnergyTypeD2 = 0x0065,
        DigitalOutputInvertedD1 = 0x0066,
        DigitalOutputInvertedD2 = 0x0067,
        /// <summary>
        /// The two constants are two addresses apart, not one like the pairs above, so D1 is the
        /// only constant that can span 0x0068 and 0x0069.
        /// </summary>
        DigitalOutputConstantD1 = 0x0068,
        DigitalOutputConstantD2 = 0x006A,

        /// <summary>
        /// Every transformer entry is two addresses from the next. For each phase the ratio comes
        /// first and its secondary value follows. Phase n's voltage ratio is at 0x0100 + (n-1)*4,
        /// so L3 is at 0x0108 and its secondary at 0x010A.
        /// </summary>
        TransformerRatios = 0x0100,
        VoltageTransformerRatios = 0x0100,
        VoltageTransformerRatioL1 = 0x0100,
        VoltageTransformerSecondaryL1 = 0x0102,
        VoltageTransformerRatioL2 = 0x0104,
        VoltageTransformerSecondaryL2 = 0x0106,
        VoltageTransformerRatioL3 = 0x0108,
        VoltageTransformerSecondaryL3 = 0x010A,

        /// <summary>
        /// Begins at 0x010C, the first address after the two held by VoltageTransformerSecondaryL3,
        /// and repeats the same ratio/secondary layout.
        /// </summary>
        CurrentTransformerRatios = 0x010C,
        CurrentTransformerRatioL1 = 0x010C,
        CurrentTransformerSecondaryL1 = 0x010E,
        CurrentTransformerRatioL2 = 0x0110,
        CurrentTransformerSecondaryL2 = 0x0112,
        CurrentTransformerRatioL3 = 0x0114,
        CurrentTransformerSecondaryL3 = 0x0116,

        /// <summary>
        /// These are four entries two addresses apart, covering 0x0118 through 0x011F.
        /// </summary>
        AnalogueOutputResponseTimes = 0x0118,
        ResponseTimeOutput1 = 0x0118,
        ResponseTimeOutput2 = 0x011A,
        ResponseTimeOutput3 = 0x011C,
        ResponseTimeOutput4 = 0x011E,

        /// <summary>
        /// Each serial setting is one register, at 0x0200 through 0x0204.
        /// </summary>
        CommunicationParameters = 0x0200,
        RS422BaudRate = 0x0200,
        RS422StopBits = 0x0201,
        RS422Parity = 0x0202,
        RS422SlaveAddress = 0x0203,
        USBSlaveAddress = 0x0204,

        SecurityParameters = 0x0212,
        AllowConfigOnRS422 = 0x0212,
        /// <summary>
        /// Description spans 16 addresses, 0x0213 to 0x0222, before SerialNumberCustomer at 0x0223.
        /// </summary>
        Description = 0x0213,
        SerialNumberCustomer = 0x0223,

        /// <summary>
        /// The current password has a length register followed by its data, which runs 10 addresses
        /// (0x0251 to 0x025A) up to PasswordLengthNew. The new password repeats this layout: a
        /// length register, then data from 0x025C.
        /// </summary>
        PasswordLength = 0x0250,
        PasswordCurrent = 0x0251,
        PasswordLengthNew = 0x025B,
        PasswordNew = 0x025C,

        /// <summary>
        /// These addresses are above the miscellaneous and build blocks listed after them.
        /// Authenticator1 and Authenticator2 are two addresses apart.
        /// </summary>
        ProductType = 0x02e8,
        LockUnlock_Register = 0x02e9,
        Authenticator1 = 0x02ea,
        Authenticator2 = 0x02ec,
        /// <summary>
        /// guess: no device to check. The pre-defined working mode 008's InternalsReader reads
        /// after the product type; it takes the free register after Authenticator2.
        /// </summary>
        PreDefWorkingPoint = 0x02ee,

        MiscellaneousParameters = 0x0270,
        /// <summary>
        /// Shares 0x0270 with MiscellaneousParameters, the only register named in that block.
        /// </summary>
        TransactionToken = 0x0270,

        BuildParameters = 0x0283,
        /// <summary>
        /// The build fields are single registers at consecutive addresses, 0x0283 through 0x0287.
        /// </summary>
        BuildDateYear = 0x0283,
        BuildDateMonthDay = 0x0284,
        DevelopmentBuild = 0x0285,
        Revision = 0x0286,
        OTPVersion = 0x0287,

        FirmwareParameters = 0x0300,
        FirmwareVersion = 0x0300,
        Initialization = 0x0301,

        /// <summary>
        /// The register between the four analogue hardware ranges (0x0301 to 0x0304, written from
        /// Initialization on) and FirmwareBranch: relay outputs in the high byte, communication
        /// modules in the low byte, as 008's InternalsReader decodes it and 001's hardware frame
        /// writes it.
        /// </summary>
        OtherCommRange = 0x0305,

        FirmwareBranch = 0x0306,
        PortIndex = 0x0307,
        /// <summary>
        /// SerialNumber is two addresses below Class, so it can occupy 0x0308 and 0x0309.
        /// </summary>
        SerialNumber = 0x0308,
        Class = 0x030A,
        AuxPower = 0x030B,

        BootParameters = 0x0310,
        /// <summary>
        /// BootLoader aliases BootParameters at 0x0310. No name is given for 0x0312, between
        /// RestartReason and ResetEventLog.
        /// </summary>
        BootLoader = 0x0310,
        RestartReason = 0x0311,
        ResetEventLog = 0x0313,
        ResetMD = 0x0314,
        AllowInitialization = 0x0320,
        EnterProtectedMode = 0x0321,

        ModbusMapVersion = 0x0400,

        GainSwitchMode = 0x0500,
        GainSwitchVoltage = 0x0501,
        GainSwitchCurrent = 0x0502,
        SampleFrequency = 0x0504,
        PLLState = 0x0505,
        Diagnose = 0x0506,
        FreezeExecution = 0x0507,
        SignalSwitch = 0x0508,
        SignalSelectedPLL = 0x0509,
        DevelopmentMeasurement = 0x050A,
        Reset = 0x050C,
        Health = 0x050D,

        AnalogueRemoteControlParameters = 0x0510,
        /// <summary>
        /// Analogue remote-control entries step by two, 0x0510 to 0x0517. The digital ones at
        /// 0x0520 and 0x0521 step by one.
        /// </summary>
        RemoteControlAnalogueOutput1 = 0x0510,
        RemoteControlAnalogueOutput2 = 0x0512,
        RemoteControlAnalogueOutput3 = 0x0514,
        RemoteControlAnalogueOutput4 = 0x0516,

        DigitalRemoteControlParameters = 0x0520,
        RemoteControlDigitalOutput1 = 0x0520,
        RemoteControlDigitalOutput2 = 0x0521,

        /// <summary>
        /// The shared frequency breakpoints occupy 0x1000 to 0x1017, 24 addresses. After them come
        /// six channel blocks of 0x20 addresses each, in the order voltage phases 1 to 3 then
        /// current phases 1 to 3. Each block holds four 8-address tables: breakpoints,
        /// amplitude-by-amplitude, phase-by-amplitude and amplitude-by-frequency. Channel c,
        /// counted from 0, starts at 0x1018 + c*0x20; for current phase 1 (c = 3) that is 0x1078.
        /// </summary>
        CalibrationParameters = 0x1000,
        CommonCalibrationBreakpointsFrequency = 0x1000,

        CalibCorrFactorsVoltagePhase1 = 0x1018,
        AmplitudeCalibBreakpointsVoltagePhase1 = 0x1018,
        AmplitudeCalibCorrGivenAmplitudeVoltagePhase1 = 0x1020,
        PhaseCalibCorrGivenAmplitudeVoltagePhase1 = 0x1028,
        AmplitudeCalibCorrGivenFrequencyVoltagePhase1 = 0x1030,

        CalibCorrFactorsVoltagePhase2 = 0x1038,
        AmplitudeCalibBreakpointsVoltagePhase2 = 0x1038,
        AmplitudeCalibCorrGivenAmplitudeVoltagePhase2 = 0x1040,
        PhaseCalibCorrGivenAmplitudeVoltagePhase2 = 0x1048,
        AmplitudeCalibCorrGivenFrequencyVoltagePhase2 = 0x1050,

        CalibCorrFactorsVoltagePhase3 = 0x1058,
        AmplitudeCalibBreakpointsVoltagePhase3 = 0x1058,
        AmplitudeCalibCorrGivenAmplitudeVoltagePhase3 = 0x1060,
        PhaseCalibCorrGivenAmplitudeVoltagePhase3 = 0x1068,
        AmplitudeCalibCorrGivenFrequencyVoltagePhase3 = 0x1070,

        CalibCorrFactorsCurrentPhase1 = 0x1078,
        AmplitudeCalibBreakpointsCurrentPhase1 = 0x1078,
        AmplitudeCalibCorrGivenAmplitudeCurrentPhase1 = 0x1080,
        PhaseCalibCorrGivenAmplitudeCurrentPhase1 = 0x1088,
        AmplitudeCalibCorrGivenFrequencyCurrentPhase1 = 0x1090,

        CalibCorrFactorsCurrentPhase2 = 0x1098,
        AmplitudeCalibBreakpointsCurrentPhase2 = 0x1098,
        AmplitudeCalibCorrGivenAmplitudeCurrentPhase2 = 0x10A0,
        PhaseCalibCorrGivenAmplitudeCurrentPhase2 = 0x10A8,
        AmplitudeCalibCorrGivenFrequencyCurrentPhase2 = 0x10B0,

        CalibCorrFactorsCurrentPhase3 = 0x10B8,
        AmplitudeCalibBreakpointsCurrentPhase3 = 0x10B8,
        AmplitudeCalibCorrGivenAmplitudeCurrentPhase3 = 0x10C0,
        PhaseCalibCorrGivenAmplitudeCurrentPhase3 = 0x10C8,
        AmplitudeCalibCorrGivenFrequencyCurrentPhase3 = 0x10D0,

        /// <summary>
        /// Common breakpoints take 0x2000 to 0x200F. Each output then has 8 calibration addresses
        /// plus one offset register, a stride of 9. So output 2 starts at 0x2010 + 9 = 0x2019, and
        /// its offset is at 0x2019 + 8 = 0x2021.
        /// </summary>
        CalibrationParametersAnalogOutput = 0x2000,
        CommonCalibrationBreakpointsAnalogOutput = 0x2000,
        CalibrationAnalogOutput1 = 0x2010,
        CalibrationAnalogOutput1Offset = 0x2018,
        CalibrationAnalogOutput2 = 0x2019,
        CalibrationAnalogOutput2Offset = 0x2021,
        CalibrationAnalogOutput3 = 0x2022,
        CalibrationAnalogOutput3Offset = 0x202A,
        CalibrationAnalogOutput4 = 0x202B,
        CalibrationAnalogOutput4Offset = 0x2033,

        /// <summary>
        /// There are eight entries two addresses apart, 0x0xA000 through 0xA00F.
        /// </summary>
        VirtualHoldingRegisters = 0xA000,
        VirtualHoldingRegisters1 = 0xA000,
        VirtualHoldingRegisters2 = 0xA002,
        VirtualHoldingRegisters3 = 0xA004,
        VirtualHoldingRegisters4 = 0xA006,
        VirtualHoldingRegisters5 = 0xA008,
        VirtualHoldingRegisters6 = 0xA00A,
        VirtualHoldingRegisters7 = 0xA00C,
        VirtualHoldingRegisters8 = 0xA00E
    }

    /// <summary>
    /// Most measured values are two addresses apart, so each group of a total plus L1 to L3 covers
    /// eight addresses. As in the holding-register enum, aliases share values, and the listing
    /// order is not strictly address order.
    /// </summary>
    public enum ModBusInputRegister
    {
        ActivePower = 0x0000,
        /// <summary>
        /// An alias of ActivePower that marks the first address of the instant-value range.
        /// </summary>
        FirstInstantValue = 0x0000,

        ActivePowerL1 = 0x0002,
        ActivePowerL2 = 0x0004,
        ActivePowerL3 = 0x0006,

        ReactivePower = 0x0008,
        ReactivePowerL1 = 0x000A,
        ReactivePowerL2 = 0x000C,
        ReactivePowerL3 = 0x000E,

        ApparentPower = 0x0010,
        ApparentPowerL1 = 0x0012,
        ApparentPowerL2 = 0x0014,
        ApparentPowerL3 = 0x0016,

        ActivePowerFactor = 0x0018,
        ActivePowerFactorL1 = 0x001A,
        ActivePowerFactorL2 = 0x001C,
        ActivePowerFactorL3 = 0x001E,

        ReactivePowerFactor = 0x0020,
        ReactivePowerFactorL1 = 0x0022,
        ReactivePowerFactorL2 = 0x0024,
        ReactivePowerFactorL3 = 0x0026,

        LFFactor = 0x0028,
        LFFactorL1 = 0x002A,
        LFFactorL2 = 0x002C,
        LFFactorL3 = 0x002E,

        Frequency = 0x0030,
        Current = 0x0032,
        CurrentL1 = 0x0034,
        CurrentL2 = 0x0036,
        CurrentL3 = 0x0038,

        CurrentSign = 0x003A,
        CurrentSignL1 = 0x003C,
        CurrentSignL2 = 0x003E,
        CurrentSignL3 = 0x0040,

        /// <summary>
        /// The total comes first, then three phase-to-neutral values, then three phase-to-phase
        /// values, each two addresses apart, ending at 0x004F.
        /// </summary>
        Voltage = 0x0042,
        VoltageL1N = 0x0044,
        VoltageL2N = 0x0046,
        VoltageL3N = 0x0048,
        VoltageL1L2 = 0x004A,
        VoltageL2L3 = 0x004C,
        VoltageL3L1 = 0x004E,

        OutputValue1 = 0x0050,
        OutputValue2 = 0x0052,
        OutputValue3 = 0x0054,
        OutputValue4 = 0x0056,

        PhaseAngleVoltageCurrent = 0x0058,
        PhaseAngleVoltageCurrentL1 = 0x005A,
        PhaseAngleVoltageCurrentL2 = 0x005C,
        PhaseAngleVoltageCurrentL3 = 0x005E,

        PhaseAngleVoltageL1 = 0x0060,
        PhaseAngleVoltageL2 = 0x0062,
        PhaseAngleVoltageL3 = 0x0064,

        PhaseAngleCurrentL1 = 0x0066,
        PhaseAngleCurrentL2 = 0x0068,
        PhaseAngleCurrentL3 = 0x006A,

        PhaseAngleVoltageL1L2 = 0x006C,
        PhaseAngleVoltageL2L3 = 0x006E,
        PhaseAngleVoltageL3L1 = 0x0070,

        THDVoltageL1N = 0x0072,
        THDVoltageL2N = 0x0074,
        THDVoltageL3N = 0x0076,

        THDCurrentL1 = 0x0078,
        THDCurrentL2 = 0x007A,
        THDCurrentL3 = 0x007C,

        THDVoltageL1L2 = 0x007E,
        THDVoltageL2L3 = 0x0080,
        THDVoltageL3L1 = 0x0082,

        DCurrent = 0x0084,
        DCurrentL1 = 0x0086,
        DCurrentL2 = 0x0088,
        DCurrentL3 = 0x008A,

        MDCurrent = 0x008C,
        MDCurrentL1 = 0x008E,
        MDCurrentL2 = 0x0090,
        MDCurrentL3 = 0x0092,

        DActivePower = 0x0094,
        DActivePowerL1 = 0x0096,
        DActivePowerL2 = 0x0098,
        DActivePowerL3 = 0x009A,

        MDActivePowerImp = 0x009C,
        MDActivePowerImpL1 = 0x009E,
        MDActivePowerImpL2 = 0x00A0,
        MDActivePowerImpL3 = 0x00A2,

        DReactivePower = 0x00A4,
        DReactivePowerL1 = 0x00A6,
        DReactivePowerL2 = 0x00A8,
        DReactivePowerL3 = 0x00AA,

        MDReactivePowerImp = 0x00AC,
        MDReactivePowerImpL1 = 0x00AE,
        MDReactivePowerImpL2 = 0x00B0,
        MDReactivePowerImpL3 = 0x00B2,

        DApparentPower = 0x00B4,
        DApparentPowerL1 = 0x00B6,
        DApparentPowerL2 = 0x00B8,
        DApparentPowerL3 = 0x00BA,

        MDApparentPower = 0x00BC,
        MDApparentPowerL1 = 0x00BE,
        MDApparentPowerL2 = 0x00C0,
        MDApparentPowerL3 = 0x00C2,

        /// <summary>
        /// Holds the start of the last entry, not the end of the range. From 0x0000 to 0x00C2 in
        /// steps of two there are 98 entries, so reading the whole range means 196 registers,
        /// counting the second address of MDApparentPowerL3.
        /// </summary>
        LastInstantValue1_0 = 0x00C2,

        MDActivePowerExp = 0x00C4,
        MDActivePowerExpL1 = 0x00C6,
        MDActivePowerExpL2 = 0x00C8,
        MDActivePowerExpL3 = 0x00CA,

        MDReactivePowerExp = 0x00CC,
        MDReactivePowerExpL1 = 0x00CE,
        MDReactivePowerExpL2 = 0x00D0,
        MDReactivePowerExpL3 = 0x00D2,

        /// <summary>
        /// Extends the range of LastInstantValue1_0 with the export maximum-demand groups. Its
        /// start 0x00D2 gives 106 entries, or 212 registers, from 0x0000.
        /// </summary>
        LastInstantValue1_1 = 0x00D2,

        /// <summary>
        /// These four values are two addresses apart, 0x0100 to 0x0107. Entries from 0x0108 on are
        /// single registers.
        /// </summary>
        PLLInitialFrequency = 0x0100,
        PLLLockedFrequency = 0x0102,
        PLLFrequency = 0x0104,
        Devicetemperature = 0x0106,

        PLLLockedSignal = 0x0108,
        PLLLockStatus = 0x0109,

        /// <summary>
        /// Listed above the DC offsets but placed after them: the offsets take 0x010A to 0x010F,
        /// and these counters take 0x0110 to 0x0113.
        /// </summary>
        PLLNrOfFreqDet = 0x0110,
        PLLNrOfLocks = 0x0111,
        PLLTimeFreqDet = 0x0112,
        PLLTimeLocking = 0x0113,

        DCOffsetU1 = 0x010A,
        DCOffsetU2 = 0x010B,
        DCOffsetU3 = 0x010C,
        DCOffsetI1 = 0x010D,
        DCOffsetI2 = 0x010E,
        DCOffsetI3 = 0x010F,

        /// <summary>
        /// Each channel takes 0x100 addresses, split into four parts of 0x40 (64). Channels run
        /// voltage L1, current L1, voltage L2, current L2, voltage L3, then the channel named
        /// CurrentL4. Channel c, counted from 0, starts at 0x0400 + c*0x100, so the last one starts
        /// at 0x0900.
        /// </summary>
        RawADValues = 0x0400,
        RawADValuesVoltageL1Part1 = 0x0400,
        RawADValuesVoltageL1Part2 = 0x0440,
        RawADValuesVoltageL1Part3 = 0x0480,
        RawADValuesVoltageL1Part4 = 0x04C0,
        RawADValuesCurrentL1Part1 = 0x0500,
        RawADValuesCurrentL1Part2 = 0x0540,
        RawADValuesCurrentL1Part3 = 0x0580,
        RawADValuesCurrentL1Part4 = 0x05C0,
        RawADValuesVoltageL2Part1 = 0x0600,
        RawADValuesVoltageL2Part2 = 0x0640,
        RawADValuesVoltageL2Part3 = 0x0680,
        RawADValuesVoltageL2Part4 = 0x06C0,
        RawADValuesCurrentL2Part1 = 0x0700,
        RawADValuesCurrentL2Part2 = 0x0740,
        RawADValuesCurrentL2Part3 = 0x0780,
        RawADValuesCurrentL2Part4 = 0x07C0,
        RawADValuesVoltageL3Part1 = 0x0800,
        RawADValuesVoltageL3Part2 = 0x0840,
        RawADValuesVoltageL3Part3 = 0x0880,
        RawADValuesVoltageL3Part4 = 0x08C0,
        RawADValuesCurrentL4Part1 = 0x0900,
        RawADValuesCurrentL4Part2 = 0x0940,
        RawADValuesCurrentL4Part3 = 0x0980,
        RawADValuesCurrentL4Part4 = 0x09C0,

        /// <summary>
        /// Tables are 0x3E (62) addresses apart, alternating amplitude and phase for each channel.
        /// Table t, counted from 0, starts at 0x1000 + t*0x3E; t = 11 gives 0x12AA, the current L3
        /// phase table.
        /// </summary>
        HarmonicsAmplitudeVoltageL1 = 0x1000,
        HarmonicsPhaseVoltageL1 = 0x103E,
        HarmonicsAmplitudeVoltageL2 = 0x107C,
        HarmonicsPhaseVoltageL2 = 0x10BA,
        HarmonicsAmplitudeVoltageL3 = 0x10F8,
        HarmonicsPhaseVoltageL3 = 0x1136,
        HarmonicsAmplitudeCurrentL1 = 0x1174,
        HarmonicsPhaseCurrentL1 = 0x11B2,
        HarmonicsAmplitudeCurrentL2 = 0x11F0,
        HarmonicsPhaseCurrentL2 = 0x122E,
        HarmonicsAmplitudeCurrentL3 = 0x126C,
        HarmonicsPhaseCurrentL3 = 0x12AA,

        /// <summary>
        /// Same numbers as the virtual holding registers, but in the input-register table.
        /// </summary>
        VirtualInputRegisters = 0xA000,
        VirtualInputRegisters1 = 0xA000,
        VirtualInputRegisters2 = 0xA002,
        VirtualInputRegisters3 = 0xA004,
        VirtualInputRegisters4 = 0xA006,
        VirtualInputRegisters5 = 0xA008,
        VirtualInputRegisters6 = 0xA00A,
        VirtualInputRegisters7 = 0xA00C,
        VirtualInputRegisters8 = 0xA00E,
        /// <summary>
        /// Only the start of each region is named. The event log keeps its record count at 0xD000,
        /// and its records begin at the next address.
        /// </summary>
        InternalFlash = 0xB000,
        MapOfConfigurationMemory = 0xC000,
        EventLogRecordCount = 0xD000,
        EventLogStart = 0xD001,
        CalculationCounter = 0xD300
    }

    /// <summary>
    /// Both names share 0x55AA, so converting that value back to a name may give either name.
    /// </summary>
    public enum ResetTokens
    {
        EnterBootloader = 0x55AA,
        ResetEventLog = 0x55AA
    }

    /// <summary>
    /// Value 2 has no name. A cast from 2 still succeeds in C#, but Enum.IsDefined returns false
    /// for it.
    /// </summary>
    public enum SlavePointer
    {
        Off = 0x0000,
        On = 0x0001,
        Reset = 0x0003
    }
}
