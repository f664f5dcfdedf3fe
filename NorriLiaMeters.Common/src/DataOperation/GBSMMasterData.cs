/*
 * Declares plain record types for reference data, all nested inside GBSMMasterData. The classes
 * have only auto-properties and no logic, and most pair an integer key with descriptive strings.
 * DisplayConfigParameters is the one that ConfigDisplaySettings fills when it decodes display code
 * entries from a buffer.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace NorriLiaMeters.Common.DataOperation
{
    /// <summary>
    /// The outer class holds no data and serves only as a scope, so nested types are named as
    /// GBSMMasterData.ProductMst and so on.
    /// </summary>
    public class GBSMMasterData
    {
        /// <summary>
        /// The constructor does nothing, and none of the nested types needs an outer instance.
        /// </summary>
        public GBSMMasterData()
        {

        }

        /// <summary>
        /// PId matches the PId of ProductVersionMst, and PTypeId matches the key of ProductTypeMst,
        /// by name and type. Nothing here enforces that link.
        /// </summary>
        public class ProductMst
        {
            public int PId { get; set; }
            public string ProductName { get; set; }
            public int PTypeId { get; set; }
            public string FileType { get; set; }
        }

        public class MeterModeMst
        {
            public int MModeId { get; set; }
            public string MModeDescription { get; set; }
        }

        public class ProductTypeMst
        {
            public int PTypeId { get; set; }
            public string PTypeDescription { get; set; }
        }

        public class ProductVersionMst
        {
            public int PId { get; set; }
            public string VersionNo { get; set; }
            public string SuppSectionId { get; set; }
            public int VersionRefNo { get; set; }
            public string ClemName { get; set; }
        }

        public class SectionMst
        {
            public int SectionId { get; set; }
            public string SectionName { get; set; }
            public int SectionParentId { get; set; }
        }

        public class ChargingSchemeMst
        {
            public int CSId { get; set; }
            public string CSDescription { get; set; }
        }

        public class TariffTypeMst
        {
            public int TTypeId { get; set; }
            public string TTypeDescription { get; set; }
        }

        public class TimeReferenceEnum
        {
            public int TimeRefId { get; set; }
            public string TimeReference { get; set; }
            public string Description { get; set; }
        }

        public class AuxSwOption
        {
            public int ASOId { get; set; }
            public string ASODescription { get; set; }
        }

        public class CalorificValueUnit
        {
            public int CVUnitId { get; set; }
            public string CVUnitDescription { get; set; }
        }

        public class CO2Unit
        {
            public int UnitId { get; set; }
            public string UnitDescription { get; set; }
        }

        public class CompatibilityMode
        {
            public int CModeId { get; set; }
            public string CModeDescription { get; set; }
        }

        public class PeriodDuration
        {
            public int PeriodDurId { get; set; }
            public string PeriodDurDescription { get; set; }
        }

        public class ProfileTypeIntervalPeriod
        {
            public int IntervalPeriodId { get; set; }
            public string IntervalPeriodDesc { get; set; }
        }

        public class SupplyDisconnectionControl
        {
            public int SDCId { get; set; }
            public string SDCDescription { get; set; }
        }

        public class TariffResolutionPeriod
        {
            public int TariffResId { get; set; }
            public string TariffResDescription { get; set; }
        }

        public class ProfileParameterMst
        {
            public int ProfileParameterId { get; set; }
            public string ProfileParameterDesc { get; set; }
            public string ProfileParameterUnit { get; set; }
        }

        /// <summary>
        /// HANalarm, WANalarm, EventLogging and SwitchOperation are plain int values rather than
        /// bool, so this class sets no range on them.
        /// </summary>
        public class EventsSupported
        {
            public int EventId { get; set; }
            public string EventDescription { get; set; }
            public int HANalarm { get; set; }
            public int WANalarm { get; set; }
            public int EventLogging { get; set; }
            public int SwitchOperation { get; set; }
        }

        public class VarFileParameters
        {
            public int ParameterID { get; set; }
            public string ParameterName { get; set; }
            public string Description { get; set; }
        }

        public class SupplierMst
        {
            public int SupplierId { get; set; }
            public string SupplierName { get; set; }
        }

        /// <summary>
        /// Start and end are independent DateTime values and DST_offset has no stated unit. Nothing
        /// here checks that the start comes before the end.
        /// </summary>
        public class DSTmasterList
        {
            public int DST_ID { get; set; }

            public DateTime StartDateTime { get; set; }

            public DateTime EndDateTime { get; set; }

            public int DST_offset { get; set; }

        }

        public class ServicePointValidity
        {
            public int SPID { get; set; }

            public string SPDescription { get; set; }

        }

        public class MetroLedParameter
        {
            public int ParameterCode { get; set; }
            public string ParameterName { get; set; }
        }

        public class TimeControlParameter
        {
            public int ParameterCode { get; set; }
            public string ParameterName { get; set; }
        }

        public class RandomizationMethod
        {
            public int MethodCode { get; set; }
            public string MethodName { get; set; }
        }

        public class DisplayResolutionParameters
        {
            public int ResolutionCode { get; set; }
            public string ResolutionName { get; set; }
        }

        public class DisplayConfiguration
        {
            public int DisplayConfigId { get; set; }
            public string DisplayConfigDesc { get; set; }
            public string DisplayConfigCode { get; set; }
        }

        public class DisplayConfiguration_PageList
        {
            public int DisplayPageId { get; set; }
            public string DisplayPageDesc { get; set; }
        }

        /// <summary>
        /// ConfigDisplaySettings.AddtoList fills every property: the two 16-bit values come from
        /// the buffer, the page strings from PageType, and Displayname from a lookup on the code.
        /// </summary>
        public class DisplayConfigParameters
        {
            public string Displayname { get; set; }
            /// <summary>
            /// Held as ushort to match the 16-bit write and read. Formatted in hex and padded to
            /// four digits, it becomes the lookup key for Displayname.
            /// </summary>
            public ushort Displaycode { get; set; }
            public string PageNo { get; set; }
            public string PageId { get; set; }
            /// <summary>
            /// Packed after Displaycode in each four-byte entry.
            /// </summary>
            public ushort DisplayIdentifier { get; set; }
        }
    }
    
}
