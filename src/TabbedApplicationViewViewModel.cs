/*
 * Composes several application views as tabs. It holds the child views and the id of the active
 * one, and derives its own State and help context from them. SetApplicationViews replaces the
 * children, moves the PropertyChanged subscription from the old set to the new one, and recomputes
 * State. After that, any State change in a child recomputes this view's State as the highest state
 * among the children. Control lookups by Tag go to every child and the results are merged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// <see cref="ViewModelElement"/> of the <see cref="TabbedApplicationViewController"/>.
    /// </summary>
    public class TabbedApplicationViewViewModel : ApplicationViewBaseViewModel
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="TabbedApplicationViewViewModel"/> property names.
        /// </summary>
        public new static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="ActiveViewId"/> property
            /// </summary>
            public const string ActiveViewId = "ActiveViewId";
            /// <summary>
            /// The name of the <see cref="ApplicationViews"/> property
            /// </summary>
            public const string ApplicationViews = "ApplicationViews";
        }

        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets or sets the active view id. This will make the view with the provided ID visible as the
        /// active tab.
        /// </summary>
        public string ActiveViewId
        {
            get { return this._activeViewId; }
            // Nothing checks that a child with this id exists; if none matches, HelpContextId
            // returns an empty string.
            set { this.SetProperty(ref this._activeViewId, value, PropertyNames.ActiveViewId); }
        }

        /// <summary>
        /// Gets the collection of application views.
        /// </summary>
        public ReadOnlyCollection<ApplicationViewBaseViewModel> ApplicationViews
        {
            get { return this._applicationViews; }
        }

        /// <summary>
        /// Gets or sets the help context id for this view.
        /// </summary>
        public override string HelpContextId
        {
            // Only the getter is overridden, so setting HelpContextId here stores the value in the
            // base field but it is never returned. The first non-null child whose
            // ApplicationViewId equals ActiveViewId supplies the value. With children "general"
            // and "network" and ActiveViewId "network", the network child's help context is
            // returned.
            get
            {
                string helpContextId = string.Empty;
                if (ApplicationViews == null)
                {
                    return helpContextId;
                }
                foreach (ApplicationViewBaseViewModel view in ApplicationViews)
                {
                    if (view != null && view.ApplicationViewId == this.ActiveViewId)
                    {
                        helpContextId = view.HelpContextId;
                        break;
                    }
                }
                return helpContextId;
            }
        }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Finds a <see cref="ControlViewModel"/> with the provided Tag.
        /// </summary>
        /// <param name="tag">The <see cref="ControlViewModel.Tag"/> property of the control to find.</param>
        /// <returns>An array of all found <see cref="ControlViewModel"/> objects</returns>
        public override ControlViewModel[] FindControlsByTag(string tag)
        {
            // Results follow the order of the children, and within each child the order that child
            // returns. A control found in two children appears twice.
            List<ControlViewModel> retVal = new List<ControlViewModel>();

            if (_applicationViews != null)
            {
                foreach (ApplicationViewBaseViewModel applicationView in _applicationViews)
                {
                    if (applicationView != null)
                    {
                        ControlViewModel[] controls = applicationView.FindControlsByTag(tag);
                        retVal.AddRange(controls);
                    }
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Sets the collection of application views.
        /// </summary>
        /// <param name="applicationViews">A list fo application views.</param>
        public void SetApplicationViews(IList<ApplicationViewBaseViewModel> applicationViews)
        {
            // Detaching from the old children first leaves no handler on a dropped view and keeps
            // a retained view from being subscribed twice.
            if (this._applicationViews != null)
            {
                foreach (ApplicationViewBaseViewModel applicationView in this._applicationViews)
                {
                    if (applicationView != null)
                    {
                        applicationView.PropertyChanged -= this.ApplicationViewPropertyChanged;
                    }
                }
            }

            if (applicationViews != null)
            {
                // Snapshot of the caller's list. If it holds the same views in the same order,
                // SetProperty keeps the existing collection without notification. The loop below
                // then re-subscribes to that same collection, which was detached above.
                List<ApplicationViewBaseViewModel> items = new List<ApplicationViewBaseViewModel>(applicationViews);
                ReadOnlyCollection<ApplicationViewBaseViewModel> readOnlyApplicationViews = new ReadOnlyCollection<ApplicationViewBaseViewModel>(items);
                this.SetProperty(ref this._applicationViews, readOnlyApplicationViews, PropertyNames.ApplicationViews);

                foreach (ApplicationViewBaseViewModel applicationView in _applicationViews)
                {
                    if (applicationView != null)
                    {
                        applicationView.PropertyChanged += this.ApplicationViewPropertyChanged;
                    }
                }
            }
            else
            {
                this.SetProperty(ref this._applicationViews, null, PropertyNames.ApplicationViews);
            }

            // Always recomputed, since the new children may be in any state; with no children it
            // becomes Normal.
            this.State = this.GetViewState();
        }

        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// The method called when a view model property has changed.
        /// </summary>
        /// <param name="sender">View model element of this property change.</param>
        /// <param name="e"><see cref="EventArgs"/> of this property change.</param>
        private void ApplicationViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only child State changes matter; other child property changes are ignored.
            if (e.PropertyName == ApplicationViewBaseViewModel.PropertyNames.State)
            {
                ParameterState state = this.GetViewState();
                if (state != this.State)
                {
                    this.State = state;
                }
            }
        }

        /// <summary>
        /// Gets the parameter state
        /// </summary>
        /// <returns>The highest state of the application views.</returns>
        private ParameterState GetViewState()
        {
            // Takes the largest numeric ParameterState among the non-null children, starting from
            // Normal, so the result is never numerically below Normal. Children whose states are
            // numbered 2 and 5 yield the state numbered 5, unless Normal's number is higher.
            ParameterState retVal = ParameterState.Normal;
            if (_applicationViews != null)
            {
                foreach (ApplicationViewBaseViewModel applicationView in _applicationViews)
                {
                    if (applicationView != null && applicationView.State > retVal)
                    {
                        retVal = applicationView.State;
                    }
                }
            }

            return retVal;
        }

        #endregion // Private methods

        #region Private data

        /// <summary>
        /// Data storage for <see cref="ActiveViewId"/> property.
        /// </summary>
        private string _activeViewId;
        /// <summary>
        /// Data storage for <see cref="ApplicationViews"/> property.
        /// </summary>
        private ReadOnlyCollection<ApplicationViewBaseViewModel> _applicationViews;

        #endregion // Private data

        #region Constructor

        /// <summary>
        /// Constructs a new <see cref="TabbedApplicationViewViewModel"/>
        /// </summary>
        public TabbedApplicationViewViewModel()
        {
        }

        #endregion // Constructor
    }
}
