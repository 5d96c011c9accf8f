/*
 * Holds the bindable Enabled and Text of one action-area button. Both setters go through
 * SetProperty, so assigning the current value raises no notification.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    public class ActionAreaButtonViewModel : ViewModelElement
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="ActionAreaButtonViewModel"/> property names
        /// </summary>
        public static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="Enabled"/> property
            /// </summary>
            public const string Enabled = "Enabled";
            /// <summary>
            /// The name of the <see cref="Text"/> property
            /// </summary>
            public const string Text = "Text";
        }

        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets or sets if the button is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            set { this.SetProperty(ref this._enabled, value, PropertyNames.Enabled); }
        }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        public string Text
        {
            get { return this._text; }
            set { this.SetProperty(ref this._text, value, PropertyNames.Text); }
        }

        #endregion // Public properties

        #region Private data

        /// <summary>
        /// Data storage for <see cref="Enabled"/> property
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// Data storage for <see cref="Text"/> property
        /// </summary>
        private string _text;

        #endregion // Private data

        #region Constructor

        /// <summary>
        /// Constructs a new <see cref="ActionAreaButtonViewModel"/>
        /// </summary>
        public ActionAreaButtonViewModel()
        {
            // Enabled starts true. It is set on the field directly, so construction raises no
            // PropertyChanged. Text stays null until assigned.
            this._enabled = true;
        }

        #endregion // Constructor
    }
}
