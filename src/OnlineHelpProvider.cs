using System;
using System.Diagnostics.CodeAnalysis;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Implements a mechanism for providing online help to a presentation/view layer.
    /// The provider is able to give help for the application, a certain view etc. by forwarding the relevant information to the 
    /// view-layer. The view-layer is able to initiate the process by simply calling the RequestHelp method.
    /// </summary>
    /// <remarks>
    /// This class is not derived from ViewModelElement, because it is not a regular view model ellement providing data to the view/GUI.
    /// </remarks>
    public class OnlineHelpProvider
    {
        private DtmUiViewModel _viewModel;

        /// <summary>
        /// The HelpRequest event is triggered after receipt of a help request from the view and holds the help contexts' id relevant to the request.
        /// The view and/or the platform provider handle this event to open the related help file or navigate to the related URL or similar.
        /// </summary>
        public event EventHandler<OnlineHelpRequestedEventArgs> HelpRequest;


        /// <summary>
        /// Initializes the Helperprovider with a reference to the application related DtmUiViewModel, so a view can request help
        /// through the RequestHelp method without knowing the relevant help context id.
        /// </summary>
        /// <param name="viewModel">The DtmUiViewModel instance for the application</param>
        public void Initialize(DtmUiViewModel viewModel)
        {
            // May be called again to rebind; passing null stops RequestHelp from raising the
            // event.
            this._viewModel = viewModel;
        }

        /// <summary>
        /// The view uses this method to request help for the current application view without caring about the related help context id.
        /// </summary>
        public void RequestHelp()
        {
            EventHandler<OnlineHelpRequestedEventArgs> handler = this.HelpRequest;
            // Nothing is raised with no listener or before Initialize, so no help request is built
            // needlessly.
            if (handler != null && _viewModel!=null)
            {
                ApplicationViewBaseViewModel currentView = _viewModel.ApplicationArea.FindCurrentView();
                // No event is raised when no view is current, so listeners never get a request
                // without a context.
                if (currentView != null)
                {
                    // HelpContextId may still be null; listeners get it as it stands.
                    handler(this, new OnlineHelpRequestedEventArgs(currentView.HelpContextId));
                }
            }
        }
    }
}
