using System;
using System.Diagnostics.CodeAnalysis;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements the event arguments for the standard button activated event.
    /// The mmenu item Id determines which button has been pressed.
    /// </summary>
    public class StandardButtonActivatedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor to set the standard button Id.
        /// </summary>
        /// <param name="id">Standard button identifier.</param>
        public StandardButtonActivatedEventArgs(StandardActionButtonId id)
        {
            // Set once; the private setter keeps the id fixed after construction.
            Id = id;
        }

        /// <summary>
        /// Standard button identifier.
        /// </summary>
        public StandardActionButtonId Id { get; private set; }
    }
}
