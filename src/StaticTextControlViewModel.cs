namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements a control with read-only text information.
    /// </summary>
    public class StaticTextControlViewModel : ControlViewModel
    {
        /// <summary>
        /// User Control height.
        /// </summary>
        private int _controlHeight;

        /// <summary>
        /// User Control width.
        /// </summary>
        private int _controlWidth;


        
        /// <summary>
        /// Starts at 1, so a new control shows a single label line until set otherwise.
        /// </summary>
        private int _labelLines = 1;
        

        /// <summary>
        /// User configurable control height.
        /// </summary>
        public int ControlHeight
        {
            get { return this._controlHeight; }
            set { SetProperty<int>(ref _controlHeight, value, PropertyNames.ControlHeight); }
        }

        
        /// <summary>
        /// User defined control width.
        /// </summary>
        public int ControlWidth
        {
            get { return this._controlWidth; }
            set { SetProperty<int>(ref _controlWidth, value, PropertyNames.ControlWidth); }
        }

        /// <summary>
        /// User defined label line count.
        /// </summary>
        public int LabelLines
        {
            get { return this._labelLines; }
            set { SetProperty<int>(ref _labelLines, value, PropertyNames.LabelLines); }
        }

        /// <summary>
        /// Names of the properties of this view model.
        /// </summary>
        public static class PropertyNames
        {
            public const string ControlHeight = "ControlHeight";
            public const string ControlWidth = "ControlWidth";
            public const string LabelLines = "LabelLines";
        }
    }
}
