/*
 * Checks the step display through the event aggregator alone: three top-level steps are published,
 * one of them holding a sub-step, and then step changes are published against them. The test
 * expects that running a later step finishes the earlier one, and that an idle tick on step "0"
 * puts every step back to waiting with idle running.
 */
using Belrador.Common.Modules.StepStatus.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.StepStatus.Models;
using Belrador.Common.Modules.StepStatus.ViewModels;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class StepStatusTests
    {
        [Fact]
        public void ARunningStepFinishesTheOneBeforeAndAnIdleTickStartsOver()
        {
            var eventAggregator = new EventAggregator();
            var display = new StepStatusViewModel(eventAggregator);
            var idle = new StepItem("0", "Idle");
            var heat = new StepItem("1", "Zone Equilibration");
            var preflush = new StepItem("12A", "Preflush");
            var m1 = new StepItem("12", "M1- ");
            // The sub-step "12A" belongs to m1, so only m1 is in the published list, and the
            // display has to reach "12A" through its parent.
            m1.AddSubStepItem(preflush);
            eventAggregator.GetEvent<StepItemsAddedEvent>().Publish(new StepItemsAddedEventArgs(new[] { idle, heat, m1 }, 0));
            StepChangedEvent stepChanged = eventAggregator.GetEvent<StepChangedEvent>();

            stepChanged.Publish(new StepChangedEventArgs("1"));
            stepChanged.Publish(new StepChangedEventArgs("12A"));

            // The count is 3 because Column1 holds the three top-level items; the sub-step is not
            // counted.
            Assert.Equal(3, display.Column1.Count);
            Assert.Equal(StepStatusTypes.Finished, heat.Status);
            Assert.Equal(StepStatusTypes.Running, preflush.Status);

            // The IdleTick status marks this change as an idle tick rather than an ordinary step,
            // and that is what resets the steps already finished or running.
            stepChanged.Publish(new StepChangedEventArgs("0", StepStatusTypes.IdleTick));

            Assert.Equal(StepStatusTypes.Running, idle.Status);
            Assert.Equal(StepStatusTypes.Waiting, heat.Status);
            Assert.Equal(StepStatusTypes.Waiting, preflush.Status);
        }
    }
}
