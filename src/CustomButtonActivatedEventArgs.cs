namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System;

  /// <summary>
  /// Event arguments for the <see cref="CustomButton.CustomButtonActivated"/> event.
  /// </summary>
  public class CustomButtonActivatedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CustomButtonActivatedEventArgs"/> class.
    /// </summary>
    /// <param name="state">The state.</param>
    public CustomButtonActivatedEventArgs(object state)
    {
      // The state object is passed through as given and may be null.
      State = state;
    }

    /// <summary>
    /// Gets state.
    /// </summary>
    public object State { get; private set; }
  }
}
