using System;
using System.Diagnostics.CodeAnalysis;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements a view model for a control to manage single line text based parameters.
    /// </summary>
    public class TextControlViewModel : TypedParameterControlViewModel<String>
    {
        private bool _autoSize;
        private int _controlHeight;
        private int _controlWidth;
        private int _stringLength;
        private IValidator _validator;


        /// <summary>
        /// User configurable to swith on or off auto size function of label control.
        /// </summary>
        public bool AutoSize
        {
            get { return this._autoSize; }
            set { SetProperty<bool>(ref _autoSize, value, PropertyNames.AutoSize); }
        }

        /// <summary>
        /// User configurable control height.
        /// </summary>
        public int ControlHeight
        {
            get { return this._controlHeight; }
            set { SetProperty<int>(ref _controlHeight, value, PropertyNames.ControlHeight); }
        }

        /// <summary>
        /// User defined control width.
        /// </summary>
        public int ControlWidth
        {
            get { return _controlWidth; }
            set { SetProperty<int>(ref _controlWidth, value, PropertyNames.ControlWidth); }
        }

        /// <summary>
        /// User defined maximum string length for single line text controls.
        /// </summary>
        public int StringLength
        {
            get { return this._stringLength; }
            set
            {
                SetProperty<int>(ref _stringLength, value, PropertyNames.StringLength);
                // Zero or a negative length means no limit. Example: length 5 and value "ABCDEFG"
                // truncates it to "ABCDE".
                if (!String.IsNullOrEmpty(this.Value) && _stringLength > 0 && Value.Length > _stringLength)
                {
                    // The shortened value is set directly without a new validation run.
                    this.Value = Value.Substring(0, _stringLength);
                }
            }
        }

        /// <summary>
        /// Validator instance for validating user input.
        /// </summary>
        public IValidator Validator
        {
            get { return this._validator; }
            set
            {
                SetProperty<IValidator>(ref _validator, value, PropertyNames.Validator);
                // Revalidates the current value so Valid and ValidatorError match the new
                // validator at once.
                ApplyValueFromString(Value);
            }
        }


        /// <summary>
        /// Sets the text control's value and validates it according to the user set data type.
        /// </summary>
        /// <param name="value">The value to set as string.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validieren Sie Argumente von öffentlich zugänglichen Methoden", MessageId="0", Justification="The converted value may be null in case validation failed.")]
        public override void ApplyValueFromString(string value)
        {
            String validatorError;
            bool valid = Validate(value, out validatorError);
            // Error and validity are set before Value, so listeners to the Value change already
            // see the matching state.
            ValidatorError = validatorError;
            Valid = valid;
            // The value is stored even when invalid, so the user's input stays visible with its
            // error.
            Value = value;
        }

        /// <summary>
        /// Converts the control view model's value to a compliant string.
        /// </summary>
        /// <returns>The converted value as string or null in case of invalid content.</returns>
        public override String ConvertValueToString()
        {
            return this.Valid ? this.Value : null;
        }

        /// <summary>
        /// Validates a value according to the data type stored in the validator instance.
        /// </summary>
        /// <param name="value">The data to validate given as string.</param>
        /// <param name="validatorError">The error string in case validation fails.</param>
        /// <returns>Returns a bool value indicating the success of operation.</returns>
        private bool Validate(String value, out String validatorError)
        {
            Boolean valid = true;
            validatorError = String.Empty;
            if (Validator != null)
            {
                // A null value is rejected only if a validator is set; with none, every value
                // including null is valid.
                if(Object.ReferenceEquals(null, value))
                {
                    validatorError = "A null value is invalid.";
                    valid = false;
                }
                else
                {
                    valid = Validator.IsValid(value);
                    if (!valid)
                    {
                        // The message is read right after IsValid, as a validator keeps only the
                        // text of its latest call.
                        validatorError = Validator.ErrorMessage;
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Names of the properties of this view model.
        /// </summary>
        public static class PropertyNames
        {
            public const string AutoSize = "AutoSize";
            public const string ControlHeight = "ControlHeight";
            public const string ControlWidth = "ControlWidth";
            public const string StringLength = "StringLength";
            public const string Validator = "Validator";
        }
    }
}
