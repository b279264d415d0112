using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.TwoWayValves
{
    /// <summary>
    /// Six-port two-way valve (the loop valve).
    /// </summary>
    public class TwoWaySixPortValveController : TwoWayValveControllerBase
    {
        public TwoWaySixPortValveController(TwoWayValveParametersModel parameters) : base(parameters)
        {
        }
    }
}
