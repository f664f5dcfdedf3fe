/*
 * Holds the billing section: a list of BillingRecord dates, the option lists for the apply and
 * start choices, and the supported features in BillingOptions. It also holds a limit on the number
 * of dates, a disabled flag and an int billing time. The nested enums give numeric codes for the
 * apply and start choices. There is no constructor, so lists and objects start null, flags start
 * false and the time starts 0.
 */
using System;
using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    public class Cfg_BillingData
    {
        //variable defined here

        private List<Cfg_Parameters> ObjListBillingApply;

        private List<Cfg_Parameters> ObjListBillingStart;

        private List<BillingRecord> ObjListBillingrecord;

        private BillingOptions ObjOptions;

        private StructSectionMaster ObjSectionInfo;

        private bool SectionConfigured;

        /// <summary>
        /// Nothing in this class compares FObjListBillingrecord.Count with this limit, so the list
        /// can hold more dates than the limit allows.
        /// </summary>
        private LimitRecord ObjBillingNoofDatesLimit;

        private bool BillingDisabled;

        /// <summary>
        /// This is an int backing FBillingTime, and it reads as 0 until set.
        /// </summary>
        private int BillingTime;
        //Property defined here

        public LimitRecord FObjBillingNoofDatesLimit
        {
            get { return ObjBillingNoofDatesLimit; }
            set { ObjBillingNoofDatesLimit = value; }
        }

        public bool FSectionConfigured
        {
            get { return SectionConfigured; }
            set { SectionConfigured = value; }
        }
        
        public StructSectionMaster FObjSectionInfo
        {
            get { return ObjSectionInfo; }
            set { ObjSectionInfo = value; }
        }

        public BillingOptions FObjOptions
        {
            get { return ObjOptions; }
            set { ObjOptions = value; }
        }

        public List<BillingRecord> FObjListBillingrecord
        {
            get { return ObjListBillingrecord; }
            set { ObjListBillingrecord = value; }
        }

        public List<Cfg_Parameters> FObjListBillingStart
        {
            get { return ObjListBillingStart; }
            set { ObjListBillingStart = value; }
        }

        public List<Cfg_Parameters> FObjListBillingApply
        {
            get { return ObjListBillingApply; }
            set { ObjListBillingApply = value; }
        }

        public bool FBillingDisabled
        {
            get { return BillingDisabled; }
            set { BillingDisabled = value; }
        }

        public int FBillingTime
        {
            get { return BillingTime; }
            set { BillingTime = value; }
        }

        /// <summary>
        /// Codes of the apply list: 1 keeps day and month only (every year), 2 keeps the year.
        /// </summary>
        public enum BillingApplyType
        {
            Everyyear = 1,
            Selectedyear = 2
        }

        /// <summary>
        /// Codes of the start (day of week) list: the billing-aware start is the date itself, day of
        /// week 15 (none), the code 050's holiday check also takes for a selected-year date.
        /// </summary>
        public enum StartFromType
        {
            Billingawarecurrenttime = 15
        }
    }

    /// <summary>
    /// The date is a DateTime, while the apply type and day-of-week type are strings. Nothing here
    /// ties those strings to the BillingApplyType or StartFromType codes.
    /// </summary>
    public class BillingRecord
    {
        #region Variables

        /// <summary>
        /// This reads as DateTime.MinValue if it is never assigned.
        /// </summary>
        private DateTime BillDate;
        private string ApplyType;
        private string DOWType;
        #endregion

        #region Properties

        public DateTime FBillDate
        {
            get { return BillDate; }
            set { BillDate = value; }
        }
        public string FApplyType
        {
            get { return ApplyType; }
            set { ApplyType = value; }
        }
        public string FDOWType
        {
            get { return DOWType; }
            set { DOWType = value; }
        }
        /// <summary>
        /// Unlike the other members, this one has no named backing field.
        /// </summary>
        public string FValidationType { get; set; }

        #endregion

    }

    /// <summary>
    /// All three capability flags default to false, and the subsection list is null until set.
    /// </summary>
    public class BillingOptions
    {
        #region Variables

        private bool IsBillDateSupported;
        private bool IsDOWOptionSupported;
        private bool IsBillTimeSupported;
        private List<int> listSubSecSupp;
        #endregion

        #region Properties

        public bool FIsBillDateSupported
        {
            get { return IsBillDateSupported; }
            set { IsBillDateSupported = value; }
        }
        public bool FIsDOWOptionSupported
        {
            get { return IsDOWOptionSupported; }
            set { IsDOWOptionSupported = value; }
        }
        public List<int> FlistSubSecSupp
        {
            get { return listSubSecSupp; }
            set { listSubSecSupp = value; }
        }      
        public bool FIsBillTimeSupported
        {
            get { return IsBillTimeSupported; }
            set { IsBillTimeSupported = value; }
        }


        #endregion

    }
}
