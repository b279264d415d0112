/*
 * Supplies PositionViewModelBase with a port count fixed at construction. The event aggregator and
 * board number go unchanged to the base constructor.
 */
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position
{
    /// <summary>
    /// The port of a tower, 7032 or 7032D.
    /// </summary>
    public sealed class RotaryPositionViewModel : PositionViewModelBase
    {
        private readonly int _PositionCount;

        public RotaryPositionViewModel(IEventAggregator eventAggregator, byte boardNumber, int positionCount)
            : base(eventAggregator, boardNumber)
        {
            _PositionCount = positionCount;
        }

        /// <summary>
        /// Returns the count exactly as given, since the constructor does no range check.
        /// </summary>
        public override int PositionCount => _PositionCount;
    }
}
