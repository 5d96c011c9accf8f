/*
 * Carries the layout and interaction settings shared by every control in a view: grid column, free
 * X/Y position, whether it starts a new row, enabled and read-only flags, a label and a Tag for
 * looking controls up. Each setter goes through SetProperty. Bindings and dependent elements
 * therefore hear about a change only when the value really differs; bit enumerators, for example,
 * mirror Enabled and ReadOnly.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The base <see cref="ViewModelElement"/> of a parameter control.
    /// </summary>
    public abstract class ControlViewModel : ViewModelElement
    {
        #region Public constants
        
        /// <summary>
        /// A class that contains the <see cref="ControlViewModel"/> property names
        /// </summary>
        public static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="Column"/> property
            /// </summary>
            public const string Column = "Column";
            /// <summary>
            /// The name of the <see cref="Enabled"/> property
            /// </summary>
            public const string Enabled = "Enabled";
            /// <summary>
            /// The name of the <see cref="ReadOnly"/> property
            /// </summary>
            public const string ReadOnly = "ReadOnly";
            /// <summary>
            /// The name of the <see cref="Label"/> property
            /// </summary>
            public const string Label = "Label";
            /// <summary>
            /// The name of the <see cref="LocationX"/> property
            /// </summary>
            public const string LocationX = "LocationX";            
            /// <summary>
            /// The name of the <see cref="LocationY"/> property
            /// </summary>
            public const string LocationY = "LocationY";
            /// <summary>
            /// The name of the <see cref="NewRow"/> property
            /// </summary>
            public const string NewRow = "NewRow";
            /// <summary>
            /// The name of the <see cref="Tag"/> property
            /// </summary>
            public const string Tag = "Tag";
        }

        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets or sets parameters column in the application UI.
        /// </summary>
        public int Column
        {
            get { return this._column; }
            // No range check is made; any int is stored and announced.
            set { this.SetProperty(ref this._column, value, PropertyNames.Column); }
        }

        /// <summary>
        /// Gets or sets whether or not the value of this parameter can be modified by
        /// the end user. For example, when devices are online, this property is set to false.
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            // Bit enumerators of a bit-enumerated control listen for this property name and copy
            // the new value, so changing it here also enables or disables every bit.
            set { this.SetProperty(ref this._enabled, value, PropertyNames.Enabled); }
        }

        /// <summary>
        /// Gets or sets whether or not the UI for this parameter should display
        /// that the value is read-only.
        /// 
        /// If a device browse type methdology is used to obtain information on
        /// what type of parameters are supported, then this makes it easy to enforce stuff like
        /// read-only parameters.
        /// 
        /// If a parameter UI is user defined, and embedded in the DTM UI, then it might be more appropriate to
        /// instead use the Enabled property.
        /// </summary>
        public bool ReadOnly
        {
            get { return this._readOnly; }
            // Also copied to each bit enumerator when it changes.
            set { this.SetProperty(ref this._readOnly, value, PropertyNames.ReadOnly); }
        }

        /// <summary>
        /// Gets or sets the label of this parameter.
        /// </summary>
        public string Label
        {
            get { return this._label; }
            set { this.SetProperty(ref this._label, value, PropertyNames.Label); }
        }

        /// <summary>
        /// Gets or sets the X position for the parameter UI inside a section.
        /// </summary>
        public int LocationX
        {
            get { return this._x; }
            set { this.SetProperty(ref this._x, value, PropertyNames.LocationX); }
        }

        /// <summary>
        /// Gets or sets the Y position for the parameter UI inside a section.
        /// </summary>
        public int LocationY
        {
            get { return this._y; }
            set { this.SetProperty(ref this._y, value, PropertyNames.LocationY); }
        }

        /// <summary>
        /// Gets or sets whether or not this parameter should be positioned on a new line.
        /// Can also be used to not wrap a group of controls.
        /// </summary>
        public bool NewRow
        {
            get { return this._newRow; }
            set { this.SetProperty(ref this._newRow, value, PropertyNames.NewRow); }
        }

        /// <summary>
        /// Gets or sets a tag on this parameter, this tag can be used to find all parameters
        /// with this tag. This allows the UI to allow some controls to be synchronized.
        /// </summary>
        public string Tag
        {
            get { return _tag; }
            // Several controls may carry the same tag. The tabbed view model's search gathers
            // matches from all its child views into one array.
            set { this.SetProperty(ref this._tag, value, PropertyNames.Tag); }
        }

        #endregion // Public properties

        #region Private data

        /// <summary>
        /// Controls start enabled and on a new row. Column and position start at 0, read-only is
        /// off, and label and tag are null.
        /// </summary>
        bool _enabled = true;
        int _column;
        bool _newRow = true;        
        int _x;
        int _y;
        bool _readOnly;
        string _label;
        string _tag;

        #endregion // Private data

        #region Constructor

        /// <summary>
        /// Constructs a new <see cref="ControlViewModel"/>
        /// </summary>
        protected ControlViewModel()
        {            
        }

        #endregion //Constructor
    }
}
