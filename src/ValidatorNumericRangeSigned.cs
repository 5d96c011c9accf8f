using System;
using System.Globalization;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements a validator for signed integer values within a range.
    /// Validators can be used to validate the user input of controls, which reference a certain DataType Object.
    /// </summary>
    public class ValidatorNumericRangeSigned : IValidator
    {
        private String _errorText;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public ValidatorNumericRangeSigned()
            : this(Int64.MinValue, Int64.MaxValue)
        {
        }

        /// <summary>
        /// Constructor with min and max values.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        public ValidatorNumericRangeSigned(Int64 min, Int64 max)
            : this(min, max, 0)
        {
        }

        /// <summary>
        /// Constructor with min, max and step values.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        /// <param name="step">Step value.</param>
        public ValidatorNumericRangeSigned(Int64 min, Int64 max, Int64 step)
        {
            Min = min;
            Max = max;
            Step = step;
            // Empty until the first IsValid call.
            _errorText = String.Empty;
        }


        /// <summary>
        /// Supplies a message in case of validation failure.
        /// </summary>
        public String ErrorMessage 
        { 
            get 
            { 
                return this._errorText; 
            } 
        }

        /// <summary>
        /// The maximum numeric value.
        /// </summary>
        public Int64 Max { get; private set; }

        /// <summary>
        /// The minimum numeric value.
        /// </summary>
        public Int64 Min { get; private set; }

        /// <summary>
        /// The step value; a valid value is a multiple of Step.
        /// </summary>
        public Int64 Step { get; private set; }


        /// <summary>
        /// Validates the given data according to range (minimum and maximum value).
        /// </summary>
        /// <param name="parameterValue">The data to validate.</param>
        /// <returns>Validation result.</returns>
        public Boolean IsValid(String parameterValue)
        {
            Boolean valid;
            try
            {
                // A null input converts to 0, which is then range-checked rather than rejected.
                Int64 value = Convert.ToInt64(parameterValue, CultureInfo.InvariantCulture);
                if (value >= Min && value <= Max)
                {
                    // A Step of zero or less disables the step check. Example: Step 5 accepts 10
                    // and -15 but rejects 12.
                    if (Step <= 0 || (value % Step) == 0)
                    {
                        _errorText = String.Empty;
                        valid = true;
                    }
                    else
                    {
                        // The multiple is taken from zero, not from Min; Min 1 with Step 5 rejects
                        // 1 but accepts 5.
                        _errorText = String.Format(CultureInfo.InvariantCulture, "Parameter value {0} is invalid for step {1}.", value, Step);
                        valid = false;
                    }
                }
                else
                {
                    // Both bounds are inclusive.
                    _errorText = String.Format(CultureInfo.InvariantCulture, "Parameter value is out of range [{0},{1}].", Min, Max);
                    valid = false;
                }
            }
            catch (FormatException)
            {
                _errorText = "Not a valid signed integer number.";
                valid = false;
            }
            catch (OverflowException)
            {
                // Raised for text beyond Int64, which differs from the configured Min and Max.
                _errorText = String.Format(CultureInfo.InvariantCulture, "The value is less than {0} or greater than {1}.", Int64.MinValue, Int64.MaxValue);
                valid = false;
            }
            return valid;
        }
    }
}
