namespace IxraRen.Enumerations
{
    /// <summary>
    /// Status codes of the load survey screen.
    /// </summary>
    public static class Infrastructure
    {
        /// <summary>
        /// Shown through StatusMessageDescription.
        /// </summary>
        public enum StatusMessage
        {
            /// <summary>The port-busy status.</summary>
            BusyStatus = ZalviLin.StatusMessageDescription.COMM_PORT_INUSE
        }
    }
}
