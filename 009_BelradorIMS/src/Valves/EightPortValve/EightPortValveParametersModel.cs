using System;
using Belrador.IMS.Controllers;
using Belrador.IMS.Valves.Base;

namespace Belrador.IMS.Valves.EightPortValve
{
    /// <summary>
    /// Settings of the stream select valve; its stops come from its position table.
    /// </summary>
    public class EightPortValveParametersModel : ValveParametersModelBase
    {
        public EightPortValveParametersModel(String name, IMSController controller, String logsPath)
            : base(name, controller, logsPath)
        {
        }
    }
}
