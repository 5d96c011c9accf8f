/*
 * Base for the view models of whole application views. It holds an identifier, a label and a help
 * context with change notification, an aggregate State that only the view itself may set, and an
 * abstract search for controls by Tag. The tabbed view model listens for the State notification of
 * its children to recompute its own state. It also matches ApplicationViewId against its active id
 * to pick the help context.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The base class for all application view view models.
    /// </summary>
    public abstract class ApplicationViewBaseViewModel : ViewModelElement
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="ApplicationViewBaseViewModel"/> property names
        /// </summary>
        public new static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="ApplicationViewId"/> property
            /// </summary>
            public const string ApplicationViewId = "ApplicationViewId";

            /// <summary>
            /// The name of the <see cref="HelpContextId"/> property.
            /// </summary>
            public const string HelpContextId = "HelpContextId";

            /// <summary>
            /// The name of the <see cref="Label"/> property
            /// </summary>
            public const string Label = "Label";

            /// <summary>
            /// The name of the <see cref="State"/> property
            /// </summary>
            public const string State = "State";
        }

        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets or sets the applications view id.
        /// </summary>
        public string ApplicationViewId
        {
            get { return this._applicationViewId; }
            // Compared by string equality with the tabbed parent's ActiveViewId, so the two must
            // match exactly, including case.
            set { this.SetProperty(ref this._applicationViewId, value, PropertyNames.ApplicationViewId); }
        }

        /// <summary>
        ///  Gets or sets the help context id for this view.
        /// </summary>
        public virtual string HelpContextId
        {
            // Virtual so a composite view can compute the value. The tabbed view model overrides
            // only the getter, so a value set on it is stored here but not returned.
            get { return _helpContextId; }
            set { this.SetProperty(ref this._helpContextId, value, PropertyNames.HelpContextId); }
        }

        /// <summary>
        /// Gets or sets the label (section header) for this view.
        /// </summary>
        public string Label
        {
            get { return this._label; }
            set { this.SetProperty(ref this._label, value, PropertyNames.Label); }
        }

        /// <summary>
        /// Gets the parameter state.
        /// </summary>
        public ParameterState State
        {
            get { return this._state; }
            // Only the view itself or derived classes set this. A change raises PropertyChanged
            // under the name State, which a containing tabbed view listens for.
            protected set { this.SetProperty(ref this._state, value, PropertyNames.State); }
        }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Finds a <see cref="ControlViewModel"/> with the provided Tag.
        /// </summary>
        /// <param name="tag">The <see cref="ControlViewModel"/>'s Tag property.</param>
        /// <returns>An array of all found <see cref="ControlViewModel"/>s.</returns>
        public abstract ControlViewModel[] FindControlsByTag(string tag);

        #endregion // Public methods

        #region Private data

        /// <summary>
        /// Data storage for <see cref="ApplicationViewId"/> property
        /// </summary>
        private string _applicationViewId;
        /// <summary>
        /// Data storage for <see cref="HelpContextId"/> property
        /// </summary>
        private string _helpContextId;
        /// <summary>
        /// Data storage for <see cref="Label"/> property
        /// </summary>
        private string _label;
        /// <summary>
        /// Data storage for <see cref="State"/> property
        /// </summary>
        private ParameterState _state;

        #endregion // Private data
    }
}
