/*
 * Assembles and owns the whole instrument set. It settles the configuration, builds the rotary
 * autosamplers, the 7200, the 7650 and the 7410, starts the rotary units, and then creates
 * Communication and one aggregated safety-trip set. Port numbers come either from the override
 * settings or from an FTDI lookup, and the ports actually in use are written back into the
 * override settings afterwards. Refresh, ShutDown, SendLinkActive and the save methods pass each
 * call on to the instruments in a fixed order.
 */
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Belrador.Instruments.AutoSamplers.Rotary;
using Belrador.Instruments.AutoSamplers.Rotary.Configuration;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belrador.Ftdi;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.Common.Modules.SplashScreen;
using Belrador.SL2.Factories;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Models;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Models.Instruments.E7200.Multi;
using BelraRa.Models.Instruments.E7410;
using BelraRa.Models.Instruments.E7650;
using BelraRa.Modules.Override;
using Prism.Events;
using System.Diagnostics;

namespace BelraRa.Models.Instruments
{
    internal sealed class Instrument : EventAggregatorBindableBase, IRefreshable
    {
        /// <summary>
        /// These location numbers are passed to GetRotaryASOverrideItem to select the override
        /// entry for inlets one, two and three. InitializeRotaryAutoSamplers and
        /// LoadRotaryAutoSamplersComports must use the same value for a given inlet.
        /// </summary>
        private const byte IMSRotaryLocationOne = 7;
        private const byte IMSRotaryLocationTwo = 8;
        private const byte IMSRotaryLocationThree = 9;

        #region Constructors
        internal Instrument(IEventAggregator eventAggregator, ConfigurationViewModel configuration,
            FixedPositionsViewModel fixedPositionsViewModel)
            : base(eventAggregator)
        {
            Initialize(configuration, fixedPositionsViewModel);
        }

        #endregion

        #region Component Properties

        /// <summary>
        /// Each of these reads through Instrument7200 on every access instead of keeping its own
        /// copy of the component.
        /// </summary>
        internal Fans Fans => Instrument7200.Fans;
        internal Infrastructure.Models.GCReady GCReady => Instrument7200.GCReady;
        internal LEDs LEDs => Instrument7200.LEDs;
        internal PressureSensors PressureSensors => Instrument7200.PressureSensors;
        internal Infrastructure.Models.Valves Valves => Instrument7200.Valves;
        internal VoltageSensors VoltageSensors => Instrument7200.VoltageSensors;
        #region Model Properties

        internal Communication Communication { get; private set; }
        internal Instrument7200 Instrument7200 { get; private set; }
        internal Instrument7410 Instrument7410 { get; private set; }
        internal InstrumentE7650 Instrument7650 { get; private set; }
        internal RotaryAutoSamplers RotaryAutoSamplers { get; private set; }
        internal ISafetyTrips SafetyTrips { get; private set; }

        #endregion

        #endregion

        #region Methods

        #region Public Methods

        public void Refresh()
        {
            // With no event aggregator nothing is refreshed. With one, the 7650 is refreshed even
            // when it was built as the inactive instance for a non-7650 inlet.
            if (EventAggregator == null) return;
            Instrument7200.Refresh();
            Instrument7650.Refresh();
            RotaryAutoSamplers.Refresh();
        }

        internal void SaveAutoSamplerCalibrationData()
        {
            RotaryAutoSamplers.SaveCalibrationData();
        }

        internal void ShutDown()
        {
            // Any instrument that was never assigned is skipped. The one-second wait then blocks
            // the calling thread after the shutdown calls have been issued.
            Instrument7200?.ShutDown();
            Instrument7650?.ShutDown();
            RotaryAutoSamplers?.ShutDown();
            Task.Delay(1000).Wait();
        }

        internal void SaveCalibrationData()
        {
            // Rotary calibration is saved separately through SaveAutoSamplerCalibrationData.
            Instrument7200.SaveCalibrationData();
            Instrument7650.SaveCalibrationData();
        }

        internal void SendLinkActive()
        {
            // The 7200 and the 7650 get a link-active message only while Communication reports
            // them as communicating; the rotary autosamplers are always sent one.
            if (Communication.Is7200Communicating)
                Instrument7200.SendLinkActive();

            if (Communication.Is7650Communicating)
                Instrument7650.SendLinkActive();

            RotaryAutoSamplers.SendLinkActive();
        }

