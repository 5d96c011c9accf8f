/*
 * Exercises each control view model through ApplyValueFromString and the validation and state
 * properties it drives. The cases cover the text control with validators and a length limit, the
 * packed ASCII character set, bit-enumerated values kept in step with their bits, choice controls,
 * IP address parsing, and the priority among the states a control can show. Each step reads back
 * Value, Valid, ValidatorError, State or StateMessage, so the tests show both what is kept and
 * what is reported when input fails.
 */
using System;
using System.Net;
using Xunit;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Tests
{
    /// <summary>
    /// The parameter controls: applying values, validation and the state they show.
    /// </summary>
    public class ControlTests
    {
        [Fact]
        public void TextControlValidatesAppliedValuesAgainstItsValidatorAndCutsToStringLength()
        {
            var text = new TextControlViewModel();
            // Without a validator any string is valid, even one that is not a number.
            text.ApplyValueFromString("abc");
            Assert.True(text.Valid);

            // Setting a validator checks the value already held, "abc", at once, so Valid turns
            // false and State becomes Invalid without another apply.
            text.Validator = new ValidatorNumericRangeSigned(0, 10);
            Assert.False(text.Valid);
            Assert.Equal("Not a valid signed integer number.", text.ValidatorError);
            Assert.Equal(ParameterState.Invalid, text.State);

            text.ApplyValueFromString("7");
            Assert.True(text.Valid);
            // A passing value leaves the error as an empty string, not null.
            Assert.Equal(string.Empty, text.ValidatorError);
            Assert.Equal("7", text.ConvertValueToString());

            // A failing value is still stored in Value, but ConvertValueToString returns null for
            // it, so a caller reading the value back gets nothing instead of the bad text.
            text.ApplyValueFromString("70");
            Assert.False(text.Valid);
            Assert.Equal("Parameter value is out of range [0,10].", text.ValidatorError);
            Assert.Equal("70", text.Value);
            Assert.Null(text.ConvertValueToString());

            // A null input gets its own message rather than the parse error.
            text.ApplyValueFromString(null);
            Assert.Equal("A null value is invalid.", text.ValidatorError);

            var name = new TextControlViewModel();
            name.ApplyValueFromString("ABCDEFG");
            // The limit also cuts a value already held: "ABCDEFG" with a length of 5 becomes
            // "ABCDE".
            name.StringLength = 5;
            Assert.Equal("ABCDE", name.Value);
        }

        [Fact]
        public void PackedAsciiControlRejectsCharactersOutsideCodes32To95AndKeepsItsValue()
        {
            var packed = new PackedAsciiControlViewModel();
            // Space, uppercase letters, underscore, digits and '?' are all accepted.
            packed.ApplyValueFromString(" AZ_09?");
            Assert.True(packed.Valid);
            Assert.Equal(" AZ_09?", packed.Value);

            // 'a' is rejected and the previous value stays, unlike the text control, which stores
            // a failing value.
            packed.ApplyValueFromString("AZa");
            Assert.False(packed.Valid);
            Assert.Equal("Invalid character for packed ASCII.", packed.ValidatorError);
            Assert.Equal(" AZ_09?", packed.Value);

            packed.ApplyValueFromString("A`");
            Assert.False(packed.Valid);
            packed.ApplyValueFromString("A\u001f");
            Assert.False(packed.Valid);

            packed.Validator = new ValidatorNumericRangeSigned(0, 10);
            // "12" passes the character check, so the validator's range message follows; this time
            // the failing value is stored.
            packed.ApplyValueFromString("12");
            Assert.Equal("Parameter value is out of range [0,10].", packed.ValidatorError);
            Assert.Equal("12", packed.Value);
        }

        [Fact]
        public void BitEnumeratedControlKeepsValueAndBitsInStep()
        {
            var one = new BitEnumeratorViewModel { Value = 1 };
            var two = new BitEnumeratorViewModel { Value = 2 };
            // The value 6 covers bits 2 and 4, so one enumerator can stand for two bits together.
            var twoAndFour = new BitEnumeratorViewModel { Value = 6 };
            var control = new BitEnumeratedControlViewModel { ReadOnly = true };
            // Enumerators take Enabled and ReadOnly from the control when they are set.
            control.SetBitEnumerators(new[] { one, two, twoAndFour });
            Assert.True(twoAndFour.Enabled);
            Assert.True(twoAndFour.ReadOnly);

            // 3 is 1|2, so one and two are set; twoAndFour is not set because bit 4 is missing, so
            // an enumerator counts as set only when all of its bits are present.
            control.ApplyValueFromString("3");
            Assert.Equal(new[] { true, true, false }, new[] { one.BitSet, two.BitSet, twoAndFour.BitSet });
            control.ApplyValueFromString("6");
            Assert.Equal(new[] { false, true, true }, new[] { one.BitSet, two.BitSet, twoAndFour.BitSet });

            // Setting one ORs 1 into 6, giving 7; clearing twoAndFour then gives 3 rather than 1,
            // because bit 2 stays while two is still set.
            one.BitSet = true;
            Assert.Equal(7, control.Value);
            twoAndFour.BitSet = false;
            Assert.Equal(3, control.Value);
            Assert.True(two.BitSet);

            // Text that is not a number leaves the value at 3.
            control.ApplyValueFromString("abc");
            Assert.Equal(3, control.Value);

            // Later changes to Enabled and ReadOnly on the control reach every enumerator.
            control.Enabled = false;
            control.ReadOnly = false;
            Assert.All(new[] { one, two, twoAndFour }, bit => Assert.False(bit.Enabled || bit.ReadOnly));

            // The value 3 is above the range 0 to 2, and the validator's message becomes
            // StateMessage.
            control.Validator = new ValidatorNumericRangeSigned(0, 2);
            Assert.False(control.Valid);
            Assert.Equal("Parameter value is out of range [0,2].", control.StateMessage);

            // An enumerator left without a Value is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => control.SetBitEnumerators(new[] { new BitEnumeratorViewModel() }));

            var late = new BitEnumeratedControlViewModel();
            // Here the value comes before any enumerators exist; enumerators added later take
            // their bits from it (5 is 1|4), and setting two afterwards gives 7.
            late.ApplyValueFromString("5");
            var lateOne = new BitEnumeratorViewModel { Value = 1 };
            var lateTwo = new BitEnumeratorViewModel { Value = 2 };
            var lateFour = new BitEnumeratorViewModel { Value = 4 };
            late.SetBitEnumerators(new[] { lateOne, lateTwo, lateFour });
            Assert.Equal(new[] { true, false, true }, new[] { lateOne.BitSet, lateTwo.BitSet, lateFour.BitSet });
            lateTwo.BitSet = true;
            Assert.Equal(7, late.Value);
        }

        [Fact]
        public void ComboBoxAndOptionControlsTakeChoicesAndAnyValue()
        {
            // The same choice array goes to both controls, and the applied values read back as
            // given with both controls valid.
            var choices = new[] { new ChoiceViewModel { Caption = "On", Tag = "1" }, new ChoiceViewModel { Caption = "Off", Tag = "0" } };
            var comboBox = new ComboBoxControlViewModel();
            comboBox.SetChoices(choices);
            comboBox.ApplyValueFromString("0");
            var option = new OptionControlViewModel();
            option.SetChoices(choices);
            option.ApplyValueFromString("1");

            Assert.Equal(choices, comboBox.Choices);
            Assert.Equal(choices, option.Choices);
            Assert.Equal("0", comboBox.ConvertValueToString());
            Assert.Equal("1", option.ConvertValueToString());
            Assert.True(comboBox.Valid && option.Valid);
        }

        [Fact]
        public void IpAddressControlKeepsTheLastGoodAddressWhenTextIsInvalid()
        {
            var address = new IpAddressControlViewModel();
            // Before any apply there is no address, so null comes back.
            Assert.Null(address.ConvertValueToString());
            address.ApplyValueFromString("192.0.2.10");
            Assert.True(address.Valid);
            // Value holds a parsed IPAddress, not the text.
            Assert.Equal(IPAddress.Parse("192.0.2.10"), address.Value);

            // 300 does not fit an octet, so the control turns Invalid and StateMessage repeats the
            // validator error, but the last good address is kept and still converts back.
            address.ApplyValueFromString("192.0.2.300");
            Assert.False(address.Valid);
            Assert.Equal("Parameter value 192.0.2.300 is invalid IP address format.", address.ValidatorError);
            Assert.Equal(ParameterState.Invalid, address.State);
            Assert.Equal(address.ValidatorError, address.StateMessage);
            Assert.Equal("192.0.2.10", address.ConvertValueToString());
        }

        /// <summary>
        /// The theory runs once with icon tooltips on and once with them off; with them off the
        /// unavailable, refreshing and modified messages are empty, while error messages still
        /// show.
        /// </summary>
        [Theory]
        [InlineData(true, "Value is not available!", "This value is read from device periodically!", "This value is modified!")]
        [InlineData(false, "", "", "")]
        public void StateFollowsItsPriorityAndMessagesFollowEnableIconTooltip(
            bool enableIconTooltip, string unavailable, string refreshing, string modified)
        {
            // Every condition is set at once and then removed one at a time, which shows the
            // priority Unavailable, Refreshing, Invalid, Modified, Normal.
            var text = new TextControlViewModel { EnableIconTooltip = enableIconTooltip, Validator = new ValidatorNumericRangeSigned(0, 1) };
            text.ApplyValueFromString("2");
            text.SemanticError = "Lower bound above upper bound.";
            text.Modified = true;
            text.Refreshing = true;
            text.Available = false;

            Assert.Equal(ParameterState.Unavailable, text.State);
            Assert.Equal(unavailable, text.StateMessage);
            text.Available = true;
            Assert.Equal(ParameterState.Refreshing, text.State);
            Assert.Equal(refreshing, text.StateMessage);
            text.Refreshing = false;
            Assert.Equal(ParameterState.Invalid, text.State);
            // The validator's error comes before the semantic error; once the value passes, the
            // semantic error shows and State stays Invalid.
            Assert.Equal("Parameter value is out of range [0,1].", text.StateMessage);
            text.ApplyValueFromString("1");
            Assert.Equal(ParameterState.Invalid, text.State);
            Assert.Equal("Lower bound above upper bound.", text.StateMessage);
            text.SemanticError = string.Empty;
            Assert.Equal(ParameterState.Modified, text.State);
            Assert.Equal(modified, text.StateMessage);
            text.Modified = false;
            Assert.Equal(ParameterState.Normal, text.State);
            Assert.Equal(string.Empty, text.StateMessage);
        }
    }
}
