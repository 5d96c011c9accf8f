/*
 * Checks two area view models on their own, with no DtmUiViewModel around them. The action area
 * must pass each button's identity through its activation events. The navigation view model must
 * search its element tree and keep following child lists that are replaced after the tree was
 * built.
 */
using System.Collections.Generic;
using Xunit;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Tests
{
    /// <summary>
    /// The action area's buttons and the navigation tree.
    /// </summary>
    public class AreaTests
    {
        [Fact]
        public void ActionAreaDeliversStandardButtonIdsAndCustomButtonStates()
        {
            var actionArea = new ActionAreaViewModel();
            actionArea.SetStandardButtons(new[] { new ActionAreaStandardButtonViewModel { ButtonId = StandardActionButtonId.Apply } });
            actionArea.SetCustomButtons(new[] { new ActionAreaCustomButtonViewModel { Text = "Export", State = "export" } });
            // One shared list records what both events carry, so the order of the two events is
            // checked as well.
            var activated = new List<object>();
            actionArea.StandardButtonActivated += (sender, e) => activated.Add(e.Id);
            actionArea.CustomButtonActivated += (sender, e) => activated.Add(e.State);

            // The ids are read back from the lists set above, so this also shows the area holds
            // those buttons.
            actionArea.InvokeStandardButtonActivated(actionArea.StandardButtons[0].ButtonId);
            actionArea.InvokeCustomButtonActivated(actionArea.CustomButtons[0].State);

            Assert.Equal(new object[] { StandardActionButtonId.Apply, "export" }, activated);
        }

        [Fact]
        public void FindElementsByViewIdSearchesAllRootsDepthFirst()
        {
            // The tree is firstRoot(a) with children other(b) and child(a), child has
            // grandChild(a), and secondRoot(a) follows firstRoot.
            var firstRoot = new NavigationElementViewModel { ApplicationViewId = "a" };
            var other = new NavigationElementViewModel { ApplicationViewId = "b" };
            var child = new NavigationElementViewModel { ApplicationViewId = "a" };
            var grandChild = new NavigationElementViewModel { ApplicationViewId = "a" };
            var secondRoot = new NavigationElementViewModel { ApplicationViewId = "a" };
            child.SetChildItems(new[] { grandChild });
            firstRoot.SetChildItems(new[] { other, child });
            var navigation = new NavigationViewModel();
            navigation.SetRootElements(new[] { firstRoot, secondRoot });

            // Depth-first over the roots in order yields firstRoot, child, grandChild, secondRoot;
            // other is left out because its id differs.
            Assert.Equal(new[] { firstRoot, child, grandChild, secondRoot }, navigation.FindElementsByViewId("a"));
            // A search with no match gives an empty result rather than null.
            Assert.Empty(navigation.FindElementsByViewId("c"));
        }

        [Fact]
        public void ChildListsReplacedLaterAreWiredForActivationAndOldOnesUnwired()
        {
            var root = new NavigationElementViewModel();
            var navigation = new NavigationViewModel();
            navigation.SetRootElements(new[] { root });
            var activated = new List<NavigationElementViewModel>();
            navigation.NavigationElementActivated += (sender, e) => activated.Add(e.NavigationElement);
            var old = new NavigationElementViewModel();
            var oldChild = new NavigationElementViewModel();
            old.SetChildItems(new[] { oldChild });
            // Children are set after the root joined the navigation, then replaced, and the
            // replacement gets its own child only after joining, so every late change must still
            // be followed.
            root.SetChildItems(new[] { old });
            var replacement = new NavigationElementViewModel();
            var replacementChild = new NavigationElementViewModel();
            root.SetChildItems(new[] { replacement });
            replacement.SetChildItems(new[] { replacementChild });

            // old and oldChild left with the replaced list, so their activations must not raise
            // the event.
            old.Activate();
            oldChild.Activate();
            replacementChild.Activate();
            replacement.Activate();
            // Clearing the roots with null detaches root, so its activation below is not recorded
            // either.
            navigation.SetRootElements(null);
            root.Activate();

            Assert.Equal(new[] { replacementChild, replacement }, activated);
        }
    }
}
