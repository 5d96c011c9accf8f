namespace SydaRio.DtmManager.DtmUi.ViewModel
{
  using System;

  /// <summary>
  /// Event arguments for the <see cref="NavigationViewModel.NavigationElementActivated"/> event.
  /// </summary>
  public class NavigationElementActivatedEventArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NavigationElementActivatedEventArgs"/> class.
    /// </summary>
    /// <param name="navigationElement">The activated navigation element.</param>
    public NavigationElementActivatedEventArgs(NavigationElementViewModel navigationElement)
    {
      // The element may be null, and DtmUiViewModel ignores activations whose element is null.
      NavigationElement = navigationElement;
    }

    /// <summary>
    /// Gets the activated navigation element.
    /// </summary>
    public NavigationElementViewModel NavigationElement { get; private set; }
  }
}
