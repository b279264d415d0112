/*
 * Checks that TopNavBarViewModel turns button selections into NavigateToViewEvent<Views> requests
 * on the aggregator, recorded in order by a subscription, and that it keeps only one button
 * selected at a time.
 */
using System.Collections.Generic;
using System.Linq;
using Belrador.Common.Modules.Navigation;
using Belrador.Common.Modules.Navigation.TopNavBar.Enums;
using BelraRa.Modules.Navigation;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Navigation
{
    using Views = BelraRa.Infrastructure.Enums.Views;

    public class TopNavBarTests
    {
        [Fact]
        public void TheSequenceButtonIsSelectedFirstAndEachViewButtonAsksForItsView()
        {
            var eventAggregator = new EventAggregator();
            var asked = new List<Views>();
            eventAggregator.GetEvent<NavigateToViewEvent<Views>>().Subscribe(asked.Add);
            var topNavBar = new TopNavBarViewModel(eventAggregator);

            // The default selection is GeneralView5, which asks for the Sequence view.
            topNavBar.SelectDefaultSelectedButton();
            Assert.Equal(TopNavButtonType.GeneralView5, topNavBar.SelectedButton.Type);
            Assert.Equal(new[] { Views.Sequence }, asked);

            topNavBar.Collection.Single(q => q.Type == TopNavButtonType.GeneralView1).IsSelected = true;
            topNavBar.Collection.Single(q => q.Type == TopNavButtonType.GeneralView9).IsSelected = true;
            // GeneralView1 asks for Display and GeneralView9 for LeakCheck, appended in the order
            // the buttons were selected.
            Assert.Equal(new[] { Views.Sequence, Views.Display, Views.LeakCheck }, asked);

            // SETTINGS only opens its left navigation section: no view is asked for.
            topNavBar.Collection.Single(q => q.Type == TopNavButtonType.Settings).IsSelected = true;
            Assert.Equal(3, asked.Count);
            // Selecting Settings still deselects the previous button, leaving exactly one button
            // selected.
            Assert.Single(topNavBar.Collection, q => q.IsSelected);
        }
    }
}
