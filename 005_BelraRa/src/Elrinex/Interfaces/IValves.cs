/*
 * Declares eight settable on/off flags, one for each named valve.
 */
namespace Elrinex.Interfaces
{
    internal interface IValves
    {
        #region Public Properties

        /// <summary>
        /// No valve here has a separate read-only state, so the value read back is whatever the
        /// implementation reports for the flag.
        /// </summary>
        bool LoopValve { get; set; }
        bool SurrogateFillValve { get; set; }
        bool N2PressurizeValve { get; set; }
        bool LoopFlushControlValve { get; set; }
        bool E7650InjectGasValve { get; set; }
        bool Aux2Valve { get; set; }
        bool Aux3Valve { get; set; }
        bool Aux4Valve { get; set; }

        #endregion Public Properties
    }
}
