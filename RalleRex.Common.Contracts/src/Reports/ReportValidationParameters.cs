/*
 * Holds integer limits for checking report requests: month windows, a threshold range, and maximum
 * lengths for RSP code and agent ID.
 */
using Newtonsoft.Json;

namespace RalleRex.Common.Contracts.Reports
{
    public class ReportValidationParameters
    {
        public int MaxEngTransRptMonthWindow { get; set; }
        public int MaxCashVendExpMonthWindow { get; set; }
        public int MaxThresholdValue { get; set; }
        public int MinThresholdValue { get; set; }
        public int RspCodeMaxLength { get; set; }
        public int AgentIdMaxLength { get; set; }
    }
}
