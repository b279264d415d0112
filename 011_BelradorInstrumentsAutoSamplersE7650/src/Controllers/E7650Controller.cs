using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Belrador.Instruments.AutoSamplers.Rotary.Controllers;
using Belrador.SL2.Controllers;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.E7650.Controllers
{
    /// <summary>
    /// The 7650: its Unicard boards, which the instrument adds, and its robot on the X and Y
    /// drives, which goes to the places of the fitted trays and the taught positions.
    /// </summary>
    public abstract class E7650Controller : MultiUnicardController
    {
        private readonly RotaryDrive _XDrive;
        private readonly RotaryDrive _YDrive;

        protected E7650Controller(IEventAggregator eventAggregator, byte comX, byte comY, IConfiguration configuration,
            FixedPositionsViewModel fixedPositionsViewModel)
            : base(eventAggregator)
        {
            Configuration = configuration;
            _XDrive = new RotaryDrive(comX);
            _YDrive = new RotaryDrive(comY);
            RobotCommands = new RobotCommands(_XDrive, _YDrive, configuration, () => fixedPositionsViewModel?.TaughtPositions);
            Locations = new Locations(RobotCommands);
        }

        public IConfiguration Configuration { get; }

        public RobotCommands RobotCommands { get; }

        public Locations Locations { get; }

        public int XPosition => RobotCommands.XPosition;

        public int YPosition => RobotCommands.YPosition;

        public int ZPosition => RobotCommands.ZPosition;

        public bool IsGripperRaised => RobotCommands.IsGripperRaised;

        public bool IsSampleDetected => RobotCommands.IsSampleDetected;

        /// <summary>
        /// The ports of the boards, by board number, and of the X and Y drives, as "IMSX" and
        /// "IMSY".
        /// </summary>
        public IComports E7650Comports
        {
            get
            {
                var comports = new Comports(Comports.GetComportItems());
                comports.AddComportItem(new ComportItem("IMSX", 0, _XDrive.Comport));
                comports.AddComportItem(new ComportItem("IMSY", 0, _YDrive.Comport));
                return comports;
            }
        }
    }
}
