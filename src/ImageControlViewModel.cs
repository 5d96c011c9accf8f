namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System;

  /// <summary>
  /// ImageControl view model.
  /// </summary>
  public class ImageControlViewModel : ControlViewModel, IActionControl
  {
    /// <summary>
    /// Occurs when an Image control is clicked by the user and the related Action Element is
    /// activated.
    /// </summary>
    public event EventHandler<ActionControlClickedEventArgs> Clicked;

    #region Public Properties: ActionId, Height, ImagePath, ResourceId, Width

    /// <summary>
    /// Gets or sets the action id.
    /// </summary>
    public int ActionId
    {
      get
      {
        return _actionId;
      }

      set
      {
        // Carried in ActionControlClickedEventArgs on Click, so the handler can tell which action
        // the image belongs to.
        SetProperty(ref _actionId, value, PropertyNames.ActionId);
      }
    }

    /// <summary>
    /// Gets or sets the height of the image.
    /// </summary>
    public int Height
    {
      get
      {
        return _height;
      }

      set
      {
        SetProperty(ref _height, value, PropertyNames.Height);
      }
    }

    /// <summary>
    /// Gets or sets the path of the image file.
    /// </summary>
    public string ImagePath
    {
      get
      {
        return _imagePath;
      }

      set
      {
        SetProperty(ref _imagePath, value, PropertyNames.ImagePath);
      }
    }

    /// <summary>
    /// Gets or sets the resource id of the image.
    /// </summary>
    public string ResourceId
    {
      get
      {
        return _resourceId;
      }

      set
      {
        SetProperty(ref _resourceId, value, PropertyNames.ResourceId);
      }
    }

    /// <summary>
    /// Gets or sets the width of the image.
    /// </summary>
    public int Width
    {
      get
      {
        return _width;
      }

      set
      {
        SetProperty(ref _width, value, PropertyNames.Width);
      }
    }

    #endregion

    #region IActionControl implementation: Click

    /// <summary>
    /// Is used by the implementing user control to forward the click event.
    /// </summary>
    public void Click()
    {
      // Tag and ActionId are read when the click happens, so changes made earlier are reflected in
      // the event.
      InvokeClicked(new ActionControlClickedEventArgs(Tag, ActionId));
    }

    #endregion

    #region Private Methods: InvokeClicked

    /// <summary>
    /// Invokes the <see cref="Clicked"/> event.
    /// </summary>
    /// <param name="e">A <see cref="ActionControlClickedEventArgs"/> instance containing the
    /// event data.</param>
    private void InvokeClicked(ActionControlClickedEventArgs e)
    {
      // Create a copy to get a thread safe behavior.
      EventHandler<ActionControlClickedEventArgs> clicked = Clicked;
      // The null check on the local copy makes a click with no subscribers do nothing.
      if (clicked != null)
      {
        clicked(this, e);
      }
    }

    #endregion

    /// <summary>
    /// Property names.
    /// </summary>
    public static class PropertyNames
    {
      /// <summary>
      /// The <see cref="ImageControlViewModel.ActionId" /> option property.
      /// </summary>
      public const string ActionId = "ActionId";

      /// <summary>
      /// The <see cref="ImageControlViewModel.Height" /> option property.
      /// </summary>
      public const string Height = "Height";

      /// <summary>
      /// The <see cref="ImageControlViewModel.ImagePath" /> option property.
      /// </summary>
      public const string ImagePath = "ImagePath";

      /// <summary>
      /// The <see cref="ImageControlViewModel.ResourceId" /> option property.
      /// </summary>
      public const string ResourceId = "ResourceId";

      /// <summary>
      /// The <see cref="ImageControlViewModel.Width" /> option property.
      /// </summary>
      public const string Width = "Width";
    }

    /// <summary>
    /// Defaults to zero until it is set.
    /// </summary>
    private int _actionId;

    private int _height;

    private string _imagePath;

    private string _resourceId;

    private int _width;
  }
}
