using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements a view model of for a navigation element that can be linked and displayed in a tree control.
    /// </summary>
    public class NavigationElementViewModel : ViewModelElement
    {
        private String _applicationViewId;
        /// <summary>
        /// Null means no children; SetChildItems stores a private copy of the list otherwise.
        /// </summary>
        private ReadOnlyCollection<NavigationElementViewModel> _childItems;
        private String _label;
        private ParameterState _state;

        /// <summary>
        /// Event to handle the activation (e.g. by mouse click) of the element.
        /// </summary>
        public event EventHandler<NavigationElementActivatedEventArgs> Activated;


        /// <summary>
        /// The id of an application view the element is associated to.
        /// May be null, if no specific view is associated.
        /// </summary>
        public String ApplicationViewId
        {
            get
            {
                return this._applicationViewId;
            }
            set
            {
                SetProperty(ref _applicationViewId, value, PropertyNames.ApplicationViewId);
            }
        }

        /// <summary>
        /// The child items of the element as read-only list.
        /// May return null, if the element has no child items.
        /// </summary>
        public ReadOnlyCollection<NavigationElementViewModel> ChildItems
        {
            get
            {
                return _childItems;
            }
        }

        /// <summary>
        /// The label of the element to be used by a GUI for display purposes.
        /// May be null, of no label is available.
        /// </summary>
        public String Label
        {
            get
            {
                return this._label;
            }
            set
            {
                SetProperty(ref _label, value, PropertyNames.Label);
            }
        }

        /// <summary>
        /// The display state of the element, e.g. for invalid or modified parameter.
        /// </summary>
        public ParameterState State
        {
            get { return this._state; }
            set { SetProperty<ParameterState>(ref _state, value, PropertyNames.State); }
        }


        /// <summary>
        /// Activates the element. The method triggers the activated event.
        /// </summary>
        public void Activate()
        {
            // The element passes itself, so a listener sees which element was activated.
            InvokeActivated(this);
        }

        /// <summary>
        /// Sets all child items if a navigation element.
        /// </summary>
        /// <param name="childItems">The list of child items in form of a list container. May be null, if no child items are available/wanted.</param>
        public void SetChildItems(IList<NavigationElementViewModel> childItems)
        {
            if (childItems != null)
            {
                // The list is copied, so later changes to the caller's list do not reach
                // ChildItems.
                List<NavigationElementViewModel> list = new List<NavigationElementViewModel>(childItems);
                ReadOnlyCollection<NavigationElementViewModel> roList = new ReadOnlyCollection<NavigationElementViewModel>(list);
                // The change notification lets a NavigationViewModel owning this element rewire
                // handlers for the new children.
                SetProperty(ref _childItems, roList, PropertyNames.ChildItems);
            }
            else
            {
                SetProperty(ref _childItems, null, PropertyNames.ChildItems);
            }
        }


        /// <summary>
        /// Trigger event to handle selection of this element by the GUI.
        /// </summary>
        /// <param name="navigationElement">The element that has been activated.</param>
        private void InvokeActivated(NavigationElementViewModel navigationElement)
        {
            // Copying the delegate first keeps a handler removed meanwhile from leaving a null to
            // call.
            EventHandler<NavigationElementActivatedEventArgs> handlers = Activated;
            if (handlers != null)
            {
                handlers(this, new NavigationElementActivatedEventArgs(navigationElement));
            }
        }

        /// <summary>
        /// Names of the properties of this view model.
        /// </summary>
        public static class PropertyNames
        {
            public const string ApplicationViewId = "ApplicationViewId";
            public const string ChildItems = "ChildItems";
            public const string Label = "Label";
            public const string State = "State";
        }
    }
}
