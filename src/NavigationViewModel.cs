using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Viewmodel class to provide a navigation tree to the application view.
    /// It also provides activity events for an application controller class.
    /// </summary>
    public class NavigationViewModel : ViewModelElement
    {
        private ReadOnlyCollection<NavigationElementViewModel> _rootElements;


        /// <summary>
        /// Event to be triggered after navigation element activation.
        /// This event is reflected by datatype manager.
        /// </summary>
        public event EventHandler<NavigationElementActivatedEventArgs> NavigationElementActivated;

        /// <summary>
        /// Provides access to a read-only list container that contains the root elements of the navigation tree.
        /// May return null, if no navigation tree is available.
        /// </summary>
        public ReadOnlyCollection<NavigationElementViewModel> RootElements
        {
            get { return this._rootElements; }
        }

        /// <summary>
        /// Sets the navigation tree.
        /// </summary>
        /// <param name="rootElements">Represents the root elements of a tree. May be null, if no navigation tree is needed/provided.</param>
        public void SetRootElements(IList<NavigationElementViewModel> rootElements)
        {
            if (rootElements != null)
            {
                // The caller's list is copied, so later changes to it do not reach the tree and
                // the exposed collection cannot be modified through it.
                List<NavigationElementViewModel> list = new List<NavigationElementViewModel>(rootElements);
                ReadOnlyCollection<NavigationElementViewModel> roList = new ReadOnlyCollection<NavigationElementViewModel>(list);
                // SetProperty raises the changing and changed notifications, which disconnect the
                // old tree's handlers and connect the new tree's.
                SetProperty(ref _rootElements, roList, PropertyNames.RootElements);
            }
            else
            {
                SetProperty(ref _rootElements, null, PropertyNames.RootElements);
            }
        }

        /// <summary>
        /// Finds navigation elements by a application view id.
        /// </summary>
        /// <param name="applicationViewId">The application view id the to look for.</param>
        /// <returns>Returns the found elements as array. May return an empty array, if no elements found.</returns>
        public NavigationElementViewModel[] FindElementsByViewId(String applicationViewId)
        {
            // Results from each root are appended in root order, so a view id present under two
            // roots yields elements from both.
            List<NavigationElementViewModel> result = new List<NavigationElementViewModel>();
            if (RootElements != null)
            {
                foreach (NavigationElementViewModel rootNavElement in RootElements)
                {
                    NavigationElementViewModel[] elements = FindElementsByViewId(rootNavElement, applicationViewId);
                    result.AddRange(elements);
                }
            }

            // An empty array rather than null is returned when there is no tree or no match.
            return result.ToArray();
        }


        /// <summary>
        /// Overridden event from the base class.
        /// Allows detection of the changing of the tree.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected override void OnPropertyChanged(String propertyName)
        {
            // Only RootElements is routed here; other property names are ignored, as no base call
            // is made.
            if (propertyName == PropertyNames.RootElements)
            {
                OnRootElementsChanged();
            }
        }

        /// <summary>
        /// Overridden event from the base class.
        /// Allows detection of the changing of the tree.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected override void OnPropertyChanging(String propertyName)
        {
            // Runs before the field is replaced, so _rootElements still holds the old tree that
            // must be disconnected.
            if (propertyName == PropertyNames.RootElements)
            {
                OnRootElementsChanging();
            }
        }


        /// <summary>
        /// Connects own event handlers to an object to be able to detect property changes and events.
        /// </summary>
        /// <param name="element">The element to connect the handlers to.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validieren Sie Argumente von öffentlich zugänglichen Methoden", MessageId="0", Justification="Parameter can not ever be null.")]
        private void ConnectEventHandlers(NavigationElementViewModel element)
        {
            // Handlers are attached to every node in the subtree, so activation anywhere in the
            // tree reaches NavigationElementActivated.
            element.Activated += HandleElementActivated;
            element.PropertyChanging += HandlePropertyChanging;
            // Listening to ChildItems changes lets child lists replaced later be wired up without
            // resetting the root elements.
            element.PropertyChanged += HandleElementPropertyChanged;

            // A leaf has null ChildItems, which ends the recursion.
            if (element.ChildItems != null)
            {
                foreach (NavigationElementViewModel childElement in element.ChildItems)
                {
                    ConnectEventHandlers(childElement);
                }
            }
        }

        /// <summary>
        /// Dis-connects own event handlers from an object.
        /// </summary>
        /// <param name="element">The element to disconnect the handlers from.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validieren Sie Argumente von öffentlich zugänglichen Methoden", MessageId="0", Justification="Parameter can not ever be null.")]
        private void DisconnectEventHandlers(NavigationElementViewModel element)
        {
            // Mirrors ConnectEventHandlers over the same subtree, so every handler it added is
            // removed again.
            element.Activated -= HandleElementActivated;
            element.PropertyChanged -= HandleElementPropertyChanged;
            element.PropertyChanging -= HandlePropertyChanging;
            if (element.ChildItems != null)
            {
                foreach (NavigationElementViewModel childElement in element.ChildItems)
                {
                    DisconnectEventHandlers(childElement);
                }
            }
        }

        /// <summary>
        /// Recursive function to find all elements in a tree by application view id.
        /// </summary>
        /// <param name="elementViewModel">The element to be used as root of the tree to search through.</param>
        /// <param name="applicationId">The application view-id to search for.</param>
        /// <returns>Returns an array with elements. Elements are may be returned, if one element has two sub-branches with the same id.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validieren Sie Argumente von öffentlich zugänglichen Methoden", MessageId="0", Justification="Parameter can not ever be null.")]
        private NavigationElementViewModel[] FindElementsByViewId(NavigationElementViewModel elementViewModel, String applicationId)
        {
            List<NavigationElementViewModel> result = new List<NavigationElementViewModel>();
            // A null applicationId matches every element whose ApplicationViewId is also null.
            if (elementViewModel.ApplicationViewId == applicationId)
            {
                // The element itself is checked before its children, so results come out in
                // depth-first pre-order.
                result.Add(elementViewModel);
            }
            if (elementViewModel.ChildItems != null)
            {
                foreach (NavigationElementViewModel childElement in elementViewModel.ChildItems)
                {
                    NavigationElementViewModel[] elements = FindElementsByViewId(childElement, applicationId);
                    result.AddRange(elements);
                }
            }

            return result.ToArray();
        }


        /// <summary>
        /// Event callback for handling events from navigation elements.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The activation argument of the event.</param>
        private void HandleElementActivated(Object sender, NavigationElementActivatedEventArgs e)
        {
            //Note: Handle only events from navigation element in case the application controller is using this event.
            InvokeNavigationElementActivated(e.NavigationElement);
        }

        /// <summary>
        /// Event callback to handle changes in navigation tree.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The event arguments.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validieren Sie Argumente von öffentlich zugänglichen Methoden", MessageId="0", Justification="Parameter is a framework event parameter which will never be null.")]
        private void HandleElementPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Fires after the child list was replaced, so ChildItems already holds the new
            // children.
            if (args.PropertyName == NavigationElementViewModel.PropertyNames.ChildItems)
            {
                // The cast assumes only navigation elements raise this event, which holds because
                // this handler is attached only to them.
                NavigationElementViewModel navElement = (NavigationElementViewModel)sender;
                if (navElement.ChildItems != null)
                {
                    foreach (NavigationElementViewModel element in navElement.ChildItems)
                    {
                        ConnectEventHandlers(element);
                    }
                }
            }
        }

        /// <summary>
        /// Recieves vm changing events and handles the event connections.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">event arguments</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validieren Sie Argumente von öffentlich zugänglichen Methoden", MessageId="0", Justification="Parameter is a framework event parameter which will never be null.")]
        private void HandlePropertyChanging(Object sender, ViewModelElementPropertyChangingEventArgs args)
        {
            // Fires before the child list is replaced, so ChildItems still holds the old children
            // to disconnect.
            if (args.PropertyName == NavigationElementViewModel.PropertyNames.ChildItems)
            {
                NavigationElementViewModel navElement = (NavigationElementViewModel)sender;
                if (navElement.ChildItems != null)
                {
                    foreach (NavigationElementViewModel element in navElement.ChildItems)
                    {
                        DisconnectEventHandlers(element);
                    }
                }
            }
        }


        /// <summary>
        /// Invokes the navigation element activated event.
        /// </summary>
        /// <param name="dtmUiNavigationElement">The element to activate.</param>
        private void InvokeNavigationElementActivated(NavigationElementViewModel dtmUiNavigationElement)
        {
            // Copying the delegate first keeps a handler removed on another thread from leaving a
            // null to call.
            EventHandler<NavigationElementActivatedEventArgs> handlers = NavigationElementActivated;
            if (handlers != null)
            {
                // The sender is this view model, not the element; the element travels in the event
                // arguments.
                handlers(this, new NavigationElementActivatedEventArgs(dtmUiNavigationElement));
            }
        }


        /// <summary>
        /// Called from when the Navigation Tree has been changed.
        /// Sets up all the event handler connections to the new elements and their child elements.
        /// </summary>
        private void OnRootElementsChanged()
        {
            // A null tree leaves nothing to connect.
            if (_rootElements != null)
            {
                foreach (NavigationElementViewModel rootElement in _rootElements)
                {
                    ConnectEventHandlers(rootElement);
                }
            }
        }

        /// <summary>
        /// Called from when the Navigation Tree is about to change.
        /// Removes the old event handler connections, so no orphanged handlers are left.
        /// </summary>
        private void OnRootElementsChanging()
        {
            // A null tree leaves nothing to disconnect.
            if (_rootElements != null)
            {
                foreach (NavigationElementViewModel rootElement in _rootElements)
                {
                    DisconnectEventHandlers(rootElement);
                }
            }
        }

        /// <summary>
        /// Names of the properties of this view model.
        /// </summary>
        public static class PropertyNames
        {
            public const string RootElements = "RootElements";
        }
    }
}
