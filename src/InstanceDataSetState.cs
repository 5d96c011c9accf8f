namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The instance dataset state. This helps to provide information about whether
    /// instance dataset is fully consistent or partially consistent only.
    /// In the latter case, instance dataset is filled with defaults, before it goes
    /// to an online state in order to read the remaining parameters from device.
    /// </summary>
    public enum InstanceDataSetState
    {
        /// <summary>
        /// No dataserver instance assigned.
        /// </summary>
        None,
        /// <summary>
        /// Modified instance dataset is uploadable.
        /// </summary>
        Modified
    }
}
