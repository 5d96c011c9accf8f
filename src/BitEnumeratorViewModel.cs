/*
 * Represents one bit or bit group of a bit-enumerated control: its numeric Value, whether it is
 * currently set, and its display properties. The owning control writes BitSet when its Value
 * changes, and the UI writes it when the user toggles it; the control listens for the latter and
 * recomputes its value. After SetBitEnumeratedControlViewModel, the enumerator's Enabled and
 * ReadOnly follow the control's.
 */
using System;
using System.ComponentModel;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Represents a view model element that is used to pass Bit Enumerator data from
    /// a <see cref="BitEnumeratedControlViewModel"/> to the user interface which contains it.
    /// </summary>
    public class BitEnumeratorViewModel : ViewModelElement
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="BitEnumeratorViewModel"/> property names.
        /// </summary>
        public new static class PropertyNames
        {
            /// <summary>
            ///  The name of the <see cref="BitSet"/> property.
            /// </summary>
            public const string BitSet = "BitSet";

            /// <summary>
            ///  The name of the <see cref="Enabled"/> property.
            /// </summary>
            public const string Enabled = "Enabled";

            /// <summary>
            ///  The name of the <see cref="Label"/> property.
            /// </summary>
            public const string Label = "Label";

            /// <summary>
            ///  The name of the <see cref="ReadOnly"/> property.
            /// </summary>
            public const string ReadOnly = "ReadOnly";

            /// <summary>
            ///  The name of the <see cref="Tooltip"/> property.
            /// </summary>
            public const string Tooltip = "Tooltip";

            /// <summary>
            ///  The name of the <see cref="Value"/> property.
            /// </summary>
            public const string Value = "Value";
        }

        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets or sets if the bit is set.
        /// </summary>
        public bool BitSet
        {
            get { return this._bitSet; }
            set
            {
                // A BitSet notification is what the owning control reacts to, so assigning the
                // same state never alters the control's value.
                if (this._bitSet != value)
                {
                    this.SetProperty(ref this._bitSet, value, PropertyNames.BitSet);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the bit enumerator is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return this._enabled; }
            // Starts false, but the owning control copies its own Enabled in when the enumerators
            // are set.
            set { this.SetProperty(ref this._enabled, value, PropertyNames.Enabled); }
        }

        /// <summary>
        /// Gets or sets the bit enumerator label.
        /// </summary>
        public string Label
        {
            get { return this._label; }
            set { this.SetProperty(ref this._label, value, PropertyNames.Label); }
        }

        /// <summary>
        /// Gets or sets if the bit enumerator is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get { return this._readOnly; }
            set { this.SetProperty(ref this._readOnly, value, PropertyNames.ReadOnly); }
        }

        /// <summary>
        /// Gets or sets the bit enumerator tooltip.
        /// </summary>
        public string Tooltip
        {
            get { return this._tooltip; }
            set { this.SetProperty(ref this._tooltip, value, PropertyNames.Tooltip); }
        }

        /// <summary>
        /// Gets or sets the bit enumerator value.
        /// </summary>
        public long Value
        {
            get { return this._value; }
            // The mask ORed into the control's value when BitSet is true. It may hold several
            // bits, and then counts as set only when all of them are in the control's value.
            set { this.SetProperty(ref this._value, value, PropertyNames.Value); }
        }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Passes the parent view model element to the bit enumerator benumerated control.
        /// </summary>
        /// <param name="bitEnumeratedControlViewModel">Parent view model.</param>
        public void SetBitEnumeratedControlViewModel(BitEnumeratedControlViewModel bitEnumeratedControlViewModel)
        {
            // Unsubscribes from any previous control first, so an enumerator never follows two
            // controls; passing null just detaches it.
            if(this._bitEnumeratedControlViewModel != null)
            {
                this._bitEnumeratedControlViewModel.PropertyChanged -= this.HandleBitEnumeratedControlPropertyChanged;
            }
            this._bitEnumeratedControlViewModel = bitEnumeratedControlViewModel;
            if(this._bitEnumeratedControlViewModel != null)
            {
                this._bitEnumeratedControlViewModel.PropertyChanged += this.HandleBitEnumeratedControlPropertyChanged;
            }
        }

        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// The method called when a property of the <see cref="BitEnumeratedControlViewModel"/> property is changed.
        /// </summary>
        /// <param name="sender">The <see cref="object"/> that sent the notification.</param>
        /// <param name="e"><see cref="EventArgs"/> of a sent notification.</param>
        private void HandleBitEnumeratedControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The cast holds because this handler is attached only to a
            // BitEnumeratedControlViewModel. The names checked are the base control's property
            // names, which the control raises for Enabled and ReadOnly.
            BitEnumeratedControlViewModel bitEnumeratedControlViewModel = (BitEnumeratedControlViewModel)sender;
            if(e.PropertyName == ControlViewModel.PropertyNames.Enabled)
            {
                this.Enabled = bitEnumeratedControlViewModel.Enabled;
            }
            if (e.PropertyName == ControlViewModel.PropertyNames.ReadOnly)
            {
                this.ReadOnly = bitEnumeratedControlViewModel.ReadOnly;
            }
        }

        #endregion // Private methods

        #region Private fields

        /// <summary>
        /// Data storage for <see cref="BitSet"/> property.
        /// </summary>
        private bool _bitSet;
        /// <summary>
        /// Data storage for <see cref="Enabled"/> property.
        /// </summary>
        private bool _enabled;
        /// <summary>
        /// Data storage for <see cref="Label"/> property.
        /// </summary>
        private string _label;
        /// <summary>
        /// Data storage for <see cref="ReadOnly"/> property.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Data storage for <see cref="Tooltip"/> property.
        /// </summary>
        private string _tooltip;
        /// <summary>
        /// Data storage for <see cref="Value"/> property.
        /// </summary>
        private long _value;
        /// <summary>
        /// Data storage for the <see cref="BitEnumeratedControlViewModel"/> object.
        /// </summary>
        private BitEnumeratedControlViewModel _bitEnumeratedControlViewModel;

        #endregion // Private fields
    }
}
