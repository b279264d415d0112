/*
 * Defines the C2 method's view map under "CTSC2": five views added in the order temperatures,
 * ultra light, flows/volume, events, options, with only the first passing true. Because the
 * constructor is private, the static Instance, built when the class is initialised, is the single
 * map object.
 */
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using MethodItemViewMapBase = Belrador.Common.Modules.Method.Maps.MethodItemViewMapBase<BelraRa.Data.Enums.MethodTypes, BelraRa.Infrastructure.Enums.Views>;

namespace BelraRa.Modules.Methods.Maps
{
    // The enum, not the BelraRa.Views namespace of the program's views, which an unqualified
    // Views would name from here.
    using Views = BelraRa.Infrastructure.Enums.Views;

    public sealed class C2MethodViewMap : MethodItemViewMapBase
    {
        public static C2MethodViewMap Instance { get; } = new C2MethodViewMap();

        private C2MethodViewMap() : base(MethodTypes.C2, "CTSC2")
        {
            AddMapItem(Views.C2MethodTemperatures, "TEMPERATURES", "C2 Method - Temperature Zone Control", true);
            AddMapItem(Views.C2MethodULM, "ULTRA LIGHT", "C2 Method - Ultra Light Management", false);
            AddMapItem(Views.C2MethodFlowsVolume, "FLOWS/VOLUME", "C2 Method - Flow and Volume", false);
            AddMapItem(Views.C2MethodEvents, "EVENTS", "C2 Method - Events", false);
            AddMapItem(Views.C2MethodOptions, "OPTIONS", "C2 Method - Options", false);
        }
    }
}
