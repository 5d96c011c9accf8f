/*
 * A clickable control in a view that carries an action id and a tooltip besides the base layout
 * settings. Click raises Clicked with the current Tag and ActionId packed in an
 * ActionControlClickedEventArgs.
 */
using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
	/// <summary>
        /// View model of the button control
	/// </summary>
	public class ButtonControlViewModel : ControlViewModel, IActionControl
	{
		#region Public contants

		/// <summary>
		/// A class that contains the <see cref="ButtonControlViewModel"/> property names
		/// </summary>
		public new static class PropertyNames
		{
			/// <summary>
			/// The name of the <see cref="ActionId"/> property
			/// </summary>
			public const string ActionId = "ActionId";
            /// <summary>
            /// The name of the <see cref="Tooltip"/> property
            /// </summary>
            public const string Tooltip = "Tooltip";
        }

		#endregion // Public constants

		#region Public events

		/// <summary>
		/// The event handler for when the user clicks an <see cref="ButtonControlViewModel"/>.
		/// </summary>
		public event EventHandler<ActionControlClickedEventArgs> Clicked;

		#endregion // Public events

		#region Public properties

		/// <summary>
		/// Gets or sets the <see cref="ButtonControlViewModel"/>'s action Id.
		/// </summary>
		public int ActionId
		{
            get { return this._actionId; }
            // Not checked for uniqueness, so a Clicked handler cannot tell apart two buttons with
            // the same ActionId and Tag.
            set { this.SetProperty(ref this._actionId, value, PropertyNames.ActionId); }
		}

        /// <summary>
        /// Gets or sets the <see cref="ButtonControlViewModel"/>'s tooltip.
        /// </summary>
        public string Tooltip
        {
            get { return this._tooltip; }
            // Kept here because the base control has no tooltip.
            set { this.SetProperty(ref this._tooltip, value, PropertyNames.Tooltip); }
        }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Clicks the <see cref="ButtonControlViewModel"/> that will invoke the <see cref="Clicked"/> event.
        /// </summary>
        public void Click()
        {
            // Tag and ActionId are read at click time, so later changes do not alter arguments
            // already handed out.
            InvokeClicked(new ActionControlClickedEventArgs(this.Tag, this.ActionId));
        }

		#endregion // Public methods

		#region Private methods

		/// <summary>
		/// Invokes the <see cref="Clicked"/> event.
		/// </summary>
		/// <param name="e">Event arguments to pass along to the <see cref="Clicked"/> event.</param>
		private void InvokeClicked(ActionControlClickedEventArgs e)
		{
            // With no subscribers the click is silently dropped.
            Clicked?.Invoke(this, e);
		}
		#endregion // Private methods

		#region Private data

		/// <summary>
		/// Data storage for <see cref="ActionId"/> property
		/// </summary>
		private int _actionId;
        /// <summary>
        /// Data storage for <see cref="Tooltip"/> property
        /// </summary>
        private string _tooltip;

        #endregion // Private data

        #region Constructor

        /// <summary>
        /// Construct a new <see cref="ButtonControlViewModel"/>
        /// </summary>
        public ButtonControlViewModel()
		{
		}

		#endregion //Constructor
	}
}
