/*
 * Builds a small view model tree by hand and drives it from Main the way a view layer would: a
 * parameters view with a range-checked text control and a button, a tabbed details view, a
 * navigation tree that points at both views by id, and a DtmUiViewModel joining the areas with its
 * three auto flags on. It then activates the Parameters element, applies the command-line value to
 * the temperature control and prints the control, navigation and status states. Last, it clicks
 * the button and asks for help so that the two event handlers print.
 */
using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Example
{
    /// <summary>
    /// Does what a view layer does with the view models: builds a DtmUiViewModel with its areas,
    /// then activates a navigation element, applies a value, clicks a button and asks for help,
    /// printing what the view models hold after each step.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument lets a user try a failing value, such as "100" against the -40 to
            // 85 range; the default "42" lies inside that range.
            string input = args.Length > 0 ? args[0] : "42";

            var temperature = new TextControlViewModel { Label = "Temperature", Value = "20" };
            // The validator is assigned after Value, and assigning a validator checks the value
            // already held, so "20" is checked against the range at once.
            temperature.Validator = new ValidatorNumericRangeSigned(-40, 85);
            var reset = new ButtonControlViewModel { Label = "Reset", Tag = "reset", ActionId = 1 };
            var parameters = new ApplicationViewViewModel { ApplicationViewId = "parameters", HelpContextId = "help-parameters" };
            parameters.SetControls(new ControlViewModel[] { temperature, reset });

            var identification = new ApplicationViewViewModel { ApplicationViewId = "identification", HelpContextId = "help-identification" };
            var details = new TabbedApplicationViewViewModel { ApplicationViewId = "details", ActiveViewId = "identification" };
            details.SetApplicationViews(new ApplicationViewBaseViewModel[] { identification });

            var applicationArea = new ApplicationAreaViewModel();
            applicationArea.SetApplicationViews(new ApplicationViewBaseViewModel[] { parameters, details });

            var device = new NavigationElementViewModel { Label = "Device" };
            // Navigation elements reach their views only through ApplicationViewId strings, which
            // must equal the ids given to the views above.
            var parametersElement = new NavigationElementViewModel { Label = "Parameters", ApplicationViewId = "parameters" };
            var detailsElement = new NavigationElementViewModel { Label = "Details", ApplicationViewId = "details" };
            device.SetChildItems(new[] { parametersElement, detailsElement });
            var navigation = new NavigationViewModel();
            navigation.SetRootElements(new[] { device });

            var dtmUi = new DtmUiViewModel
            {
                ApplicationArea = applicationArea,
                Navigation = navigation,
                StatusArea = new StatusAreaViewModel(),
                ActionArea = new ActionAreaViewModel(),
                AutoNavigate = true,
                AutoSetNavigationElementStates = true,
                AutoSetStatusAreaState = true,
            };
            // Both handlers are attached before the actions at the end of Main, so that the click
            // and the help request reach them.
            dtmUi.ActionControlClicked += (sender, e) => Console.WriteLine("Clicked: Tag '{0}', ActionId {1}", e.Tag, e.ActionId);
            dtmUi.HelpProvider.HelpRequest += (sender, e) => Console.WriteLine("Help requested: HelpContextId '{0}'", e.HelpContextId);

            // With AutoNavigate on, the activation makes "parameters" the current view, which the
            // next line prints and which the help request at the end depends on.
            parametersElement.Activate();
            Console.WriteLine("Activated '{0}': current view '{1}'", parametersElement.Label, dtmUi.ApplicationArea.CurrentViewId);

            // With "42" every printed state is Normal; an out-of-range input makes the control
            // Invalid, and the two state flags carry that up to Parameters, Device and the status
            // area while Details stays Normal.
            temperature.ApplyValueFromString(input);
            Console.WriteLine("Applied '{0}' to {1}: Valid {2}, State {3}, StateMessage '{4}'",
                input, temperature.Label, temperature.Valid, temperature.State, temperature.StateMessage);
            Console.WriteLine("Navigation: {0} {1}, {2} {3}, {4} {5}",
                device.Label, device.State, parametersElement.Label, parametersElement.State, detailsElement.Label, detailsElement.State);
            Console.WriteLine("Status area: ParameterState {0}", dtmUi.StatusArea.ParameterState);

            // The button sits in a view of the application area, so its click reaches
            // ActionControlClicked with Tag "reset" and ActionId 1.
            reset.Click();
            // With "parameters" current, the help request carries that view's context,
            // "help-parameters".
            dtmUi.ActionArea.InvokeHelpActivated();
        }
    }
}
