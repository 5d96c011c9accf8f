using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Contains data for the PropertyChanging event of the view model.
    /// </summary>
    public class ViewModelElementPropertyChangingEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor requires the name of the property that is about to change.
        /// </summary>
        /// <param name="propertyName">The name of the property that is about to change.</param>
        public ViewModelElementPropertyChangingEventArgs(String propertyName)
        {
            // Set once; the private setter keeps the name fixed after construction.
            PropertyName = propertyName;
        }


        /// <summary>
        /// The name of the property that is about to change.
        /// </summary>
        public String PropertyName { get; private set; }
    }
}
