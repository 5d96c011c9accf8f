/*
 * Checks the change notification and Parent links that every view model gets from the base class.
 */
using System.Collections.Generic;
using Xunit;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Tests
{
    /// <summary>
    /// Change notification and parent links of the view model base class.
    /// </summary>
    public class ViewModelElementTests
    {
        [Fact]
        public void SetPropertyNotifiesOnlyARealChangeChangingBeforeChanged()
        {
            var comboBox = new ComboBoxControlViewModel();
            var first = new ChoiceViewModel();
            var second = new ChoiceViewModel();
            comboBox.SetChoices(new[] { first, second });
            var events = new List<string>();
            comboBox.PropertyChanging += (sender, e) => events.Add("changing " + e.PropertyName);
            comboBox.PropertyChanged += (sender, e) => events.Add("changed " + e.PropertyName);

            // Setting the same label twice gives one event pair; a list with the same items in the
            // same order raises nothing, while the reversed order counts as a change, and changing
            // always comes before changed.
            comboBox.Label = "Mode";
            comboBox.Label = "Mode";
            comboBox.SetChoices(new[] { first, second });
            Assert.Equal(new[] { "changing Label", "changed Label" }, events);

            comboBox.SetChoices(new[] { second, first });
            Assert.Equal(new[] { "changing Label", "changed Label", "changing Choices", "changed Choices" }, events);
        }

        [Fact]
        public void ItemsOfAListPropertyGetTheOwnerAsParentAndLoseItWhenReplaced()
        {
            var option = new OptionControlViewModel();
            var kept = new ChoiceViewModel();
            var dropped = new ChoiceViewModel();
            var added = new ChoiceViewModel();
            // Items of the list get the owner as Parent; replacing the list clears Parent on
            // dropped items only, and null clears it on all of them.
            option.SetChoices(new[] { kept, dropped });
            Assert.Same(option, dropped.Parent);

            option.SetChoices(new[] { kept, added });
            Assert.Null(dropped.Parent);
            Assert.Same(option, kept.Parent);
            Assert.Same(option, added.Parent);

            option.SetChoices(null);
            Assert.Null(kept.Parent);
        }
    }
}
