/*
 * Returns a result code for a configuration name. The online path ignores Obj and reads the name
 * from the passed configuration data. The offline path casts Obj to Cfg_ConfigurationName; with no
 * try block, a failed cast makes the name read throw to the caller. Length is checked before
 * characters, so a name of the wrong length reports InvalidName even if it also holds bad
 * characters.
 */
using IxmeLio.Interface;
using VelriNex;
using ZalviLin;
using System.Text.RegularExpressions;
using ConfigurationData = VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    /// <summary>
    /// Validates the configuration name length and, offline only, its characters.
    /// </summary>
    public class ValidateConfigurationName : IValidateSections
    {
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, Cfg_ConfigurationData AObjCfgData)
        {
            int liErrorCode = (int)ResultCode.NoError;
            // The length must equal MinCharLimitForName exactly, not merely reach it.
            if (AObjCfgData.FObjConfigurationName.FConfigName.Length != (int)ConfigurationData.ConfigurationName.MinCharLimitForName)
            {
                return (int)ResultCode.InvalidName;
            }
            return liErrorCode;
        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int liErrorCode = (int)ResultCode.NoError;

            string lsName = (Obj as ConfigurationData.Cfg_ConfigurationName).FConfigName;
            if (lsName.Length != (int)ConfigurationData.ConfigurationName.MinCharLimitForName)
            {
                return (int)ResultCode.InvalidName;
            }
            else if (!Regex.IsMatch(lsName, @"^[a-zA-Z0-9_]+$"))
            {
                // Reached when any character is outside ASCII letters, digits and underscore, e.g.
                // "ab-1" fails while "ab_1" passes.
                return (int)ResultCode.InvalidCharaterInName;
            }

            return liErrorCode;
        }
    }
}
