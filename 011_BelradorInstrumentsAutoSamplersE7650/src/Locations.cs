namespace Belrador.Instruments.AutoSamplers.E7650
{
    /// <summary>
    /// Where the 7650 robot stands, as its X and Y drives report it.
    /// </summary>
    public sealed class Locations
    {
        private readonly RobotCommands _RobotCommands;

        public Locations(RobotCommands robotCommands)
        {
            _RobotCommands = robotCommands;
        }

        /// <summary>
        /// True when both drives stand at their home (step 0).
        /// </summary>
        public bool IsHome => _RobotCommands.XPosition == 0 && _RobotCommands.YPosition == 0;
    }
}
