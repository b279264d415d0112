/*
 * Binds the hardware channel keys of one unicard (Solenoid1–4, AnalogOut6, GCIn1–2, GCOut1–2 and
 * TemperatureZone1–4) to the logical names that the E7650 wrappers look up by nameof. The second
 * argument of each entry must equal the wrapper's property name, so renaming a property such as
 * GCReady.IsGCReadyA means renaming the matching string here.
 */
using Belrador.SL2.Models.Base;
using Belrador.SL2.Interfaces;
using System.Linq.Expressions;
using BelraRa.Infrastructure.Directories;
using Belrador.MVVM.Models.Base;

namespace BelraRa.Models.Instruments.E7650
{
    internal class Map16 : MapBase, IValves16, ITemperatureZones16, IMixingOven, IGCStart, IIsGCReady
    {
        public Map16()
        {
        }

        public bool LoopValve => SetMapItemKey<bool>("Solenoid1", "LoopValve"); 

        public bool Pressurize => SetMapItemKey<bool>("Solenoid2", "Pressurize"); 

        public bool Sample => SetMapItemKey<bool>("Solenoid3", "Sample"); 

        public bool IntStd => SetMapItemKey<bool>("Solenoid4", "IntStd"); 

        public IComponentSetValue<byte> MixingOvenDAC => SetMapItemKey<IComponentSetValue<byte>>("AnalogOut6", "MixingOvenDAC");

        public bool IsGCReadyA => SetMapItemKey<bool>("GCIn1", "IsGCReadyA"); 

        public bool IsGCReadyB => SetMapItemKey<bool>("GCIn2", "IsGCReadyB"); 

        public bool GCStartA => SetMapItemKey<bool>("GCOut1", "GCStartA"); 

        public bool GCStartB => SetMapItemKey<bool>("GCOut2", "GCStartB"); 

        public ITemperatureZone<double> Gripper =>  SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1", "Gripper"); 

        public ITemperatureZone<double> TransferLine => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone2", "TransferLine"); 

        public ITemperatureZone<double> Oven => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone3", "Oven"); 

        public ITemperatureZone<double> Aux1 => SetMapItemKey<ITemperatureZone<double>>("TemperatureZone4", "Aux1"); 

        /// <summary>
        /// Calibration and settings files are located through Paths.Current, the same directories
        /// that Map17 uses.
        /// </summary>
        public override string CalibrationPath => Paths.Current.Calibration;

        public override string SettingsPath => Paths.Current.Configuration;
    }
}
