using Belrador.MVVM.Models;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Interfaces;

namespace BelraRa.Infrastructure.Models
{
    /// <summary>
    /// The Temperature Zones available to 7200 Systems
    /// </summary>
    internal class TemperatureZones : ITemperatureZones, ITemperatureZones4, ITemperatureZones5, ITemperatureZones6, IRefreshable
    {
        private readonly IUnicardComponents _Controller;



        /// <summary>
        /// The temperature zone referred to as Trap1
        /// </summary>
        public ITemperatureZone<double> Trap1 => _Controller.GetTemperatureZone("Trap1");

        /// <summary>
        /// The temperature zone referred to as M1BulkHead
        /// </summary>
        public ITemperatureZone<double> M1BulkHead => _Controller.GetTemperatureZone("M1BulkHead");


        /// <summary>
        /// The temperature zone referred to as BackRotary
        /// </summary>
         public ITemperatureZone<double> BackRotary => _Controller.GetTemperatureZone("BackRotary");


        /// <summary>
        /// The temperature zone referred to as the GC Transfer Line
        /// </summary>
         public ITemperatureZone<double> GCTransferLine => _Controller.GetTemperatureZone("GCTransferLine");


        /// <summary>
        /// The temperature zone referred to as the Trap2
        /// </summary>
        public ITemperatureZone<double> Trap2=> _Controller.GetTemperatureZone("Trap2");


        /// <summary>
        /// The temperature zone referred to as the M2BulkHead
        /// </summary>
        public ITemperatureZone<double> M2BulkHead => _Controller.GetTemperatureZone("M2BulkHead");


        /// <summary>
        /// The temperature zone referred to as the FrontRotary valve
        /// </summary>
        public ITemperatureZone<double> FrontRotary => _Controller.GetTemperatureZone("FrontRotary");


        /// <summary>
        /// The temperature zone referred to as the SampleTransferLine
        /// </summary>
        public ITemperatureZone<double> SampleTransferLine => _Controller.GetTemperatureZone("SampleTransferLine");


        /// <summary>
        /// The temperature zone referred to as the WaterTrap
        /// </summary>
        public ITemperatureZone<double> WaterTrap => _Controller.GetTemperatureZone("WaterTrap");


        /// <summary>
        /// The temperature zone referred to as the C2FBlock
        /// </summary>
        public ITemperatureZone<double> C2FBlock=> _Controller.GetTemperatureZone("C2FBlock");


        /// <summary>
        /// The temperature zone referred to as the C2F
        /// </summary>
        public ITemperatureZone<double> C2F => _Controller.GetTemperatureZone("C2F");


        /// <summary>
        /// The temperature zone referred to as the C2Trap
        /// </summary>
        public ITemperatureZone<double> C2Trap => _Controller.GetTemperatureZone("C2Trap");

            

       
        internal TemperatureZones(IUnicardComponents controller)
        {
            _Controller = controller;
        }

        /// <summary>
        /// Refreshes every zone the controller reports, not only the named properties below, so
        /// zones added to the controller are covered without changes here.
        /// </summary>
        public void Refresh()
        {
            foreach (var item in _Controller.GetTemperatureZones())
            {
                ((IRefreshable)item.Controller).Refresh();
            }
        }

        /// <summary>
        /// Gain is loaded before zero for each zone; the same order is kept when applying.
        /// </summary>
        internal void LoadAllZeroGainSetpoints()
        {
            foreach (var item in _Controller.GetTemperatureZones())
            {
                item.Gain.LoadSetpoint();
                item.Zero.LoadSetpoint();
            }
        }

        internal void ApplyAllZeroGainSetpoints()
        {
            foreach (var item in _Controller.GetTemperatureZones())
            {
                item.Gain.ApplySetpoint();
                item.Zero.ApplySetpoint();
            }
        }

        /// <summary>
        /// Only the three cryogenic zones are limited to a heater max of 0; heated zones keep
        /// running.
        /// </summary>
        internal void TurnOffAllCryo()
        {
            WaterTrap.Controller.SetHeaterMax(0);
            C2FBlock.Controller.SetHeaterMax(0);
            C2F.Controller.SetHeaterMax(0);
        }

        /// <summary>
        /// Unlike TurnOffAllCryo, this walks every zone the controller reports.
        /// </summary>
        internal void TurnOffAllZones()
        {
            foreach (var item in _Controller.GetTemperatureZones())
                item.Controller.TurnOffHeater(0);
        }

        /// <summary>
        /// Only zones whose safety is tripped are reset; untripped zones are left untouched.
        /// </summary>
        public void ResetSafety()
        {
            foreach (var item in _Controller.GetTemperatureZones())
            {
                if (item.IsSafetyTripped)
                    item.Controller.ResetSafety();
            }
        }

        /// <summary>
        /// Shuts down the heater only on tripped zones; call this before ResetSafety or a tripped
        /// zone is reset with its heater still live.
        /// </summary>
        public void Safety()
        {
            foreach (var item in _Controller.GetTemperatureZones())
            {
                if (item.IsSafetyTripped)
                    item.Controller.ShutDownHeater();
            }
        }
    }
}
