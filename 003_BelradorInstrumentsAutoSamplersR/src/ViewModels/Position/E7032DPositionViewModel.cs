using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position
{
    /// <summary>
    /// The stream select port of a 7032D.
    /// </summary>
    public sealed class E7032DPositionViewModel : PositionViewModelBase
    {
        public E7032DPositionViewModel(IEventAggregator eventAggregator, byte boardNumber) : base(eventAggregator, boardNumber) { }

        public override int PositionCount => Instrument7032D.POSITIONS;
    }
}
