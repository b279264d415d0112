/*
 * Each row links to its run through HeaderId and names the step, inlet and position as text.
 * Measured values sit beside their setpoints as nullable doubles, so an unrecorded zone or axis
 * stays null rather than zero. Z has no setpoint field, and TrayA and TrayB are nullable longs.
 */
namespace BelraRa.Data
{
    /// <summary>
    /// The robot autosampler's zones, trays and arm position at the end of one step of a run.
    /// </summary>
    public partial class AS7650
    {
        public long AS7650Id { get; set; }
        public long HeaderId { get; set; }
        public string Step { get; set; }
        public string Inlet { get; set; }
        public string Position { get; set; }
        public double? Gripper { get; set; }
        public double? GripperSetpoint { get; set; }
        public double? JunctionBlock { get; set; }
        public double? JunctionBlockSetpoint { get; set; }
        public double? LoopValve { get; set; }
        public double? LoopValveSetpoint { get; set; }
        public double? Oven { get; set; }
        public double? OvenSetpoint { get; set; }
        public double? TransferLine { get; set; }
        public double? TransferLineSetpoint { get; set; }
        public double? TransferLine2 { get; set; }
        public double? TransferLine2Setpoint { get; set; }
        public long? TrayA { get; set; }
        public long? TrayB { get; set; }
        public double? X { get; set; }
        public double? XSetpoint { get; set; }
        public double? Y { get; set; }
        public double? YSetpoint { get; set; }
        public double? Z { get; set; }
    }
}
