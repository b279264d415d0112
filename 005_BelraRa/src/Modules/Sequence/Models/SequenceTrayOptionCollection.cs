/*
 * Offers nine tray options and shows a tray when any of the four configured inlets accepts it.
 * GetIsVisible gathers the inlet values from ConfigSub and asks IsTrayOfInlet about each one. Any
 * stops at the first inlet that matches.
 */
using BelraRa.Infrastructure.Enums;
using Prism.Events;
using System.Linq;

namespace BelraRa.Modules.Sequence.Models
{
    /// <summary>
    /// The trays a sequence row can pick. A tray is visible while one of the configured inlets
    /// takes it (the pairs SequenceItem.ValidateTrayValue accepts; an inlet left unset takes none).
    /// </summary>
    public sealed class SequenceTrayOptionCollection : SequenceOptionCollectionBase<SequenceTrayOption, TrayTypes>
    {
        public SequenceTrayOptionCollection(IEventAggregator eventAggregator)
            : base(eventAggregator, new[] { TrayTypes.S, TrayTypes.T, TrayTypes.A, TrayTypes.B, TrayTypes.C, TrayTypes.D, TrayTypes.F, TrayTypes.O, TrayTypes.P }
                .Select(tray => new SequenceTrayOption(tray)))
        {
        }

        protected override bool GetIsVisible(TrayTypes tray)
        {
            var inlets = new[] { ConfigSub.InletOneValue, ConfigSub.InletTwoValue, ConfigSub.InletThreeValue, ConfigSub.InletFourValue };
            return inlets.Any(inlet => IsTrayOfInlet(tray, inlet));
        }

        /// <summary>
        /// Each inlet type accepts a fixed set of trays, and any other value, such as Error,
        /// accepts none. For example, with E7650 and E7410 configured, trays A, B, C, D, F, O and P
        /// are visible while S and T stay hidden.
        /// </summary>
        private static bool IsTrayOfInlet(TrayTypes tray, InletTypes inlet)
        {
            switch (inlet)
            {
                case InletTypes.SingleCan:
                    return tray == TrayTypes.S;
                case InletTypes.E7016CA2:
                case InletTypes.E7016D:
                case InletTypes.E7032:
                case InletTypes.E7032D:
                    // E7016CA2, E7016D, E7032 and E7032D all share the single tray T.
                    return tray == TrayTypes.T;
                case InletTypes.E7650:
                    return tray == TrayTypes.A || tray == TrayTypes.B || tray == TrayTypes.C
                        || tray == TrayTypes.D || tray == TrayTypes.F || tray == TrayTypes.O;
                case InletTypes.E7410:
                    return tray == TrayTypes.P;
                default:
                    return false;
            }
        }
    }
}
