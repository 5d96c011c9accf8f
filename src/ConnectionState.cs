namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Indicate the connection state to the dataserver instance.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// No dataserver instance assigned.
        /// </summary>
        None,
        /// <summary>
        /// Connection to hardware is closed.
        /// </summary>
        Disconnected,
        /// <summary>
        /// Device detected. Ready for transfer data to/from hardware
        /// </summary>
        ReadyForConnection,
        /// <summary>
        /// Connection to hardware 
        /// </summary>
        Connecting,
        /// <summary>
        /// Connection to hardware is up
        /// </summary>
        Connected,
        /// <summary>
        /// Connection to hardware is going to be released
        /// </summary>
        Disconnecting,
        /// <summary>
        /// Disconnection from hardware, unexpected error occurred
        /// </summary>
        DisconnectedDisturbed
    }
}
