using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

namespace Belrador.Instruments.AutoSamplers.E7650.Interfaces
{
    /// <summary>
    /// The 7650 settings of the instrument configuration: its trays, its oven, which fixed
    /// position sets are fitted, the run current of the X and Y drives and how deep the gripper
    /// goes (Z steps) for each vial size and fixture.
    /// </summary>
    public interface IConfiguration
    {
        bool IsFixedCEnabled { get; }

        bool IsFixedDEnabled { get; }

        OvenTypes OvenType { get; }

        int RunCurrentX { get; }

        int RunCurrentY { get; }

        TrayOptions TrayA { get; }

        TrayOptions TrayB { get; }

        int ZAxis125ml { get; }

        int ZAxis1400ml { get; }

        int ZAxis1400mlTov { get; }

        int ZAxis1400mlTovOven { get; }

        int ZAxis20ml { get; }

        int ZAxis250ml { get; }

        int ZAxis40ml { get; }

        int ZAxis500ml { get; }

        int ZAxis50mlHDS { get; }

        int ZAxis60ml { get; }

        int ZAxisF1 { get; }

        int ZAxisFixedCD { get; }

        int ZAxisNoSample { get; }

        int ZAxisOven { get; }
    }
}
