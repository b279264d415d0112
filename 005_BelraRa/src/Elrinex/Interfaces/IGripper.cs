/*
 * Declares a read-only Gripper reading, along with a settable setpoint, heater maximum, gain and
 * zero for that reading.
 */
namespace Elrinex.Interfaces
{
    internal interface IGripper
    {
        #region Public Properties

        double Gripper { get; }

        double GripperSetpoint { get; set; }

        byte GripperHeaterMax { get; set; }

        int GripperGain { get; set; }

        int GripperZero { get; set; }

        #endregion Public Properties
    }
}
