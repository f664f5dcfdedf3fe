/*
 * Defines the data shapes for addressing and carrying DLMS/COSEM values. ObisCode's six bytes
 * identify an object. VARVALUE carries a raw value with a type tag. Composite structs such as
 * REGISTER, PROFILE, CLOCK and SCRIPT_TABLE nest these two. DLMSRequiredInput ties an OBIS code to
 * a class, an attribute or method, and optional selective-access parameters. Apart from
 * RegisterData, every type is a struct, so assigning one copies its fields, while any arrays
 * inside stay shared between the copies.
 */
using System;
using DLMS;
namespace DLMS
{
    public class DataStructure
    {
        /// <summary>
        /// An array field that stays null until assigned, since no constructor fills it.
        /// </summary>
        public DataStructure.CAPTURE_OBJECT[] CaptureObjects;


        /// <summary>
        /// All five fields are present whatever the selector says; the struct itself does not tie
        /// the dates or the offset and count to any selector value.
        /// </summary>
        public struct DataSelectivity
        {
            public DataStructure.SELECTOR_ENUM selector;
            public UInt32 offset;
            public UInt32 count;

            public System.DateTime startDate;
            public System.DateTime endDate;
        }

        #region Old APi datastructures 

        public struct OnLineData
        {

            public string MetSrNo;
            public string MetDateTime;

            public RegisterData[] Data;
            public bool IsDataAvailable;

            /// <summary>
            /// Unsigned counters, so decrementing one past zero wraps around to UInt32.MaxValue in
            /// an unchecked context.
            /// </summary>
            public UInt32 Attempts;
            public UInt32 Failed;
        }

        #endregion
      
        /// <summary>
        /// The one reference type here, so copies of a RegisterData share one instance, unlike the
        /// structs around it. The reading is kept as text, together with its unit and a signed
        /// scaler.
        /// </summary>
        public class RegisterData
        {
            public ObisCode Obis;
            public UInt16 classId;
            public string Value;
            public string Unit;
            public sbyte Scaler;

            public DateTime? dateTime;
            /// <summary>
            /// Starts at 0 when the parameterless constructor is used; the other constructor always
            /// sets it.
            /// </summary>
            public int ValueType = 0; 

            public RegisterData()
            {
            }

            /// <summary>
            /// Assigns all seven fields from its arguments and makes no checks, so null strings or
            /// a null timestamp are kept as given.
            /// </summary>
            public RegisterData(ObisCode aObis, ushort aClassID,string aValue,string aUnit,sbyte aScaler, DateTime? aDateTime, int aValueType )
            {
                Obis = aObis;
                classId = aClassID;
                Value = aValue;
                Unit = aUnit;
                dateTime = aDateTime;
                Scaler = aScaler;
                ValueType = aValueType;
            }
        }

     
        public struct ProcessData
        {
            public byte[] DataValue;
            public int DataType;
        }

        public struct DATA
        {
            public ObisCode obis;
            public VARVALUE value;
        }

        public struct REGISTER
        {
            public ObisCode obis;
            public VARVALUE value;
            public SCALERUNIT scaler_unit;
        }

        public struct EXTREGISTER
        {
            public ObisCode obis;
            public VARVALUE value;
            public SCALERUNIT scaler_unit;
            public VARVALUE status;
            public ClockDateTime captureTime;
        }

        public struct SCALERUNIT
        {
            /// <summary>
            /// Stored as an unsigned byte, while RegisterData.Scaler is an sbyte; converting
            /// between them needs an explicit cast, under which 253 maps to -3.
            /// </summary>
            public byte scaler;
            public UNIT_ENUM unit;
        }

        public struct PROFILE
        {
            public ObisCode obis;
            /// <summary>
            /// The count fields next to the arrays in this struct are separate values; nothing
            /// keeps numEntries or numCapObjects equal to the array Length, so code that fills an
            /// array must set its count too.
            /// </summary>
            public PROFILEBUF_ENTRY[] entries;
            public ushort numEntries;
            public CAPTURE_OBJECT[] capObjects;
            public uint numCapObjects;
            public uint capture_period;
            public SORTMETH_ENUM sort_meth;
            public CAPTURE_OBJECT sort_obj;
            public uint entries_in_use;
            public uint max_entries;
        }

        public struct SelAccessParams
        {
            public byte selector;
            public OBJ7ATTR2_PARAMS obj7attr2Params;
        }

        public struct OBJ7ATTR2_PARAMS
        {
            public RANGE_PARAMS rangeParams;
            public ENTRY_PARAMS entryParams;
        }

