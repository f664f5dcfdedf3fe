/*
 * Holds master lookup lists for families, categories, meter types and CLEM entries. Each entry
 * carries a RefNo, a name and an ID, and all four lists are null until assigned.
 */
using System.Collections.Generic;

namespace VelriNex.MeterMaster
{
    public class Cfg_MeterMaster
    {
        public List<FamilyMaster> FListFamilyMaster { get; set; }
        public List<CategoryMaster> FListCategoryMaster { get; set; }
        public List<MeterTypeMaster> FListMeterTypeMaster { get; set; }
        public List<ClemMaster> FListClemMaster { get; set; }
    }

    /// <summary>
    /// FamilyMaster carries two more ints beyond its RefNo and ID: a family identifier and a
    /// processor identifier.
    /// </summary>
    public class FamilyMaster
    {
        public int FFamilyMstRefNo { get; set; }
        public string FFamilyName { get; set; }
        public int FFamilyID { get; set; }
        public int FFamilyIdentifier { get; set; }
        public int FProcessorIdentifer { get; set; }
    }

    /// <summary>
    /// The category entries use Class in their member names.
    /// </summary>
    public class CategoryMaster
    {
        public int FClassMstRefNo { get; set; }
        public string FClassName { get; set; }
        public int FClassID { get; set; }
    }

    public class MeterTypeMaster
    {
        public int FMeterTypeMstRefNo { get; set; }
        public string FMeterTypeName { get; set; }
        public int FMeterTypeID { get; set; }
    }

    public class ClemMaster
    {
        public int FClemMstRefNo { get; set; }
        /// <summary>
        /// A CLEM entry stores a FVersionMstRefNo alongside its own FClemMstRefNo.
        /// </summary>
        public int FVersionMstRefNo { get; set; }
        public string FClemName { get; set; }
        public int FClemID { get; set; }
    }
}
