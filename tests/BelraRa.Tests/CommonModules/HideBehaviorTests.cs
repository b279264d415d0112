/*
 * Checks hide behaviour monitors that react to published key and value pairs. With
 * IdMatchBehavior.False, a monitor shows only when the value matches and is hidden otherwise; with
 * True, a match hides it. A monitor ignores updates for keys it does not watch. An aggregate
 * combines its monitors with And by default, or with Or once switched.
 */
using System.Collections.Generic;
using Belrador.Common.Modules.HideBehavior;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class HideBehaviorTests
    {
        [Fact]
        public void FalseShowsOnAMatchAndTrueHidesOnAMatch()
        {
            IHideBehaviorMonitor showIfCts = IHideBehaviorMonitorFactory.CreateSingleValueMonitor("CTS", IdMatchBehavior.False, "E7200Value");
            IHideBehaviorMonitor hideIfCts = IHideBehaviorMonitorFactory.CreateMultiValueMonitor(new List<string> { "CTS", "C2" }, IdMatchBehavior.True, "E7200Value");

            showIfCts.Update("E7200Value", "C2");
            hideIfCts.Update("E7200Value", "C2");
            // C2 is not CTS, so the False monitor hides; C2 is in the True monitor's list, so it
            // hides too.
            Assert.True(showIfCts.IsHidden);
            Assert.True(hideIfCts.IsHidden);

            showIfCts.Update("InletOneValue", "CTS");
            // InletOneValue is not the key this monitor watches, so the update is ignored and it
            // stays hidden.
            Assert.True(showIfCts.IsHidden);

            showIfCts.Update("E7200Value", "CTS");
            hideIfCts.Update("E7200Value", "C117");
            Assert.False(showIfCts.IsHidden);
            // CTS now matches, so the False monitor shows; C117 is not in the list, so the True
            // monitor shows.
            Assert.False(hideIfCts.IsHidden);
        }

        [Fact]
        public void AnAggregateShowsWithAndOnlyWhenAllShowAndWithOrWhenAnyDoes()
        {
            IAggregateHideBehaviorMonitor aggregate = IAggregateHideBehaviorMonitorFactory.Create("showIf6LTrayAnd7650");
            aggregate.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateSingleValueMonitor("Six", IdMatchBehavior.False, "TrayA"));
            aggregate.AddHideBehaviorMonitor(IHideBehaviorMonitorFactory.CreateSingleValueMonitor("E7650", IdMatchBehavior.False, "InletOneValue"));
            aggregate.Update("TrayA", "Six");
            aggregate.Update("InletOneValue", "E7016D");

            // TrayA matches but the inlet value does not, so under And the one hidden monitor
            // hides the whole aggregate.
            Assert.True(aggregate.IsHidden);

            aggregate.SetAggregateHideBehavior(AggregateHideBehavior.Or);
            Assert.False(aggregate.IsHidden);
        }
    }
}
