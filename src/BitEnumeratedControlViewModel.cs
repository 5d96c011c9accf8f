/*
 * Edits a flag-set parameter stored as a long and shown as one check item per bit enumerator. Text
 * is checked by an optional validator and parsed as an invariant integer into Value. The value is
 * then pushed down so each enumerator's BitSet shows whether all of its bits are in Value. When
 * the user toggles an enumerator, its BitSet change comes back through a handler that ORs the
 * values of all set enumerators and applies that number. A flag keeps the push-down from
 * re-triggering that handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// <see cref="TypedParameterControlViewModel{TValue}"/> implementation for parameter values that are ENUMs.
    /// </summary>
    public class BitEnumeratedControlViewModel : TypedParameterControlViewModel<long>
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="BitEnumeratedControlViewModel"/> property names.
        /// </summary>
        public new static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="BitEnumerators"/> property
            /// </summary>
            public const string BitEnumerators = "BitEnumerators";
            /// <summary>
            /// The name of the <see cref="Validator"/> property
            /// </summary>
            public const string Validator = "Validator";
        }

        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets the array of the Enumerator values.
        /// </summary>
        public ReadOnlyCollection<BitEnumeratorViewModel> BitEnumerators
        {
            get { return this._bitEnumerators; }
        }

        /// <summary>
        /// Gets or sets a validator of the enumerated control.
        /// </summary>
        public IValidator Validator
        {
            get { return this._validator; }
            set
            {
                this.SetProperty(ref this._validator, value, PropertyNames.Validator);
                // Re-applies the current value, so Valid and ValidatorError reflect the new
                // validator at once and the enumerators are resynchronised.
                this.ApplyValueFromString(this.Value.ToString(CultureInfo.InvariantCulture));
            }
        }
        
        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Return enumerated value in a provided text format.
        /// </summary>
        /// <param name="value">Value in a text format.</param>
        public override void ApplyValueFromString(string value)
        {
            string validatorError;            
            // The validator sees the raw text, and validation and parsing are independent: text
            // may pass validation yet fail to parse, or fail validation and still be stored.
            bool valid = this.Validate(value, out validatorError);

            this.ValidatorError = validatorError;
            this.Valid = valid;
            // Unparseable text keeps the current Value. For example, "abc" with no validator
            // leaves Value unchanged and Valid true.
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long ivalue))
            {
                ivalue = this.Value;
            }
            this.Value = ivalue;
            // Always runs, even when Value did not change, so the BitSet flags are brought back in
            // line after any toggle.
            this.UpdateBitEnumerators();
        }

        /// <summary>
        /// Converts the current enumerated value to <see cref="string"/>
        /// </summary>
        /// <returns>Enumerated value as a <see cref="string"/></returns>
        public override string ConvertValueToString()
        {
            return this.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the <see cref="BitEnumerators"/> collection.
        /// </summary>
        /// <param name="bitEnumerators">The collection of the bit enumerators that should be added to the bit enumerated control</param>
        /// <exception cref="ArgumentException">If there is already a bit enumerator collection.</exception>
        public void SetBitEnumerators(IList<BitEnumeratorViewModel> bitEnumerators)
        {
            // A null or empty existing collection may be replaced; a non-empty one may not.
            if (this._bitEnumerators != null && this._bitEnumerators.Count > 0)
            {
                throw new ArgumentException("The bit enumerator collection already exists and it can only be set once.");
            }

            if (bitEnumerators != null)
            {
                // Wraps the caller's list directly, without a copy.
                ReadOnlyCollection<BitEnumeratorViewModel> readonlyBitEnumerators = new ReadOnlyCollection<BitEnumeratorViewModel>(bitEnumerators);
                this.SetProperty(ref this._bitEnumerators, readonlyBitEnumerators, PropertyNames.BitEnumerators);
                foreach(BitEnumeratorViewModel bitEnumerator in this.BitEnumerators)
                {
                    // Each enumerator starts with the control's current ReadOnly and Enabled. The
                    // back-reference set next makes it follow later changes.
                    bitEnumerator.ReadOnly = this.ReadOnly;
                    bitEnumerator.Enabled = this.Enabled;
                    bitEnumerator.SetBitEnumeratedControlViewModel(this);
                    bitEnumerator.PropertyChanged += this.HandleBitEnumeratorPropertyChanged;
                }
                this.UpdateBitEnumerators();
            }
        }

        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// The method called when <see cref="BitEnumeratorViewModel"/> property is changed.
        /// </summary>
        /// <param name="sender">The <see cref="object"/> that sent the notification.</param>
        /// <param name="e"><see cref="EventArgs"/> of a sent notification.</param>
        private void HandleBitEnumeratorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == BitEnumeratorViewModel.PropertyNames.BitSet)
            {
                // Set while UpdateBitEnumerators writes BitSet values, so those writes do not feed
                // back into a new value.
                if(this._updatingValues)
                {
                    return;
                }

                // Only set enumerators contribute: with enumerators 1, 2 and 4 where 1 and 4 are
                // set, the new value is 5. Bits of the old Value not covered by any enumerator are
                // not carried over.
                long newValue = 0;
                foreach(BitEnumeratorViewModel bitEnumerator in this.BitEnumerators)
                {
                    if(bitEnumerator.BitSet)
                    {
                        newValue |= bitEnumerator.Value;
                    }
                }

                this.ApplyValueFromString(newValue.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Updates all bit enumerator values based off of the bit enumerated control view model value
        /// </summary>
        private void UpdateBitEnumerators()
        {
            if(this.BitEnumerators != null)
            {
                this._updatingValues = true;

                foreach(BitEnumeratorViewModel bitEnumeratorViewModel in this.BitEnumerators)
                {
                    // An enumerator counts as set only when all of its bits are present in Value.
                    // With Value 6, an enumerator of 2 is set (2 & 6 = 2) but one of 3 is not (3 &
                    // 6 = 2). An enumerator of 0 is always set.
                    bitEnumeratorViewModel.BitSet = ((bitEnumeratorViewModel.Value & this.Value) == bitEnumeratorViewModel.Value);
                }

                this._updatingValues = false;
            }
        }

        /// <summary>
        /// Validates the value based on the current validator.
        /// </summary>
        /// <param name="value">new vallue of the text property.</param>
        /// <param name="validatorError">fill out the validator error message.</param>
        /// <returns>true if the input is valid.</returns>
        private bool Validate(string value, out string validatorError)
        {
            // Without a validator every input, null included, is valid with an empty error.
            bool valid = true;
            validatorError = string.Empty;

            if (this.Validator != null)
            {
                if (null == value)
                {
                    validatorError = "A null value is invalid.";
                    valid = false;
                }
                else
                {
                    valid = this.Validator.IsValid(value);
                    if (!valid)
                    {
                        validatorError = this.Validator.ErrorMessage;
                    }
                }
            }

            return valid;
        }

        #endregion // Private methods

        #region Private fields

        /// <summary>
        /// Data storage for the <see cref="BitEnumerators"/> array.
        /// </summary>
        private ReadOnlyCollection<BitEnumeratorViewModel> _bitEnumerators;
        /// <summary>
        /// Data storage for the <see cref="Validator"/> property.
        /// </summary>
        private IValidator _validator;
        /// <summary>
        /// True if currently updating values.
        /// </summary>
        private bool _updatingValues;

        #endregion // Private fields
    }
}
