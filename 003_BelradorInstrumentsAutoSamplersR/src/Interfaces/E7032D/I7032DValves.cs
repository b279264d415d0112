namespace Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D
{
    /// <summary>
    /// The 7032D valves on the solenoid outputs of its board.
    /// </summary>
    public interface I7032DValves
    {
        bool ThreeWayValve { get; }

        bool CryoValve { get; }

        bool PressurizeValve { get; }

        bool BackFlushControlValve { get; }
    }
}
