using System.Linq;
using Belrador.Common.Modules.Navigation.TabControl.Enums;
using BelraRa.Infrastructure.Maps;
using Xunit;

namespace BelraRa.Tests.Navigation
{
    public class NavigationMapsTests
    {
        /// <summary>
        /// The tab control opens only views the tab map places (it ignores a navigation to any
        /// other), so a top button naming an unplaced view shows nothing.
        /// </summary>
        [Fact]
        public void EachViewATopButtonNamesHasItsTab()
        {
            var views = TopNavBarMap.Instance.Values.Where(q => q.HasView).Select(q => q.View).ToList();

            Assert.Equal(4, views.Count);
            Assert.All(views, view => Assert.Equal(ViewType.Main, TabItemViewMap.Instance[view]));
        }
    }
}
