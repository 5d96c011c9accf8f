namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// The device diagnosis state of the currently assigned device instance.
    /// </summary>
    public enum DeviceDiagnosisState
    {
        /// <summary>
        /// No dataserver instance assigned.
        /// </summary>
        None,
        /// <summary>
        /// Device's device diagnosis state in PV phase returns "8-1-036  Control system check failed".
        /// </summary>
        Failure,
        /// <summary>
        /// Device's device diagnosis state in PV phase returns "8-1-068  Control system function check".
        /// </summary>
        CheckFunction,
        /// <summary>
        /// Device's device diagnosis state in PV phase returns "8-1-100  Control system out of specification".
        /// </summary>
        OutOfSpecification,
        /// <summary>
        /// Device's device diagnosis state in PV phase returns "8-1-132  Control system maintanance required".
        /// </summary>
        MaintenanceRequired,
        /// <summary>
        /// Device's device diagnosis state in PV phase returns "8-1-164  Diagnosis active".
        /// </summary>
        DiagnosisActive,
        /// <summary>
        /// Device's device diagnosis state in PV phase returns "8-0-000  Diagnosis passive".
        /// </summary>
        DiagnosisPassive
    }
}
