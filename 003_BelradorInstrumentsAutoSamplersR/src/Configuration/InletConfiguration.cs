using Belrador.Instruments.AutoSamplers.Rotary.Enums;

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

        /// <summary>
        /// The item of a tower; Error and an unset inlet give null.
        /// </summary>
        public ConfigurationItem this[TowerSelect tower]
        {
            get
            {
                switch (tower)
                {
                    case TowerSelect.One: return InletOne;
                    case TowerSelect.Two: return InletTwo;
                    case TowerSelect.Three: return InletThree;
                    default: return null;
                }
            }
        }

        public override string ToString()
        {
            return $"Inlet 1: {InletOne}; Inlet 2: {InletTwo}; Inlet 3: {InletThree}";
        }
    }
}
