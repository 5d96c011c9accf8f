/*
 * Adds to the base control everything a value-carrying parameter needs to show its status:
 * availability, refresh, validity with validator and semantic error texts, modification, tooltip,
 * unit, label line count and visibility. When one of the status inputs changes, the
 * OnPropertyChanged hook recomputes State and StateMessage through UpdateState. This happens
 * before PropertyChanged is raised for the changed property. Derived classes supply the value and
 * its text conversion through ApplyValueFromString and ConvertValueToString. These set Valid and
 * ValidatorError and so drive the same state path.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Parameter control <see cref="ViewModelElement"/>.
    /// </summary>
    public abstract class ParameterControlViewModel : ControlViewModel
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="ParameterControlViewModel"/> property names
        /// </summary>
        public new static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="Available"/> property
            /// </summary>
            public const string Available = "Available";
            /// <summary>
            /// The name of the <see cref="EnableIconTooltip"/> property
            /// </summary>
            public const string EnableIconTooltip = "EnableIconTooltip";
            /// <summary>
            /// The name of the <see cref="LabelLines"/> property
            /// </summary>
            public const string LabelLines = "LabelLines";
            /// <summary>
            /// The name of the <see cref="Modified"/> property
            /// </summary>
            public const string Modified = "Modified";
            /// <summary>
            /// The name of the <see cref="Refreshing"/> property
            /// </summary>
            public const string Refreshing = "Refreshing";
            /// <summary>
            /// The name of the <see cref="SemanticError"/> property
            /// </summary>
            public const string SemanticError = "SemanticError";
            /// <summary>
            /// The name of the <see cref="State"/> property
            /// </summary>
            public const string State = "State";
            /// <summary>
            /// The name of the <see cref="StateMessage"/> property
            /// </summary>
            public const string StateMessage = "StateMessage";
            /// <summary>
            /// The name of the <see cref="Tooltip"/> property
            /// </summary>
            public const string Tooltip = "Tooltip";
            /// <summary>
            /// The name of the <see cref="Valid"/> property
            /// </summary>
            public const string Valid = "Valid";
            /// <summary>
            /// The name of the <see cref="ValidatorError"/> property
            /// </summary>
            public const string ValidatorError = "ValidatorError";
            /// <summary>
            /// The name of the Value property
            /// </summary>
            public const string Value = "Value";
            /// <summary>
            /// The name of the <see cref="Unit"/> property
            /// </summary>
            public const string Unit = "Unit";
            /// <summary>
            /// The name of the <see cref="Visible"/> property
            /// </summary>
            public const string Visible = "Visible";
        }

        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets or sets whether or not the value is available.
        /// 
        /// When a value is unavailable, then a grey circle with a line through it
        /// will be shown in the UI to indicate so. For this reason most UIs will
        /// set the foreground color of the control displaying the value to black if the
        /// value is available, and to something desaturated, or mostly gray. Some UIs
        /// will also set the enabled/disabled state of a control to indicate the same.
        /// </summary>
        public bool Available
        {
            get { return this._available; }
            // Feeds UpdateState, where Unavailable outranks every other state.
            set { this.SetProperty(ref this._available, value, PropertyNames.Available); }
        }

        /// <summary>
        /// Gets or sets whether or not the icon in the control should have its tooltip enabled.
        /// The default value of the tooltip is based on the state of the control if
        /// it is modified, invalid, etc.
        /// </summary>
        public bool EnableIconTooltip
        {
            get { return this._enableIconTooltip; }
            set { this.SetProperty(ref this._enableIconTooltip, value, PropertyNames.EnableIconTooltip); }
        }

        /// <summary>
        /// Gets or sets the number of lines of wrapped text the label can use.
        /// </summary>
        public int LabelLines
        {
            get { return this._labelLines; }
            // Starts at 1; no range check is made on the stored count.
            set { this.SetProperty(ref this._labelLines, value, PropertyNames.LabelLines); }
        }

        /// <summary>
        /// Gets or sets whether or not this parameter has been modified but not committed/applied yet.
        /// </summary>
        public bool Modified
        {
            get { return this._modified; }
            // This class does not change it when the value changes; the owner sets and clears it.
            // It shows only when no higher-ranked state applies.
            set { this.SetProperty(ref this._modified, value, PropertyNames.Modified); }
        }

        /// <summary>
        /// Gets or sets whether or not the parameter value is currently being refreshed.
        /// This is meant for devices that periodically returns certain parameter values
        /// such as temperature, voltage, etc. It will cause a state where the parameter is
        /// read-only until the refresh is complete. Also cannot be modified in case this was
        /// due to user interactions
        /// </summary>
        public bool Refreshing
        {
            get { return this._refreshing; }
            // Outranks the invalid, semantic-error and modified states in UpdateState.
            set { this.SetProperty(ref this._refreshing, value, PropertyNames.Refreshing); }
        }

        /// <summary>
        /// Gets or sets semantic error text in case that the value cross linked parameter relations.
        /// For example, in some cases the lower and upper bound values of an operating range cross each other.
        /// If parameter has a error of this type, then it will also show it's error message in the
        /// lower part of the control area.
        /// </summary>
        public string SemanticError
        {
            get { return this._semanticError; }
            // Only a non-empty text counts; null and empty both mean no semantic error. It is
            // checked after Valid, so a validator error hides it.
            set { this.SetProperty(ref this._semanticError, value, PropertyNames.SemanticError); }
        }

        /// <summary>
        /// Gets the state of the control. The state, value and visibility of the control
        /// is then evaluated by the derived classes to give the approrpriate visual result.
        /// </summary>
        public ParameterState State
        {
            get { return this._state; }
            // Written by UpdateState. Writing it does not trigger another recomputation.
            protected set { this.SetProperty(ref this._state, value, PropertyNames.State); }
        }

        /// <summary>
        /// Gets the current state message based on the <see cref="State"/> property. If the <see cref="State"/> property is <see cref="ParameterState.Normal"/>
        /// then the message will be an empty <see cref="string"/>.
        /// </summary>
        public string StateMessage
        {
            get { return this._stateMessage; }
            // Empty rather than null after any recomputation that yields no message, but null
            // until the first status input changes.
            protected set { this.SetProperty(ref this._stateMessage, value, PropertyNames.StateMessage); }
        }

        /// <summary>
        /// Gets or sets the tooltip for this parameter control
        /// </summary>
        public string Tooltip
        {
            get { return this._tooltip; }
            set { this.SetProperty(ref this._tooltip, value, PropertyNames.Tooltip); }
        }

        /// <summary>
        /// Gets or sets the unit for this parameter control
        /// </summary>
        public string Unit
        {
            get { return this._unit; }
            set { this.SetProperty(ref this._unit, value, PropertyNames.Unit); }
        }
        
        /// <summary>
        /// Gets or sets whether or not the value is valid. The value can be invalid either by being out of the
        /// value range of the parameter such as having too many or two few digits in a numeric control,
        /// or it can be invalid in case it does not pass the input template specified by the <see cref="IValidator"/> interface.
        /// If the value is invalid, then it cannot be committed.
        /// </summary>
        public bool Valid
        {
            get { return this._valid; }
            // When false, StateMessage takes ValidatorError as it is, whatever EnableIconTooltip
            // says.
            set { this.SetProperty(ref this._valid, value, PropertyNames.Valid); }
        }

        /// <summary>
        /// Gets or sets validator error. when the value is outside of the valid range defined by the
        /// <see cref="IValidator"/> interface. This is a property of the <see cref="ParameterControlViewModel"/> to allow for
        /// a common implementation in this base class across all control types.
        /// </summary>
        public string ValidatorError
        {
            get { return this._validatorError; }
            set { this.SetProperty(ref this._validatorError, value, PropertyNames.ValidatorError); }
        }

        /// <summary>
        /// Gets or sets whether or not the parameter control is visible.
        /// If a parameter control is not visible, then it occupies no physical space in the UI as it is added it not displayed in a panel.
        /// </summary>
        public bool Visible
        {
            get { return this._visible; }
            set { this.SetProperty(ref this._visible, value, PropertyNames.Visible); }
        }
        
        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Applies the parameter value provided in a text format.
        /// </summary>
        /// <param name="value">Value in a text format.</param>
        public abstract void ApplyValueFromString(string value);

        /// <summary>
        /// Converts the current parameter value to <see cref="string"/>.
        /// </summary>
        /// <returns>The value as a <see cref="string"/>.</returns>
        public abstract string ConvertValueToString();

        #endregion // Public methods

        #region Protected methods

        /// <summary>
        /// Triggered when a property in the view model has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected override void OnPropertyChanged(string propertyName)
        {
            // Only status inputs trigger a recomputation; Value, Label, Tooltip and the like do
            // not. State and StateMessage are not in this list, so setting them inside UpdateState
            // does not re-enter it. A derived override must call this method, or State stops
            // following these inputs.
            if (propertyName == PropertyNames.EnableIconTooltip ||
                propertyName == PropertyNames.Modified ||
                propertyName == PropertyNames.SemanticError ||
                propertyName == PropertyNames.ValidatorError ||
                propertyName == PropertyNames.Valid ||
                propertyName == PropertyNames.Refreshing ||
                propertyName == PropertyNames.Available)
            {
                this.UpdateState();
            }
        }

        /// <summary>
        /// Triggered when a property in the view model has changed.
        /// </summary>
        protected virtual void UpdateState()
        {
            // Picks the first case that applies, in priority order: unavailable, refreshing,
            // invalid by validator, invalid by semantic error, modified, normal. Example:
            // Available true, Refreshing false, Valid false, ValidatorError "Out of range" and
            // Modified true give Invalid with the message "Out of range". The modified flag stays
            // hidden until Valid is true again.
            ParameterState updatedState;
            string updatedStateMessage;

            if (!Available)
            {
                updatedState = ParameterState.Unavailable;
                // The fixed texts appear only when EnableIconTooltip is on; otherwise the state is
                // shown with an empty message.
                updatedStateMessage = EnableIconTooltip ? "Value is not available!" : string.Empty;
            }
            else if (Refreshing)
            {
                updatedState = ParameterState.Refreshing;
                updatedStateMessage = EnableIconTooltip ? "This value is read from device periodically!" : string.Empty;
            }
            else if (!Valid)
            {
                updatedState = ParameterState.Invalid;
                // Taken as it is, so it can be null if ValidatorError was never set.
                updatedStateMessage = ValidatorError;
            }
            else if (!string.IsNullOrEmpty(SemanticError))
            {
                updatedState = ParameterState.Invalid;
                updatedStateMessage = SemanticError;
            }
            else if (Modified)
            {
                updatedState = ParameterState.Modified;
                updatedStateMessage = EnableIconTooltip ? "This value is modified!" : string.Empty;
            }
            else
            {
                updatedState = ParameterState.Normal;
                updatedStateMessage = string.Empty;
            }

            // State is written before StateMessage, so a listener reacting to State may still read
            // the previous message.
            if (updatedState != this.State)
            {
                this.State = updatedState;
            }

            // This is a plain string comparison, and null differs from empty. The first normal
            // recomputation therefore replaces null with an empty string and notifies.
            if (updatedStateMessage != StateMessage)
            {
                StateMessage = updatedStateMessage;
            }
        }

        #endregion // Protected methods

        #region Private data

        /// <summary>
        /// Controls start available, valid and visible, with one label line and the icon tooltip
        /// off. State and message keep their default values until the first status change.
        /// </summary>
        private bool _available = true;
        private bool _enableIconTooltip;
        private int _labelLines = 1;
        private bool _modified;
        private bool _refreshing;
        private string _semanticError;
        private ParameterState _state;
        private string _stateMessage;
        private string _tooltip;
        private string _unit;
        private bool _valid = true;
        private string _validatorError;
        private bool _visible = true;
        #endregion // Private data

        #region Protected constructor

        /// <summary>
        /// Protected default constructor of the <see cref="ViewModel.ParameterControlViewModel"/> class.
        /// </summary>
        protected ParameterControlViewModel()
        {
        }

        #endregion // Protected constructor
    }
}
