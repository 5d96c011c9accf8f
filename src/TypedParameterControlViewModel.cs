/*
 * Gives parameter controls a strongly typed Value with change notification under the name Value;
 * derived classes convert text to and from this type.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Generic type implemantation of the <see cref="ParameterControlViewModel"/>.
    /// </summary>
    /// <typeparam name="TValue">The type of the parameter value property.</typeparam>
    public abstract class TypedParameterControlViewModel<TValue> : ParameterControlViewModel
    {
        #region Public properties

        /// <summary>
        /// Gets or sets parameter value.
        /// </summary>
        public TValue Value
        {
            get { return this._value; }
            // Value is not a status input, so changing it does not recompute State. Assigning an
            // equal value raises nothing, and for list types equal contents count as equal.
            set { this.SetProperty(ref this._value, value, PropertyNames.Value); }
        }

        #endregion // Public properties

        #region Private data

        private TValue _value;

        #endregion // Private data

        #region Protected constructor

        /// <summary>
        /// Protect default constructor of the <see cref="ViewModel.TypedParameterControlViewModel{TValue}"/> class.
        /// </summary>
        protected TypedParameterControlViewModel()
        {
        }

        #endregion // Protected constructor
    }
}
