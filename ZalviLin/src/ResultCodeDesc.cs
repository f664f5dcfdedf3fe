using System;
using ZalviLin.ResourceFile;

namespace ZalviLin
{
    /// <summary>
    /// Lookup from a validation result code (a ConstantDeclaration.ResultCodes value) to the text
    /// shown beside the field that failed. Each resource key in Rx_ResultCodeDesc is the name of
    /// the ResultCodes member it describes.
    /// </summary>
    public static class ResultCodeDesc
    {
        /// <summary>
        /// Codes that are not ResultCodes members, and members without a resource text (RC_SUCCESS),
        /// return an empty string, never null.
        /// </summary>
        public static string GetResultCodeMessage(int ResultCode)
        {
            string resultMessage = "";
            if (Enum.IsDefined(typeof(ConstantDeclaration.ResultCodes), ResultCode))
            {
                string key = ((ConstantDeclaration.ResultCodes)ResultCode).ToString();
                resultMessage = Rx_ResultCodeDesc.ResourceManager.GetString(key, Rx_ResultCodeDesc.Culture) ?? "";
            }
            return resultMessage;
        }
    }
}
