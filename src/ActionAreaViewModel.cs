/*
 * Holds the action area shown with a view: read-only collections of standard and custom buttons, a
 * flag for the help button, and events raised when one of them is activated. Button collections
 * are replaced only as a whole through SetStandardButtons and SetCustomButtons. These snapshot the
 * caller's list and pass it to SetProperty, so the new buttons get this element as Parent and
 * replaced buttons lose it. The Invoke methods only forward to the matching event and do nothing
 * when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    public class ActionAreaViewModel : ViewModelElement
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="ActionAreaViewModel"/> property names
        /// </summary>
        public static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="CustomButtons"/> property
            /// </summary>
            public const string CustomButtons = "CustomButtons";
            /// <summary>
            /// The name of the <see cref="ShowHelpButton"/> property
            /// </summary>
            public const string ShowHelpButton = "ShowHelpButton";
            /// <summary>
            /// The name of the <see cref="StandardButtons"/> property
            /// </summary>
            public const string StandardButtons = "StandardButtons";
        }

        #endregion // Public constants

        #region Public events

        /// <summary>
        /// The method called when a custom button is activated by the End user.
        /// </summary>
        public event EventHandler<CustomButtonActivatedEventArgs> CustomButtonActivated;
        /// <summary>
        /// The method called when the help button is activated by the End user.
        /// </summary>
        public event EventHandler HelpActivated;
        /// <summary>
        /// The method called when a standard button is activated by the End user.
        /// </summary>
        public event EventHandler<StandardButtonActivatedEventArgs> StandardButtonActivated;

        #endregion // Public events

        #region Public properties

        /// <summary>
        /// Get a read-only collection of the custom buttons.
        /// </summary>
        public ReadOnlyCollection<ActionAreaCustomButtonViewModel> CustomButtons
        {
            // Null until SetCustomButtons is called with a list, and null again after it is called
            // with null.
            get { return this._customButtons; }
        }

        /// <summary>
        /// Gets or sets whether or not the help button should be shown.
        /// </summary>
        public bool ShowHelpButton
        {
            get { return this._showHelpButton; }
            set { this.SetProperty(ref this._showHelpButton, value, PropertyNames.ShowHelpButton); }
        }

        /// <summary>
        /// Gets a read-only collection of the standard buttons.
        /// </summary>
        public ReadOnlyCollection<ActionAreaStandardButtonViewModel> StandardButtons
        {
            get { return this._standardButtons; }
        }

        #endregion // Public properties
        #region Public methods

        /// <summary>
        /// Invokes the <see cref="CustomButtonActivated"/> event.
        /// </summary>
        /// <param name="state">state of the invoked by custom button.</param>
        public void InvokeCustomButtonActivated(object state)
        {
            // The state object is passed through unchanged in the event arguments; with no
            // subscribers nothing happens.
            CustomButtonActivated?.Invoke(this, new CustomButtonActivatedEventArgs(state));
        }

        /// <summary>
        /// Invokes the <see cref="HelpActivated"/> event.
        /// </summary>
        public void InvokeHelpActivated()
        {
            HelpActivated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invokes the <see cref="StandardButtonActivated"/> event.
        /// </summary>
        /// <param name="buttonId">Standard button Id of the invoked button</param>
        public void InvokeStandardButtonActivated(StandardActionButtonId buttonId)
        {
            StandardButtonActivated?.Invoke(this, new StandardButtonActivatedEventArgs(buttonId));
        }

        /// <summary>
        /// Set the collection of custom buttons
        /// </summary>
        /// <param name="customButtons">A list of custom buttons.</param>
        public void SetCustomButtons(IList<ActionAreaCustomButtonViewModel> customButtons)
        {
            if (customButtons != null)
            {
                // The list is copied into a new List before wrapping, so later changes to the
                // caller's list do not show in CustomButtons. If the copy holds the same buttons
                // in the same order as now, SetProperty sees no change and keeps the old
                // collection without notification.
                List<ActionAreaCustomButtonViewModel> items = new List<ActionAreaCustomButtonViewModel>(customButtons);
                ReadOnlyCollection<ActionAreaCustomButtonViewModel> readOnlyCustomButtons = new ReadOnlyCollection<ActionAreaCustomButtonViewModel>(items);
                this.SetProperty(ref this._customButtons, readOnlyCustomButtons, PropertyNames.CustomButtons);
            }
            else
            {
                // Clearing detaches the current buttons by setting their Parent to null.
                this.SetProperty(ref this._customButtons, null, PropertyNames.CustomButtons);
            }
        }

        /// <summary>
        /// Set the collection of standard buttons
        /// </summary>
        /// <param name="standardButtons">A list of standard buttons.</param>
        public void SetStandardButtons(IList<ActionAreaStandardButtonViewModel> standardButtons)
        {
            if (standardButtons != null)
            {
                // The same snapshot and no-change rule applies as for custom buttons. Replacing
                // the collection clears Parent on the old buttons and sets it to this element on
                // the new ones.
                List<ActionAreaStandardButtonViewModel> items = new List<ActionAreaStandardButtonViewModel>(standardButtons);
                ReadOnlyCollection<ActionAreaStandardButtonViewModel> readOnlyStandardButtons = new ReadOnlyCollection<ActionAreaStandardButtonViewModel>(items);
                this.SetProperty(ref this._standardButtons, readOnlyStandardButtons, PropertyNames.StandardButtons);
            }
            else
            {
                this.SetProperty(ref this._standardButtons, null, PropertyNames.StandardButtons);
            }
        }

        #endregion // Public methods

        #region Private data

        /// <summary>
        ///  Data storage for <see cref="CustomButtons"/> property
        /// </summary>
        private ReadOnlyCollection<ActionAreaCustomButtonViewModel> _customButtons;
        /// <summary>
        /// Data storage for <see cref="ShowHelpButton"/> property
        /// </summary>
        private bool _showHelpButton;
        /// <summary>
        /// Data storage for <see cref="StandardButtons"/> property
        /// </summary>
        private ReadOnlyCollection<ActionAreaStandardButtonViewModel> _standardButtons;

        #endregion // Private data
    }
}
