namespace ConfigViewPT
{
    using System;

    /// <summary>
    /// Delegate signature: tell that the COM canceled the connection to the transducer.
    /// </summary>
    public delegate void DisconnectHandler();
}
