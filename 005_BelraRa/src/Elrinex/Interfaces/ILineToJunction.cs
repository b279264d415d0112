/*
 * Declares a read-only LineToJunction reading, along with a settable setpoint, heater maximum,
 * gain and zero for that reading.
 */
namespace Elrinex.Interfaces
{
    internal interface ILineToJunction
    {
        #region Public Properties

        double LineToJunction { get; }

        double LineToJunctionSetpoint { get; set; }

        /// <summary>
        /// As a byte, this value can only run from 0 to 255.
        /// </summary>
        byte LineToJunctionHeaterMax { get; set; }

        int LineToJunctionGain { get; set; }

        int LineToJunctionZero { get; set; }

        #endregion Public Properties
    }
}
