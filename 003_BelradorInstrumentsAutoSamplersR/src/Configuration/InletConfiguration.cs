namespace Belrador.Instruments.AutoSamplers.Rotary.Configuration
{
    /// <summary>
    /// The rotary autosamplers of inlets one to three.
    /// </summary>
    public sealed class InletConfiguration
    {
        public ConfigurationItem InletOne { get; set; }
        public ConfigurationItem InletTwo { get; set; }
        public ConfigurationItem InletThree { get; set; }

        public override string ToString()
        {
            return $"Inlet 1: {InletOne}; Inlet 2: {InletTwo}; Inlet 3: {InletThree}";
        }
    }
}
