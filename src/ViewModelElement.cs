/*
 * Provides the shared base for every view model here: change notification through PropertyChanged
 * and a PropertyChanging event, plus a link to the parent element. Derived setters call
 * SetProperty, which skips the write when the new value equals the old one, comparing lists
 * element by element. Otherwise SetPropertyInternal raises the changing notifications, clears
 * Parent on the outgoing value or list items, stores the new value and sets Parent on the incoming
 * value or items to this element. It then calls the OnPropertyChanged hook before raising
 * PropertyChanged. Parent therefore points at the element whose property currently holds the
 * child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Base class for the view models.
    /// Implements the INotifyPropertyChanged interface.
    /// </summary>
    public abstract class ViewModelElement : INotifyPropertyChanged
    {
        #region Public events

        /// <summary>
        /// The event handler for when a property has changed.
        /// Mostly used by any bindings on the view models properties but can also be used by code and the unit tests.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event handler for when a property is about to change.
        /// </summary>
        public event EventHandler<ViewModelElementPropertyChangingEventArgs> PropertyChanging;

        #endregion // Public events

        #region Public properties

        /// <summary>
        /// Gets the Parent view model element.
        /// </summary>
        public ViewModelElement Parent
        {
            get
            {
                return this._parent;
            }
            // SetParent writes this whenever a view model, or a list of them, is stored into or
            // removed from a property. This setter has no equality check, so both notification
            // pairs fire even when the same parent is assigned again.
            internal set
            {
                // Unlike SetPropertyInternal, this setter raises the public event before the
                // virtual hook, both when changing and when changed.
                this.InvokePropertyChanging(PropertyNames.Parent);
                this.OnPropertyChanging(PropertyNames.Parent);
                this._parent = value;
                this.InvokePropertyChanged(PropertyNames.Parent);
                this.OnPropertyChanged(PropertyNames.Parent);
            }
        }

        #endregion // Public properties
        #region Public methods

        /// <summary>
        /// Compare two <see cref="IList"/>s
        /// </summary>
        /// <param name="left">Left member of the comparison.</param>
        /// <param name="right">Right member of the comparison.</param>
        /// <returns>true when lists are equal.</returns>
        public static bool CompareLists(IList left, IList right)
        {
            // The same instance counts as equal, and so do two nulls.
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            // Exactly one side is null here.
            if (ReferenceEquals(null, left) || ReferenceEquals(null, right))
            {
                return false;
            }

            if (left.Count != right.Count)
            {
                return false;
            }

            // Elements are compared by position with Object.Equals, so order matters: [1, 2] in
            // two separate lists compare equal, while [1, 2] and [2, 1] do not.
            for (int i = 0; i < left.Count; ++i)
            {
                object leftCurrentValue = left[i];
                object rightCurrentValue = right[i];

                if (!Object.Equals(leftCurrentValue, rightCurrentValue))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion // Public methods
        #region Protected methods

        /// <summary>
        /// Invokes the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property that changed.</param>
        protected void InvokePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null reference.
            PropertyChangedEventHandler invoker = this.PropertyChanged;
            if (invoker != null)
            {
                invoker(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Invokes the PropertyChanging event.
        /// </summary>
        /// <param name="propertyName">The property that is going to change.</param>
        protected void InvokePropertyChanging(string propertyName)
        {
            EventHandler<ViewModelElementPropertyChangingEventArgs> invoker = this.PropertyChanging;
            if (invoker != null)
            {
                invoker(this, new ViewModelElementPropertyChangingEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Method that is called when a property has changed. Derived class can overload this method.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
        }

        /// <summary>
        /// Method that is called when a property is about to change. Derived class can overload this method.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanging(string propertyName)
        {
        }

        /// <summary>
        /// Sets property in a safe way to backing field reference and sends notification when property is changed.
        /// </summary>
        /// <typeparam name="TPropertyType">Type of the property.</typeparam>
        /// <param name="backingField">Reference to backing field.</param>
        /// <param name="newValue">Property value.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void SetProperty<TPropertyType>(ref TPropertyType backingField, TPropertyType newValue, string propertyName)
        {
            // Reference types get two extra short-cuts before the general equality test: both null
            // means no change, and list-typed properties are compared by content. Value types go
            // straight to object.Equals.
            if (!typeof(TPropertyType).IsValueType)
            {
                if (ReferenceEquals(null, backingField) && ReferenceEquals(null, newValue))
                {
                    // Both is null, do nothing
                    return;
                }

                // A new list with the same elements in the same order counts as no change. The
                // field then keeps the old list instance and no notification is raised, so
                // wrapping a fresh collection around identical items has no visible effect.
                if (typeof(IList).IsAssignableFrom(typeof(TPropertyType)))
                {
                    // Backing field is a list
                    IList backingList = backingField as IList;
                    IList newList = newValue as IList;

                    if (CompareLists(backingList, newList))
                    {
                        // The lists are equal, do nothing
                        return;
                    }
                }
            }

            // This uses the type's Equals override, so two distinct IPAddress objects for the same
            // address count as equal.
            if (object.Equals(backingField, newValue))
            {
                // Value is the same, do nothing.
                return;
            }

            SetPropertyInternal(ref backingField, newValue, propertyName);
        }

        /// <summary>
        /// Sets the Parent property on the object
        /// </summary>
        /// <typeparam name="TPropertyType">Type of the <see cref="backingField"/></typeparam>
        /// <param name="backingField">The object that should have his <see cref="ViewModelElement.Parent"/> property set to the <see cref="parent"/> parameter.</param>
        /// <param name="parent">The new <see cref="ViewModelElement.Parent"/> property value of the <see cref="backingField"/> parameter.</param>
        private static void SetParent<TPropertyType>(TPropertyType backingField, ViewModelElement parent)
        {
            // The declared property type decides this, not the runtime type: a property declared
            // as object that holds a view model gets no Parent change.
            if (typeof(ViewModelElement).IsAssignableFrom(typeof(TPropertyType)))
            {
                ViewModelElement viewModelElementBackingField = backingField as ViewModelElement;
                if (viewModelElementBackingField != null)
                {
                    viewModelElementBackingField.Parent = parent;
                }
            }
            else if (typeof(IList).IsAssignableFrom(typeof(TPropertyType)))
            {
                // Nulls and items that are not view models are skipped; only ViewModelElement
                // items are re-parented.
                IList backingList = backingField as IList;
                if (backingList != null)
                {
                    foreach (object obj in backingList)
                    {
                        if (obj != null && typeof(ViewModelElement).IsAssignableFrom(obj.GetType()))
                        {
                            ViewModelElement backingFieldItem = obj as ViewModelElement;
                            if (backingFieldItem != null)
                            {
                                backingFieldItem.Parent = parent;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets property in a safe way to backing field reference and sends notification when property is changed.
        /// </summary>
        /// <typeparam name="TPropertyType">Type of the property.</typeparam>
        /// <param name="backingField">Reference to backing field.</param>
        /// <param name="newValue">Property value.</param>
        /// <param name="propertyName">Name of the property.</param>
        private void SetPropertyInternal<TPropertyType>(ref TPropertyType backingField, TPropertyType newValue, string propertyName)
        {
            // The order matters. The outgoing value is detached before the field changes and the
            // incoming one is attached afterwards, so an item present in both the old and the new
            // list ends up with this element as Parent.
            this.InvokePropertyChanging(propertyName);
            this.OnPropertyChanging(propertyName);

            SetParent(backingField, null);

            backingField = newValue;

            SetParent(backingField, this);

            // The virtual hook runs before PropertyChanged is raised. Any properties a derived
            // class updates in response, such as a recomputed state, are announced before
            // listeners hear about the property that caused them.
            this.OnPropertyChanged(propertyName);
            this.InvokePropertyChanged(propertyName);
        }

        #endregion // Protected methods

        #region Private data

        /// <summary>
        /// Written only through the internal Parent setter; null while no other element's property
        /// holds this element.
        /// </summary>
        private ViewModelElement _parent;

        #endregion // Private data

        /// <summary>
        /// A class that contatins the <see cref="ViewModelElement"/> property names
        /// </summary>
        public static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="ViewModelElement.Parent"/> property
            /// </summary>
            public const string Parent = "Parent";
        }

        #region Constructor

        /// <summary>
        /// Protected default constructor of the <see cref="ViewModel.ViewModelElement"/> class.
        /// </summary>
        protected ViewModelElement()
        {
        }

        #endregion // Constructor
    }
}
