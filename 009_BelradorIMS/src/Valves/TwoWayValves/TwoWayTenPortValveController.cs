using System;
using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.TwoWayValves
{
    /// <summary>
    /// Ten-port two-way valve (the trap valve of the C117). Its gears have backlash, so a move that
    /// turns the other way from the one before gets BackLashOffset percent of a turn added.
    /// </summary>
    public class TwoWayTenPortValveController : TwoWayValveControllerBase
    {
        private Int32 _LastDirection;

        public TwoWayTenPortValveController(TwoWayValveParametersModel parameters) : base(parameters)
        {
        }

        protected override Int32 GetSteps(Double voltageChange)
        {
            Int32 steps = base.GetSteps(voltageChange);
            Int32 direction = Math.Sign(steps);

            if (_LastDirection != 0 && direction != 0 && direction != _LastDirection)
                steps += direction * Convert.ToInt32(Parameters.StepsPerFullRotation * Parameters.BackLashOffset / 100);

            if (direction != 0)
                _LastDirection = direction;

            return steps;
        }
    }
}
