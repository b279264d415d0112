using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.Rotary.ViewModels.Position
{
    public static class PositionViewModelFactory
    {
        /// <summary>
        /// The position view model of the inlet's autosampler on the board: a 7032D's stream
        /// select port, or a tower's (and 7032's) port; an inlet with no rotary autosampler has
        /// none (null).
        /// </summary>
        public static PositionViewModelBase Create(IEventAggregator eventAggregator, RotaryInletTypes inletType, int boardNumber)
        {
            if (inletType == RotaryInletTypes.NotAssigned) return null;

            var positionCount = inletType.Is7032D() ? Instrument7032D.POSITIONS : Instrument7016D.POSITIONS;
            return new RotaryPositionViewModel(eventAggregator, (byte)boardNumber, positionCount);
        }
    }
}
