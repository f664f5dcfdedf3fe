/*
 * Names single-byte codes for snapshot and configuration requests and their statuses, task kinds
 * and their outcomes, supply states and the reasons they change, UTRN kinds and outcomes, system
 * counters and parameters, tariff settings and device identifier kinds. Every enum here is backed
 * by byte, so a raw byte casts straight to the enum and back without a lookup. Values are written
 * out explicitly and are not always contiguous, so a cast can yield a number that no member names,
 * and Enum.IsDefined tells those apart. There are no methods or shared state; the types only give
 * names to codes.
 */
namespace NorriLia.Interpretation.ZSep
{
    #region Types
	/// <summary>
	/// Current is 0x00, so a default-initialized snapshot type reads as Current.
	/// </summary>
	public enum ZbRegisterSnapshotType : byte
	{
		Current                            = 0x00, 
		Midnight                           = 0x01, 
		Billing                            = 0x02, 
		Audit                              = 0x03, 
	}
    #endregion
    #region UInt8Enums
	/// <summary>
	/// Uses the same four numbers as ZbRequestStatus, so one byte casts cleanly into either, but
	/// ZbTaskStatus puts AccessDenied at 0x0E rather than 0x03.
	/// </summary>
	public enum ZbRegisterSnapshotStatus : byte
	{
		Success                            = 0x00, 
		UnknownSnapshotType                = 0x01, 
		DataNotAvailableForRequestedId     = 0x02, 
		AccessDenied                       = 0x03, 
	}
	/// <summary>
	/// Unlike the other enums here, the members read as numeric maxima rather than alternative
	/// codes: 0x07, 0x18 and 0x1E are 7, 24 and 30 in decimal, so they are used by casting to byte
	/// rather than by picking one.
	/// </summary>
	public enum ZbRemoteOverrideSchedule : byte
	{
		MaxDurationDay                     = 0x07, 
		MaxDurationHours                   = 0x18,
		MaxDurationResolution              = 0x1E,
	}
    #endregion
    
    #region UInt8Enums
	public enum ZbRequestStatus : byte
	{
		Success                            = 0x00, 
		UnknownRequestType                 = 0x01, 
		DataNotAvailable                   = 0x02, 
		AccessDenied                       = 0x03, 
	}
	/// <summary>
	/// Numbers do not line up with ZbTaskType: DemandLimitConfiguration is 0x0A here but 0x0B
	/// there, and RippleControlReceiverConfiguration is 0x0B here but 0x12 there, so casting a byte
	/// from one enum into the other gives a different member.
	/// </summary>
	public enum ZbRequestType : byte
	{
		CurrentMeterConfiguration          = 0x00, 
		DelayedMeterConfiguration          = 0x01, 
		ParameterProfileConfiguration      = 0x02, 
		DSTConfiguration                   = 0x03, 
		EventConfiguration                 = 0x04, 
		DeviceTime                         = 0x05, 
		MeteringModuleDiagnosticData       = 0x06, 
		CommunicationModuleDiagnosticData  = 0x07, 
		SetBomdReportConfiguration         = 0x08, 
		SystemParameterSettings            = 0x09, 
		DemandLimitConfiguration           = 0x0A, 
		RippleControlReceiverConfiguration = 0x0B,
        CurrentOverrideTariffSchedule      = 0x0C,
        DelayedOverrideTariffSchedule      = 0x0D,
        
        /// <summary>
        /// 0xFE and 0xFF sit apart from the contiguous range 0x00 to 0x0D; any byte from 0x0E to
        /// 0xFD casts to an unnamed value.
        /// </summary>
        GetMeteringModuleSystemCounter     = 0xFE,
        GetMeteringModuleSystemEvents      = 0xFF,
	}
    #endregion


