/*
 * Runs one CTS sequence item from start to end. It checks the item's method, the inlet
 * configuration and the heated-sample settings, builds a CtsParameters bundle, creates a data
 * header, then runs the numbered steps in a fixed order through PerformWork. One haveErrors flag
 * gates every step, so the first failure skips all later steps. For steps that are given
 * OnCallBack, the DataRecorder saves their QA/QC data. Proportional-valve DAC values found by the
 * internal standard and helium trap steps are written back into the shared Core, so the next run
 * starts from them. After injection it may flush the next queued item's sample early, and CleanUp
 * then sets the item's status.
 */
using System;
using System.Collections.Generic;
using Belrador.Common.Globalization.Dictionaries;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.StepStatus.Models;
using Belrador.IMS.Enums;
using BelraRa.Data.Constants;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Cts.Process.Steps;
using BelraRa.Modules.Cts.Process.ViewModels;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.ViewModels.Cts;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Models.Core;
using Prism.Events;

namespace BelraRa.Modules.Cts.Process
{
    #region CTS Process

    internal sealed class CtsProcess : ProcessBase
    {
        #region Read-Only Fields

        /// <summary>
        /// Shared instrument core passed to every step; its CoreParameters also carry the internal
        /// standard and helium DAC values from one run to the next.
        /// </summary>
        private readonly Core _Core;

        #endregion
        
        #region Constructors

        internal CtsProcess(IEventAggregator eventAggregator, Core core)
            : base(eventAggregator)
        {
            _Core = core;
        }

        #endregion
        
        #region Read-Only Properties

