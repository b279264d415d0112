/*
 * Binds the second unicard's channel keys to the valve names BV1 to BV4 and to the Loop, Junction,
 * TransferLineTo7200 and Aux2 zones. It reuses the Solenoid1–4 and TemperatureZone1–4 keys of
 * Map16 under different logical names, so the logical names stay distinct across the two maps.
 */
using Belrador.SL2.Models.Base;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Directories;
using Belrador.MVVM.Models.Base;
using System.Linq.Expressions;

namespace BelraRa.Models.Instruments.E7650
{
    internal class Map17 : MapBase, IValves17, ITemperatureZones17 
    {
        public Map17()
        {
        }

        public bool BV1 => SetMapItemKey<bool>("Solenoid1", "BV1"); 

        public bool BV2 => SetMapItemKey<bool>("Solenoid2", "BV2");

        public bool BV3 => SetMapItemKey<bool>("Solenoid3", "BV3"); 

        public bool BV4 => SetMapItemKey<bool>("Solenoid4", "BV4"); 

        public ITemperatureZone<double> Loop => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1", "Loop"); 

        public ITemperatureZone<double> Junction => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone2", "Junction");

        public ITemperatureZone<double> TransferLineTo7200 => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone3", "TransferLineTo7200"); 

        public ITemperatureZone<double> Aux2 => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone4", "Aux2");

        public override string CalibrationPath => Paths.Current.Calibration;

        public override string SettingsPath => Paths.Current.Configuration;
    }
}
