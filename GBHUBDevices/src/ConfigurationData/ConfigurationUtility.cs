/*
 * Reports whether a configuration section number is supported; every number, including ones
 * outside SectionNames, gets true.
 */
using System;

using Spark.Extensions;

using GBHUBDevices.Common;

namespace GBHUBDevices.ConfigurationData
{
    public class ConfigurationUtility
    {
        public static bool IsSectionSupported(int SectionNumber)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log("ConfigurationUtility", "IsSectionSupported" + " :SectionNumber :" + SectionNumber.ToString() + " :Exception:" + ex.Message);
            }
            return false;
        }
    }
}
