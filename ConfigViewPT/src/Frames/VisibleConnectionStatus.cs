namespace ConfigViewPT.Frames
{
    /// <summary>
    /// This enum determin the connection status visibale icon
    /// </summary>
    public enum VisibleConnectionStatus
    {
        /// <summary>
        /// When the connection is with ok status, this mode will be selected, only check box will be set. 
        /// </summary>
        Connected,

        /// <summary>
        /// When the connection will be with some errors and number of repeate request a data will be bigger
        /// then the UserSetting number then set the connection status to be with red X.
        /// </summary>
        UnreliableConnection,

        /// <summary>
        /// Default connection status when the transducer is disconnect.
        /// </summary>
        Disconnected
    }
}
