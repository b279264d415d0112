/*
 * Declares a read-only ChillerA reading, along with a settable setpoint, heater maximum, gain and
 * zero for that reading.
 */
namespace Elrinex.Interfaces
{
    internal interface IChillerA
    {
        #region Public Properties

        double ChillerA { get; }

        double ChillerASetpoint { get; set; }

        byte ChillerAHeaterMax { get; set; }

        int ChillerAGain { get; set; }

        int ChillerAZero { get; set; }

        #endregion Public Properties
    }
}