    #region UInt8Enums
	/// <summary>
	/// Three outcomes, 0x00 to 0x02; Accepted is also the default value.
	/// </summary>
	public enum ZbSmapTaskStatus : byte
	{
	    Accepted                           = 0x00,
	    Rejected                           = 0x01,
	    NotAllowed                         = 0x02,
	}
	public enum ZbSupplyDepletionState : byte
	{
		Unchanged                          = 0x00,
		SupplyOff                          = 0x01,
	}
	/// <summary>
	/// default(ZbSupplyDisconnectionControl) is DisconnectionAllowed (0x00), not None, so a field
	/// that should mean no control has to be set to None explicitly.
	/// </summary>
	public enum ZbSupplyDisconnectionControl : byte
	{
		DisconnectionAllowed               = 0x00,
		DisconnectionNotAllowed            = 0x01,
		/// <summary>
		/// No supply control set; 0xFF like ZbChargingSchemeType.None.
		/// </summary>
		None                               = 0xFF,
	}
	/// <summary>
	/// Off is 0x00 and therefore the default state.
	/// </summary>
	public enum ZbSupplyState : byte
	{
		Off                                = 0x00, 
		Armed                              = 0x01, 
		On                                 = 0x02, 
	}
	/// <summary>
	/// Codes 0x00 to 0x0F match ZbSwitchOperationReason member for member, so casting between the
	/// two keeps the meaning in that range.
	/// </summary>
	public enum ZbSupplyStateReasonCode : byte
	{
		UtrnSupplyControl                  = 0x00, 
		UtrnVend                           = 0x01, 
		PrepaymentConfiguration            = 0x02, 
		SupplyOFFDurationExpired           = 0x03, 
		NoCredit                           = 0x04, 
		OverLoad                           = 0x05, 
		EventCondition                     = 0x06, 
		Manual                             = 0x07, 
		SupplyOnByMeterButtonPress         = 0x08, 
		SupplyOnByIPD                      = 0x09, 
		SupplyOnByCommand                  = 0x0A, 
		MeterModeChanged                   = 0x0B, 
		COT                                = 0x0C, 
		COS                                = 0x0D, 
		SupplyONDurationExpired            = 0x0E, 
		SupplyOFFByIPD                     = 0x0F,
	}
	public enum ZbSwitchOperationReason : byte
	{
		UtrnSupply                         = 0x00, 
		UtrnVend                           = 0x01, 
		PrepaymentConfiguration            = 0x02, 
		SupplyOffDurationExpired           = 0x03, 
		NoCredit                           = 0x04, 
		OverLoad                           = 0x05, 
		EventCondition                     = 0x06, 
		Manual                             = 0x07, 
		SupplyOnByMeterbuttonpress         = 0x08, 
		SupplyOnByIpd                      = 0x09, 
		SupplyOnByCommand                  = 0x0A, 
		MeterModeChanged                   = 0x0B, 
		COT                                = 0x0C, 
		COS                                = 0x0D, 
		SupplyONDurationExpired            = 0x0E, 
		SupplyOFFByIPD                     = 0x0F, 
		/// <summary>
		/// 0x10 has no counterpart in ZbSupplyStateReasonCode; casting it there gives an unnamed
		/// value whose ToString prints 16.
		/// </summary>
		MonitoringSafetyLimitExceeded      = 0x10,
	}
	/// <summary>
	/// Values run from 0x00 to 0x1D, with one gap further down.
	/// </summary>
	public enum ZbSystemCounterType : byte
	{
		ConsumptionManipulatedWhileUpdatingAccounts = 0x00, 
		StandingChargeIgnoredWhileUpdatingAccounts  = 0x01, 
		ConsumptionManipulatedWhileCalculatingAccount = 0x02, 
		TimeSynchronisation                         = 0x03, 
		OpticalPortCumulativeTransmittedBytesincelastbatterychange = 0x04, 
		ElectPortCumulativeTransmittedBytesincelastbatterychange = 0x05, 
		OpticalPortCumulativeReceivedMessagessincelastbatterychange = 0x06, 
		ElectPortCumulativeReceivedMessagessincelastbatterychange = 0x07, 
		ConsumptionAttributesCmdRptCumulativesincelastbatterychange = 0x08, 
		BacklightontimeinSecondsincelastbatterychange = 0x09, 
		CumilativeKeypressCountsincelastbatterychange = 0x0A, 
		ConfigurationChangeCount                    = 0x0B, 
		TransactionCount                            = 0x0C, 
		OnDemandBillingCount                        = 0x0D, 
		SnapshotReadCount                           = 0x0E, 
		WriteIHDLowCreditCount                      = 0x0F, 
		SupplyStateChangeCount                      = 0x10, 
		TimeSnapOnMinimumLimitAccountBalance        = 0x11, 
		EnergySnapOnMinimumLimitAccountBalance      = 0x12, 
		OpticalPortCumulativeTransmittedBytessinceManufacturing = 0x13, 
		ElectPortCumulativeTransmittedBytesinceManufacturing = 0x14, 
		OpticalPortCumulativeReceivedMessagessinceManufacturing = 0x15, 
		ElectPortCumulativeReceivedMessagessinceManufacturing = 0x16, 
		CumulativeConsumptionAttributecommandReportsCountsinceManufacturing = 0x17, 
		CumulativeKeypressesCountsinceManufacturing = 0x18, 
		BackLightONtimeinsecondssinceManufacturing  = 0x19, 
		BatteryONtimesinceManufacturing             = 0x1A,
		/// <summary>
		/// 0x1B is skipped: (ZbSystemCounterType)0x1B is not a named member, and Enum.IsDefined
		/// returns false for it.
		/// </summary>
		CumulativeValveLeakageOccurrence            = 0x1C,
		LastValveLeakageOccurrenceTime              = 0x1D, 
	}
    /// <summary>
    /// Values are written in decimal and run without gaps from 0 to 22, so a range check of 0 to 22
    /// matches Enum.IsDefined.
    /// </summary>
    public enum ZbSystemParameterType : byte
	{
		TimeSynchronization        = 0,
		OverVoltage                = 1,
		UnderVoltage               = 2,
		NoVoltage                  = 3,
		ReverseRun                 = 4,
		VoltageSag                 = 5,
		VoltageSwell               = 6,
		AvgOverVoltage             = 7,
		AvgUnderVoltage            = 8,
		SupplyDepletionControl     = 9,
		UncontrolledGasFlowRate    = 10,
		DiversityPeriodAuxSw1      = 11,
		DiversityPeriodAuxSw2      = 12,
		BoostControlAuxSw1         = 13,
		BoostControlAuxSw2         = 14,
		InputPulseTimeout          = 15,
		MBusPollingInterval        = 16,
		OverCurrent                = 17,
		OverTemperature            = 18,

