namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Determines how .wmf or .gif picture are displayed in the view.
    /// </summary>
    /// NOTE: the values have to be in that excact sequence, GUI definition of picture has counterpart!!!
    public enum ImageSizeMode
    {
        /// <summary>
        /// Means that image is displayed in original size.
        /// </summary>
        Normal,
        /// <summary>
        /// Means that image is stretched to the image container/place holder
        /// </summary>
        Stretch,
        /// <summary>
        /// Means that image is placed in the center of the container/place holder.
        /// </summary>
        Center,
        /// <summary>
        /// Means that image is zoomed in order to fill the container/place holder.
        /// </summary>
        Zoom
    }
}
