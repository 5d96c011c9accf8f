namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System;
  using System.ComponentModel;

  /// <summary>
  /// DtmUi view model.
  /// </summary>
  public class DtmUiViewModel : ViewModelElement
  {
    /// <summary>
    /// Initializes a new instance of the DtmUiViewModel class.
    /// </summary>
    public DtmUiViewModel()
    {
      // The help provider is created and initialized with this instance before any area is
      // assigned; HandleActionAreaHelpActivated depends on it being non-null.
      HelpProvider = new OnlineHelpProvider();
      HelpProvider.Initialize(this);
    }

    /// <summary>
    /// Occurs when an action control has been clicked.
    /// </summary>
    public event EventHandler<ActionControlClickedEventArgs> ActionControlClicked;

    #region Public Properties: ActionArea, ApplicationArea, AutoNavigate, AutoSetNavigationElementStates, AutoSetStatusAreaState, HelpProvider, IdentificationArea, LogService, Navigation, PrivateDialogEnabled, StatusArea

    /// <summary>
    /// Gets or sets the action area.
    /// </summary>
    public ActionAreaViewModel ActionArea
    {
      get
      {
        return _actionArea;
      }

      set
      {
        SetProperty(ref _actionArea, value, PropertyNames.ActionArea);
      }
    }

    /// <summary>
    /// Gets or sets the application area.
    /// </summary>
    public ApplicationAreaViewModel ApplicationArea
    {
      get
      {
        return _applicationArea;
      }

      set
      {
        SetProperty(ref _applicationArea, value, PropertyNames.ApplicationArea);
      }
    }

    /// <summary>
    /// Gets or sets whether enables automatic navigation from navigation area to application area.
    /// </summary>
    public bool AutoNavigate
    {
      get
      {
        return _autoNavigate;
      }

      set
      {
        SetProperty(ref _autoNavigate, value, PropertyNames.AutoNavigate);
      }
    }

    /// <summary>
    /// Gets or sets whether the states of the navigation element are generated automatically.
    /// </summary>
    public bool AutoSetNavigationElementStates
    {
      get
      {
        return _autoSetNavigationElementStates;
      }

      set
      {
        SetProperty(ref _autoSetNavigationElementStates, value, PropertyNames.AutoSetNavigationElementStates);
      }
    }

    /// <summary>
    /// Gets or sets whether the status of the state area is generated automatically.
    /// </summary>
    public bool AutoSetStatusAreaState
    {
      get
      {
        return _autoSetStatusAreaState;
      }

      set
      {
        SetProperty(ref _autoSetStatusAreaState, value, PropertyNames.AutoSetStatusAreaState);
      }
    }

    /// <summary>
    /// Gets the help provider.
    /// </summary>
    public OnlineHelpProvider HelpProvider
    {
      get
      {
        return _helpProvider;
      }

      private set
      {
        SetProperty(ref _helpProvider, value, PropertyNames.HelpProvider);
      }
    }

    /// <summary>
    /// Gets or sets the identification area.
    /// </summary>
    public IdentificationAreaViewModel IdentificationArea
    {
      get
      {
        return _identificationArea;
      }

      set
      {
        SetProperty(ref _identificationArea, value, PropertyNames.IdentificationArea);
      }
    }

    /// <summary>
    /// Gets or sets the log service.
    /// </summary>
    public ILogService LogService
    {
      get
      {
        return _logService;
      }

      set
      {
        SetProperty(ref _logService, value, PropertyNames.LogService);
      }
    }

    /// <summary>
    /// Gets or sets the navigation area.
    /// </summary>
    public NavigationViewModel Navigation
    {
      get
      {
        return _navigation;
      }

      set
      {
        SetProperty(ref _navigation, value, PropertyNames.Navigation);
      }
    }

    /// <summary>
    /// Gets or sets whether the dialog shall have no icons (hide caption bar icon etc.).
    /// </summary>
    public bool PrivateDialogEnabled
    {
      get
      {
        return _privateDialogEnabled;
      }

      set
      {
        SetProperty(ref _privateDialogEnabled, value, PropertyNames.PrivateDialogEnabled);
      }
    }

    /// <summary>
    /// Gets or sets the status area.
    /// </summary>
    public StatusAreaViewModel StatusArea
    {
      get
      {
        return _statusArea;
      }

      set
      {
        SetProperty(ref _statusArea, value, PropertyNames.StatusArea);
      }
    }

    #endregion

    #region Protected Methods: OnPropertyChanged, OnPropertyChanging

    /// <summary>
    /// Called when the property with the specified name is changed.
    /// </summary>
    /// <param name="propertyName">The name of the property which has been changed.</param>
    protected override void OnPropertyChanged(string propertyName)
    {
      // The Changing and Changed hooks work as a pair: handlers are detached from the old instance
      // before the swap and attached to the new one afterwards, so replaced areas do not keep
      // calling back here.
      if (propertyName == PropertyNames.Navigation)
      {
        ConnectNavigationEvents(true);
      }

      if (propertyName == PropertyNames.ApplicationArea)
      {
        ConnectApplicationAreaEvents(true);
      }

      // Null assignments are skipped on both sides, so only a non-null action area is subscribed.
      if (propertyName == PropertyNames.ActionArea && ActionArea != null)
      {
        ActionArea.HelpActivated += HandleActionAreaHelpActivated;
      }

      if (propertyName == PropertyNames.AutoSetNavigationElementStates)
      {
        // Turning the flag on copies the current view states to navigation at once; turning it off
        // leaves the existing states as they are.
        ExecuteNavigationElementStateBinding();
      }

      if (propertyName == PropertyNames.AutoSetStatusAreaState)
      {
        // The same applies to the status area: it is recomputed when the flag changes, and the
        // method returns early when the flag is false.
        ExecuteStatusAreaParameterStateBinding();
      }
    }

    /// <summary>
    /// Called when the property with the specified name is changing.
    /// </summary>
    /// <param name="propertyName">The name of the property which is going to be changed.</param>
    protected override void OnPropertyChanging(string propertyName)
    {
      // At this point the property getters still return the old instance, which is the one that
      // has to be unsubscribed.
      if (propertyName == PropertyNames.Navigation)
      {
        ConnectNavigationEvents(false);
      }

      if (propertyName == PropertyNames.ApplicationArea)
      {
        ConnectApplicationAreaEvents(false);
      }

      if (propertyName == PropertyNames.ActionArea && ActionArea != null)
      {
        ActionArea.HelpActivated -= HandleActionAreaHelpActivated;
      }
    }

    #endregion

    #region Private Methods: ConnectApplicationAreaEvents, ConnectApplicationViewControlsEventHandlers, ConnectApplicationViewsEventHandlers, ConnectNavigationEvents, ExecuteCurrentViewBinding, ExecuteNavigationElementStateBinding, ExecuteNavigationElementStateBinding, ExecuteStatusAreaParameterStateBinding, HandleActionAreaHelpActivated, HandleActionControlClicked, HandleApplicationAreaPropertyChanged, HandleApplicationAreaPropertyChanging, HandleApplicationViewPropertyChanged, HandleApplicationViewPropertyChanging, InvokeActionControlClicked

    /// <summary>
    /// Connects/disconnects the ApplicationArea event handlers.
    /// </summary>
    /// <param name="connect">True connects, false disconnects event handlers.</param>
    private void ConnectApplicationAreaEvents(bool connect)
    {
      if (ApplicationArea != null)
      {
        if (connect)
        {
          ApplicationArea.PropertyChanged += HandleApplicationAreaPropertyChanged;
          ApplicationArea.PropertyChanging += HandleApplicationAreaPropertyChanging;
        }
        else
        {
          ApplicationArea.PropertyChanged -= HandleApplicationAreaPropertyChanged;
          ApplicationArea.PropertyChanging -= HandleApplicationAreaPropertyChanging;
        }

        // The views' handlers are connected or disconnected together with the area, so switching
        // areas also releases the old views.
        ConnectApplicationViewsEventHandlers(connect);
      }
    }

    /// <summary>
    /// Connects/disconnects the ApplicationArea controls event handlers.
    /// </summary>
    /// <param name="controls">The controls of an application view.</param>
    /// <param name="connect">True connects, false disconnects event handlers.</param>
    private void ConnectApplicationViewControlsEventHandlers(
      System.Collections.Generic.IEnumerable<ControlViewModel> controls, bool connect)
    {
      // A view that has no controls yet has nothing to wire.
      if (controls == null)
      {
        return;
      }

      foreach (ControlViewModel control in controls)
      {
        // Only controls implementing IActionControl raise clicks; all other controls are skipped.
        var actionControl = control as IActionControl;
        if (actionControl != null)
        {
          if (connect)
          {
            actionControl.Clicked += HandleActionControlClicked;
          }
          else
          {
            actionControl.Clicked -= HandleActionControlClicked;
          }
        }
      }
    }

    /// <summary>
    /// Connects/disconnects the ApplicationArea views event handlers.
    /// </summary>
    /// <param name="connect">True connects, false disconnects event handlers.</param>
    private void ConnectApplicationViewsEventHandlers(bool connect)
    {
      // ApplicationArea is not null-checked here; every caller has either checked it already or is
      // handling one of its events.
      if (ApplicationArea.ApplicationViews != null)
      {
        foreach (ApplicationViewBaseViewModel view in ApplicationArea.ApplicationViews)
        {
          if (connect)
          {
            // The navigation states are synced before subscribing, so a new view set is reflected
            // even if no state changes afterwards.
            ExecuteNavigationElementStateBinding(view);
            view.PropertyChanged += HandleApplicationViewPropertyChanged;
            view.PropertyChanging += HandleApplicationViewPropertyChanging;
          }
          else
          {
            view.PropertyChanged -= HandleApplicationViewPropertyChanged;
            view.PropertyChanging -= HandleApplicationViewPropertyChanging;
          }

          // Only standard views carry controls, so other view types have no clicks to forward.
          var applicationView = view as ApplicationViewViewModel;
          if (applicationView != null)
          {
            ConnectApplicationViewControlsEventHandlers(applicationView.Controls, connect);
          }
        }
      }
    }

    /// <summary>
    /// Connects/disconnects the Navigation event handlers.
    /// </summary>
    /// <param name="connect">True connects, false disconnects event handlers.</param>
    private void ConnectNavigationEvents(bool connect)
    {
      if (Navigation != null)
      {
        if (connect)
        {
          // Subscribing even when AutoNavigate is off lets the flag be toggled later; the handler
          // checks it on every activation.
          Navigation.NavigationElementActivated += ExecuteCurrentViewBinding;
        }
        else
        {
          Navigation.NavigationElementActivated -= ExecuteCurrentViewBinding;
        }
      }
    }

    /// <summary>
    /// Executes the automatic navigation binding.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event arguments.</param>
    private void ExecuteCurrentViewBinding(object sender, NavigationElementActivatedEventArgs e)
    {
      if (AutoNavigate && e.NavigationElement != null && ApplicationArea != null)
      {
        // The navigation element's view id is copied as is; an id that matches no view leaves
        // FindCurrentView returning null.
        ApplicationArea.CurrentViewId = e.NavigationElement.ApplicationViewId;
      }
    }

    /// <summary>
    /// Executes the navigation element state binding for the specified <paramref name="applicationView"/>.
    /// </summary>
    /// <param name="applicationView">The application view.</param>
    private void ExecuteNavigationElementStateBinding(ApplicationViewBaseViewModel applicationView)
    {
      if (AutoSetNavigationElementStates && applicationView != null && Navigation != null)
      {
        // Several navigation elements can point at the same view, and each one gets the view's
        // state.
        NavigationElementViewModel[] navigationElements = Navigation.FindElementsByViewId(
          applicationView.ApplicationViewId);
        foreach (NavigationElementViewModel navigationElement in navigationElements)
        {
          navigationElement.State = applicationView.State;

          // Is this item a child item of a parent element? Is so, then adapt its state too.
          var parent = navigationElement.Parent as NavigationElementViewModel;
          // The walk goes up to the root, and each parent takes the highest state among its
          // children, assuming a larger enum value is more severe; for example children Normal and
          // a higher state give the parent the higher one.
          while (parent != null)
          {
            var state = ParameterState.Normal;
            // All siblings are compared, not only the child that changed, so a parent drops back
            // once all of its children have recovered.
            foreach (NavigationElementViewModel childItem in parent.ChildItems)
            {
              if (childItem.State > state)
              {
                state = childItem.State;
              }
            }

            parent.State = state;
            parent = parent.Parent as NavigationElementViewModel;
          }
        }
      }
    }

    /// <summary>
    /// Executes automatic navigation element state binding.
    /// </summary>
    private void ExecuteNavigationElementStateBinding()
    {
      if (AutoSetNavigationElementStates && ApplicationArea != null && Navigation != null &&
          ApplicationArea.ApplicationViews != null)
      {
        foreach (ApplicationViewBaseViewModel applicationView in ApplicationArea.ApplicationViews)
        {
          ExecuteNavigationElementStateBinding(applicationView);
        }
      }
    }

    /// <summary>
    /// Executes the automatic ParameterState binding for the status area.
    /// </summary>
    private void ExecuteStatusAreaParameterStateBinding()
    {
      // The status area shows the highest state of any view, starting from Normal, so no views or
      // an empty list gives Normal.
      if (AutoSetStatusAreaState && ApplicationArea != null && StatusArea != null &&
          ApplicationArea.ApplicationViews != null)
      {
        var state = ParameterState.Normal;
        foreach (ApplicationViewBaseViewModel applicationView in ApplicationArea.ApplicationViews)
        {
          if (applicationView.State > state)
          {
            state = applicationView.State;
          }
        }

        StatusArea.ParameterState = state;
      }
    }

    /// <summary>
    /// Handles the HelpActivated event of the ActionAreaViewModel control.
    /// </summary>
    /// <param name="sender">
    /// The <see cref="System.Object"/> instance containing the event data.
    /// </param>
    /// <param name="e">
    /// The <see cref="System.EventArgs"/> instance containing the event data.
    /// </param>
    private void HandleActionAreaHelpActivated(object sender, EventArgs e)
    {
      // Help requests from the action area are handed to the help provider created in the
      // constructor.
      HelpProvider.RequestHelp();
    }

    /// <summary>
    /// Handles the Clicked event of an action control.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event arguments.</param>
    private void HandleActionControlClicked(object sender, ActionControlClickedEventArgs e)
    {
      // Clicks from controls in any view are raised again from this object, so listeners only need
      // one subscription.
      InvokeActionControlClicked(e);
    }

    /// <summary>
    /// Handles the PropertyChanged event of the ApplicationArea control.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event arguments.</param>
    private void HandleApplicationAreaPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A new view list is wired up after the swap, so its views get synced and subscribed.
      if (e.PropertyName == ApplicationAreaViewModel.PropertyNames.ApplicationViews)
      {
        ConnectApplicationViewsEventHandlers(true);
      }
    }

    /// <summary>
    /// Handles the PropertyChanging event of the ApplicationArea control.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event arguments.</param>
    private void HandleApplicationAreaPropertyChanging(object sender, ViewModelElementPropertyChangingEventArgs e)
    {
      if (e.PropertyName == ApplicationAreaViewModel.PropertyNames.ApplicationViews)
      {
        // The old views are unwired before ApplicationViews changes, while the property still
        // returns them.
        ConnectApplicationViewsEventHandlers(false);
      }
    }

    /// <summary>
    /// Handles the PropertyChanged event of the ApplicationView control.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event arguments.</param>
    private void HandleApplicationViewPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      var view = sender as ApplicationViewBaseViewModel;
      if (view != null)
      {
        // A change in a view's state updates its navigation elements and then the overall status
        // area.
        if (e.PropertyName == ApplicationViewBaseViewModel.PropertyNames.State)
        {
          ExecuteNavigationElementStateBinding(view);
          ExecuteStatusAreaParameterStateBinding();
        }

        var applicationView = sender as ApplicationViewViewModel;
        if (applicationView != null && e.PropertyName == ApplicationViewViewModel.PropertyNames.Controls)
        {
          // Control-level click handlers are rewired whenever a view's control list is replaced.
          ConnectApplicationViewControlsEventHandlers(applicationView.Controls, true);
        }
      }
    }

    /// <summary>
    /// Handles the PropertyChanging event of the ApplicationView control.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event arguments.</param>
    private void HandleApplicationViewPropertyChanging(object sender, ViewModelElementPropertyChangingEventArgs e)
    {
      var view = sender as ApplicationViewViewModel;
      if (view != null && e.PropertyName == ApplicationViewViewModel.PropertyNames.Controls)
      {
        // Runs before the replacement, while Controls still returns the old list.
        ConnectApplicationViewControlsEventHandlers(view.Controls, false);
      }
    }

    /// <summary>
    /// Invokes the <see cref="ActionControlClicked"/> event.
    /// </summary>
    /// <param name="e">A <see cref="ActionControlClickedEventArgs"/> instance containing the
    /// event data.</param>
    private void InvokeActionControlClicked(ActionControlClickedEventArgs e)
    {
      // Create a copy to get a thread safe behavior.
      EventHandler<ActionControlClickedEventArgs> actionControlClicked = ActionControlClicked;
      // A copy of the handler is taken, so removing a subscriber concurrently cannot cause a null
      // call.
      if (actionControlClicked != null)
      {
        actionControlClicked(this, e);
      }
    }

    #endregion

    /// <summary>
    /// Property names.
    /// </summary>
    public static class PropertyNames
    {
      /// <summary>
      /// The <see cref="DtmUiViewModel.ActionArea" /> option property.
      /// </summary>
      public const string ActionArea = "ActionArea";

      /// <summary>
      /// The <see cref="DtmUiViewModel.ApplicationArea" /> option property.
      /// </summary>
      public const string ApplicationArea = "ApplicationArea";

      /// <summary>
      /// The <see cref="DtmUiViewModel.AutoNavigate" /> option property.
      /// </summary>
      public const string AutoNavigate = "AutoNavigate";

      /// <summary>
      /// The <see cref="DtmUiViewModel.AutoSetNavigationElementStates" /> option property.
      /// </summary>
      public const string AutoSetNavigationElementStates = "AutoSetNavigationElementStates";

      /// <summary>
      /// The <see cref="DtmUiViewModel.AutoSetStatusAreaState" /> option property.
      /// </summary>
      public const string AutoSetStatusAreaState = "AutoSetStatusAreaState";

      /// <summary>
      /// The <see cref="DtmUiViewModel.HelpProvider" /> option property.
      /// </summary>
      public const string HelpProvider = "HelpProvider";

      /// <summary>
      /// The <see cref="DtmUiViewModel.IdentificationArea" /> option property.
      /// </summary>
      public const string IdentificationArea = "IdentificationArea";

      /// <summary>
      /// The <see cref="DtmUiViewModel.LogService" /> option property.
      /// </summary>
      public const string LogService = "LogService";

      /// <summary>
      /// The <see cref="DtmUiViewModel.Navigation" /> option property.
      /// </summary>
      public const string Navigation = "Navigation";

      /// <summary>
      /// The <see cref="DtmUiViewModel.PrivateDialogEnabled" /> option property.
      /// </summary>
      public const string PrivateDialogEnabled = "PrivateDialogEnabled";

      /// <summary>
      /// The <see cref="DtmUiViewModel.StatusArea" /> option property.
      /// </summary>
      public const string StatusArea = "StatusArea";
    }

    /// <summary>
    /// Fields are null until assigned; all handlers here check for null before using them.
    /// </summary>
    private ActionAreaViewModel _actionArea;

    private ApplicationAreaViewModel _applicationArea;

    private bool _autoNavigate;

    private bool _autoSetNavigationElementStates;

    private bool _autoSetStatusAreaState;

    private OnlineHelpProvider _helpProvider;

    private ILogService _logService;

    private IdentificationAreaViewModel _identificationArea;

    private NavigationViewModel _navigation;

    private bool _privateDialogEnabled;

    private StatusAreaViewModel _statusArea;
  }
}
