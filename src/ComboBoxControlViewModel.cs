namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;

  /// <summary>
  /// ComboBox control view model.
  /// </summary>
  public class ComboBoxControlViewModel : TypedParameterControlViewModel<string>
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

    public int ControlWidth
    {
      // Defaults to zero until it is set.
      get
      {
        return _controlWidth;
      }

      set
      {
        SetProperty(ref _controlWidth, value, PropertyNames.ControlWidth);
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
      // The value is not checked against Choices, so the control always reports itself as valid.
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
        // The choices are copied into a read-only list so the caller cannot change them later.
        var list = new List<ChoiceViewModel>(choices);
        var readonlyCollection = new ReadOnlyCollection<ChoiceViewModel>(list);
        SetProperty(ref _choices, readonlyCollection, PropertyNames.Choices);
      }
      else
      {
        // Null is stored as is; readers have to allow for Choices being null.
        SetProperty(ref _choices, null, PropertyNames.Choices);
      }
    }

    #endregion

    #region Public Class: PropertyNames

    /// <summary>
    /// Property names.
    /// </summary>
    public new static class PropertyNames
    {
      /// <summary>
      /// The <see cref="ComboBoxControlViewModel.Choices" /> property.
      /// </summary>
      public const string Choices = "Choices";

      /// <summary>
      /// The <see cref="ComboBoxControlViewModel.ControlWidth" /> option property.
      /// </summary>
      public const string ControlWidth = "ControlWidth";
    }

    #endregion

    private ReadOnlyCollection<ChoiceViewModel> _choices;

    /// <summary>
    /// No range check is applied to the width.
    /// </summary>
    private int _controlWidth;
  }
}
