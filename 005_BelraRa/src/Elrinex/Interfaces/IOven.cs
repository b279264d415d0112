/*
 * Declares a read-only Oven reading, along with a settable setpoint, heater maximum, gain and zero
 * for that reading.
 */
namespace Elrinex.Interfaces
{
    internal interface IOven
    {
        #region Public Properties

        double Oven { get; }

        double OvenSetpoint { get; set; }

        byte OvenHeaterMax { get; set; }

        int OvenGain { get; set; }

        int OvenZero { get; set; }

        #endregion Public Properties
    }
}
