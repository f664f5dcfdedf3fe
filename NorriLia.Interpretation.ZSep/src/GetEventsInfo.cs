/*
 * Decodes event-log records into objects. EventData.Unpack reads an event code, escaping to a
 * 16-bit code when the first byte is 0xFF, then the event time and a data-type byte. The type
 * picks which payload class below parses the rest of the record. Each payload class reads its
 * fields in wire order and returns the bytes it used; EventData adds these to its own count and
 * returns the total, so log parsers can step from record to record. MeterEventData and
 * ModuleEventData share this parsing and differ only in the enum they expose the stored code as.
 */
using System;
using System.Collections.Generic;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
    /// <summary>
    /// Common base for a parsed record holding a code, a time, a data type and one typed payload;
    /// it is filled only through the internal Unpack.
    /// </summary>
    public class EventData
    {
        /// <summary>
        /// Raw event code shared with the subclasses; it holds either a one-byte code or a 16-bit
        /// extended one.
        /// </summary>
        protected ushort mEventCode;
        public DateTime EventTime { get; set; }
        public ZbEventDataType EventDataType { get; set; }
        /// <summary>
        /// Unpack sets only the payload property matching EventDataType; on a freshly created
        /// object the others stay null, and NoParameters sets none.
        /// </summary>
        public RejectedUtrnInfo RejectedUtrn { get; set; }
        public VendUtrnInfo VendUtrn { get; set; }
        public SupplyControlUtrnInfo SupplyControlUtrn { get; set; }
        public EngineeringUtrnInfo EngineeringUtrn { get; set; }
        public PrepaymentAccountInfo PrepaymentAccount { get; set; }
        public MeterConfigurationInfo MeterConfiguration { get; set; }
        public MeterConfigurationActivationInfo MeterConfigurationActivation { get; set; }
        public TransactionInfo Transaction { get; set; }
        public DeviceTimeInfo DeviceTime { get; set; }
        public SupplyOperationInfo SupplyOperation { get; set; }
        public CurrentCreditAccountInfo CurrentCreditAccount { get; set; }
        public MemoryErrorInfo MemoryError { get; set; }
        public ProgramFaultInfo ProgramFault { get; set; }
        public DeviceIdentifierInfo DeviceIdentifier { get; set; }
        public FirmwareImageInfo FirmwareImage { get; set; }
        public RetainCreditUtrnInfo RetainCreditUtrn { get; set; }
        public SecurityInfo Security { get; set; }
        public DebtChangeSnapshotInfo DebtChange { get; set; }
        public CosCotSnapshotInfo CotCos { get; set; }
        public UnauthorisedAttemptInfo UnauthorisedAttempts { get; set; }
        public AuxiliarySupplyControlSnapshotInfo AuxSupplyControl { get; set; }
        public AuxiliarySupplyStateSnapshotInfo AuxSupplyState { get; set; }
        public MrasurementUnitInfo MeasurementUnit { get; set; }
        public PulseWeightageInfo PulseWeightage { get; set; }
        public LocalConfigurationControlInfo LocalConfigurationControl { get; set; }
        public RCRConfigurationInfo RCRConfiguration { get; set; }
        public TimeSourceConfigurationInfo TimeSourceConfiguration { get; set; }
        public CalorificValueInfo CalorificValue { get; set; }
                
        /// <summary>
        /// Returns the number of bytes the whole record took, header plus payload, so callers can
        /// add it to their running offset.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;

            // Long Events get Extended Event Code
            mEventCode = buffer[offset++];
            // A first byte below 0xFF is the code itself, one byte long. A first byte of 0xFF
            // means the code follows as a 16-bit value, making the code field three bytes.
            if (mEventCode == 0xFF)
                mEventCode = buffer.ReadUInt16(ref offset);

            this.EventTime = ZsepUtils.ReadUtcTime(buffer, ref offset);

            this.EventDataType = (ZbEventDataType)buffer[offset++];
            // The payload has no length prefix, so its size is known only by parsing it with the
            // class matching this type; each case adds that class's returned length to the offset.
            switch (this.EventDataType)
            {
                case ZbEventDataType.RejectedUtrn:
                    this.RejectedUtrn = new RejectedUtrnInfo();
                    offset += RejectedUtrn.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.VendUtrn:
                   this.VendUtrn = new VendUtrnInfo();
                   offset += VendUtrn.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.SupplyControlUtrn:
                    SupplyControlUtrn = new SupplyControlUtrnInfo();
                    offset += SupplyControlUtrn.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.EngineeringUtrn:
                    EngineeringUtrn = new EngineeringUtrnInfo();
                    offset += EngineeringUtrn.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.PrepaymentAccount:
                    PrepaymentAccount = new PrepaymentAccountInfo();
                    offset += PrepaymentAccount.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.MeterConfiguration:
                    MeterConfiguration = new MeterConfigurationInfo();
                    offset += MeterConfiguration.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.MeterConfigurationActivation:
                    MeterConfigurationActivation = new MeterConfigurationActivationInfo();
                    offset += MeterConfigurationActivation.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.Transaction:
                    Transaction = new TransactionInfo();
                    offset += Transaction.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.DeviceTime:
                    DeviceTime = new DeviceTimeInfo();
                    offset += DeviceTime.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.SupplyOperation:
                    SupplyOperation = new SupplyOperationInfo();
                    offset += SupplyOperation.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.AccountBalance:
                    CurrentCreditAccount = new CurrentCreditAccountInfo();
                    offset += CurrentCreditAccount.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.MemoryError:
                    MemoryError = new MemoryErrorInfo();
                    offset += MemoryError.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.ProgramFault:
                    ProgramFault = new ProgramFaultInfo();
                    offset += ProgramFault.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.DeviceIdentifier:
                    DeviceIdentifier = new DeviceIdentifierInfo();
                    offset += DeviceIdentifier.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.FirmwareImage:
                    FirmwareImage = new FirmwareImageInfo();
                    offset += FirmwareImage.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.RetainCreditUtrn:
                    RetainCreditUtrn = new RetainCreditUtrnInfo();
                    offset += RetainCreditUtrn.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.Security:
                    Security = new SecurityInfo();
                    offset += Security.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.DebtChange:
                    DebtChange = new DebtChangeSnapshotInfo();
                    offset += DebtChange.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.CotCos:
                    CotCos = new CosCotSnapshotInfo();
                    offset += CotCos.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.AttackCounter:
                    UnauthorisedAttempts = new UnauthorisedAttemptInfo();
                    offset += UnauthorisedAttempts.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.AuxiliarySupplyControl:
                    AuxSupplyControl = new AuxiliarySupplyControlSnapshotInfo();
                    offset += AuxSupplyControl.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.AuxiliarySupplyState:
                    AuxSupplyState = new AuxiliarySupplyStateSnapshotInfo();
                    offset += AuxSupplyState.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.MeasurementUnit:
                    MeasurementUnit = new MrasurementUnitInfo();
                    offset += MeasurementUnit.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.PulseWeightage:
                    PulseWeightage = new PulseWeightageInfo();
                    offset += PulseWeightage.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.LocalConfigurationControlUTRN:
                    LocalConfigurationControl = new LocalConfigurationControlInfo();
                    offset += LocalConfigurationControl.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.RippleControlReceiverConfigurationActivation:
                    RCRConfiguration = new RCRConfigurationInfo();
                    offset += RCRConfiguration.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.MeterTimeSourceConfiguration:
                    TimeSourceConfiguration = new TimeSourceConfigurationInfo();
                    offset += TimeSourceConfiguration.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.CalorificValue:
                    CalorificValue = new CalorificValueInfo();
                    offset += CalorificValue.Unpack(buffer, offset);
                    break;
                case ZbEventDataType.NoParameters:
                    // Do Nothing - no param to unpack
                    break;
                // An unknown type throws because the payload's length, and so the start of the
                // next record, cannot be found; the whole log response fails with it.
                default:
                    throw new InterpretationException(string.Format("ZbEventDataType type {0} not supported", EventDataType));
            }

            return offset - oldOffset;
        }
    }

    /// <summary>
    /// Meter Event Data container
    /// </summary>
    public class MeterEventData : EventData
    {
        /// <summary>
        /// Exposes the stored code as a meter event code; the getter converts the full 16-bit
        /// stored value.
        /// </summary>
        public ZbEventCode EventCode
        {
            get { return (ZbEventCode)mEventCode; }
            set { mEventCode = (byte)value; }
        }
    }


    /// <summary>
    /// Module Event Data container
    /// </summary>
    public class ModuleEventData : EventData
    {
        /// <summary>
        /// Exposes the stored code as a module event code through a one-byte cast.
        /// </summary>
        public ZbModuleEventCode EventCode
        {
            get { return (ZbModuleEventCode)(byte)mEventCode; }
            set { mEventCode = (byte)value; }
        }
    }


    public class RejectedUtrnInfo
    {
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public string Utrn { get; set; }
        public ZbUtrnStatus UtrnStatus { get; set; }
        public ZbUtrnType UtrnType { get; set; }
        /// <summary>
        /// Wire order: originating-device byte, the UTRN as a short string read by
        /// ZsepUtils.ReadShortString, a status byte, then a type byte. The returned length varies
        /// with the string.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset) 
        {
            int oldOffset = offset;
            
            this.OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            this.Utrn = ZsepUtils.ReadShortString(buffer, ref offset);
            this.UtrnStatus = (ZbUtrnStatus)buffer[offset++];
            this.UtrnType = (ZbUtrnType)buffer[offset++];
            
            return offset - oldOffset;
        }
    }

    public class VendUtrnInfo
    { 
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public string Utrn { get; set; }
        public byte TrailingDigit { get; set; }
        public ZbVendMode VendMode { get; set; }
        public uint VendAmount { get; set; }
        public ZbCurrencyCode CurrencyCode { get; set; }

        /// <summary>
        /// Wire order differs from property order: device byte, UTRN short string, 16-bit currency
        /// code, trailing-digit byte, vend-mode byte, then the unsigned 32-bit amount.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            
            this.OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            this.Utrn = ZsepUtils.ReadShortString(buffer, ref offset);
            this.CurrencyCode = (ZbCurrencyCode)buffer.ReadUInt16(ref offset);
            this.TrailingDigit = buffer[offset++];
            this.VendMode = (ZbVendMode)buffer[offset++];
            this.VendAmount = buffer.ReadUInt32(ref offset);
            
            return offset - oldOffset;
        }
    }


    public class SupplyControlUtrnInfo
    { 
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public string Utrn { get; set; }
        public DateTime ActivationTime { get; set; }
        public ZbSupplyState IntendedSupplyState { get; set; }

        /// <summary>
        /// Reads the device byte, the UTRN short string, the activation time in the same UTC format
        /// used for event times, then the intended supply-state byte.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            
            this.OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            this.Utrn = ZsepUtils.ReadShortString(buffer, ref offset);
            this.ActivationTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            this.IntendedSupplyState = (ZbSupplyState)buffer[offset++];
            
            return offset - oldOffset;
        }
    }

    public class EngineeringUtrnInfo
    { 
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public string Utrn { get; set; }
        public ZbActionFlag[] ActionFlags { get; set; }

        /// <summary>
        /// After the device byte and UTRN comes a 32-bit bit field that is expanded into the list
        /// of action flags.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            
            this.OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            this.Utrn = ZsepUtils.ReadShortString(buffer, ref offset);

            List<ZbActionFlag> actionFlags = new List<ZbActionFlag>();
            uint flags = buffer.ReadUInt32(ref offset);
            // Each set bit i becomes action flag i, in ascending order; e.g. flags 0x00000005 give
            // flags 0 and 2, and a zero field gives an empty array.
            for (int i = 0; i <= 31; i++)
            {
                if (((flags >> i) & 0x01) == 1)
                {
                    actionFlags.Add((ZbActionFlag)(byte)i);
                }
            }
            ActionFlags = actionFlags.ToArray();
            return offset - oldOffset;
        }
    }

    public class PrepaymentAccountInfo
    { 
        public ZbAccountChangeReason AccountChangeReason { get; set; }
        public ZbAccountType AccountType { get; set; }
        public byte TrailingDigit { get; set; }
        public ZbCurrencyCode CurrencyCode { get; set; }
        public ZbPrepayAccountMode Mode { get; set; }
        public uint Amount { get; set; }
        public int PreviousBalance { get; set; }
        public int NewBalance { get; set; }

        /// <summary>
        /// Reads the reason and account-type bytes, a 16-bit currency code, the trailing digit, the
        /// mode and an unsigned 32-bit amount. It then reads the previous and new balances as
        /// signed 32-bit values, so balances can be negative; 18 bytes in all.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            
            this.AccountChangeReason = (ZbAccountChangeReason)buffer[offset++];
            this.AccountType = (ZbAccountType)buffer[offset++];
            this.CurrencyCode = (ZbCurrencyCode)buffer.ReadUInt16(ref offset);
            this.TrailingDigit = buffer[offset++];
            this.Mode = (ZbPrepayAccountMode)buffer[offset++];
            this.Amount = buffer.ReadUInt32(ref offset);
            this.PreviousBalance = buffer.ReadInt32(ref offset);
            this.NewBalance = buffer.ReadInt32(ref offset);

            return offset - oldOffset;
        }
    }

    public class MeterConfigurationInfo
    {
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public uint IssuerId { get; set; }
        public List<ZbMeterconfigSectionType> SectionFlags { get; set; }

        /// <summary>
        /// Reads the device byte and a 32-bit issuer id, then a 32-bit mask whose set bits become
        /// section types.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            this.IssuerId = buffer.ReadUInt32(ref offset);
            uint sectionFlags = buffer.ReadUInt32(ref offset);

            this.SectionFlags = new List<ZbMeterconfigSectionType>();
            // Setting bit i adds section type i, lowest bit first; e.g. a mask of 0x0A yields
            // sections 1 and 3, and a zero mask leaves the list empty.
            for (int i = 0; i < 32; ++i)
            {
                if (((sectionFlags >> i) & 0x01) == 1)
                {
                    this.SectionFlags.Add((ZbMeterconfigSectionType)(byte)i);
                }
            }
            return offset - oldOffset;
        }
    }

    public class MeterConfigurationActivationInfo
    {
        public ZbMeterconfigSectionType SectionType { get; set; }
        public uint IssuerId { get; set; }

        /// <summary>
        /// Fixed 5 bytes: a section-type byte and a 32-bit issuer id.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.SectionType = (ZbMeterconfigSectionType)buffer[offset++];
            this.IssuerId = buffer.ReadUInt32(ref offset);
            return offset - oldOffset;
        }
    }

    public class TransactionInfo
    {
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public uint IssuerId { get; set; }

        /// <summary>
        /// Fixed 5 bytes: a device byte and a 32-bit issuer id.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            this.IssuerId = buffer.ReadUInt32(ref offset);
            return offset - oldOffset;
        }
    }

    public class DeviceTimeInfo
    {
        public ZbOriginatingDevice OriginatingDevice { get; set; }
        public uint IssuerId { get; set; }
        public DateTime OldTime { get; set; }
        public int OldTimeZone { get; set; }

        /// <summary>
        /// Reads the device byte, the issuer id, the previous device time in UTC format, and the
        /// previous time zone as a signed 32-bit value.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.OriginatingDevice = (ZbOriginatingDevice)buffer[offset++];
            this.IssuerId = buffer.ReadUInt32(ref offset);
            this.OldTime = ZsepUtils.ReadUtcTime(buffer, ref offset);
            this.OldTimeZone = buffer.ReadInt32(ref offset);
            return offset - oldOffset;
        }
    }

    public class SupplyOperationInfo
    {
        public ZbSwitchOperationReason SupplyOperationReason { get; set; }

        /// <summary>
        /// One byte: the reason for the supply switch operation.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.SupplyOperationReason = (ZbSwitchOperationReason)buffer[offset++];
            return offset - oldOffset;
        }
    }

    public class CurrentCreditAccountInfo
    {
        public ZbCurrencyCode CurrencyCode { get; set; }
        public byte TrailingDigit { get; set; }
        public int AccountBalance { get; set; }

        /// <summary>
        /// Reads the currency code from two bytes, a trailing-digit byte, then a signed 32-bit
        /// balance that may be negative; 7 bytes in all.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.CurrencyCode = (ZbCurrencyCode)buffer.ReadInt16(ref offset);
            this.TrailingDigit = buffer[offset++];
            this.AccountBalance = buffer.ReadInt32(ref offset);
            return offset - oldOffset;
        }
    }

    public class MemoryErrorInfo
    {
        public ZbMemoryType MemoryType { get; set; }
        public uint Address { get; set; }

        /// <summary>
        /// Fixed 5 bytes: a memory-type byte and a 32-bit address.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.MemoryType = (ZbMemoryType)buffer[offset++];
            this.Address = buffer.ReadUInt32(ref offset);
            return offset - oldOffset;
        }
    }

    public class ProgramFaultInfo
    {
        public ZbFaultType FaultType { get; set; }

        /// <summary>
        /// One byte: the fault type.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.FaultType = (ZbFaultType)buffer[offset++];
            return offset - oldOffset;
        }
    }

    public class DeviceIdentifierInfo
    {
        public zbDeviceIdentifierType DeviceIdentifierType { get; set; }
        public string DeviceIdentifier { get; set; }

        /// <summary>
        /// Reads a type byte, then the identifier as a short string; the returned length varies
        /// with the string.
        /// </summary>
        internal int Unpack(byte[] buffer, int offset)
        {
            int oldOffset = offset;
            this.DeviceIdentifierType = (zbDeviceIdentifierType)buffer[offset++];
            this.DeviceIdentifier = ZsepUtils.ReadShortString(buffer, ref offset);
            return offset - oldOffset;
        }
    }
}
