using System;
using System.Globalization;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements a validator for double values within a range.
    /// Validators can be used to validate the user input of controls, which reference a certain DataType Object.
    /// </summary>
    public class ValidatorNumericRangeDouble : IValidator
    {
        private String _errorText;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public ValidatorNumericRangeDouble()
            : this(Double.MinValue, Double.MaxValue)
        {
        }

        /// <summary>
        /// Constructor with min and max values.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        public ValidatorNumericRangeDouble(Double min, Double max)
        {
            Min = min;
            Max = max;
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
        public Double Max { get; private set; }

        /// <summary>
        /// The minimum numeric value.
        /// </summary>
        public Double Min { get; private set; }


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
                // Parsing uses the invariant culture, so "1.5" is accepted and "1,5" is not,
                // whatever the user's locale.
                double value = parameterValue == null ? 0 : Double.Parse(parameterValue, NumberStyles.Float, CultureInfo.InvariantCulture);
                // Both bounds are inclusive; NaN fails both comparisons and so is reported out of
                // range.
                if (value >= Min && value <= Max)
                {
                    // Each call overwrites the message, so ErrorMessage reflects only the latest
                    // call.
                    _errorText = String.Empty;
                    valid = true;
                }
                else
                {
                    _errorText = String.Format(CultureInfo.InvariantCulture, "Parameter value is out of range [{0},{1}].", Min, Max);
                    valid = false;
                }
            }
            catch (FormatException)
            {
                _errorText = "Not a valid double number.";
                valid = false;
            }
            catch (OverflowException)
            {
                // Raised for text beyond the double range, which differs from the configured Min
                // and Max.
                _errorText = String.Format(CultureInfo.InvariantCulture, "The value is less than {0} or greater than {1}.", Double.MinValue, Double.MaxValue);
                valid = false;
            }
            return valid;
        }
    }
}
