using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Interfaces;

namespace BelraRa.Infrastructure.Models
{
    /// <summary>
    /// Describes the Analog Out valves that are controlled as single unit (AN1)
    /// </summary>
    internal class ProportionalValve : IProportionalValve
    {
        /// <summary>
        /// Every property resolves its analog output by name on each access, so nothing is cached
        /// here and each read or write reaches the controller.
        /// </summary>
        private readonly IUnicardComponents _Controller;

        #region Public Properties

        /// <summary>
        /// Gets/sets the value of state of the analog out using an encapsulated value.
        /// </summary>
        public byte Aux1
        {
            get { return _Controller.GetAnalogOut("Aux1").Value; }
            set { _Controller.GetAnalogOut("Aux1").SetValue(value); }
        }

        /// <summary>
        /// Raw byte DAC level for the proportional valve; the valid range is whatever a byte holds,
        /// 0 to 255.
        /// </summary>
        public byte ProportionalValveDAC
        {
            get { return _Controller.GetAnalogOut("ProportionalValveDAC").Value; }
            set { _Controller.GetAnalogOut("ProportionalValveDAC").SetValue(value); }
        }
        #endregion Public Properties

        internal ProportionalValve(IUnicardComponents controller)
        {
            _Controller = controller;
        }
    }
}
