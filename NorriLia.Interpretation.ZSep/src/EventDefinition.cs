/*
 * Holds one event code with four flags: log it, notify over HAN, notify over WAN, and disconnect
 * supply.
 */
namespace NorriLia.Interpretation.ZSep
{
    public class EventDefinition
    {
        public ZbEventCode EventCode
        {
            get; set;
        }
        public bool LogEvent
        {
            get; set;
        }
        public bool NotifyHan
        {
            get; set;
        }
        public bool NotifyWan
        {
            get; set;
        }
        public bool DisconnectSupply
        {
            get; set;
        }
    }
}
