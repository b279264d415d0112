/*
 * Checks that the inlet and tray option collections of a sequence row track a ConfigurationModel
 * through the aggregator. ConfigurationPub publishes the model and the collections subscribe to
 * it. Later property edits on the model change which options are visible, with no further publish
 * call from the test.
 */
using System.Linq;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Sequence.Models;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Modules
{
    /// <summary>
    /// The inlets and trays a sequence row offers follow the configuration as it is edited.
    /// </summary>
    public class SequenceOptionTests
    {
        [Fact]
        public void A_row_offers_the_configured_inlets_and_their_trays()
        {
            var aggregator = new EventAggregator();
            var configuration = new ConfigurationModel();
            configuration.SetDefaultValues(E7200Types.Is7200Cts);
            // Setting inlets three and four to Error leaves only inlet positions One and Two
            // visible.
            configuration.InletThreeValue = InletTypes.Error;
            configuration.InletFourValue = InletTypes.Error;
            var publisher = new ConfigurationPub(aggregator);
            publisher.StartPublishing(configuration);
            var inlets = new SequenceInletOptionCollection(aggregator);
            var trays = new SequenceTrayOptionCollection(aggregator);
            // The collections are created after publishing has started, so RepublishAll is needed
            // for them to receive the current configuration.
            publisher.RepublishAll();

            Assert.Equal(new[] { InletPositionTypes.One, InletPositionTypes.Two }, inlets.Where(q => q.IsVisible).Select(q => q.Value));
            Assert.Equal(new[] { TrayTypes.S }, trays.Where(q => q.IsVisible).Select(q => q.Value));

            configuration.InletOneValue = InletTypes.E7650;
            configuration.InletTwoValue = InletTypes.E7016CA2;
            // With a 7650 and a 7016CA2 on the first two inlets, the S tray is no longer offered.
            Assert.Equal(new[] { TrayTypes.T, TrayTypes.A, TrayTypes.B, TrayTypes.C, TrayTypes.D, TrayTypes.F, TrayTypes.O }, trays.Where(q => q.IsVisible).Select(q => q.Value));

            configuration.InletThreeValue = InletTypes.SingleCan;
            Assert.True(inlets.Single(q => q.Value == InletPositionTypes.Three).IsVisible);
            // Adding a single-can inlet brings the S tray back alongside inlet Three.
            Assert.True(trays.Single(q => q.Value == TrayTypes.S).IsVisible);
        }
    }
}
