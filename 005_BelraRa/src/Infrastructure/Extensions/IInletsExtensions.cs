using System.Collections.Generic;
using System.Linq;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Inlet;

namespace BelraRa.Infrastructure.Extensions
{
    /// <summary>
    /// Defines a set of extentions for use with the <see cref="IInletItem"/> collection
    /// </summary>
    public static class IInletsExtensions
    {
        /// <summary>
        /// Gets a value indicating whether any inlet is an A7410, since A7410 will prevent stop stopping the run.
        /// </summary>
        /// <value><c>true</c> if any inlet is an A7410; otherwise, <c>false</c>.</value>
        public static bool GetIsAnyInletA7410(this IEnumerable<IInletItem> inletItems)
        {
            // This compares the raw enum directly rather than using a stored flag. An empty
            // collection gives false.
            return inletItems.Any(inlet => inlet.Type == InletTypes.E7410);
        }

        /// <summary>
        /// Gets a value indicating whether any inlet is an A7650, since A7650 will prevent stop stopping the run.
        /// </summary>
        /// <value><c>true</c> if any inlet is an A7650; otherwise, <c>false</c>.</value>
        public static bool GetIsAnyInletA7650(this IEnumerable<IInletItem> inletItems)
        {
            // This reads the Is7650 flag on each item, so it is only correct after
            // UpdateInletTypeFlags has run for that item.
            return inletItems.Any(inlet => inlet.Is7650);
        }

        /// <summary>
        /// Gets a value indicating whether any inlet is an ATower.
        /// </summary>
        /// <value><c>true</c> if any inlet is an ATower; otherwise, <c>false</c>.</value>
        public static bool GetIsAnyInletATower(this IEnumerable<IInletItem> inletItems)
        {
            // This depends on the IsTower flag set by UpdateInletTypeFlags. An item whose flags
            // were never refreshed will not count.
            return inletItems.Any(inlet => inlet.IsTower);
        }

        /// <summary>
        /// Gets a value indicating whether any inlet is an ATower or 7032.
        /// </summary>
        /// <value><c>true</c> if any inlet is of the specified type; otherwise, <c>false</c>.</value>
        public static bool GetIsAnyInletATowerOr7032(this IEnumerable<IInletItem> inletItems)
        {
            // The collection may be enumerated twice, once for towers and again for 7032s when no
            // tower is found.
            return inletItems.GetIsAnyInletATower()
                   || inletItems.GetIsAnyInletA7032();
        }

        /// <summary>
        /// Gets a value indicating whether any inlet is an A7032.
        /// </summary>
        /// <value><c>true</c> if any inlet is of the specified type; otherwise, <c>false</c>.</value>
        public static bool GetIsAnyInletA7032(this IEnumerable<IInletItem> inletItems)
        {
            // This reads only the Is7032 flag. Whether a 7032D also sets it depends on Is7032 in
            // the rotary types.
            return inletItems.Any(inlet => inlet.Is7032);
        }
    }
}
