/*
 * Registers the C117 method type with the string "CTSC117" and five method views, added in the
 * order temperatures, ultra light, flows/volume, events, options, each with two display strings.
 * Only the temperatures view passes true as the last argument. The private constructor makes
 * Instance the only object, created on first use of the class.
 */
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using MethodItemViewMapBase = Belrador.Common.Modules.Method.Maps.MethodItemViewMapBase<BelraRa.Data.Enums.MethodTypes, BelraRa.Infrastructure.Enums.Views>;

namespace BelraRa.Modules.Methods.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    internal class C117MethodViewMap : MethodItemViewMapBase
    {
        public static C117MethodViewMap Instance { get; } = new C117MethodViewMap();

        private C117MethodViewMap() : base(MethodTypes.C117, "CTSC117")
        {
            AddMapItem(Views.C117MethodTemperatures, "TEMPERATURES", "C117 Method - Temperature Zone Control", true);
            AddMapItem(Views.C117MethodULM, "ULTRA LIGHT", "C117 Method - Ultra Light Management", false);
            AddMapItem(Views.C117MethodFlowsVolume, "FLOWS/VOLUME", "C117 Method - Flow and Volume", false);
            AddMapItem(Views.C117MethodEvents, "EVENTS", "C117 Method - Events", false);
            AddMapItem(Views.C117MethodOptions, "OPTIONS", "C117 Method - Options", false);
        }
    }
}
