using ZalviLin;

namespace IxraRen.Enumerations
{
    /// <summary>
    /// DLMS meter types (Cfg_MasterData.DLMSMeterType) the scaling frame tells apart.
    /// </summary>
    public enum DLMSMeter
    {
        /// <summary>Guess: no meter type; a new number.</summary>
        None = -1,
        Apex100 = (int)ConstantDeclaration.ProductDLMSType.APEX_100,
        Apex150 = (int)ConstantDeclaration.ProductDLMSType.APEX_150,
        /// <summary>Guess: no data gives this model's type; a new number.</summary>
        Apex250 = 6,
        ProQ = (int)ConstantDeclaration.ProductDLMSType.ProQ_100
    }
}
