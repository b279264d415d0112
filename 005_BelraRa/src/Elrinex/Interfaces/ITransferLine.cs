/*
 * Declares a read-only TransferLine reading, along with a settable setpoint, heater maximum, gain
 * and zero for that reading.
 */
namespace Elrinex.Interfaces
{
    internal interface ITransferLine
    {
        #region Public Properties

        double TransferLine { get; }

        double TransferLineSetpoint { get; set; }

        byte TransferLineHeaterMax { get; set; }

        int TransferLineGain { get; set; }

        int TransferLineZero { get; set; }

        #endregion Public Properties
    }
}
