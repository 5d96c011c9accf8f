namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// This enumeration supplies layout managers that can be used as property for group controls.
    /// </summary>
    /// NOTE: the values have to be in that excact sequence, GUI definition of picture has counterpart!!!
    public enum LayoutManager
    {
        /// <summary>
        /// The controls are displayed in a single-column layout, resulting in a single dynamic column.
        /// </summary>
        SingleColumnLayout,
        /// <summary>
        /// The controls are displayed in a two-column  layout, resulting in two dynamic columns.
        /// </summary>
        DoubleColumnLayout,
        /// <summary>
        /// The controls are displayed with fixed positions entered by the user.
        /// </summary>
        DummyLayout
    }
}
