/*
 * Checks two collection behaviours. The first is a fixed-capacity concurrent queue that discards
 * its oldest entries when full. The second is option models that compare equal by display name and
 * value, so a newly built option can find or remove an equal one held in a collection.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Belrador.Common.Collections;
using Belrador.Common.Collections.OptionModels;
using Xunit;

namespace BelraRa.Tests.Common
{
    public class CollectionsTests
    {
        private sealed class NumberOption : OptionModelBase<int>
        {
            public NumberOption(string displayName, int value) : base(displayName, value) { }
        }

        [Fact]
        public void AFullQueueDropsItsOldestReadingsAndKeepsTheLatestInOrder()
        {
            var readings = new FixedConcurrentQueue<double>(5);
            for (int i = 1; i <= 7; i++)
                readings.Enqueue(i);

            // Seven readings go into five slots, so 1 and 2 are dropped and the rest keep their
            // order from oldest to newest.
            Assert.Equal(new double[] { 3, 4, 5, 6, 7 }, readings.ToArray());
            Assert.Equal(3, readings.First());
            Assert.Equal(7, readings.Last());

            // Copying into a capacity of 3 keeps only the newest three of the source's five
            // readings.
            var copy = new FixedConcurrentQueue<double>(readings, 3);
            Assert.Equal(new double[] { 5, 6, 7 }, copy.ToArray());
        }

        [Fact]
        public void AFreshlyBuiltOptionFindsAndRemovesItsTwinInAChoiceList()
        {
            var options = new ObservableCollection<NumberOption> { new NumberOption("One", 1), new NumberOption("Two", 2) };

            // A new instance matches only when both name and value agree, so a different value or
            // a different name is not found.
            Assert.Contains(new NumberOption("Two", 2), options);
            Assert.DoesNotContain(new NumberOption("Two", 3), options);
            Assert.DoesNotContain(new NumberOption("Deux", 2), options);

            Assert.True(options.Remove(new NumberOption("One", 1)));
            Assert.Equal(new[] { 2 }, options.Select(o => o.Value));
        }
    }
}
