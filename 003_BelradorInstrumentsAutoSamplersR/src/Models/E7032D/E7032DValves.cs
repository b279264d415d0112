/*
 * Maps each boolean property onto a Unicard output looked up by the property's own name. Nothing
 * is cached, so every get and set goes straight to the IUnicardComponents given to the
 * constructor. The first four properties go through GetSolenoid. The last four go through
 * GetAnalogOut with true as the first argument.
 */
using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.SL2.Interfaces;

namespace Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D
{
    /// <summary>
    /// The valves of a 7032D; each property reads and writes the output of its name, a solenoid
    /// or an analog output used as an on/off output.
    /// </summary>
    public class E7032DValves : I7032DValves, I7032DAnalogOuts
    {
        /// <summary>
        /// This is the only source of outputs, and every accessor queries it again.
        /// </summary>
        private readonly IUnicardComponents _Unicard;

        public E7032DValves(IUnicardComponents unicard)
        {
            _Unicard = unicard;
        }

        public bool ThreeWayValve
        {
            // The lookup key comes from nameof, so renaming a property also changes which output
            // it addresses.
            get => _Unicard.GetSolenoid(nameof(ThreeWayValve)).Value;
            set => _Unicard.GetSolenoid(nameof(ThreeWayValve)).SetValue(value);
        }

        public bool CryoValve
        {
            get => _Unicard.GetSolenoid(nameof(CryoValve)).Value;
            set => _Unicard.GetSolenoid(nameof(CryoValve)).SetValue(value);
        }

        public bool PressurizeValve
        {
            get => _Unicard.GetSolenoid(nameof(PressurizeValve)).Value;
            set => _Unicard.GetSolenoid(nameof(PressurizeValve)).SetValue(value);
        }

        public bool BackFlushControlValve
        {
            get => _Unicard.GetSolenoid(nameof(BackFlushControlValve)).Value;
            set => _Unicard.GetSolenoid(nameof(BackFlushControlValve)).SetValue(value);
        }

        public bool TwoPositionA
        {
            // These four use GetAnalogOut with true instead of GetSolenoid. Getter and setter pass
            // identical arguments, so both reach the same output.
            get => _Unicard.GetAnalogOut(true, nameof(TwoPositionA)).Value;
            set => _Unicard.GetAnalogOut(true, nameof(TwoPositionA)).SetValue(value);
        }

        public bool TwoPositionB
        {
            get => _Unicard.GetAnalogOut(true, nameof(TwoPositionB)).Value;
            set => _Unicard.GetAnalogOut(true, nameof(TwoPositionB)).SetValue(value);
        }

        public bool InjectGasValve
        {
            get => _Unicard.GetAnalogOut(true, nameof(InjectGasValve)).Value;
            set => _Unicard.GetAnalogOut(true, nameof(InjectGasValve)).SetValue(value);
        }

        public bool GCSplitValve
        {
            get => _Unicard.GetAnalogOut(true, nameof(GCSplitValve)).Value;
            set => _Unicard.GetAnalogOut(true, nameof(GCSplitValve)).SetValue(value);
        }
    }
}
