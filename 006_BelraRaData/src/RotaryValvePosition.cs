namespace BelraRa.Data
{
    /// <summary>
    /// The stream, trap and loop valves' positions and voltages at the end of one step of a run.
    /// </summary>
    public partial class RotaryValvePosition
    {
        public long RotaryValvePositionId { get; set; }
        public long HeaderId { get; set; }
        public string Step { get; set; }
        public string StreamPosition { get; set; }
        public double? StreamVoltage { get; set; }
        public double? StreamVoltageSetpoint { get; set; }
        public string TrapPosition { get; set; }
        public double? TrapVoltage { get; set; }
        public double? TrapVoltageSetpoint { get; set; }
        public string LoopPosition { get; set; }
        public double? LoopVoltage { get; set; }
        public double? LoopVoltageSetpoint { get; set; }
    }
}
