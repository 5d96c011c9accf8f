namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Provides display state for parameter controls.
    /// </summary>
    public enum ParameterState
    {
        /// <summary>
        /// The normal state of any parameter control.
        /// </summary>
        Normal,
        /// <summary>
        /// The control is refreshing from dataserver.
        /// </summary>
        Refreshing,
        /// <summary>
        /// The control value is modified and needs to be transferred to the instance dataset.
        /// </summary>
        Modified,
        /// <summary>
        /// The control value received from dataserver, is invalid according to view/control display.
        /// </summary>
        Invalid,
        /// <summary>
        /// No data value available, e.g. in case device or instance dataset is not available/online.
        /// </summary>
        Unavailable
    }
}
