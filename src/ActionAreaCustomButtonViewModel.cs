/*
 * Extends the action-area button with a State value that carries whatever context the owner
 * attaches to the button, with change notification like the other properties.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// View model of a custom action area button.
    /// </summary>
    public class ActionAreaCustomButtonViewModel : ActionAreaButtonViewModel
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="ActionAreaCustomButtonViewModel"/> property names
        /// </summary>
        public new static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="State"/> property
            /// </summary>
            public const string State = "State";
        }

        #endregion // Public constants

        #region Public methods

        /// <summary>
        /// The button context is stored in a property of the view
        /// model. This allows the actual UI button to be shared.
        /// </summary>
        public object State
        {
            get { return this._state; }
            // State is declared as object, so SetProperty compares with object.Equals. A view
            // model stored here is not re-parented, because the parent logic checks only the
            // declared type.
            set { this.SetProperty<object>(ref this._state, value, PropertyNames.State); }
        }

        /// <summary>
        /// Data storage for <see cref="State"/> property.
        /// </summary>
        private object _state;

        #endregion // Public methods
    }
}
