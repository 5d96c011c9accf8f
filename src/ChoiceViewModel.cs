namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  /// <summary>
  /// Choice view model.
  /// </summary>
  public class ChoiceViewModel : ViewModelElement
  {
    #region Public Properties: Caption, Tag

    /// <summary>
    /// Gets or sets the string caption.
    /// </summary>
    public string Caption
    {
      get
      {
        return _caption;
      }

      set
      {
        // Literal names are used here because this class has no PropertyNames.
        SetProperty(ref _caption, value, "Caption");
      }
    }

    /// <summary>
    /// Gets or sets the string tag.
    /// </summary>
    public string Tag
    {
      get
      {
        return _tag;
      }

      set
      {
        SetProperty(ref _tag, value, "Tag");
      }
    }

    #endregion

    private string _caption;

    /// <summary>
    /// Both values default to null.
    /// </summary>
    private string _tag;
  }
}