        #endregion

        #region Private Methods

        private void Initialize(ConfigurationViewModel configuration, FixedPositionsViewModel fixedPositionsViewModel)
        {
            // we need to check if the config is the default
            if (configuration.IsFileLoaded == false)
            {
                // if we don't have a file that was saved we first need to communicate with the 7200 to determine what instrument we have
                // apply the settings, then save the settings
                // and get a new config
                SplashScreenHelper.ShowStartUpStatus("Getting 7200 instrument type...");
                var type = InstrumentIdentifier.GetE7200TypeFromHub();
                configuration.SetDefaultValues(type);
                configuration.SaveDefaultCommand.Execute(null);
            }

            // The instruments receive a ConfigurationSub built from the object that
            // ShallowCloneOfUnderLyingModel returns, not the view model itself. Because it is
            // built after the branch above, it reflects any defaults saved there.
            var configurationModel = new ConfigurationSub(EventAggregator,
                (Modules.Configuration.Models.IConfigurationModel)
                configuration.ShallowCloneOfUnderLyingModel());

            // Get comports

            InitializeRotaryAutoSamplers(configurationModel);

            Initialize7200(configurationModel);
            Initialize7650(configurationModel, fixedPositionsViewModel);
            Initialize7410(configurationModel);

            // Start
            StartRotaryAutoSamplers(configurationModel);
            // Communication receives this instance only after every instrument property is set.
            // The safety aggregate reads the SafetyTrips of the 7200, the 7650 and the rotary
            // autosamplers, so all three must already exist.
            Communication = new Communication(this);

            SafetyTrips = ISafetyTripsFactory.AggregateSafetyTrips("Instrument",
                new List<ISafetyTrips> {Instrument7200.SafetyTrips, Instrument7650.SafetyTrips, RotaryAutoSamplers.SafetyTrips});
        }

