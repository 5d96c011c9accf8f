using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements the EventArgs for an help request of a GUI, which provides a help context id relevant to the request.
    /// </summary>
    public class OnlineHelpRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes an instance of the EventArgs class with a help context id relevant to the help request.
        /// </summary>
        /// <param name="helpContextId">The help context id for the requested help information.</param>
        public OnlineHelpRequestedEventArgs(String helpContextId)
        {
            // Set once here; the private setter keeps it fixed after construction.
            HelpContextId = helpContextId;
        }

        /// <summary>
        /// The requested help context id.
        /// </summary>
        public String HelpContextId { get; private set; }
    }
}
