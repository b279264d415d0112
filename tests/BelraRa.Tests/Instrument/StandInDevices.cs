using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Belrador.IMS.Controllers;
using Belrador.SL2.Controllers;
using Devices;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The device stand-ins behind the program's links (a board or drive on port 0), for the
    /// tests that play the part of the hardware around them.
    /// </summary>
    internal static class StandInDevices
    {
        internal static UnicardBoard Board(MultiUnicardController device, byte boardNumber)
            => (UnicardBoard)Field(((List<UnicardController>)Field(device, "_Unicards")).Single(b => b.BoardNumber == boardNumber), "_Board");

        internal static ImsDrive Drive(IMSController controller) => (ImsDrive)Field(Field(controller, "_Drive"), "_Drive");

        private static object Field(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
