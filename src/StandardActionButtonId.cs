namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// User defined button id for standard buttons.
    /// </summary>
    public enum StandardActionButtonId
    {
        /// <summary>
        /// No standard button is selected.
        /// </summary>
        None,
        /// <summary>
        /// OK button selected.
        /// </summary>
        Ok,
        /// <summary>
        /// Cancel button selected.
        /// </summary>
        Cancel,
        /// <summary>
        /// Apply button selected.
        /// </summary>
        Apply,
        /// <summary>
        /// Discard button selected.
        /// </summary>
        Discard,
        /// <summary>
        /// Close button selected.
        /// </summary>
        Close
    }
}
