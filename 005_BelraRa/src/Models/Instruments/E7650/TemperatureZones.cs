/*
 * Wraps the eight heated zones of both unicards, looking each one up on the controller by its
 * logical name from Map16 or Map17. Bulk actions apply to the list that GetTemperatureZones
 * returns. InstrumentE7650.Communicate calls Safety on every cycle, so a tripped zone has its
 * heater shut down there, while ResetSafety clears trips only on zones that report one.
 */
using Belrador.MVVM.Models;
using Belrador.SL2.Interfaces;

namespace BelraRa.Models.Instruments.E7650
{
    internal class TemperatureZones : ITemperatureZones7650, ITemperatureZones16, ITemperatureZones17, IRefreshable
    {
        private readonly IUnicardComponents _Controller;

        internal TemperatureZones(IUnicardComponents controller)
        {
            _Controller = controller;
        }

        public ITemperatureZone<double> Gripper => _Controller.GetTemperatureZone(nameof(Gripper));

        public ITemperatureZone<double> TransferLine => _Controller.GetTemperatureZone(nameof(TransferLine));

        public ITemperatureZone<double> Oven => _Controller.GetTemperatureZone(nameof(Oven));

        public ITemperatureZone<double> Aux1 => _Controller.GetTemperatureZone(nameof(Aux1));

        public ITemperatureZone<double> Loop => _Controller.GetTemperatureZone(nameof(Loop));

        public ITemperatureZone<double> Junction => _Controller.GetTemperatureZone(nameof(Junction));

        public ITemperatureZone<double> TransferLineTo7200 => _Controller.GetTemperatureZone(nameof(TransferLineTo7200));

        public ITemperatureZone<double> Aux2 => _Controller.GetTemperatureZone(nameof(Aux2));

        internal void TurnOffAllZones()
        {
            // The InstrumentE7650 constructor calls this to turn every heater off before
            // communication starts.
            foreach (var z in _Controller.GetTemperatureZones())
                z.Controller.TurnOffHeater(0);
        }

        public void Refresh()
        {
            foreach (var z in _Controller.GetTemperatureZones())
                z.Controller.Refresh();
        }

        public void ResetSafety()
        {
            foreach (var z in _Controller.GetTemperatureZones())
                if (z.IsSafetyTripped)
                    z.Controller.ResetSafety();
        }

        public void Safety()
        {
            // Zones that are not tripped are left alone, so this check can run every cycle without
            // touching normal heating.
            foreach (var z in _Controller.GetTemperatureZones())
                if (z.IsSafetyTripped)
                    z.Controller.ShutDownHeater();
        }
    }
}
