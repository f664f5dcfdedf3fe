/*
 * Wraps one non-electrical input object from the config library so that converting the wrapper to
 * text gives that object's Description rather than the type name.
 */
using System.ComponentModel;

using eConfig = ESL.EliteConfigLibrary;

namespace ConfigViewSPM.Frames.Config
{
  class NonElecHelper
  {
    private eConfig.ELT_Cfg_o_NonElecInputsSurvey _nonElecParams;
    public eConfig.ELT_Cfg_o_NonElecInputsSurvey NonElecParams
    {
      get { return _nonElecParams; }
      set { _nonElecParams = value; }
    }
    public NonElecHelper(eConfig.ELT_Cfg_o_NonElecInputsSurvey _nonElecParamType)
    {
      _nonElecParams = _nonElecParamType;
    }

    public override string ToString()
    {
      return GetDescriptiveString(_nonElecParams);
    }

    /// <summary>
    /// Static, so a bare parameter object can be described without creating a wrapper.
    /// </summary>
    public static string GetDescriptiveString(eConfig.ELT_Cfg_o_NonElecInputsSurvey paramType)
    {
      return paramType.Description;
    }
  }
}