        public struct PROFILEBUF_ENTRY
        {
            public UInt32 numValues;
            public VARVALUE[] entryValues;
        }

        public struct ClockDateTime
        {
            public uint year;
            public byte month;
            public byte dayOfMonth;
            public byte dayOfWeek;
            public byte hour;
            public byte minute;
            public byte second;
            /// <summary>
            /// Each part of the date and time has its own field; nothing here checks ranges such as
            /// a month from 1 to 12.
            /// </summary>
            public byte hundredths;
            public uint deviation;
            public byte clock_status;
        }

        public struct CLOCK
        {
            public ObisCode obis;
            public ClockDateTime datetime;
            public Int32 time_Zone;
            public byte status;
            public DateTime daylight_begin;
            public DateTime daylight_end;
            public char daylight_deviation;
            public byte daylight_enabled;
        }

        public struct SCRIPT_TABLE
        {
            public ObisCode obis;
            public VARVALUE param;
            public SCRIPT_SET[] scripts;
            public uint numScripts;
        }

        public struct HDLC_Setup
        {
            public ObisCode obis;
            public uint device_address;
        }
        public struct IPv4SETUP
        {
            public ObisCode obis;
            public uint IPAddress;
            public uint SubnetMask;
            public uint Gateway_IP_addr;
        }

        /// <summary>
        /// Despite its name, this is an ordinary struct with no explicit layout, so all its members
        /// exist side by side rather than overlapping in memory.
        /// </summary>
        public struct DLMS_UNION
        {
            public byte result;
            public DATA  Data;
            public REGISTER Register;
            public EXTREGISTER ExtRegister;
            public PROFILE Profile;
            public CLOCK Clock;
            public SCRIPT_TABLE ScriptTable;
            public HDLC_Setup hdlcSetup;
            public IPv4SETUP ipV4;
        }

        public struct VARVALUE
        {
            /// <summary>
            /// valType is a tag for the bytes in value; valLength is a ushort, so it can record at
            /// most 65535, and it is not tied to value.Length.
            /// </summary>
            public byte valType;
            public ushort valLength;
            public byte[] value;
        }

        public struct ACCESS_RIGHT
        {
            public ATTR_ACCESS[] attr_access;
            public byte numAttr;
            public METH_ACCESS[] meth_access;
            public byte numMeth;
        }

        public struct OBJLIST_LN_ELEM
        {
            public ushort class_id;
            public byte version;
            public ObisCode obis;
            public ACCESS_RIGHT access_right;
        }

        public struct RANGE_PARAMS
        {
            public CAPTURE_OBJECT restrictingObject;
            public VARVALUE fromValue;
            public VARVALUE toValue;
            public CAPTURE_OBJECT[] selectedValues;
            public byte numSelValues;
        }

        public struct ENTRY_PARAMS
        {
            public uint fromEntry;
            public uint toEntry;
            public ushort fromValue;
            public ushort toValue;
        }

        public struct ASSOCLN_ACTN
        {
            public byte reply_length;
            public byte[] rep_hls;
            public byte change_HLS_length;
            public byte[] change_HLS;
            public OBJLIST_LN_ELEM add_object;
            public OBJLIST_LN_ELEM rem_object;
        }

        public struct ACTION_UNION
        {
            public ASSOCLN_ACTN AssocLNAct;
        }

        public struct ACTION_SET
        {
            public SERVID_ENUM serv_id;
            public ushort class_id;
            public ObisCode obis;
            public char index;
            public VARVALUE param;
        }

        /// <summary>
        /// Values run 0 to 2 in declared order, so NOACCESS is the default of an uninitialized
        /// METH_ACCESS.access_mode.
        /// </summary>
        public enum METHOD_ACCESS_ENUM : int
        {
            NOACCESS,
            ACCESS,
            AUTHENTICATED_ACCESS
        }

        public enum SERVID_ENUM : int
        {
            /// <summary>
            /// Starts at 1, so EXECUTE is 2 and the default value 0 matches neither member.
            /// </summary>
            WRITEATTR=1,
            EXECUTE
        }

        public enum SELECTOR_ENUM : int
        {
            NONE,
            RANGE_WISE,
            ENTRY_WISE,
            /// <summary>
            /// The connection controller's names for the three selectors.
            /// </summary>
            NO_SELECTOR = NONE,
            SELECTOR_1 = RANGE_WISE,
            SELECTOR_2 = ENTRY_WISE
        }

        public enum SORTMETH_ENUM : int
        {
            /// <summary>
            /// Numbered from 1, so FARFRMZERO is 6, and a default SORTMETH_ENUM of 0 is not a named
            /// member.
            /// </summary>
            FIFO=1,
            LIFO,
            LARGEST,
            SMALLEST,
            NEARTOZERO,
            FARFRMZERO
        }

