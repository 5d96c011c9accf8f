namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  /// <summary>
  /// OptionControl view model.
  /// </summary>
  public class OptionControlViewModel : TypedParameterControlViewModel<string>
  {
    #region Public Properties: Choices

    /// <summary>
    /// Gets the choices.
    /// </summary>
    public ReadOnlyCollection<ChoiceViewModel> Choices
    {
      get
      {
        return _choices;
      }
    }

    #endregion

    #region Public Methods: ApplyValueFromString, ConvertValueToString

    /// <summary>
    /// Applies the value from <paramref name="value"/> to <see cref="Value"/>.
    /// </summary>
    /// <param name="value">The string value applied to the <see cref="Value"/>.</param>
    public override void ApplyValueFromString(string value)
    {
      // Any string is accepted without checking it against Choices, so the control is always
      // marked valid.
      Value = value;
      Valid = true;
      ValidatorError = string.Empty;
    }

    /// <summary>
    /// Converts the <see cref="Value"/> to string type format.
    /// </summary>
    /// <returns>A string representation of the value.</returns>
    public override string ConvertValueToString()
    {
      // Value is already a string, so it is returned as is and may be null.
      return Value;
    }

    /// <summary>
    /// Sets the choices.
    /// </summary>
    /// <param name="choices">The list of chocies or null.</param>
    public void SetChoices(IList<ChoiceViewModel> choices)
    {
      if (choices != null)
      {
        // The input is copied first, so later changes to the caller's list do not show up in
        // Choices.
        var list = new List<ChoiceViewModel>(choices);
        var readonlyCollection = new ReadOnlyCollection<ChoiceViewModel>(list);
        SetProperty(ref _choices, readonlyCollection, PropertyNames.Choices);
      }
      else
      {
        // Null is kept as null rather than turned into an empty collection, so readers must check
        // for null.
        SetProperty(ref _choices, null, PropertyNames.Choices);
      }
    }

    #endregion

    #region Public Class: PropertyNames

    /// <summary>
    /// Property names.
    /// </summary>
    public static class PropertyNames
    {
      /// <summary>
      /// The <see cref="OptionControlViewModel.Choices" /> option property.
      /// </summary>
      public const string Choices = "Choices";
    }

    #endregion

    /// <summary>
    /// Stays null until SetChoices is called.
    /// </summary>
    private ReadOnlyCollection<ChoiceViewModel> _choices;
  }
}
