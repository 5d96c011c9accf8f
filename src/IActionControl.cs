using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Interface for controls which implement the button clicked event.
    /// Contains the event.
    /// </summary>
    public interface IActionControl
    {
        /// <summary>
        /// EventHandler which receives notification whenever a control has been clicked.
        /// </summary>
        event EventHandler<ActionControlClickedEventArgs> Clicked;
    }
}
