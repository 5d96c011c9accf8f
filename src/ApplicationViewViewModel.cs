namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;

  /// <summary>
  /// Standard application view.
  /// </summary>
  public class ApplicationViewViewModel : ApplicationViewBaseViewModel
  {
    #region Public Properties: AutoSizeLabels, Controls

    /// <summary>
    /// Gets or sets whether the labels will be auto sized on startup.
    /// </summary>
    public bool AutoSizeLabels
    {
      get
      {
        return _autoSizeLabels;
      }

      set
      {
        SetProperty(ref _autoSizeLabels, value, PropertyNames.AutoSizeLabels);
      }
    }

    /// <summary>
    /// Gets the controls.
    /// </summary>
    public ReadOnlyCollection<ControlViewModel> Controls
    {
      get
      {
        // Null until SetControls is given a non-null list.
        return _controls;
      }
    }

    #endregion

    #region Public Methods: FindControlsByTag, SetControls

    /// <summary>
    /// Finds the controls by tag in this application view.
    /// </summary>
    /// <param name="tag">The string tag of the controls.</param>
    /// <returns>
    /// An array of controls or an empty array if no control is found.
    /// </returns>
    public override ControlViewModel[] FindControlsByTag(string tag)
    {
      var resultList = new List<ControlViewModel>();

      if (Controls != null)
      {
        foreach (ControlViewModel control in Controls)
        {
          // Tags are compared case-sensitively; a null tag matches controls whose Tag is null.
          if (control.Tag == tag)
          {
            resultList.Add(control);
          }
        }
      }

      return resultList.ToArray();
    }

    /// <summary>
    /// Sets the controls.
    /// </summary>
    /// <param name="controls">The list of controls or null.</param>
    public void SetControls(IList<ControlViewModel> controls)
    {
      // The old controls are unsubscribed first, so a replaced control no longer affects this
      // view's state.
      if (_controls != null)
      {
        foreach (ControlViewModel control in _controls)
        {
          control.PropertyChanged -= ControlPropertyChanged;
        }
      }

      if (controls != null)
      {
        // Copying the list keeps later changes by the caller out of Controls.
        var list = new List<ControlViewModel>(controls);
        var readonlyCollection = new ReadOnlyCollection<ControlViewModel>(list);
        SetProperty(ref _controls, readonlyCollection, PropertyNames.Controls);

        // Subscriptions are added only after the new list is in place, so GetViewState always
        // reads the current set.
        foreach (ControlViewModel control in _controls)
        {
          control.PropertyChanged += ControlPropertyChanged;
        }
      }
      else
      {
        SetProperty(ref _controls, null, PropertyNames.Controls);
      }

      // The state is recomputed in every case, so clearing the controls resets the view to Normal.
      State = GetViewState();
    }

    #endregion

    #region Private Methods: ControlPropertyChanged, GetViewState

    /// <summary>
    /// Handles the PropertyChanged event of the control.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event arguments.</param>
    private void ControlPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == ParameterControlViewModel.PropertyNames.State)
      {
        ParameterState state = GetViewState();
        // State is assigned only when the value actually differs, which avoids rerunning the
        // navigation and status roll-ups.
        if (state != State)
        {
          State = state;
        }
      }
    }

    /// <summary>
    /// Gets the view state.
    /// </summary>
    /// <returns>
    /// The new view state.
    /// </returns>
    private ParameterState GetViewState()
    {
      // Only parameter controls count; the view takes the highest state among them, and Normal
      // when there are none.
      var state = ParameterState.Normal;
      if (_controls != null)
      {
        foreach (ControlViewModel control in _controls)
        {
          var parameterControl = control as ParameterControlViewModel;
          if (parameterControl != null && parameterControl.State > state)
          {
            state = parameterControl.State;
          }
        }
      }

      return state;
    }

    #endregion

    /// <summary>
    /// Property names.
    /// </summary>
    public new static class PropertyNames
    {
      /// <summary>
      /// The <see cref="ApplicationViewViewModel.AutoSizeLabels" /> option property.
      /// </summary>
      public const string AutoSizeLabels = "AutoSizeLabels";

      /// <summary>
      /// The <see cref="ApplicationViewViewModel.Controls" /> option property.
      /// </summary>
      public const string Controls = "Controls";
    }

    private bool _autoSizeLabels;

    private ReadOnlyCollection<ControlViewModel> _controls;
  }
}