        /// <summary>
        /// Recreated by CreateHeader in each run that passes validation; OnCallBack and the
        /// injection-time save both go through it, and it stays null until the first such run.
        /// </summary>
        public CtsDataRecorder DataRecorder { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Rejects the configuration when either inlet reports Is7032 or inlet one reports Is7410.
        /// The message goes to SetError and the caller only marks the run as failed, so the later
        /// checks still execute.
        /// </summary>
        private bool IsInletValid(CtsParameters parameters)
        {
            if (parameters.Configuration.InletOneValue.Is7032() ||
                parameters.Configuration.InletTwoValue.Is7032() ||
                parameters.Configuration.InletOneValue.Is7410())
            {
                SetError("Invalid Inlet Configuration.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when any check or step failed and false on a clean run. The checks only
        /// accumulate into haveErrors, so each of them gets to report its own message; the step
        /// chain runs only if none failed.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            var haveErrors = false;
            // Clearing status and error first keeps text from a previous run from showing during
            // this one.
            SetStatus(string.Empty);
            SetError(string.Empty);

            var item = (SequenceItem)obj;

            // IsMethodValid throws instead of returning false when the item has no method name, so
            // that case leaves PerformProcess as an exception before any parameters are built.
            if (!IsMethodValid(item))
                haveErrors = true;

            // Loads the default configuration file and the item's method file; a method file that
            // fails to load throws with the method's file error message.
            var parameters = CreateParameters(item);

            if (!IsInletValid(parameters))
                haveErrors = true;

            // Step items are published even when a check above has already failed.
            PublishStepItems(parameters);

            // Only methods with IsSampleHeated are checked further; a failing check is caught and
            // turned into an error message instead of an exception.
            if (!IsAnalysisValidDueToMethod(parameters))
                haveErrors = true;

            if (!haveErrors)
            {
                // The header id is stored in the parameters and also keys the saved copy of the
                // method below.
                parameters.HeaderId = CreateHeader(parameters);

                new MethodDataSource(AppConstants.E7200_CONNECTION_STRING_NAME, parameters.HeaderId)
                    .SaveMethod(parameters.Method);

                // From here on each step runs only while haveErrors is still false, so the first
                // failing step skips every later step, bake-out and delay included.
                if (!haveErrors && !PerformWork(new S01_ZoneHeatUp(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S02_WaitGCReady(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S03_CoolM1M2(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S03B_FlushM2(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S03C_PCSFlush(_Core, parameters), OnCallBack))
                    haveErrors = true;

                // Internal standard steps run only for items that have an internal standard
                // volume.
                if (parameters.SequenceItem.IntStdVolume > 0)
                {
                    if (!haveErrors && !PerformWork(new S04_IntStdFlush(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    // A DAC kept in Core from an earlier run seeds the trap step; zero means none
                    // is known and the parameter keeps its own value. Afterwards a positive result
                    // is written back: for example, Core holds 0 and the trap ends at 87, so the
                    // next run's trap starts from 87.
                    if (_Core.CoreParameters.IntStdDAC > 0)
                        parameters.IntStdDAC = _Core.CoreParameters.IntStdDAC;

                    if (!haveErrors && !PerformWork(new S05_IntStdTrap(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    if (parameters.IntStdDAC > 0)
                        _Core.CoreParameters.IntStdDAC = parameters.IntStdDAC;

                    if (!haveErrors && !PerformWork(new S05B_IntStdBleed(_Core, parameters), OnCallBack))
                        haveErrors = true;
                }

                // Calibration standard flush and trap run only when the item has a calibration
                // standard volume.
                if (parameters.SequenceItem.CalStdVolume > 0)
                {
                    if (!haveErrors && !PerformWork(new S06_CalStdFlush(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    if (!haveErrors && !PerformWork(new S07_CalStdTrap(_Core, parameters), OnCallBack))
                        haveErrors = true;
                }

                if (parameters.SequenceItem.SampleVolume > 0)
                {
                    // The transfer line flush gets no callback, so no QA/QC data is saved for it;
                    // the same holds for the other steps called without OnCallBack.
                    if (!haveErrors && !PerformWork(new S08A_XferLineFlush(_Core, parameters)))
                        haveErrors = true;

                    if (!haveErrors && !PerformWork(new S08B_SampleFlush(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    // IsSampleErrored skips this step and the later trap, purge and heating steps
                    // without setting haveErrors, so injection and bake-out still run for an
                    // errored sample.
                    if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S09_SampleTrap(_Core, parameters), OnCallBack))
                        haveErrors = true;
                }

                // Helium flush and trap depend on the method's flush volume; HeliumDAC is carried
                // through Core in the same way as the internal standard DAC.
                if (parameters.Method.FlushVolume > 0)
                {
                    if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S10_HeliumFlush(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    if (_Core.CoreParameters.HeliumDAC > 0)
                        parameters.HeliumDAC = _Core.CoreParameters.HeliumDAC;

                    if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S11A_HeliumTrap(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    if (parameters.HeliumDAC > 0)
                        _Core.CoreParameters.HeliumDAC = parameters.HeliumDAC;
                }

                if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S12A_M1Preflush(_Core, parameters)))
                    haveErrors = true;

                if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S12C_AirWaterEvac(_Core, parameters)))
                    haveErrors = true;

                if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S12D_CoolPurgeM1(_Core, parameters)))
                    haveErrors = true;

                if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S12E_PreHeatM1(_Core, parameters), OnCallBack))
                    haveErrors = true;

                // The M1 to M2 transfer runs only with a positive M1M2Volume; its ending
                // proportional-valve DAC is then saved for CTS methods as long as no error has
                // occurred.
                if (parameters.Method.M1M2Volume > 0)
                {
                    if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S13_M1_To_M2(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    if (!haveErrors)
                        M1M2DACHelper.SaveDAC(MethodTypes.CTS, parameters.M1M2PVEndingDAC);
                }

                if (!haveErrors && !PerformWork(new S14A_WaitGCReady(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S14B_InletFlush(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S14C_ReducePressure(_Core, parameters), OnCallBack))
                    haveErrors = true;

                // Small-volume C2 analysis replaces the M2 preheat and hold with a single C2 step,
                // and that step does not check IsSampleErrored.
                if (parameters.Method.IsSmallVolumeC2AnalysisEnabled)
                {
                    if (!haveErrors && !PerformWork(new S15B_C2(_Core, parameters), OnCallBack))
                        haveErrors = true;
                }
                else
                {
                    if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S15_PreHeatM2(_Core, parameters), OnCallBack))
                        haveErrors = true;

                    if (!haveErrors && !parameters.IsSampleErrored && !PerformWork(new S16_M2Hold(_Core, parameters), OnCallBack))
                        haveErrors = true;
                }

                if (!haveErrors && !PerformWork(new S17_Inject(_Core, parameters), OnCallBack))
                    haveErrors = true;

                // The injection time is saved even if an earlier step failed, because this call is
                // not gated by haveErrors.
                DataRecorder?.SaveInjectionTime(parameters);


                // Before this item's bake-out, the next queued or repeat item can have its sample
                // flushed now. Tray T always qualifies, trays A and B qualify only while the 7650
                // is communicating, and the item must have a sample volume.
                if (_Core.SequenceViewModel.GetHasQueuedOrRepeatItems())
                {
                    var firstItem = _Core.SequenceViewModel.GetFirstQueuedOrRepeatItem();

                    if (firstItem.Tray == TrayTypes.T ||
                        ((firstItem.Tray == TrayTypes.A || firstItem.Tray == TrayTypes.B) && _Core.Communication.Is7650Communicating))
                    {
                        if (firstItem.SampleVolume > 0)
                        {
                            // The look-ahead step gets its own parameters, built from shallow
                            // clones, the next item's method file and a clone of that item, so the
                            // current run's parameters stay untouched.
                            var shallowCopy = new CtsParameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher)
                            {
                                Temperatures = _Core.Temperatures.ShallowCloneOfUnderLyingModel(),
                                Method = new CtsMethodViewModel().SetBy(f => f.LoadFromPath(firstItem.MethodName)).ShallowCloneOfUnderLyingModel(),
                                SequenceItem = firstItem.ShallowClone()
                            };

                            var beforeInjection = new S18_SampleFlush(_Core, shallowCopy);

                            // A failure here, or any earlier one, marks the run as failed. On
                            // success the real queued item, not its clone, has IsEnabled cleared.
                            if (haveErrors || !PerformWork(beforeInjection))
                            {
                                haveErrors = true;
                            }
                            else
                            {
                                firstItem.IsEnabled = false;
                            }
                        }
                    }
                }

                if (!haveErrors && !PerformWork(new S19_PreBakeFlush(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S20A_M2ForwardBakeOutByVolume(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S20B_CoolM2(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S20C_M1ForwardBakeOut(_Core, parameters), OnCallBack))
                    haveErrors = true;

                if (!haveErrors && !PerformWork(new S20D_M1ForwardBakeOut2(_Core, parameters), OnCallBack))
                    haveErrors = true;
                
                if (!haveErrors && !PerformWork(new S21_Delay(_Core, parameters), OnCallBack))
                    haveErrors = true;

                // EndTime is stamped whenever the step chain was entered, even if a step inside it
                // failed.
                item.EndTime = DateTime.Now;
            }


            // parameters.SequenceItem is the same object as item, so the status change lands on
            // the sequence entry itself.
            CleanUp(haveErrors, parameters.SequenceItem);
            parameters = null;

            return haveErrors;
        }

        /// <summary>
        /// Sets the item's final status. Any error gives Cancelled. Otherwise a paused item is left
        /// alone, Complete becomes Ready, CompleteHasErrors is kept and any other status is
        /// unchanged. Base cleanup and a cleared status message follow in every case.
        /// </summary>
        private void CleanUp(bool isCancelled, SequenceItem item)
        {
            if (isCancelled)
            {
                item.Status = SequenceStatus.Cancelled;
            }
            else
            {
                if (item.Status != SequenceStatus.Paused)
                {
                    if (item.Status == SequenceStatus.Complete)
                    {
                        item.Status = SequenceStatus.Ready;
                    }
                    else if (item.Status == SequenceStatus.CompleteHasErrors)
                    {
                        item.Status = SequenceStatus.CompleteHasErrors; //To help set tray errors.
                    }
                }
            }

            CleanUp();
            SetStatus(string.Empty);
        }

        private CtsParameters CreateParameters(SequenceItem item)
        {
            var configurationViewModel = new ConfigurationViewModel();
            configurationViewModel.LoadDefaultFile();

            var methodViewModel = new CtsMethodViewModel();
            if (!methodViewModel.LoadFromPath(item.MethodName))
                throw new Exception(methodViewModel.FileErrorMessage);

            // Each run starts with an M1 to M2 proportional-valve starting DAC of zero.
            byte m1m2PvStartingDac = 0;

            // Configuration, method and temperatures are shallow clones, while SequenceItem is the
            // live item itself and not a copy.
            var result = new CtsParameters(configurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher)
            {
                Method = methodViewModel.ShallowCloneOfUnderLyingModel(),
                SequenceItem = item,
                Temperatures = _Core.Temperatures.ShallowCloneOfUnderLyingModel(),
                M1M2PVStartingDAC = m1m2PvStartingDac
            };

            return result;
        }

        private bool IsAnalysisValidDueToMethod(CtsParameters parameters)
        {
            try
            {
                if (parameters.Method.IsSampleHeated)
                    IsHeatedSampleValid(parameters);
            }
            catch (Exception exception)
            {
                SetError(exception.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Throws unless the item has a valid position, a sample volume and an oven type other than
        /// None; IsPositionValid may throw its own error first. It never returns false.
        /// </summary>
        private bool IsHeatedSampleValid(CtsParameters parameters)
        {
            var isPositionValid = IsPositionValid(parameters);
            var hasSampleVolume = parameters.SequenceItem.SampleVolume > 0;

            var isHeatedAnalysis = parameters.Method.IsSampleHeated;
            var isHeatedInjectorValid = parameters.Configuration.OvenType != Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.None;

            if (isPositionValid && isHeatedAnalysis && isHeatedInjectorValid && hasSampleVolume)
                return true;

            throw new Exception(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.HeatedPortWithoutHeatedSampleLoop));
        }

        private bool IsMethodValid(SequenceItem item)
        {
            if (!String.IsNullOrEmpty(item.MethodName))
                return true;
            throw new Exception(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.SequenceWithoutMethod));
        }

        /// <summary>
        /// Passes for a sample with a position, or for any internal or calibration standard volume;
        /// an item with none of these throws. For example, sample volume 5 with an empty position
        /// and zero standard volumes throws InvalidSampleItem.
        /// </summary>
        private bool IsPositionValid(CtsParameters parameters)
        {
            if (parameters.SequenceItem.SampleVolume > 0 && !string.IsNullOrEmpty(parameters.SequenceItem.Position))
                return true;
            if (parameters.SequenceItem.IntStdVolume > 0)
                return true;
            if (parameters.SequenceItem.CalStdVolume > 0)
                return true;

            throw new Exception(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.InvalidSampleItem));
        }

        /// <summary>
        /// Callback handed to PerformWork; the object is the finished step, and its QA/QC model is
        /// saved when a recorder exists.
        /// </summary>
        private void OnCallBack(object obj)
        {
            var step = (CtsStepBase)obj;

            DataRecorder?.SaveData(step.QAQCModel);
        }

        /// <summary>
        /// Only the dictionary entry with key 0 is published, under this process's name and group.
        /// </summary>
        private void PublishStepItems(CtsParameters parameters)
        {
            var stepItems = CtsStepItemFactory.Create() as IDictionary<int, IEnumerable<StepItem>>;
            var eventAggregator = EventAggregator;
            eventAggregator?.GetEvent<StepItemsAddedEvent>().Publish(new StepItemsAddedEventArgs(stepItems[0], 0, Name, ProcessGroup, null));
        }

        /// <summary>
        /// A new recorder is made for each run, so this run's QA/QC data and injection time all go
        /// under the header it creates here.
        /// </summary>
        private long CreateHeader(CtsParameters parameters)
        {
            DataRecorder = new CtsDataRecorder();
            var result = DataRecorder.CreateHeader(_Core, parameters);

            return result;
        }

        #endregion
    }

    #endregion
}
