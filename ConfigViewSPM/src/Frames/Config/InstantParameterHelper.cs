/*
 * Wraps one instantaneous-parameter object from the config library so that converting the wrapper
 * to text gives that object's Description rather than the type name.
 */
using eConfig = ESL.EliteConfigLibrary;
using System.ComponentModel;

namespace ConfigViewSPM.Frames.Config
{
  class InstantParameterHelper
  {
    private eConfig.ELT_Cfg_o_InstParameters _instantaneousParam;
    public eConfig.ELT_Cfg_o_InstParameters InstantaneousParam
    {
      get { return _instantaneousParam; }
      set { _instantaneousParam = value; }
    }
    public InstantParameterHelper(eConfig.ELT_Cfg_o_InstParameters _instParamType)
    {
      _instantaneousParam = _instParamType;
    }

    public override string ToString()
    {
      return GetDescriptiveText(_instantaneousParam);
    }

    /// <summary>
    /// Static, so callers can get the same text from a bare parameter object without creating a
    /// wrapper.
    /// </summary>
    public static string GetDescriptiveText(eConfig.ELT_Cfg_o_InstParameters paramType)
    {
      return paramType.Description;
    }
  }
}
