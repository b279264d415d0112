/*
 * Declares a read-only ChillerB reading, along with a settable setpoint, heater maximum, gain and
 * zero for that reading.
 */
namespace Elrinex.Interfaces
{
    internal interface IChillerB
    {
        #region Public Properties

        double ChillerB { get; }

        double ChillerBSetpoint { get; set; }

        byte ChillerBHeaterMax { get; set; }

        int ChillerBGain { get; set; }

        int ChillerBZero { get; set; }

        #endregion Public Properties
    }
}
