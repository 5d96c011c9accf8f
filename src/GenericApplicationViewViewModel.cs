namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  /// <summary>
  /// Generic application view.
  /// </summary>
  public class GenericApplicationViewViewModel : ApplicationViewViewModel
  {
    #region Public Properties: LayoutManager, VerticalDivider

    /// <summary>
    /// Gets or sets the layout manager that is used to organise controls within
    /// a custom application view.
    /// </summary>
    public LayoutManager LayoutManager
    {
      get
      {
        return _layoutManager;
      }

      set
      {
        // Stored as given; a null layout manager is allowed here.
        SetProperty(ref _layoutManager, value, PropertyNames.LayoutManager);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether view shows a vertical divider between tow column
    /// groups.
    /// </summary>
    public bool VerticalDivider
    {
      get
      {
        return _verticalDivider;
      }

      set
      {
        // Only the flag is raised for change notification; drawing the divider is left to whatever
        // binds to it.
        SetProperty(ref _verticalDivider, value, PropertyNames.VerticalDivider);
      }
    }

    #endregion

    /// <summary>
    /// Property names.
    /// </summary>
    public new static class PropertyNames
    {
      /// <summary>
      /// The <see cref="GenericApplicationViewViewModel.LayoutManager" /> option property.
      /// </summary>
      public const string LayoutManager = "LayoutManager";

      /// <summary>
      /// The <see cref="GenericApplicationViewViewModel.VerticalDivider" /> option property.
      /// </summary>
      public const string VerticalDivider = "VerticalDivider";
    }

    /// <summary>
    /// Null until it is assigned.
    /// </summary>
    private LayoutManager _layoutManager;

    private bool _verticalDivider;
  }
}
