/*
 * Carries the Tag and ActionId a button control had when it was clicked, so handlers can tell
 * which control and action fired without holding the control itself.
 */
using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// <see cref="EventArgs.EventArgs"/> of the <see cref="ButtonControlViewModel.Clicked"/> event.
    /// </summary>
    public class ActionControlClickedEventArgs : EventArgs
    {
        #region Public properties

        /// <summary>
        /// The <see cref="ButtonControlViewModel"/>'s <see cref="ButtonControlViewModel.ActionId"/> property.
        /// </summary>
        public int ActionId
        {
            get;
            private set;
        }

        /// <summary>
        /// The <see cref="ButtonControlViewModel"/>'s <see cref="ButtonControlViewModel.Tag"/> property.
        /// </summary>
        public string Tag
        {
            get;
            private set;
        }

        #endregion // Public properties

        #region Constructor

        /// <summary>
        /// Constructs a new <see cref="ActionControlClickedEventArgs"/>
        /// </summary>
        /// <param name="tag">The parameter tag.</param>
        /// <param name="actionId">The action's ID.</param>
        public ActionControlClickedEventArgs(string tag, int actionId)
        {
            // The values are copied in once. The private setters keep them fixed for the life of
            // the arguments, even if the button's properties change later.
            this.Tag = tag;
            this.ActionId = actionId;
        }

        #endregion // Constructor
    }
}
