using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using MethodItemViewMapBase = Belrador.Common.Modules.Method.Maps.MethodItemViewMapBase<BelraRa.Data.Enums.MethodTypes, BelraRa.Infrastructure.Enums.Views>;

namespace BelraRa.Modules.Methods.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    /// <summary>
    /// Method view map for MIL methods, which have a single view.
    /// </summary>
    public sealed class MilMethodViewMap : MethodItemViewMapBase
    {
        public static MilMethodViewMap Instance { get; } = new MilMethodViewMap();

        private MilMethodViewMap() : base(MethodTypes.Mil, "MIL")
        {
            // The only entry, so it also carries the true flag.
            AddMapItem(Views.MethodMIL, "MILLIONAIRE", "MIL Method", true);
        }
    }
}
