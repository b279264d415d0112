using System;
using Belrador.IMS.Enums;
using Belrador.IMS.Valves.EightPortValve;

namespace Belrador.IMS.Extensions
{
    public static class EightPortValvePositionsExtensions
    {
        /// <summary>
        /// The position as shown to the user, see <see cref="EightPortValvePositionsConverter.ConvertToString"/>.
        /// </summary>
        public static String AsString(this EightPortValvePositions position) => EightPortValvePositionsConverter.ConvertToString(position);
    }
}
