namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The data source currently used to read/write data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// No dataserver instance assigned.
        /// </summary>
        None,
        /// <summary>
        /// Reading from/writing to instance dataset.
        /// </summary>
        DataSet,
        /// <summary>
        /// Reading from/writing to instance dataset. Instance dataset is locked by user.
        /// </summary>
        DataSetLocked,
        /// <summary>
        /// Reading from/writing to device
        /// </summary>
        Device,
        /// <summary>
        /// Reading from/writing to device. Device is locked by user.
        /// </summary>
        DeviceLocked,
        /// <summary>
        /// Reading from device. Writing to instance dataset and device.
        /// Shadow mode. Device ans dataset are valid.
        /// </summary>
        DeviceAndDataSet,
        /// <summary>
        /// Reading from device. Writing to instance dataset and device. Device is locked by user.
        /// Shadow mode. Device ans dataset are valid.
        /// </summary>
        DeviceAndDataSetLocked
    }
}
