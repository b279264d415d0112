/*
 * Binds the role names of one E7200 multi instrument map to generic channel keys, and exposes each
 * role as a typed, read-only property. Every getter passes a pair to SetMapItemKey from MapBase
 * and returns its result as the requested type: the channel key, such as "Solenoid1" or
 * "TemperatureZone3", and the role name. The class holds no fields of its own. CalibrationPath and
 * SettingsPath override base members so they point at the current calibration and configuration
 * directories from Paths.Current. Callers reach these properties through the listed interfaces.
 */
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Interfaces;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace BelraRa.Models.Instruments.E7200.Multi
{
    class Map5 : MapBase, IFans5, IValves5, IAnalogOuts5, IPressureSensors5,
                IResPressureSensors, IC2ResPressureSensors, ITemperatureZones5, 
                IProportionalValve, IAuxStart, IIsAuxReady
    {
        public Map5():base()
        {
        }

        /// <summary>
        /// Paths.Current is read on every access, so the returned directory follows whatever
        /// Paths.Current holds at that moment.
        /// </summary>
        public override string CalibrationPath
        {
            get
            {
                return Paths.Current.Calibration;
            }
        }
        /// <summary>
        /// The four solenoid channels carry on/off roles, so each is typed as bool.
        /// </summary>
        public bool RtCanEvac1 { get { return SetMapItemKey<bool>("Solenoid1", "RtCanEvac1"); } }
        public bool RtCanEvac2 { get { return SetMapItemKey<bool>("Solenoid2", "RtCanEvac2"); } }
        public bool C2FFan { get { return SetMapItemKey<bool>("Solenoid3", "C2FFan"); } }
        public bool C2Divert { get { return SetMapItemKey<bool>("Solenoid4", "C2Divert"); } }
        /// <summary>
        /// Reservoir is read from analog input 2, while Res1 and Res2 come from pressure-sensor
        /// channels 1 and 2. All three are returned as ICalibration&lt;double&gt;.
        /// </summary>
        public ICalibration<double> Reservoir { get { return SetMapItemKey<ICalibration<double>>("AnalogIn2", "Reservoir"); } }
        public ICalibration<double> Res1 { get { return SetMapItemKey<ICalibration<double>>("PressureSensors1", "Res1"); } }
        public ICalibration<double> Res2 { get { return SetMapItemKey<ICalibration<double>>("PressureSensors2", "Res2"); } }
        /// <summary>
        /// Temperature zones 1 to 4 map in order to Trap2, M2BulkHead, FrontRotary and
        /// SampleTransferLine.
        /// </summary>
        public ITemperatureZone<double> Trap2 { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone1", "Trap2"); } }
        public ITemperatureZone<double> M2BulkHead { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone2", "M2BulkHead"); } }
        public ITemperatureZone<double> FrontRotary { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone3", "FrontRotary"); } }
        public ITemperatureZone<double> SampleTransferLine { get { return SetMapItemKey<ITemperatureZone<double>>("TemperatureZone4", "SampleTransferLine"); } }
        public bool WtToC2F3Way { get { return SetMapItemKey<bool>("AnalogOut1", "WtToC2F3Way"); } }
        /// <summary>
        /// Analog output 2 is the only output here typed as byte, for the proportional valve DAC
        /// value. The other analog outputs are requested as bool.
        /// </summary>
        public byte ProportionalValveDAC { get { return SetMapItemKey<byte>("AnalogOut2", "ProportionalValveDAC"); } }
        public bool UltraLightPurgeGas { get { return SetMapItemKey<bool>("AnalogOut3", "UltraLightPurgeGas"); } }
        public bool DCCarrierBypass { get { return SetMapItemKey<bool>("AnalogOut4", "DCCarrierBypass"); } }
        public bool C2FCarrier { get { return SetMapItemKey<bool>("AnalogOut5", "C2FCarrier"); } }
        public bool CtsLoopFlush { get { return SetMapItemKey<bool>("AnalogOut6", "CtsLoopFlush"); } }

        /// <summary>
        /// The GCOut and GCIn channels pair the auxiliary start outputs with their ready inputs.
        /// Both are lettered A and B by channel index 1 and 2.
        /// </summary>
        public bool AuxStartA { get { return SetMapItemKey<bool>("GCOut1", "AuxStartA"); } }
        public bool AuxStartB { get { return SetMapItemKey<bool>("GCOut2", "AuxStartB"); } }
        public bool IsAuxReadyA { get { return SetMapItemKey<bool>("GCIn1", "IsAuxReadyA"); } }
        public bool IsAuxReadyB { get { return SetMapItemKey<bool>("GCIn2", "IsAuxReadyB"); } }

        /// <summary>
        /// Like CalibrationPath, this is resolved through Paths.Current on each read.
        /// </summary>
        public override string SettingsPath
        {
            get
            {
                return Paths.Current.Configuration;
            }
        }
    }
}
