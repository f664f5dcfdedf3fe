/*
 * Validates IEC 61850 communication settings and returns an integer code, where ErrorList NoError
 * means the value passed. The online check takes one edited field from a ValidateSingleParameter
 * and routes it by option id to a ConfigurationUtility check. The sync interval is checked against
 * the configuration's FTimeSynLimit bounds. The offline check walks the whole
 * Cfg_ConfigurationData in a fixed order and stops at the first failing code. Exceptions in either
 * path are logged, not rethrown.
 */
using VelriNex;
using PririNo;
using IxmeLio.Interface;
using Spark.Extensions;
using System;
using VelriNex.CommonClass;
using ZalviLin;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateIEC61850 : IValidateSections
    {
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            try
            {
                // If Obj is not a ValidateSingleParameter, the as-cast yields null. The resulting
                // exception is caught and logged, leaving NoError as the result.
                int ObjOptionId = (Obj as ValidateSingleParameter).FOptionId;
                string ObjValue = (Obj as ValidateSingleParameter).FUpdateVal;
                // An option id with no case here falls to default and returns NoError.
                switch (ObjOptionId)
                {
                    case (int)IEC61850.TimeSynchronisation:
                        ObjError = ConfigurationUtility.CheckSyncInterval(ObjValue, AObjCfgData.FObjIEC61850Data.FTimeSynLimit.FMin, AObjCfgData.FObjIEC61850Data.FTimeSynLimit.FMax, 'H');
                        break;
                    case (int)IEC61850.UTCOffSet:
                        ObjError = ConfigurationUtility.CheckUTCTimeOffset(ObjValue);
                        break;
                    case (int)IEC61850.FirmwareUpgradeActivationTime:
                        ObjError = CheckFirmwareUpgradeActivationTime(Convert.ToDouble(string.IsNullOrEmpty(ObjValue) ? "0" : ObjValue));
                        break;
                    case (int)IEC61850.IEDIPAddress1:
                        ObjError = ConfigurationUtility.CheckIPAddressValue(ObjValue);
                        break;
                    case (int)IEC61850.IEDIPAddress2:
                        ObjError = ConfigurationUtility.CheckIPAddressValue(ObjValue);
                        break;
                    case (int)IEC61850.IEDIPAddress3:
                        ObjError = ConfigurationUtility.CheckIPAddressValue(ObjValue);
                        break;
                    case (int)IEC61850.IEDIPAddress4:
                        ObjError = ConfigurationUtility.CheckIPAddressValue(ObjValue);
                        break;
                    case (int)IEC61850.FirmwareUpgradeUrl:
                        ObjError = CheckPackageName(ObjValue, AObjCfgData);
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                Logger.Log("ValidateIEC61850", "GetOnlineValidationCode :" + ex.Message);
            }
            return ObjError;
        }

        private int CheckFirmwareUpgradeActivationTime(double p)
        {
            return (int)ErrorList.Error.NoError;
        }

        private int CheckPackageName(string p, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            return (int)ErrorList.Error.NoError;

        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            // Starts at -1, so -1 is returned in three cases: FIsServerIPSettingsConfigured is
            // false, a read configuration's channel C module is not CommModuleType.TCPGSM, or an
            // exception is caught. Any other result comes from the checks below.
            int ObjError = -1;
            try
            {
                Cfg_ConfigurationData ObjCfgData = Obj as Cfg_ConfigurationData;
                // The module-type test applies only when FIsReadConfiguration is set. Otherwise
                // FCommModuleChnC is not consulted.
                if (ObjCfgData.FObjGCommsData.FIsReadConfiguration)
                {
                    if (ObjCfgData.FObjGCommsData.FCommModuleChnC != (int)CommModuleType.TCPGSM)
                    {
                        return -1;
                    }
                }

                if (ObjCfgData.FObjIEC61850Data.FIsServerIPSettingsConfigured)
                {
                    // Each step returns at the first non-NoError code. A bad IP address is
                    // therefore reported before the subnet mask, gateway, UTC offset or time-sync
                    // settings are looked at.
                    ObjError = ConfigurationUtility.CheckIPAddressWithBlankValue(ObjCfgData.FObjIEC61850Data.FEthernetIPAddress);
                    if (ObjError != (int)ErrorList.Error.NoError) return ObjError;

                    ObjError = ConfigurationUtility.CheckIPAddressWithBlankValue(ObjCfgData.FObjIEC61850Data.FEthernetSubnetMask);
                    if (ObjError != (int)ErrorList.Error.NoError) return ObjError;


                    // A null or empty gateway is skipped entirely. A non-empty one must pass
                    // CheckIPAddressValue rather than CheckIPAddressWithBlankValue.
                    if (!string.IsNullOrEmpty(ObjCfgData.FObjIEC61850Data.FEthernetGateway))
                    {
                        ObjError = ConfigurationUtility.CheckIPAddressValue(ObjCfgData.FObjIEC61850Data.FEthernetGateway);
                        if (ObjError != (int)ErrorList.Error.NoError) return ObjError;

                    }

                    // The numeric offset is converted to a string because CheckUTCTimeOffset takes
                    // the same text form that the online path passes it.
                    ObjError = ConfigurationUtility.CheckUTCTimeOffset(Convert.ToString(ObjCfgData.FObjIEC61850Data.FUTCTimeOffset));
                    if (ObjError != (int)ErrorList.Error.NoError) return ObjError;

                    // The SNTP address and sync interval are checked only when time sync is
                    // configured. The interval goes through the same FTimeSynLimit minimum,
                    // maximum and 'H' arguments as the online path.
                    if (ObjCfgData.FObjIEC61850Data.FIsTimeSyncConfigured)
                    {
                        ObjError = ConfigurationUtility.CheckIPAddressWithBlankValue(ObjCfgData.FObjIEC61850Data.FSNTPIPAddress);
                        if (ObjError != (int)ErrorList.Error.NoError) return ObjError;

                        ObjError = ConfigurationUtility.CheckSyncInterval(Convert.ToString(ObjCfgData.FObjIEC61850Data.FSyncInterval), ObjCfgData.FObjIEC61850Data.FTimeSynLimit.FMin, ObjCfgData.FObjIEC61850Data.FTimeSynLimit.FMax, 'H');
                        if (ObjError != (int)ErrorList.Error.NoError) return ObjError;
                    }
                }

            }
            catch (Exception ex)
            {
                ObjError = -1;
                Logger.Log("ValidateIEC61850", "GetOffLineValidationCode :" + ex.Message);
            }
            return ObjError;
        }
    }

    

}
