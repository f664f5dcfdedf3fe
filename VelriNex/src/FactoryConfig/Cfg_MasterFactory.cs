namespace VelriNex.FactoryConfig
{
    /// <summary>
    /// Holds the configured section names that can be viewed
    /// after using the Load CD Option and the new set of 
    /// sections that can be configured in CD file
    /// </summary>
    public class Cfg_MasterFactory
    {
        /// <summary>
        /// The object used to store the section name
        /// </summary>
        public string FSectionName { get; set; }

        /// <summary>
        /// The unique number of the section name
        /// </summary>
        public int FSectionNumber { get; set; }
    }
}
