using System;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Information carrier between view and application controller for status bar purposes.
    /// </summary>
    public class StatusAreaViewModel : ViewModelElement
    {

        /// <summary>
        /// Default constructor.
        /// Some of the UI elements need specific inital values. One of those are the flags
        /// for visibility, so they are initialized in the constructor.
        /// </summary>
        public StatusAreaViewModel()
        {
            // These two flags default to visible; every other flag starts false and every text
            // starts null.
            _userInfoVisible = true;
            _deviceDiagnosisStateVisible = true;
        }


        private bool _communicationInProgress;
        private String _communicationInProgressText;
        private ConnectionState _connectionState;
        private String _connectionStateText;
        private DataSource _dataSource;
        private String _dataSourceText;
        private DeviceDiagnosisState _deviceDiagnosisState;
        private String _deviceDiagnosisStateText;
        private bool _deviceDiagnosisStateVisible;
        private bool _directMode;
        private String _directModeText;
        private InstanceDataSetState _instanceDatasetState;
        private String _instanceDataSetStateText;
        private ParameterState _parameterState;
        private String _parameterStateText;
        private int _progress;
        private bool _showProgressBar;
        private String _userInfo;
        private bool _userInfoVisible;


        /// <summary>
        /// Indicates whether communication with the http server is in progress.
        /// </summary>
        public bool CommunicationInProgress
        {
            get { return this._communicationInProgress; }
            set { SetProperty<bool>(ref _communicationInProgress, value, PropertyNames.CommunicationInProgress); }
        }

        /// <summary>
        /// Provides the text for transfer state display.
        /// </summary>
        public String CommunicationInProgressText
        {
            get { return this._communicationInProgressText; }
            set { SetProperty<String>(ref _communicationInProgressText, value, PropertyNames.CommunicationInProgressText); }
        }

        /// <summary>
        /// The connection state to display.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get { return this._connectionState; }
            set { SetProperty<ConnectionState>(ref _connectionState, value, PropertyNames.ConnectionState); }
        }

        /// <summary>
        /// Provides the text for connection state display.
        /// </summary>
        public String ConnectionStateText
        {
            get { return this._connectionStateText; }
            set { SetProperty<string>(ref _connectionStateText, value, PropertyNames.ConnectionStateText); }
        }

        /// <summary>
        /// The data source to display.
        /// </summary>
        public DataSource DataSource
        {
            get { return this._dataSource; }
            set { SetProperty<DataSource>(ref _dataSource, value, PropertyNames.DataSource); }
        }

        /// <summary>
        /// Provides the text for display.
        /// </summary>
        public String DataSourceText
        {
            get { return this._dataSourceText; }
            set { SetProperty<string>(ref _dataSourceText, value, PropertyNames.DataSourceText); }
        }

        /// <summary>
        /// The device diagnosis state to display.
        /// </summary>
        public DeviceDiagnosisState DeviceDiagnosisState
        {
            get { return this._deviceDiagnosisState; }
            set { SetProperty<DeviceDiagnosisState>(ref _deviceDiagnosisState, value, PropertyNames.DeviceDiagnosisState); }
        }

        /// <summary>
        /// Provides the text for display.
        /// </summary>
        public String DeviceDiagnosisStateText
        {
            get { return this._deviceDiagnosisStateText; }
            set { SetProperty<String>(ref _deviceDiagnosisStateText, value, PropertyNames.DeviceDiagnosisStateText); }
        }

        /// <summary>
        /// Sets to true to show the device diagnosis state in the status area.
        /// </summary>
        public bool DeviceDiagnosisStateVisible
        {
            get { return this._deviceDiagnosisStateVisible; }
            set { SetProperty<bool>(ref _deviceDiagnosisStateVisible, value, PropertyNames.DeviceDiagnosisStateVisible); }
        }

        /// <summary>
        /// Indicates whether direct mode is active or in shadow mode.
        /// </summary>
        public bool DirectMode
        {
            get { return this._directMode; }
            set { SetProperty<bool>(ref _directMode, value, PropertyNames.DirectMode); }
        }

        /// <summary>
        /// Provides the text for transfer direction display.
        /// </summary>
        public String DirectModeText
        {
            get { return this._directModeText; }
            set { SetProperty<String>(ref _directModeText, value, PropertyNames.DirectModeText); }
        }

        /// <summary>
        /// The instance dataset state to display.
        /// </summary>
        public InstanceDataSetState InstanceDataSetState
        {
            get { return this._instanceDatasetState; }
            set { SetProperty<InstanceDataSetState>(ref _instanceDatasetState, value, PropertyNames.InstanceDataSetState); }
        }

        /// <summary>
        /// Provides the text for bocking state display.
        /// </summary>
        public String InstanceDataSetStateText
        {
            get { return this._instanceDataSetStateText; }
            set { SetProperty<string>(ref _instanceDataSetStateText, value, PropertyNames.InstanceDataSetStateText); }
        }

        /// <summary>
        /// The parameter state to display.
        /// </summary>
        public ParameterState ParameterState
        {
            get { return this._parameterState; }
            set { SetProperty<ParameterState>(ref _parameterState, value, PropertyNames.ParameterState); }
        }

        /// <summary>
        /// Provides the text for online state display.
        /// </summary>
        public String ParameterStateText
        {
            get { return this._parameterStateText; }
            set { SetProperty<String>(ref _parameterStateText, value, PropertyNames.ParameterStateText); }
        }

        /// <summary>
        /// Set to an int value between 0 and 100 to set the progress bar's current value.
        /// In order to set the progresss bar Style to continuous, set the progress value to zero.
        /// </summary>
        public int Progress
        {
            get { return this._progress; }
            // Not clamped to 0..100 here; the value is passed on as set.
            set { SetProperty<int>(ref _progress, value, PropertyNames.Progress); }
        }

        /// <summary>
        /// Sets to true to show the progress bar in the status area.
        /// </summary>
        public bool ShowProgressBar
        {
            get { return this._showProgressBar; }
            set { SetProperty<bool>(ref _showProgressBar, value, PropertyNames.ShowProgressBar); }
        }

        /// <summary>
        /// Provides the text for user info display.
        /// </summary>
        public String UserInfo
        {
            get { return this._userInfo; }
            set { SetProperty<String>(ref _userInfo, value, PropertyNames.UserInfo); }
        }

        /// <summary>
        /// Sets to true to show the user info in the status area.
        /// </summary>
        public bool UserInfoVisible
        {
            get { return this._userInfoVisible; }
            set { SetProperty<bool>(ref _userInfoVisible, value, PropertyNames.UserInfoVisible); }
        }

        /// <summary>
        /// Names of the properties of this view model.
        /// </summary>
        public static class PropertyNames
        {
            public const string CommunicationInProgress = "CommunicationInProgress";
            public const string CommunicationInProgressText = "CommunicationInProgressText";
            public const string ConnectionState = "ConnectionState";
            public const string ConnectionStateText = "ConnectionStateText";
            public const string DataSource = "DataSource";
            public const string DataSourceText = "DataSourceText";
            public const string DeviceDiagnosisState = "DeviceDiagnosisState";
            public const string DeviceDiagnosisStateText = "DeviceDiagnosisStateText";
            public const string DeviceDiagnosisStateVisible = "DeviceDiagnosisStateVisible";
            public const string DirectMode = "DirectMode";
            public const string DirectModeText = "DirectModeText";
            public const string InstanceDataSetState = "InstanceDataSetState";
            public const string InstanceDataSetStateText = "InstanceDataSetStateText";
            public const string ParameterState = "ParameterState";
            public const string ParameterStateText = "ParameterStateText";
            public const string Progress = "Progress";
            public const string ShowProgressBar = "ShowProgressBar";
            public const string UserInfo = "UserInfo";
            public const string UserInfoVisible = "UserInfoVisible";
        }
    }
}
