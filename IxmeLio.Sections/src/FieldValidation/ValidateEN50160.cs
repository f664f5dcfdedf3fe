/*
 * Checks the EN50160 power-quality report settings through the two IValidateSections entry points
 * and returns a result code. The online check reads the report name from the supplied
 * configuration's FObjEN50160 and does not use Obj. The offline check casts Obj to
 * Cfg_PowerQualityEN50160. Both return 282 when the report name has length zero. Offline, a Weekly
 * report also needs a selected weekday.
 */
using VelriNex;
using VelriNex.ConfigurationData;
using PririNo;
using IxmeLio.Interface;
using Spark.Extensions;
using System.Linq;
using ZalviLin;
using ConfigurationData = VelriNex.ConfigurationData;

namespace IxmeLio.Sections.FieldValidation
{
    public class ValidateEN50160 : IValidateSections
    {
        int IValidateSections.GetOnlineValidationCode<T>(T Obj, VelriNex.Cfg_ConfigurationData AObjCfgData)
        {
            int ObjError = (int)ErrorList.Error.NoError;
            {
                if (AObjCfgData.FObjEN50160.ReportName.Length == 0)
                {
                    
                    return 282;
                }
                return ObjError;
            }

        }

        int IValidateSections.GetOffLineValidationCode<T>(T Obj)
        {
            int ObjError = (int)ErrorList.Error.NoError;

            if (((Obj as Cfg_PowerQualityEN50160).ReportName).Length == 0)
            {
                return 282;
            }
            ObjError = (int)ErrorList.Error.NoError;
            if ((Obj as Cfg_PowerQualityEN50160).ReportName == "")
            {
                ObjError = 282;
            }
            // Only a Weekly report type needs a weekday. Any other PQReportEnable value skips this
            // block and returns ObjError as set above.
            if ((Obj as Cfg_PowerQualityEN50160).PQReportEnable == (byte)ConfigurationData.PowerQualityReportTypeCode.Weekly)
            {
                // If no weekday is selected, FirstOrDefault yields null and 283 is returned;
                // a negative code marks a weekday that is not valid.
                var ObjSelectedDay = (from m in (Obj as Cfg_PowerQualityEN50160).FObjReportWeekDay where m.IsSelected == 1 select m).FirstOrDefault();
                if (ObjSelectedDay == null || ObjSelectedDay.WeekDayCode < 0)
                {
                    ObjError = (int)ConstantDeclaration.ResultCodes.RC_EN50160_REPORTDAYTYPE;

                }
            }
            return ObjError;
        }
    }
}
