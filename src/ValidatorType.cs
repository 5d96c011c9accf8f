using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Enumerates all known validator types.
    /// </summary>
    public enum ValidatorType
    {
        /// <summary>
        /// A signed integer type validator.
        /// </summary>
        NumericRangeSigned,
        /// <summary>
        /// An unsigned integer type validator.
        /// </summary>
        NumericRangeUnsigned,
        /// <summary>
        /// Double type validator.
        /// </summary>
        NumericRangeDouble
    }
}
