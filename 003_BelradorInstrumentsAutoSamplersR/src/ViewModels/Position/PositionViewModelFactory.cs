using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position
{
    public static class PositionViewModelFactory
    {
        /// <summary>
        /// The position view model of the inlet's autosampler on the board; an inlet with no
        /// rotary autosampler has none (null).
        /// </summary>
        public static PositionViewModelBase Create(IEventAggregator eventAggregator, RotaryInletTypes inletType, int boardNumber)
        {
            if (inletType.Is7032D()) return new E7032DPositionViewModel(eventAggregator, (byte)boardNumber);
            if (inletType == RotaryInletTypes.NotAssigned) return null;
            return new TowerPositionViewModel(eventAggregator, (byte)boardNumber);
        }
    }
}
