using System;
using System.Collections.Generic;
using Spark.Extensions;
using static LibertyMeters.DataOperation.LibertyMetersMasterData;

namespace LibertyMeters.Common
{
    /// <summary>
    /// Process-wide store of GlobalData for each product, with the key of the product currently in
    /// use.
    /// </summary>
    static class GlobalDataInfo 
    {
        /// <summary>
        /// Null until a product is chosen; using it as a dictionary key while it is still null
        /// throws ArgumentNullException.
        /// </summary>
        public static string ProductInfoKey = null;
        public static int CurrentVersionRefNo = 0;
        public static GlobalData gGlobalData;
        
        /// <summary>
        /// This flag is to set info whether the updation is already
        /// been done in editor
        /// </summary>
        public static  bool UpdatedOnLoad = false;

        /// <summary>
        /// This flag is to check whether set DefaultConfiguration button is selected or not
        /// </summary>
        public static bool blnSetDefaultConfig = false;

        public static  Dictionary<String,GlobalData> GlobalDataDic =new Dictionary<string,GlobalData>();
        /// <summary>
        /// Replaces any entry already held under the same key, so the last GlobalData stored for a
        /// product wins.
        /// </summary>
        public static void FillNewMeterInfo(String key, GlobalData gd)
        {
            if (GlobalDataDic.ContainsKey(key))
            {
                GlobalDataDic.Remove(key);
            }
            GlobalDataDic.Add(key, gd);
        }
        public static List<LogicalSectionMaster> lstLogicalSections = new List<LogicalSectionMaster>();
    }
}
