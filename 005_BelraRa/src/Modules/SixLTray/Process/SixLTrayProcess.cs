/*
 * Runs the 6L tray test. It first checks that tray A is the 6L tray and that both instruments are
 * communicating, then homes the autosampler when the sequence needs it and sets the default valve
 * positions. After that it runs one step for each tray position from A1 to A6 that has an entry in
 * the sequence. Each step is passed to PerformWork in order, and once a failure sets the shared
 * boolean, later positions are skipped. Cleanup and the core's idle setpoints follow, and a true
 * return means the run stopped early or failed.
 */
using System.Linq;

using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.SixLTray.Process.Parameters;
using BelraRa.Modules.SixLTray.Process.Steps;

using Prism.Events;
using Belrador.Common.Globalization.Dictionaries;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Modules.Sequence.Process.Steps;
using BelraRa.Models.Core;

namespace BelraRa.Modules.SixLTray.Process
{
    internal sealed class SixLTrayProcess : ProcessBase
    {
        #region Fields

        /// <summary>
        /// Shared core; the two properties below read through it on every access, so they reflect
        /// whatever view models the core holds at that moment.
        /// </summary>
        private readonly Models.Core.Core _Core;

        #endregion

        #region Constructors

        internal SixLTrayProcess(
            IEventAggregator eventAggregator,
            Models.Core.Core core)
            : base(eventAggregator)
        {
            _Core = core;
        }

        #endregion

        #region Properties

        private ConfigurationViewModel ConfigurationViewModel
        {
            get { return _Core.ConfigurationViewModel; }
        }

        private SequenceViewModel SequenceViewModel
        {
            get { return _Core.SequenceViewModel; }
        }

        #endregion

        #region Methods

        protected override bool PerformProcess(object obj)
        {
            var result = false;

            // These three guards return true straight away with only a status message set, so
            // neither CleanUp nor IdleSetpoints runs on these paths.
            if (ConfigurationViewModel.TrayA != TrayOptions.Tray6Lx6)
            {
                SetStatus("Invalid Trays");
                result = true;
                return result;
            }
            else if (!_Core.Communication.Is7200Communicating)
            {
                SetStatus(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.NotCommunicating7200));
                result = true;
                return result;
            }
            else if (!_Core.Communication.Is7650Communicating)
            {
                SetStatus(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.NotCommunicating7650));
                result = true;
                return result;
            }

            // True here means homing failed or the autosampler was not communicating; it blocks
            // every position step below but not the default valve step.
            result = TryHoming7650();

            // Runs as a separate step with its own parameters and CleanUp, before the "Starting 6L
            // Test" status, so that its status clearing cannot erase that message.
            SetDefaultSixLTrayValvePositions();

            // Begin Process
            SetStatus("Starting 6L Test");

            // One parameters object is shared by all positions and PositionName is overwritten
            // before each step; this works because S01SixLTray copies the name in its constructor.
            var runParameters = InitializeRunParametersModel();

            if (ConfigurationViewModel.TrayA == TrayOptions.Tray6Lx6)
            {
                // A position runs only if some sequence item has exactly that PositionName; e.g.
                // with items at A2 and A5 only those two steps are built, and if A2 fails the A5
                // step is built but never performed.
                if ((SequenceViewModel.Collection.Where(t => t.PositionName == "A1")).Count() > 0)
                {
                    runParameters.PositionName = "A1";
                    var s01 = new S01SixLTray(_Core, runParameters);

                    // PerformWork is reached only while no earlier step has failed, and a false
                    // return from it marks the run as failed.
                    if (!result)
                    {
                        if (!result && !PerformWork(s01))
                        { result = true; }
                    }
                }


                if ((SequenceViewModel.Collection.Where(t => t.PositionName == "A2")).Count() > 0)
                {
                    runParameters.PositionName = "A2";
                    var s02 = new S01SixLTray(_Core, runParameters);

                    if (!result)
                    {
                        if (!result && !PerformWork(s02))
                        { result = true; }
                    }
                }

                if ((SequenceViewModel.Collection.Where(t => t.PositionName == "A3")).Count() > 0)
                {
                    runParameters.PositionName = "A3";
                    var s03 = new S01SixLTray(_Core, runParameters);

                    if (!result)
                    {
                        if (!result && !PerformWork(s03))
                        { result = true; }
                    }
                }
                if ((SequenceViewModel.Collection.Where(t => t.PositionName == "A4")).Count() > 0)
                {
                    runParameters.PositionName = "A4";
                    var s04 = new S01SixLTray(_Core, runParameters);

                    if (!result)
                    {
                        if (!result && !PerformWork(s04))
                        { result = true; }
                    }
                }
                if ((SequenceViewModel.Collection.Where(t => t.PositionName == "A5")).Count() > 0)
                {
                    runParameters.PositionName = "A5";
                    var s05 = new S01SixLTray(_Core, runParameters);

                    if (!result)
                    {
                        if (!result && !PerformWork(s05))
                        { result = true; }
                    }
                }
                if ((SequenceViewModel.Collection.Where(t => t.PositionName == "A6")).Count() > 0)
                {
                    runParameters.PositionName = "A6";
                    var s06 = new S01SixLTray(_Core, runParameters);

                    if (!result)
                    {
                        if (!result && !PerformWork(s06))
                        { result = true; }
                    }
                }
            }

            // Cleanup and idle setpoints run whether or not a step failed, with result passed on
            // so that a failure status is kept.
            CleanUp(result);

            _Core.IdleSetpoints();

            return result;
        }

        /// <summary>
        /// Clears the status only on success, so an error or failure message stays visible, then
        /// runs the base cleanup.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {
            if (!isCancelled) SetStatus(string.Empty);

            CleanUp();
        }

        /// <summary>
        /// Builds a fresh parameters object on each call from the configuration's
        /// ShallowCloneOfUnderLyingModel result and the base's status publisher.
        /// </summary>
        private ProcessParameters InitializeRunParametersModel()
        {
            var runConditions = new ProcessParameters(
                ConfigurationViewModel.ShallowCloneOfUnderLyingModel(),
                ProcessStatusPublisher);

            return runConditions;
        }

        private bool IsValid()
        {
            return true;
        }
        /// <summary>
        /// Performs the S00 default-valve step and its own cleanup; its outcome is not passed back
        /// to PerformProcess.
        /// </summary>
        private void SetDefaultSixLTrayValvePositions()
        {
            var result = false;

            var runParameters = InitializeRunParametersModel();

            var s00 = new S00SixLTrayDefault(_Core, runParameters);

            if (!result)
            {
                if (!result && !PerformWork(s00))
                { result = true; }
            }

            CleanUp(result);
        }

        /// <summary>
        /// Returns true on failure. When the sequence contains a 7650 run, it homes the autosampler
        /// if it is communicating and sets an error if it is not; with no 7650 run it returns false
        /// without homing.
        /// </summary>
        private bool TryHoming7650()
        {
            if (_Core.SequenceViewModel.DoesSequenceContains7650Run())
            {
                if (_Core.Communication.Is7650Communicating)
                {
                    if (!PerformWork(new Homing(_Core, ProcessStatusPublisher))) return true;
                }
                else
                {
                    SetError(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.NotCommunicating7650));
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
