/*
 * Gives the base collection one option per inlet position, One to Four, and answers its visibility
 * question from ConfigSub. A position is hidden only when its configured inlet value is
 * InletTypes.Error. Every other inlet value, whatever its type, leaves the position visible.
 */
using BelraRa.Infrastructure.Enums;
using Prism.Events;

namespace BelraRa.Modules.Sequence.Models
{
    /// <summary>
    /// The inlet positions a sequence row can pick. A position is visible while the configuration
    /// has an inlet on it.
    /// </summary>
    public sealed class SequenceInletOptionCollection : SequenceOptionCollectionBase<SequenceInletOption, InletPositionTypes>
    {
        public SequenceInletOptionCollection(IEventAggregator eventAggregator)
            : base(eventAggregator, new[]
            {
                new SequenceInletOption(InletPositionTypes.One),
                new SequenceInletOption(InletPositionTypes.Two),
                new SequenceInletOption(InletPositionTypes.Three),
                new SequenceInletOption(InletPositionTypes.Four)
            })
        {
        }

        /// <summary>
        /// Each case reads the configuration field of the same position, so One reads InletOneValue
        /// and so on.
        /// </summary>
        protected override bool GetIsVisible(InletPositionTypes position)
        {
            switch (position)
            {
                case InletPositionTypes.One:
                    return ConfigSub.InletOneValue != InletTypes.Error;
                case InletPositionTypes.Two:
                    return ConfigSub.InletTwoValue != InletTypes.Error;
                case InletPositionTypes.Three:
                    return ConfigSub.InletThreeValue != InletTypes.Error;
                case InletPositionTypes.Four:
                    return ConfigSub.InletFourValue != InletTypes.Error;
                // Any position value outside One to Four is treated as hidden.
                default:
                    return false;
            }
        }
    }
}
