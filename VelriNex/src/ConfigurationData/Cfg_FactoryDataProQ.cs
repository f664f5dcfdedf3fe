/*
 * Holds one factory section with configured and visited flags, four int option fields and a tamper
 * container. The constructor builds that container together with an empty limit list, so callers
 * can add limits straight away.
 */
using VelriNex.FactoryConfig;
using System.Collections.Generic;


namespace VelriNex.ConfigurationData
{
    public class Cfg_FactoryDataProQ
    {
        private StructSectionMaster ObjSectionInfo;

        public bool FIsSectionConfigured { get; set; }
        public bool FIsVisited { get; set; }
        public Cfg_FactoryTamperMain FObjFactoryTamperMain { get; set; }
        public int IEC61850 { get; set; }
        public int MarketType { get; set; }
        public int Freelicensing { get; set; }
        public int SVKlog { get; set; }

        public StructSectionMaster FObjSectionInfo
        {
            get { return ObjSectionInfo; }
            set { ObjSectionInfo = value; }
        }

        //variables initialized here
        public Cfg_FactoryDataProQ()
        {
            FObjFactoryTamperMain = new Cfg_FactoryTamperMain();
            // Cfg_FactoryTamperMain does not create its own list. Without this assignment, the
            // first Add on FObjListFactoryLimits would throw a NullReferenceException.
            FObjFactoryTamperMain.FObjListFactoryLimits = new List<Cfg_FactoryLimitDefinition>();
        }
    }
}
