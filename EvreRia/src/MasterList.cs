namespace EvreRia
{
    public class MasterList
    {
        /// <summary>
        /// Product code of the selector (BaseProductCode); the host itself starts with 12 or 2.
        /// </summary>
        public enum ProdCode
        {
            SelectorMiniSEM = 13
        }

        /// <summary>
        /// DLMS meter types of the selector, compared with Cfg_MasterData.DLMSMeterType; 4 is the power quality model.
        /// </summary>
        public enum SelDLMSMeterType
        {
            ProQ = 4,
            MiniSEM = 5
        }
    }
}
