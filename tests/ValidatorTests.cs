/*
 * Runs each range validator over a table of inputs and checks IsValid together with the
 * ErrorMessage it leaves, which is empty after a pass.
 */
using Xunit;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Tests
{
    /// <summary>
    /// The numeric range validators: each outcome with its error message.
    /// </summary>
    public class ValidatorTests
    {
        [Theory]
        [InlineData("-10", true, "")]
        [InlineData("10", true, "")]
        [InlineData("15", false, "Parameter value is out of range [-10,10].")]
        [InlineData("-3", false, "Parameter value -3 is invalid for step 5.")]
        [InlineData("1.5", false, "Not a valid signed integer number.")]
        [InlineData("9223372036854775808", false, "The value is less than -9223372036854775808 or greater than 9223372036854775807.")]
        public void SignedRange(string value, bool valid, string errorMessage)
        {
            // With -10 to 10 and step 5, -3 is inside the range but falls between the steps -5 and
            // 0.
            var validator = new ValidatorNumericRangeSigned(-10, 10, 5);
            Assert.Equal(valid, validator.IsValid(value));
            Assert.Equal(errorMessage, validator.ErrorMessage);
        }

        [Theory]
        [InlineData("8", true, "")]
        [InlineData("104", false, "Parameter value is out of range [4,100].")]
        [InlineData("6", false, "Parameter value 6 is invalid for step 4.")]
        [InlineData("x", false, "Not a valid unsigned integer number.")]
        [InlineData("-1", false, "The value is less than 0 or greater than 18446744073709551615.")]
        public void UnsignedRange(string value, bool valid, string errorMessage)
        {
            // With 4 to 100 and step 4, 6 falls between 4 and 8.
            var validator = new ValidatorNumericRangeUnsigned(4, 100, 4);
            Assert.Equal(valid, validator.IsValid(value));
            Assert.Equal(errorMessage, validator.ErrorMessage);
        }

        [Theory]
        [InlineData("-1.5", true, "")]
        [InlineData("1.75", false, "Parameter value is out of range [-1.5,1.5].")]
        [InlineData("one", false, "Not a valid double number.")]
        [InlineData("1,5", false, "Not a valid double number.")]
        // Beyond the double range the current runtime parses to infinity, which lies out of range.
        [InlineData("1e400", false, "Parameter value is out of range [-1.5,1.5].")]
        public void DoubleRange(string value, bool valid, string errorMessage)
        {
            var validator = new ValidatorNumericRangeDouble(-1.5, 1.5);
            Assert.Equal(valid, validator.IsValid(value));
            Assert.Equal(errorMessage, validator.ErrorMessage);
        }
    }
}
