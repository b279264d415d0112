/*
 * Declares a read-only LoopBlock reading, along with a settable setpoint, heater maximum, gain and
 * zero for that reading.
 */
namespace Elrinex.Interfaces
{
    internal interface ILoopBlock
    {
        #region Public Properties

        double LoopBlock { get; }

        double LoopBlockSetpoint { get; set; }

        byte LoopBlockHeaterMax { get; set; }

        int LoopBlockGain { get; set; }

        int LoopBlockZero { get; set; }

        #endregion Public Properties
    }
}
