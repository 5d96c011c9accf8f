namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  /// <summary>
  /// ApplicationArea view model.
  /// </summary>
  public class ApplicationAreaViewModel : ViewModelElement
  {
    #region Public Properties: ApplicationViews, CurrentViewId, EnableIconTooltip

    /// <summary>
    /// Gets the list of application views.
    /// </summary>
    public ReadOnlyCollection<ApplicationViewBaseViewModel> ApplicationViews
    {
      // Null until SetApplicationViews is called with a non-null list.
      get
      {
        return _applicationViews;
      }
    }

    /// <summary>
    /// Gets or sets the identifier of the current visible application view.
    /// </summary>
    public string CurrentViewId
    {
      get
      {
        return _currentViewId;
      }

      set
      {
        // No check is made that the id belongs to an existing view.
        SetProperty(ref _currentViewId, value, PropertyNames.CurrentViewId);
      }
    }

    /// <summary>
    /// Gets or sets the EnableIconTooltip of the ApplicationArea.
    /// </summary>
    public bool EnableIconTooltip
    {
      get
      {
        return _enableIconTooltip;
      }

      set
      {
        SetProperty(ref _enableIconTooltip, value, PropertyNames.EnableIconTooltip);
      }
    }

    /// <summary>
    /// Gets or sets if a parameter is not visible the data is not updated on the device. If enabled for some dtms this can 
    /// have the side eff3ect of having a longer load time. Therefore if too much views are changed in a single call we increase the time that the parameter is loaded on the device
    /// and we fully update the data for the last X parameters. This X needs to be configurable.
    /// </summary>
    public int CacheSize
    {
      get
      {
        return _cacheSize;
      }

      set
      {
        // No bounds check is applied, so zero or negative values are stored as given.
        SetProperty(ref _cacheSize, value, PropertyNames.CacheSize);
      }
    }

    #endregion

    #region Public Methods: FindControlsByTag, FindCurrentView, SetApplicationViews

    /// <summary>
    /// Finds the controls by tag in any of the application views.
    /// </summary>
    /// <param name="tag">The string tag of the controls.</param>
    /// <returns>
    /// An array of controls or an empty array if no control is found.
    /// </returns>
    public ControlViewModel[] FindControlsByTag(string tag)
    {
      // A null list of views, or views that return null, gives an empty array, never null.
      var resultList = new List<ControlViewModel>();
      if (_applicationViews != null)
      {
        foreach (ApplicationViewBaseViewModel applicationView in _applicationViews)
        {
          // Each view decides for itself how tag matching works; the results are concatenated in
          // view order.
          ControlViewModel[] controls = applicationView.FindControlsByTag(tag);
          if (controls != null)
          {
            resultList.AddRange(controls);
          }
        }
      }

      return resultList.ToArray();
    }

    /// <summary>
    /// Finds the current view.
    /// </summary>
    /// <returns>An application view or null if no current view could be found.</returns>
    public ApplicationViewBaseViewModel FindCurrentView()
    {
      if (ApplicationViews != null)
      {
        foreach (ApplicationViewBaseViewModel applicationView in ApplicationViews)
        {
          // Ordinal string comparison is used and the first match wins, so a duplicate id hides
          // any later views.
          if (applicationView.ApplicationViewId == CurrentViewId)
          {
            return applicationView;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Sets the application views.
    /// </summary>
    /// <param name="applicationViews">
    /// The list of application views or null.
    /// </param>
    public void SetApplicationViews(IList<ApplicationViewBaseViewModel> applicationViews)
    {
      // The list is copied before wrapping, so later changes by the caller do not reach the views,
      // and DtmUiViewModel rewires whenever this property changes.
      if (applicationViews != null)
      {
        var list = new List<ApplicationViewBaseViewModel>(applicationViews);
        var readonlyCollection = new ReadOnlyCollection<ApplicationViewBaseViewModel>(list);
        SetProperty(ref _applicationViews, readonlyCollection, PropertyNames.ApplicationViews);
      }
      else
      {
        // Null is stored as null, not as an empty collection.
        SetProperty(ref _applicationViews, null, PropertyNames.ApplicationViews);
      }
    }

    #endregion

    /// <summary>
    /// Property names.
    /// </summary>
    public static class PropertyNames
    {
      /// <summary>
      /// The <see cref="ApplicationAreaViewModel.ApplicationViews" /> option property.
      /// </summary>
      public const string ApplicationViews = "ApplicationViews";

      /// <summary>
      /// The <see cref="ApplicationAreaViewModel.CurrentViewId" /> option property.
      /// </summary>
      public const string CurrentViewId = "CurrentViewId";

      /// <summary>
      /// The <see cref="ApplicationAreaViewModel.EnableIconTooltip" /> option property.
      /// </summary>
      public const string EnableIconTooltip = "EnableIconTooltip";

      /// <summary>
      /// The <see cref="ApplicationAreaViewModel.CacheSize" /> option property.
      /// </summary>
      public const string CacheSize = "CacheSize";
    }

    private ReadOnlyCollection<ApplicationViewBaseViewModel> _applicationViews;

    private string _currentViewId;

    private bool _enableIconTooltip;

    /// <summary>
    /// Defaults to 5 until it is set.
    /// </summary>
    private int _cacheSize = 5;
  }
}
