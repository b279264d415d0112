using Belrador.SL2.Interfaces;

namespace Belrador.Instruments.AutoSamplers.Rotary.Models
{
    /// <summary>
    /// The valves on a tower or 7032 board; each property reads and writes the solenoid of its
    /// name.
    /// </summary>
    public class TowerValves
    {
        private readonly IUnicardComponents _Unicard;

        public TowerValves(IUnicardComponents unicard)
        {
            _Unicard = unicard;
        }

        public bool Solenoid1
        {
            get => _Unicard.GetSolenoid(nameof(Solenoid1)).Value;
            set => _Unicard.GetSolenoid(nameof(Solenoid1)).SetValue(value);
        }

        /// <summary>
        /// The 7032's two-position valve: off is the load position, on the inject position.
        /// </summary>
        public bool TwoPositionValve
        {
            get => _Unicard.GetSolenoid(nameof(TwoPositionValve)).Value;
            set => _Unicard.GetSolenoid(nameof(TwoPositionValve)).SetValue(value);
        }
    }
}