        private void InitializeRotaryAutoSamplers(
            Modules.Configuration.Models.IConfigurationModel configuration)
        {
            // Each inlet takes its type, whether override is on, the channel B port and the
            // channel E port from the override settings, plus a trailing 0.
            var configurationItem = new InletConfiguration
            {
                InletOne = new ConfigurationItem(configuration.InletOneValue.AsRotaryInletTypes(),
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletOneValue,
                        IMSRotaryLocationOne).IsOverrideEnabled,
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletOneValue,
                        IMSRotaryLocationOne, FtdiChannel.B).Comport,
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletOneValue,
                        IMSRotaryLocationOne, FtdiChannel.E).Comport, 0),
                InletTwo = new ConfigurationItem(configuration.InletTwoValue.AsRotaryInletTypes(),
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletTwoValue,
                        IMSRotaryLocationTwo).IsOverrideEnabled,
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletTwoValue,
                        IMSRotaryLocationTwo, FtdiChannel.B).Comport,
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletTwoValue,
                        IMSRotaryLocationTwo, FtdiChannel.E).Comport, 0),
                InletThree = new ConfigurationItem(configuration.InletThreeValue.AsRotaryInletTypes(),
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletThreeValue,
                        IMSRotaryLocationThree).IsOverrideEnabled,
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletThreeValue,
                        IMSRotaryLocationThree, FtdiChannel.B).Comport,
                    OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletThreeValue,
                        IMSRotaryLocationThree, FtdiChannel.E).Comport, 0)
            };

            // Debug.WriteLine is compiled only into builds that define DEBUG, so release builds
            // skip this trace.
            Debug.WriteLine(configurationItem);

            // The rotary autosamplers are built here but not started; StartRotaryAutoSamplers
            // starts them after the 7200, 7650 and 7410 exist.
            RotaryAutoSamplers = new RotaryAutoSamplers(EventAggregator, configurationItem, Paths.Current, false);
        }

        private void Initialize7200(ConfigurationSub configuration)
        {
            SplashScreenHelper.ShowStartUpStatus("Getting 7200 Comports ...");

            // A CTS 7200 or an unknown backplane gets all four ports as 0 and skips the write-back
            // of ports in use below.
            if (configuration.E7200Value == E7200Types.E7200CTS ||
                configuration.BackplaneType == BackplaneTypes.Unknown)
                Instrument7200 = new Instrument7200(EventAggregator, 0, 0, 0, 0, configuration);
            else
            {
                // Override ports A–D are used as given. Otherwise the hub description names the
                // FTDI device whose channels A–D supply the four ports.
                if (OverrideSettings.Current.E7200.IsOverrideEnabled)
                {
                    Instrument7200 = new Instrument7200(EventAggregator,
                        OverrideSettings.Current.E7200.PortA.Comport,
                        OverrideSettings.Current.E7200.PortB.Comport,
                        OverrideSettings.Current.E7200.PortC.Comport,
                        OverrideSettings.Current.E7200.PortD.Comport, configuration);
                }
                else
                {
                    var description = InstrumentIdentifier.GetDescriptionFromHub();
                    Instrument7200 =
                        new Instrument7200(EventAggregator, BelradorFtdi.GetPortFor(description, FtdiChannel.A),
                            BelradorFtdi.GetPortFor(description, FtdiChannel.B),
                            BelradorFtdi.GetPortFor(description, FtdiChannel.C),
                            BelradorFtdi.GetPortFor(description, FtdiChannel.D), configuration);
                }

                if (Instrument7200 == null) return;
                // Records the ports the 7200 actually uses, looked up by hub address for unicards
                // A–C and by the name "IMS" for port D.
                OverrideSettings.Current.E7200.PortA.ComportInUse =
                    Instrument7200.E7200Comports.GetComportItem((byte) HubAddresses.UnicardA).Comport;
                OverrideSettings.Current.E7200.PortB.ComportInUse =
                    Instrument7200.E7200Comports.GetComportItem((byte) HubAddresses.UnicardB).Comport;
                OverrideSettings.Current.E7200.PortC.ComportInUse =
                    Instrument7200.E7200Comports.GetComportItem((byte) HubAddresses.UnicardC).Comport;
                OverrideSettings.Current.E7200.PortD.ComportInUse =
                    Instrument7200.E7200Comports.GetComportItem("IMS").Comport;
            }
        }

        private void Initialize7410(Modules.Configuration.Models.IConfigurationModel configurationModel)
        {
            // Only a 7410 on inlet one gets a real port, either the override port or whatever the
            // parameterless constructor chooses. Any other inlet gets the instance built with
            // true.
            if (configurationModel.InletOneValue == InletTypes.E7410)
            {
                SplashScreenHelper.ShowStartUpStatus("Getting 7410 Comports ...");
                if (OverrideSettings.Current.E7410.IsOverrideEnabled)
                    Instrument7410 = new Instrument7410(OverrideSettings.Current.E7410.Comport);
                else
                    Instrument7410 = new Instrument7410();
            }
            else
            {
                Instrument7410 = new Instrument7410(true);
            }

            // This runs in both cases. Forwarding PropertyChanged lets bindings on this object see
            // the 7410's property names as their own.
            OverrideSettings.Current.E7410.ComportInUse = Instrument7410.Comport;
            Instrument7410.PropertyChanged += Instrument7410Model_PropertyChanged;
        }

        private void Initialize7650(ConfigurationSub configuration,
            FixedPositionsViewModel fixedPositionsViewModel)
        {
            // Only inlet one is checked, so a 7650 configured on any other inlet still gets the
            // inactive instance.
            if (configuration.InletOneValue == InletTypes.E7650)
            {
                SplashScreenHelper.ShowStartUpStatus("Getting 7650 Comports ...");
                if (OverrideSettings.Current.E7650.IsOverrideEnabled)
                {
                    Instrument7650 =
                        new InstrumentE7650(EventAggregator, OverrideSettings.Current.E7650.PortA.Comport,
                            OverrideSettings.Current.E7650.PortB.Comport,
                            OverrideSettings.Current.E7650.PortC.Comport,
                            OverrideSettings.Current.E7650.PortD.Comport, configuration, fixedPositionsViewModel);
                }
                else
                {
                    // The FTDI device is looked up by the fixed description "E7650". Channels A
                    // and B feed unicards 16 and 17, and channels C and D feed the X and Y ports.
                    Instrument7650 =
                        new InstrumentE7650(EventAggregator, BelradorFtdi.GetPortFor("E7650", FtdiChannel.A),
                            BelradorFtdi.GetPortFor("E7650", FtdiChannel.B),
                            BelradorFtdi.GetPortFor("E7650", FtdiChannel.C),
                            BelradorFtdi.GetPortFor("E7650", FtdiChannel.D), configuration, fixedPositionsViewModel);
                }
            }
            else
            {
                // The null aggregator keeps this instance from starting. It still exists, so
                // Refresh, ShutDown and the safety aggregate can use it without null checks.
                Instrument7650 = new InstrumentE7650(null, 0, 0, 0, 0, configuration, fixedPositionsViewModel);
            }

            // Port A pairs with Unicard16, B with Unicard17, C with "IMSX" and D with "IMSY",
            // matching the order of the constructor arguments above.
            OverrideSettings.Current.E7650.PortA.ComportInUse =
                Instrument7650.E7650Comports.GetComportItem((byte) HubAddresses.Unicard16).Comport;
            OverrideSettings.Current.E7650.PortB.ComportInUse =
                Instrument7650.E7650Comports.GetComportItem((byte) HubAddresses.Unicard17).Comport;
            OverrideSettings.Current.E7650.PortC.ComportInUse =
                Instrument7650.E7650Comports.GetComportItem("IMSX").Comport;
            OverrideSettings.Current.E7650.PortD.ComportInUse =
                Instrument7650.E7650Comports.GetComportItem("IMSY").Comport;
        }

        private void Instrument7200Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        private void Instrument7410Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        private void LoadRotaryAutoSamplersComports(
            Modules.Configuration.Models.IConfigurationModel configuration)
        {
            // Channel B always records the inlet's main port. Channel E records the IMS port of a
            // 7016D, and for inlet one also the IMS stream port of a 7032D; other inlet types
            // leave channel E unchanged.
            OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletOneValue,
                IMSRotaryLocationOne, FtdiChannel.B).ComportInUse = RotaryAutoSamplers.Inlet1.Comport;
            if (RotaryAutoSamplers.Inlet1 is Instrument7016D)
                OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletOneValue,
                        IMSRotaryLocationOne, FtdiChannel.E)
                    .ComportInUse = (RotaryAutoSamplers.Inlet1 as Instrument7016D).IMSComport;
            else if (RotaryAutoSamplers.Inlet1 is Instrument7032D)
                OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletOneValue,
                        IMSRotaryLocationOne, FtdiChannel.E)
                    .ComportInUse = (RotaryAutoSamplers.Inlet1 as Instrument7032D).IMSStreamComport;

            OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletTwoValue,
                IMSRotaryLocationTwo, FtdiChannel.B).ComportInUse = RotaryAutoSamplers.Inlet2.Comport;
            if (RotaryAutoSamplers.Inlet2 is Instrument7016D)
                OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletTwoValue,
                        IMSRotaryLocationTwo, FtdiChannel.E)
                    .ComportInUse = (RotaryAutoSamplers.Inlet2 as Instrument7016D).IMSComport;

            OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletThreeValue,
                IMSRotaryLocationThree, FtdiChannel.B).ComportInUse = RotaryAutoSamplers.Inlet3.Comport;
            if (RotaryAutoSamplers.Inlet3 is Instrument7016D)
                OverrideSettings.Current.GetRotaryASOverrideItem(configuration.InletThreeValue,
                        IMSRotaryLocationThree, FtdiChannel.E)
                    .ComportInUse = (RotaryAutoSamplers.Inlet3 as Instrument7016D).IMSComport;
        }

        private void StartRotaryAutoSamplers(
            Modules.Configuration.Models.IConfigurationModel configuration)
        {
            // The port write-back runs in a continuation one second later and is not awaited, so
            // Initialize returns before the rotary ports in use are recorded.
            RotaryAutoSamplers.Start();
            // do this just to release the tasks in the rotary objects if not done here the main thread may freeze
            Task.Delay(1000).ContinueWith(_ => LoadRotaryAutoSamplersComports(configuration));
        }

        #endregion

        #endregion
    }
}
