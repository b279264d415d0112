/*
 * Wraps three analog inputs named Loop, Stream and Trap on the Unicard controller, each looked up
 * by name on every property access. ResetMFCSettings writes fixed gain and zero values to all
 * three inputs. GetPositionVoltage maps a rotary valve type to the reading of its input. Refresh
 * asks each input to refresh.
 */
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Interfaces;
using Belrador.MVVM.Models;

namespace BelraRa.Infrastructure.Models
{
    /// <summary>
    /// Describes all of the analog voltage inputs on the 7200
    /// </summary>
    internal class VoltageSensors : IVoltageSensors
    {
        private readonly IUnicardComponents _Controller;

        public ICalibration<double> Loop => _Controller.GetAnalogIn("Loop");

        public ICalibration<double> Stream => _Controller.GetAnalogIn("Stream");

        public ICalibration<double> Trap => _Controller.GetAnalogIn("Trap");

        internal VoltageSensors(IUnicardComponents controller)
        {
            _Controller = controller;
        }

        /// <summary>
        /// Resets the MFC gain/zero equations to the default values of 1, 1220
        /// </summary>
        internal void ResetMFCSettings()
        {
            // Sets gain to 1220 and zero to 1 on each input. DefaultRotaryValvePositions calls
            // this from its Start.
            Loop.Gain.SetValue(1220);
            Loop.Zero.SetValue(1);
            Stream.Gain.SetValue(1220);
            Stream.Zero.SetValue(1);
            Trap.Gain.SetValue(1220);
            Trap.Zero.SetValue(1);
        }

        internal double GetPositionVoltage(RotaryValveTypes rotaryValveTypes)
        {
            switch (rotaryValveTypes)
            {
                // Off has no input of its own and throws, as does any value without a case.
                // Callers must pass Loop, Trap or Stream.
                case RotaryValveTypes.Off:
                    throw new System.NotImplementedException();
                case RotaryValveTypes.Loop:
                    return Loop.Value;
                case RotaryValveTypes.Trap:
                    return Trap.Value;
                case RotaryValveTypes.Stream:
                    return Stream.Value;
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Each input is cast to IRefreshable, and an input that does not implement it throws
        /// InvalidCastException here.
        /// </summary>
        internal void Refresh()
        {
            ((IRefreshable)Stream).Refresh();
            ((IRefreshable)Trap).Refresh();
            ((IRefreshable)Loop).Refresh();
        }
    }
}