		TimeSource                 = 19,

		RCRConfiguration           = 20,
		ReconnectLoadLimit         = 21,
		ReconnectMonitoringPeriod  = 22,
	}
	/// <summary>
	/// NotDefined is 0, so a default-initialized field already means no period.
	/// </summary>
	public enum ZbTariffResolutionPeriod : byte
	{
		NotDefined                 = 0,
		BillingPeriod              = 1,
		OneDay                     = 2,
	}
	/// <summary>
	/// default(ZbTariffType) is Import because Import is 0x00, so None (0xFF) has to be assigned on
	/// purpose.
	/// </summary>
	public enum ZbTariffType : byte
	{
		Import                     = 0x00, 
		Export                     = 0x01, 
		ImportExport               = 0x02,
		/// <summary>
		/// No tariff type set; 0xFF like ZbChargingSchemeType.None.
		/// </summary>
		None                       = 0xFF,
	}
	/// <summary>
	/// Sixteen contiguous codes, 0x00 to 0x0F; only Success is 0x00, so a test against zero alone
	/// separates success from every other outcome.
	/// </summary>
	public enum ZbTaskStatus : byte
	{
		Success                            = 0x00,
		TaskAlreadyProcessed               = 0x01,
		IssuerEventIdTooOld                = 0x02,
		MACFailed                          = 0x03,
		UnknownTask                        = 0x04,
		InvalidDataInTask                  = 0x05,
		MissingInformation                 = 0x06,
		PriceInconsistentWithActiveTariff  = 0x07,
		SectionAlreadyExistsInDelayedConfiguration = 0x08,
		IncompatibleMode                   = 0x09,
		ResourceBusy                       = 0x0A,
		InvalidMeterTime                   = 0x0B,
		MidnightBillingReferenceNotAllowed = 0x0C,
		CurrencyCodeNotAllowed             = 0x0D,
		AccessDenied                       = 0x0E,
		OperationNotAllowed                = 0x0F,
	}
	/// <summary>
	/// Contiguous from 0x00 to 0x16, twenty-three members, with no gaps or values at the top of the
	/// byte range.
	/// </summary>
	public enum ZbTaskType : byte
	{
		MeterConfiguration                 = 0x00, 
		CancelDelayedMeterConfiguration    = 0x01, 
		ParameterProfileConfiguration      = 0x02, 
		DSTConfiguration                   = 0x03, 
		EventConfiguration                 = 0x04, 
		SetDeviceTime                      = 0x05, 
		SetPaymentCardID                   = 0x06, 
		SetSiteId                          = 0x07, 
		SetBomdReportConfiguration         = 0x08, 
		ChangeSystemParameterSettings      = 0x09, 
		ChangePassword                     = 0x0A, 
		DemandLimitConfiguration           = 0x0B, 
		ResetCounters                      = 0x0C, 
		ChangeDataDisclosureSettings       = 0x0D, 
		ChangeOfTenancy                    = 0x0E, 
		ChangeOfSupplier                   = 0x0F, 
		SelectAvailableEmergencyCredit     = 0x10, 
		AuxiliarySupplyControlOperation    = 0x11, 
		RippleControlReceiverConfiguration = 0x12, 
		EventConfigurationLongEventCode    = 0x13, 
		CalorificValueConfiguration        = 0x14, 
		OverrideTariffSchedule             = 0x15, 
		CancelOverrideTariffSchedule       = 0x16,
	}
	/// <summary>
	/// StandardTime is 0x00 and therefore the default reference.
	/// </summary>
	public enum ZbTimeReference : byte
	{
		StandardTime                       = 0x00, 
		LocalTime                          = 0x01, 
	}
	/// <summary>
	/// Only Accepted is 0x00; the codes 0x01 to 0x10 each name a different outcome other than
	/// acceptance.
	/// </summary>
	public enum ZbUtrnStatus : byte
	{
		Accepted                             = 0x00, 
		AuthenticationFailure                = 0x01, 
		Duplicate                            = 0x02, 
		OutOfWindow                          = 0x03, 
		InvalidTransactionClass              = 0x04, 
		InvalidTransactionType               = 0x05, 
		AmountBecomeOverMaxCreditLimit       = 0x06, 
		VendAmountOverLimit                  = 0x07, 
		InvalidOperation                     = 0x08, 
		NotEnoughInAccountToSubtract         = 0x09, 
		OverDebt                             = 0x0A, 
		InvalidMeterMode                     = 0x0B, 
		SwitchOperationInvalidActivationTime = 0x0C, 
		SwitchOperationTimeOccurringInThePast = 0x0D, 
		DisconnectionNotAllowed              = 0x0E, 
		UtrnEntryDenied                      = 0x0F, 
		InvalidUtrn                          = 0x10,
	}
	/// <summary>
	/// Codes are sparse: 0x01, 0x03 to 0x17 and 0x1C to 0xFE have no member, and UnknownUtrnType
	/// takes 0xFF, the same value the None members in this file use.
	/// </summary>
	public enum ZbUtrnType : byte
	{
		VendTopUp                            = 0x00, 
		SupplyConnectDisconnect              = 0x02, 
		EngineeringService                   = 0x18, 
		RetainCredit                         = 0x19, 
		VendWithTariff                       = 0x1A, 
		LocalConfigurationControl            = 0x1B, 
		UnknownUtrnType                      = 0xFF,
	}
	/// <summary>
	/// Add is 0x00 and thus the default mode; the four modes run contiguously from 0x00 to 0x03.
	/// </summary>
	public enum ZbVendMode : byte
	{
		Add                                = 0x00, 
		Subtract                           = 0x01, 
		Set                                = 0x02, 
		SetCreditWithTransactionNumberLowerLimit = 0x03,
	}
	/// <summary>
	/// Two identifier kinds; the default value is SerialNumber.
	/// </summary>
	public enum zbDeviceIdentifierType : byte
	{
		SerialNumber                       = 0x00, 
		MACaddress                         = 0x01,
	}
    #endregion


}