        public enum ACCESS_ENUM : int
        {
            /// <summary>
            /// Values 0 to 3 in declared order, so READ_WRITE is 3 and a default ATTR_ACCESS has
            /// NO_ACCESS.
            /// </summary>
            NO_ACCESS,
            READ_ONLY,
            WRITE_ONLY,
            READ_WRITE
        }

        public struct ATTR_ACCESS
        {
            public byte attr_id;
            public ACCESS_ENUM access_mode;
            public byte sel_access;
        }

        public struct METH_ACCESS
        {
            public byte method_id;
            public METHOD_ACCESS_ENUM access_mode;
        }

        public struct CAPTURE_OBJECT
        {
            public ushort class_id;
            public ObisCode obis;
            public byte attr_index;
            public ushort data_index;
        }

        public struct SCRIPT_SET
        {
            public ushort script_id;
            public ACTION_SET[] actions;
            public uint numActions;
        }

        public enum UNIT_ENUM : int
        {
            /// <summary>
            /// Each member's value is its position counting from YEAR = 1; for example
            /// ACTIVE_POWER_W is 27, CURRENT_A is 33, VOLTAGE_V is 35 and CONDUCTANCE_S is 51.
            /// Inserting or removing a member shifts every later value.
            /// </summary>
            YEAR = 1,
            MONTH,
            WEEK,
            DAY,
            HOUR,
            MINUTE,
            SECOND,
            PHASEANGLE_DEG,
            TEMPERATURE_DEG,
            CURRENCY1,
            LENGTH_MET,
            SPEED_MS,
            VOLUME_M3,
            CORRECTED_VOLUME,
            VOLUMEFLUX_M3H,
            CORRECTED_VOLUMFLUX_M3H,
            VOLUMEFLUX_M3D,
            CORRECTED_VOLUMFLUX_M3D,
            VOLUME_L,
            MASS_KG,
            FORCE_N,
            ENERGY_NM,
            PRESSURE_PA,
            PRESSURE_BAR,
            ENRGY_J,
            THERMAL_POWER_JH,
            ACTIVE_POWER_W,
            APPARENT_POWER_VA,
            REACTIVE_POWER_VAR,
            ACTIVE_ENERGY_WH,
            APPARENT_ENERGY_VAH,
            REACTIVE_ENERGY_VARH,
            CURRENT_A,
            ELECTRIC_CHARGE_C,
            VOLTAGE_V,
            ELECTRIC_FIELD_STRENGTH_VM,
            CAPACITY_F,
            RESISTANCE_O,
            RESISTIVITY,
            MAGNETIC_FLUX_WB,
            INDUCTION_T,
            MAGNETIC_FIELD_STRENGTH_AM,
            INDUCTIVITY_H,
            FREQUENCY_H,
            ACTIVE_EGY_METER_CONSTANT_RAC,
            REACTIVE_EGY_METER_CONSTANT_RRE,
            APPARENT_EGY_METER_CONSTANT_RAP,
            VOLTAGE_SQR_HOUR_V2H,
            AMPERE_SQURE_HOUR_A2H,
            MASS_FLUX_KGS,
            CONDUCTANCE_S
        }

        public struct ConfigDetails
        {
            /// <summary>
            /// Every setting, including numeric ones such as TimeOut and RefreshTime, is held as a
            /// string, so parsing is left to the code that reads it.
            /// </summary>
            public string COMPort;
            public string PhyIDs;
            public string Password;
            public string TimeOut;
            public string RefreshTime;
            public string LogFlag;
        }

        /// <summary>
        /// A struct made only of byte fields, so its default equality compares all six bytes; that
        /// is what lets MeterData use it as a dictionary key.
        /// </summary>
        public struct ObisCode
        {
            public byte a;
            public byte b;
            public byte c;
            public byte d;
            public byte e;
            public byte f;
        }

        public struct DLMSRequiredInput
        {
            public ObisCode OBIS_CODE;
            /// <summary>
            /// A byte here, while CAPTURE_OBJECT and OBJLIST_LN_ELEM hold class_id as a ushort, so
            /// class ids above 255 fit only in those wider fields.
            /// </summary>
            public byte ClassId;
            public byte AttributeId;
            public byte methodId;
            public bool IsScaler;
            public ushort Base;
            public SelAccessParams SelParams;
        }

        /// <summary>
        /// Null until assigned; it holds one entry per object to be read.
        /// </summary>
        public DLMSRequiredInput[] DLMSRequiredInputSet;
    }
}
