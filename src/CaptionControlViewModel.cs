/*
 * A caption control in a view, which adds only an explicit height and width, each with change
 * notification like the base layout settings.
 */
namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    public class CaptionControlViewModel : ControlViewModel
    {
        #region Public constants

        /// <summary>
        /// A class that contains the <see cref="CaptionControlViewModel"/> property names
        /// </summary>
        public new static class PropertyNames
        {
            /// <summary>
            /// The name of the <see cref="ControlHeight"/> property
            /// </summary>
            public const string ControlHeight = "ControlHeight";
            /// <summary>
            /// The name of the <see cref="ControlWidth"/> property.
            /// </summary>
            public const string ControlWidth = "ControlWidth";
        }
        #endregion // Public constants

        #region Public properties

        /// <summary>
        /// Gets or sets the height of the control.
        ///
        /// Zero (0) means the control should be 'autosized' to fit its content.
        /// </summary>
        public int ControlHeight
        {
            get { return this._controlHeight; }
            // No range check is made; any int, negative included, is stored and announced.
            set { this.SetProperty(ref this._controlHeight, value, PropertyNames.ControlHeight); }
        }

        /// <summary>
        /// Gets or sets the width of the control.
        /// 
        /// Zero (0) means the control should be 'autosized' to fit its content.
        /// </summary>
        public int ControlWidth
        {
            get { return this._controlWidth; }
            set { this.SetProperty(ref this._controlWidth, value, PropertyNames.ControlWidth); }
        }        

        #endregion // Public properties

        #region Private data

        /// <summary>
        /// Both start at zero.
        /// </summary>
        int _controlWidth;
        int _controlHeight;

        #endregion // Private data

        /// <summary>
        /// Sets nothing beyond the base defaults, so the caption starts enabled, on a new row and
        /// at zero size.
        /// </summary>
        public CaptionControlViewModel()
        {
        }
    }
}
