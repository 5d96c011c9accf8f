using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements a certain type of button for use in the action area.
    /// The StandardActionButtonId can be given to the application via the StandardButtonActivated event.
    /// </summary>
    /// <remarks>
    /// This class is used as a container only for the pre-defined standard buttons in accordance with FDT 2.0 specification.
    /// This viewmodel type does not implement the IActionControl interface, because messaging is not handled via the Clicked event.
    /// </remarks>
    public class ActionAreaStandardButtonViewModel : ActionAreaButtonViewModel
    {
        private StandardActionButtonId _buttonId;


        /// <summary>
        /// Represents the selected standard button as defined in FDT 2.0.
        /// For display of the button use, the StandardActionButtonId is converted to an english text.
        /// </summary>
        public StandardActionButtonId ButtonId
        {
            // Raises change notification, so a view can update the button text when the id
            // changes.
            get { return this._buttonId; }
            set { SetProperty<StandardActionButtonId>(ref _buttonId, value, PropertyNames.ButtonId); }
        }

        /// <summary>
        /// Names of the properties of this view model.
        /// </summary>
        public static class PropertyNames
        {
            public const string ButtonId = "ButtonId";
        }
    }
}
