/*
 * Gives the mixing oven its one analog output by asking the controller, on every access, for the
 * channel named MixingOvenDAC, which Map16 binds to AnalogOut6.
 */
using Belrador.SL2.Interfaces;
using System.ComponentModel.DataAnnotations;
using Belrador.SL2.Models.Base;

namespace BelraRa.Models.Instruments.E7650
{
    internal class MixingOven : IMixingOven
    {
        private readonly IUnicardComponents _Controller;

        internal MixingOven(IUnicardComponents controller)
        {
            _Controller = controller;
        }

        public IComponentSetValue<byte> MixingOvenDAC => _Controller.GetAnalogOut(nameof(MixingOvenDAC));
    }
}
