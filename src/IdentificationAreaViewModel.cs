namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  /// <summary>
  /// IdentificationArea view model.
  /// </summary>
  public class IdentificationAreaViewModel : ViewModelElement
  {
    #region Public Properties: DeviceName, DeviceType, DtmSpecificLine

    /// <summary>
    /// Gets or sets the device name.
    /// </summary>
    public string DeviceName
    {
      get
      {
        return _deviceName;
      }

      set
      {
        // Any string, including null, is stored as given.
        SetProperty(ref _deviceName, value, PropertyNames.DeviceName);
      }
    }

    /// <summary>
    /// Gets or sets the device type.
    /// </summary>
    public string DeviceType
    {
      get
      {
        return _deviceType;
      }

      set
      {
        // Any string, including null, is stored as given.
        SetProperty(ref _deviceType, value, PropertyNames.DeviceType);
      }
    }

    /// <summary>
    /// Gets or sets the device specific line.
    /// </summary>
    public string DtmSpecificLine
    {
      get
      {
        return _dtmSpecificLine;
      }

      set
      {
        // Any string, including null, is stored as given.
        SetProperty(ref _dtmSpecificLine, value, PropertyNames.DtmSpecificLine);
      }
    }

    #endregion

    /// <summary>
    /// Property names.
    /// </summary>
    public static class PropertyNames
    {
      /// <summary>
      /// The <see cref="IdentificationAreaViewModel.DeviceName" /> option property.
      /// </summary>
      public const string DeviceName = "DeviceName";

      /// <summary>
      /// The <see cref="IdentificationAreaViewModel.DeviceType" /> option property.
      /// </summary>
      public const string DeviceType = "DeviceType";

      /// <summary>
      /// The <see cref="IdentificationAreaViewModel.DtmSpecificLine" /> option property.
      /// </summary>
      public const string DtmSpecificLine = "DtmSpecificLine";
    }

    /// <summary>
    /// All three strings default to null until they are set.
    /// </summary>
    private string _deviceName;

    private string _deviceType;

    private string _dtmSpecificLine;
  }
}
