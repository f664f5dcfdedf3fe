/*
 * Holds a tariff's activation, publish and creation dates plus creator name; ClearParams resets
 * them.
 */
using System;

namespace RalleRex.Common.Contracts.Tariff
{
    public class ActivationInfo
    {
        public DateTime? ActivationDate { get; set; }
        public DateTime? PublishDate { get; set; }
        public DateTime? CreationDate { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Sets all three dates back to null and CreatedBy to an empty string, not null.
        /// </summary>
        public void ClearParams()
        {
            ActivationDate = null;
            PublishDate = null;
            CreationDate = null;
            CreatedBy = string.Empty;
        }
    }
}
