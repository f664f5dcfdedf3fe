using System.Collections.Generic;

namespace VelriNex.ConfigurationData
{
    /// <summary>
    /// One logical section of the configuration as the database lists it, with the struct
    /// sections that belong to it. FObjStructSectionMaster stays null until assigned.
    /// </summary>
    public class Cfg_SectionInformation
    {
        public int FLogicalSectionMstRefNo { get; set; }

        public string FLogicalSectionName { get; set; }

        public int FLogicalSectionOrderID { get; set; }

        public List<StructSectionMaster> FObjStructSectionMaster { get; set; }
    }

    /// <summary>
    /// One struct section (the unit written to and read from the meter) with its sub sections.
    /// The flags record whether the user visited the section, whether it is configured and
    /// whether the meter supports it.
    /// </summary>
    public class StructSectionMaster
    {
        public int FStructSectionNumber { get; set; }

        public string FStructSectionName { get; set; }

        public int FStructSectionMstRefNo { get; set; }

        public int FLogicalSectionMstRefNo { get; set; }

        public bool FIsConfigured { get; set; }

        public bool FIsVisited { get; set; }

        public bool FIsSupported { get; set; }

        /// <summary>
        /// Set when the section was read as part of its logical section from another screen, so
        /// the screen of the section reloads its values.
        /// </summary>
        public bool FIsLogicalGetFlag { get; set; }

        public List<StructSubSectionMaster> FObjListStructSubSectionMaster { get; set; }
    }

    /// <summary>
    /// One sub section of a struct section, with the options it offers.
    /// </summary>
    public class StructSubSectionMaster
    {
        public int StructSubSecMstRefNo { get; set; }

        public int StructSubSectionID { get; set; }

        public string StructSubSectionName { get; set; }

        public int StructSectionMstRefNo { get; set; }

        public List<OptionMaster> FObjListOptionMaster { get; set; }
    }

    /// <summary>
    /// One option of a sub section; FOptionMstRefNo is the option ID the option providers look
    /// for.
    /// </summary>
    public class OptionMaster
    {
        public int FOptionMstRefNo { get; set; }

        public string FOptionName { get; set; }

        public int FStructSubSecMstRefNo { get; set; }
    }
}
