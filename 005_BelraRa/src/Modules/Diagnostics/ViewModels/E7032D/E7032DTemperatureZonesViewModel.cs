/*
 * Temperature-zone view model for the 7032D. The base class is given the I7032DTemperatureZones
 * interface type and the event aggregator. Each zone property fetches its component by the
 * matching E7032DTemperatureZones member name.
 */
using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D;
using Belrador.SL2.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    public class E7032DTemperatureZonesViewModel : TemperatureZoneViewModelBase, I7032DTemperatureZones
    {
        #region Constructors

        public E7032DTemperatureZonesViewModel()
        {
            if (IsDesignTime)
            {
                return;
            }
        }

        internal E7032DTemperatureZonesViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator, typeof(I7032DTemperatureZones)) { }

        #endregion

        #region Properties

        /// <summary>
        /// nameof keeps each lookup key equal to the model's property name, so renaming a model
        /// property renames the key too.
        /// </summary>
        public ITemperatureZone<double> Cryofocuser => GetComponent(nameof(E7032DTemperatureZones.Cryofocuser));
        public ITemperatureZone<double> RotaryValve => GetComponent(nameof(E7032DTemperatureZones.RotaryValve));
        public ITemperatureZone<double> Sample => GetComponent(nameof(E7032DTemperatureZones.Sample));
        public ITemperatureZone<double> TransferLine => GetComponent(nameof(E7032DTemperatureZones.TransferLine));

        #endregion
    }
}
