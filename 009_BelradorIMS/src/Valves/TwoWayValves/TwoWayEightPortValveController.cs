using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.TwoWayValves
{
    /// <summary>
    /// Eight-port two-way valve (the trap valve).
    /// </summary>
    public class TwoWayEightPortValveController : TwoWayValveControllerBase
    {
        public TwoWayEightPortValveController(TwoWayValveParametersModel parameters) : base(parameters)
        {
        }
    }
}
