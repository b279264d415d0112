namespace Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D
{
    /// <summary>
    /// The 7032D valves on analog outputs of its board, used as on/off outputs.
    /// </summary>
    public interface I7032DAnalogOuts
    {
        bool TwoPositionA { get; }

        bool TwoPositionB { get; }

        bool InjectGasValve { get; }

        bool GCSplitValve { get; }
    }
}
