/*
 * Reports whether a configuration section is supported. The try block only returns true, so every
 * section number is reported as supported and the logging path is never reached.
 */
using System;
using Spark.Extensions;

namespace MultiUtilityPipit.ConfigurationData
{
    public class ConfigurationUtility
    {
        #region Functions
        /// <summary>
        /// To Return true if the section is supported
        /// </summary>
        public static bool IsSectionSupported(int SectionNumber)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "IsSectionSupported :" + "SectionNumber :" + SectionNumber.ToString() + " :Exception:" + ex.Message);
            }
            return false;
        }
        #endregion
    }
}
