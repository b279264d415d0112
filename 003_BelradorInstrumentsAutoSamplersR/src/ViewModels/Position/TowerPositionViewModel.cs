using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position
{
    /// <summary>
    /// The port of a sixteen-port tower or 7032.
    /// </summary>
    public sealed class TowerPositionViewModel : PositionViewModelBase
    {
        public TowerPositionViewModel(IEventAggregator eventAggregator, byte boardNumber) : base(eventAggregator, boardNumber) { }

        public override int PositionCount => Instrument7016D.POSITIONS;
    }
}
