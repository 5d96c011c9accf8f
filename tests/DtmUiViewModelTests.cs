using System.Collections.Generic;
using Xunit;

namespace SydaRio.DtmManager.DtmUi.ViewModel.Tests
{
    /// <summary>
    /// The jobs that run through a <see cref="DtmUiViewModel"/> joined with its areas, as a view layer joins them.
    /// </summary>
    public class DtmUiViewModelTests
    {
        private static ApplicationAreaViewModel CreateArea(params ApplicationViewBaseViewModel[] views)
        {
            var area = new ApplicationAreaViewModel();
            area.SetApplicationViews(views);
            return area;
        }

        [Fact]
        public void ActivatingANavigationElementShowsItsViewOnlyWhenAutoNavigateIsOn()
        {
            var general = new ApplicationViewViewModel { ApplicationViewId = "general" };
            var network = new ApplicationViewViewModel { ApplicationViewId = "network" };
            var root = new NavigationElementViewModel { ApplicationViewId = "general" };
            var navigation = new NavigationViewModel();
            navigation.SetRootElements(new[] { root });
            var child = new NavigationElementViewModel { ApplicationViewId = "network" };
            root.SetChildItems(new[] { child });
            var dtmUi = new DtmUiViewModel { ApplicationArea = CreateArea(general, network), Navigation = navigation };

            child.Activate();
            Assert.Null(dtmUi.ApplicationArea.CurrentViewId);
            Assert.Null(dtmUi.ApplicationArea.FindCurrentView());

            dtmUi.AutoNavigate = true;
            child.Activate();
            Assert.Equal("network", dtmUi.ApplicationArea.CurrentViewId);
            Assert.Same(network, dtmUi.ApplicationArea.FindCurrentView());

            root.Activate();
            Assert.Same(general, dtmUi.ApplicationArea.FindCurrentView());
        }
    }
}
