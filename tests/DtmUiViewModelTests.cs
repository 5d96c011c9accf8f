/*
 * Checks what a DtmUiViewModel adds once its areas are assigned: navigation to views, roll-up of
 * control states, routing of action-control clicks, help from the current view, and tag search
 * across views. The areas are built first and handed to the DtmUiViewModel afterwards, and
 * elements are often added after their parent joined a list, so the wiring must also cover items
 * that arrive late. Each auto flag is set only in the tests whose behavior depends on it.
 */
using System.Collections.Generic;
using Xunit;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Tests
{
    /// <summary>
    /// The jobs that run through a <see cref="DtmUiViewModel"/> joined with its areas, as a view layer joins them.
    /// </summary>
    public class DtmUiViewModelTests
    {
        /// <summary>
        /// Creates an area holding the given views in order.
        /// </summary>
        private static ApplicationAreaViewModel CreateArea(params ApplicationViewBaseViewModel[] views)
        {
            var area = new ApplicationAreaViewModel();
            area.SetApplicationViews(views);
            return area;
        }

        [Fact]
        public void ActivatingANavigationElementShowsItsViewOnlyWhenAutoNavigateIsOn()
        {
            var general = new ApplicationViewViewModel { ApplicationViewId = "general" };
            var network = new ApplicationViewViewModel { ApplicationViewId = "network" };
            var root = new NavigationElementViewModel { ApplicationViewId = "general" };
            var navigation = new NavigationViewModel();
            navigation.SetRootElements(new[] { root });
            var child = new NavigationElementViewModel { ApplicationViewId = "network" };
            root.SetChildItems(new[] { child });
            // AutoNavigate is left at its default here, and the first activation shows that this
            // does not navigate.
            var dtmUi = new DtmUiViewModel { ApplicationArea = CreateArea(general, network), Navigation = navigation };

            child.Activate();
            // Neither the current id nor the current view is set.
            Assert.Null(dtmUi.ApplicationArea.CurrentViewId);
            Assert.Null(dtmUi.ApplicationArea.FindCurrentView());

            dtmUi.AutoNavigate = true;
            // The child was added after root joined the navigation, and its activation still
            // switches the view.
            child.Activate();
            Assert.Equal("network", dtmUi.ApplicationArea.CurrentViewId);
            Assert.Same(network, dtmUi.ApplicationArea.FindCurrentView());

            // FindCurrentView maps the current id back to the view object.
            root.Activate();
            Assert.Same(general, dtmUi.ApplicationArea.FindCurrentView());
        }

        [Fact]
        public void AnInvalidControlRollsUpToViewsNavigationAndStatusAreaAndBack()
        {
            // "5" lies inside 0 to 10, so every state starts Normal.
            var text = new TextControlViewModel { Value = "5", Validator = new ValidatorNumericRangeSigned(0, 10) };
            var tab = new ApplicationViewViewModel { ApplicationViewId = "tab" };
            tab.SetControls(new ControlViewModel[] { text });
            var tabs = new TabbedApplicationViewViewModel { ApplicationViewId = "tabs" };
            tabs.SetApplicationViews(new ApplicationViewBaseViewModel[] { tab });
            var general = new ApplicationViewViewModel { ApplicationViewId = "general" };
            var device = new NavigationElementViewModel();
            var tabsElement = new NavigationElementViewModel { ApplicationViewId = "tabs" };
            var generalElement = new NavigationElementViewModel { ApplicationViewId = "general" };
            device.SetChildItems(new[] { tabsElement, generalElement });
            var navigation = new NavigationViewModel();
            navigation.SetRootElements(new[] { device });
            var dtmUi = new DtmUiViewModel
            {
                ApplicationArea = CreateArea(general, tabs),
                Navigation = navigation,
                StatusArea = new StatusAreaViewModel(),
                AutoSetNavigationElementStates = true,
                AutoSetStatusAreaState = true,
            };

            // "11" is out of range, and Invalid rises from the control to its tab, the tabbed
            // view, the "tabs" element, its parent device and the status area; generalElement
            // stays Normal because its view holds nothing invalid.
            text.ApplyValueFromString("11");
            Assert.Equal(ParameterState.Invalid, text.State);
            Assert.Equal(ParameterState.Invalid, tab.State);
            Assert.Equal(ParameterState.Invalid, tabs.State);
            Assert.Equal(ParameterState.Invalid, tabsElement.State);
            Assert.Equal(ParameterState.Normal, generalElement.State);
            Assert.Equal(ParameterState.Invalid, device.State);
            Assert.Equal(ParameterState.Invalid, dtmUi.StatusArea.ParameterState);

            // Back to "7", every level returns to Normal, so the roll-up is worked out again
            // rather than kept once set.
            text.ApplyValueFromString("7");
            var states = new[] { text.State, tab.State, tabs.State, tabsElement.State, device.State, dtmUi.StatusArea.ParameterState };
            Assert.All(states, state => Assert.Equal(ParameterState.Normal, state));
        }

        [Fact]
        public void ClicksOfActionControlsInTheApplicationViewsReachActionControlClicked()
        {
            var button = new ButtonControlViewModel { Tag = "reset", ActionId = 7 };
            var image = new ImageControlViewModel { Tag = "logo", ActionId = 9 };
            var view = new ApplicationViewViewModel { ApplicationViewId = "general" };
            // The text control between them shows that other controls are passed over, while the
            // button and the image both report their Tag and ActionId.
            view.SetControls(new ControlViewModel[] { button, new TextControlViewModel(), image });
            var dtmUi = new DtmUiViewModel { ApplicationArea = CreateArea(view) };
            var clicks = new List<string>();
            dtmUi.ActionControlClicked += (sender, e) => clicks.Add(e.Tag + ":" + e.ActionId);

            button.Click();
            image.Click();
            Assert.Equal(new[] { "reset:7", "logo:9" }, clicks);

            // Replacing the control list detaches the dropped button, so only the image still
            // counts.
            view.SetControls(new ControlViewModel[] { image });
            button.Click();
            image.Click();
            Assert.Equal(new[] { "reset:7", "logo:9", "logo:9" }, clicks);

            // Replacing the area's views detaches the image too, and the count stays at 3.
            dtmUi.ApplicationArea.SetApplicationViews(new ApplicationViewBaseViewModel[] { new ApplicationViewViewModel() });
            image.Click();
            Assert.Equal(3, clicks.Count);
        }

        [Fact]
        public void HelpFromTheActionAreaCarriesTheCurrentViewsHelpContext()
        {
            var general = new ApplicationViewViewModel { ApplicationViewId = "general", HelpContextId = "help-general" };
            var first = new ApplicationViewViewModel { ApplicationViewId = "first", HelpContextId = "help-first" };
            var second = new ApplicationViewViewModel { ApplicationViewId = "second", HelpContextId = "help-second" };
            // ActiveViewId "second" picks which tab supplies the help context.
            var tabs = new TabbedApplicationViewViewModel { ApplicationViewId = "tabs", HelpContextId = "help-tabs", ActiveViewId = "second" };
            tabs.SetApplicationViews(new ApplicationViewBaseViewModel[] { first, second });
            var dtmUi = new DtmUiViewModel { ApplicationArea = CreateArea(general, tabs), ActionArea = new ActionAreaViewModel() };
            var requests = new List<string>();
            dtmUi.HelpProvider.HelpRequest += (sender, e) => requests.Add(e.HelpContextId);

            dtmUi.ApplicationArea.CurrentViewId = "general";
            dtmUi.ActionArea.InvokeHelpActivated();
            dtmUi.ApplicationArea.CurrentViewId = "tabs";
            // A plain view sends its own context; a tabbed view sends its active tab's
            // "help-second", not its own "help-tabs".
            dtmUi.ActionArea.InvokeHelpActivated();

            Assert.Equal(new[] { "help-general", "help-second" }, requests);
        }

        [Fact]
        public void FindControlsByTagSearchesStandardAndTabbedViewsInOrder()
        {
            var first = new TextControlViewModel { Tag = "sync" };
            var second = new ComboBoxControlViewModel { Tag = "sync" };
            var third = new ButtonControlViewModel { Tag = "sync" };
            var general = new ApplicationViewViewModel();
            general.SetControls(new ControlViewModel[] { first, new CaptionControlViewModel { Tag = "other" } });
            // The three matches sit in a plain view and in the second tab of a generic tabbed
            // view, whose first tab is empty.
            var tab = new GenericApplicationViewViewModel();
            tab.SetControls(new ControlViewModel[] { second, new StaticTextControlViewModel(), third });
            var tabs = new GenericTabbedApplicationViewViewModel();
            tabs.SetApplicationViews(new ApplicationViewBaseViewModel[] { new ApplicationViewViewModel(), tab });
            var dtmUi = new DtmUiViewModel { ApplicationArea = CreateArea(general, tabs) };

            // Results follow the order of the area's views, then the tabs, then the controls
            // within a view; "Sync" finds nothing, so the match is case-sensitive.
            Assert.Equal(new ControlViewModel[] { first, second, third }, dtmUi.ApplicationArea.FindControlsByTag("sync"));
            Assert.Empty(dtmUi.ApplicationArea.FindControlsByTag("Sync"));
        }
    }
}
