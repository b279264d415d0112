/*
 * Maps the CTS method type, with the string "CTS", to four views (temperatures, flows/volume,
 * events, options) with no ultra-light view, added in that order. The temperatures view alone
 * passes true. Instance is the sole object, as the constructor is private.
 */
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using MethodItemViewMapBase = Belrador.Common.Modules.Method.Maps.MethodItemViewMapBase<BelraRa.Data.Enums.MethodTypes, BelraRa.Infrastructure.Enums.Views>;

namespace BelraRa.Modules.Methods.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    public sealed class CtsMethodViewMap : MethodItemViewMapBase
    {
        public static CtsMethodViewMap Instance { get; } = new CtsMethodViewMap();

        private CtsMethodViewMap() : base(MethodTypes.Cts, "CTS")
        {
            AddMapItem(Views.CtsMethodTemperatures, "TEMPERATURES", "CTS Method - Temperature Zone Control", true);
            AddMapItem(Views.CtsMethodFlowsVolume, "FLOWS/VOLUME", "CTS Method - Flow and Volume", false);
            AddMapItem(Views.CtsMethodEvents, "EVENTS", "CTS Method - Events", false);
            AddMapItem(Views.CtsMethodOptions, "OPTIONS", "CTS Method - Options", false);
        }
    }
}
