/*
 * Runs a queued sequence of sample items one after another. It checks 7200 communication and
 * heater safety, homes the 7650 robot and runs an optional CTS leak check. It then loops: it picks
 * the next item, validates it and hands it to a MIL, CTS, CTSC2 or CTSC117 sub-process. In
 * real-time mode, items come from the real-time lookups, and CTSC2/CTSC117 runs first pass through
 * a RealTimeWait step that shares an RTEvacController with the sub-process. In PerformProcess and
 * the Start/Try helpers, a true value means failure or stop. It ends the loop, and the per-item
 * and whole-run CleanUp overloads turn it into canceled status.
 */
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.Timers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.C117.Process;
using BelraRa.Modules.C2.Process;
using BelraRa.Modules.C2.RTMode;
using BelraRa.Modules.Cts.Process;
using BelraRa.Modules.Mil.Process;
using BelraRa.Modules.Sequence.Process.Steps;
using Prism.Events;
using System;
using System.Threading.Tasks;
using static Belrador.Common.Globalization.Dictionaries.ErrorDictionary;
using static Belrador.Common.Globalization.Dictionaries.MessageDictionary;

namespace BelraRa.Modules.Sequence.Process
{
    internal sealed class SequenceProcess : ProcessBase
    {
        /// <summary>
        /// Shared core object that supplies view models, communication flags and setpoints; it is
        /// handed on to every sub-process and step this class creates.
        /// </summary>
        private readonly BelraRa.Models.Core.Core _Core;

        internal SequenceProcess(IEventAggregator eventAggregator, BelraRa.Models.Core.Core core) : base(eventAggregator)
        {
            _Core = core;

            // Subscribed in the constructor, so edit-state changes affect the process from the
            // moment it exists.
            SubscribeToSequenceItemIsEditingChanged();
        }
        private void SubscribeToSequenceItemIsEditingChanged()
        {
            EventAggregator?.GetEvent<SequenceItemIsEditingChangedEvent>().Subscribe(OnSequenceItemIsEditingChangedCallBack);
        }
        private void OnSequenceItemIsEditingChangedCallBack(SequenceItemIsEditingChangedEventArgs e)
        {
            // A true value means an item entered edit mode, so the process is disabled until a
            // false value re-enables it.
            if (e.Value)
                Disable();
            else
                Enable();
        }

        /// <summary>
        /// Whole-run cleanup, called once at the end of PerformProcess and on its early returns for
        /// a bad item status or an empty method name. A cancelled run gets canceled status and a
        /// background cool-down. A finished run gets finished status and the core goes back to idle
        /// setpoints.
        /// </summary>
        private void CleanUp(bool isCancelled)
        {
            _Core.SequenceViewModel.IsRunInProgress = false;
            bool onHeaterSafety = false;
            //If user cancels or encounteres a catastrpohic error, set status to canceled
            if (isCancelled)
            {
                SetStatus(GetMessage(Messages.CanceledProcess));
                // Adds an error only if a safety is tripped at cleanup time; the cancel itself may
                // have any cause.
                if (_Core.IsAnySafetyTripped)
                    SetError("Heater safety tripped, stopping sequence");

                // Set for every cancelled run, not only a tripped safety, so any failure that
                // reaches here starts a cool-down.
                onHeaterSafety = true;
            }
            else
            {
                SetStatus(GetMessage(Messages.FinishedSequence));
                _Core.IdleSetpoints();
            }

            // The base cleanup finishes before the cool-down is launched.
            base.CleanUp();

            //Cool down heaters after canceled sequence
            if (onHeaterSafety)
            {
                // Started on a thread-pool task and not awaited, so CleanUp returns while cooling
                // continues and exceptions from it are not observed here.
                Task.Run(() => _Core.CoolDownProcess());
            }
        }
        /// <summary>
        /// Per-item cleanup after each pass. A cancel marks the item Canceled, whatever its status
        /// was. Otherwise a Started item becomes COMPLETE, a RUNNING item stays RUNNING and a
        /// Paused item is left alone.
        /// </summary>
        private void CleanUp(bool isCancelled, Models.SequenceItem item)
        {
            if (isCancelled)
            {
                item.Status = SequenceStatus.Canceled;
                SetStatus(GetMessage(Messages.CanceledProcess));
            }
            else
            {
                if (item.Status != SequenceStatus.Paused)
                {
                    if (item.Status == SequenceStatus.Started)
                    {
                        item.Status = SequenceStatus.COMPLETE;
                    }
                    else if (item.Status == SequenceStatus.RUNNING)
                    {
                        item.Status = SequenceStatus.RUNNING;
                    }
                }
                
                SetStatus(GetMessage(Messages.FinishedSequence));
            }

            // Base cleanup runs for every item as well as once more in the whole-run overload.
            base.CleanUp();
        }

        /// <summary>
        /// Returns true when the run failed or was cancelled. Stages run in order: communication,
        /// safety, homing, leak check, then the item loop. Each stage runs only while result is
        /// still false.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            bool result = false;

            SetStatus(GetMessage(Messages.StartingSequence));
            SetError(String.Empty);

            // Test mode skips the 7200 check. This exit returns before IsRunInProgress is set and
            // without calling either CleanUp.
            if (!Properties.Settings.Default.IsTestMode && !_Core.Communication.Is7200Communicating)
            {
                SetStatus(GetErrorMessage(ProcessError.NotCommunicating));
                SetError(GetErrorMessage(ProcessError.NotCommunicating));
                result = true;
                return result;
            }

            //IsAnySafetyTripped is a safey check to ensure a sequence doesn't run after heater tower safety has tripped
            if (_Core.IsAnySafetyTripped)
            {
                // No return here. Result stays true, so homing, the leak check and the loop are
                // skipped, and the closing CleanUp(true) sets canceled status and starts a
                // cool-down.
                SetStatus("Cannot run sequence when heater safety has tripped");
                SetError("Restart software to reset heater safeties");
                result = true;
            }

            //Home the 7650 if not canceled
            if (!result)
                result = TryHoming7650();

            //Set some status end
            if (!result)
                SetStatus(GetMessage(Messages.FinishedStep));

            // Set even if an earlier stage failed; the closing CleanUp clears it again.
            _Core.SequenceViewModel.IsRunInProgress = true;

            if (!result)
            {
                // Runs only after a successful homing; a failed homing skips the leak check.
                result = TryCTSLeakCheck();
                if (result)
                    SetStatus("Auto Leak Check failed");
            }

            // True only for the first real-time lookup; it is cleared at the end of every pass.
            bool runRealTime = true;
            // Read once, so changing real-time mode during a run does not change how items are
            // picked until the next run.
            bool isRealTimeEnabled = _Core.ConfigurationViewModel.IsRealTimeEnabled;

            while (!result)
            {
                SetStatus(GetMessage(Messages.StartingStep));

                Models.SequenceItem seqItem = null;
                Models.SequenceItem seqNextRealTime = null;
                if (isRealTimeEnabled)
                {
                    //Called multiple times so we can first get the item where the running flag will be marked enabled when starting a sequence sample
                    seqItem = _Core.SequenceViewModel.GetFirstRealTimeItem(runRealTime, _Core.ConfigurationViewModel.RTSamplingDuration, _Core.ConfigurationViewModel.RTEvacPreFlushDuration);



                    //Called to get the next item so we can gather the item.StartTime + (SampleVolume / Flowrate) and to cope with the evacuation timer requirement
                    seqNextRealTime = _Core.SequenceViewModel.GetNextRealTimeItem(seqItem);


                }
                else
                    seqItem = _Core.SequenceViewModel.GetFirstQueuedOrRepeatItem();

                // A paused item sets result, skips item handling and ends the loop, which leads to
                // the whole-run CleanUp(true).
                if (seqItem.Status == SequenceStatus.Paused)
                {
                    SetError(GetErrorMessage(ProcessError.SequencePaused));
                    result = true;
                }

                if (!result)
                {
                    seqItem.IsEnabled = false;
                    //Just in case due to an error 
                    if (seqItem.Status == SequenceStatus.Queued)
                    {
                        // On success, per-item cleanup later turns Started into COMPLETE.
                        seqItem.Status = SequenceStatus.Started;
                    }
                    else if (seqItem.Status == SequenceStatus.RUNNING)
                    {
                        // A RUNNING item keeps its status, but every timing field from its earlier
                        // pass is cleared so this pass rebuilds them.
                        seqItem.Status = SequenceStatus.RUNNING;
                        seqItem.InjectTime = null;
                        seqItem.EndTime = null;
                        seqItem.FocuserBakeStartTime = null;
                        seqItem.GCWaitDurationInTotalMinutes = default(double);
                        seqItem.StartTime = null;
                        seqItem.Step18End = null;
                        seqItem.Step3End = null;
                    }
                    else
                    {
                        // Any other status ends the run at once. Both cleanups run here because
                        // this path returns before the loop's own cleanup, and the per-item one
                        // marks the item Canceled.
                        seqItem.Error = GetErrorMessage(ProcessError.BadItemStatus);
                        result = true;
                        CleanUp(result, seqItem);
                        CleanUp(result);
                        return result;
                    }

                    // Set before the method-name and volume checks, so a rejected item still
                    // carries a start time.
                    seqItem.StartTime = DateTime.Now;

                    // Compared only with string.Empty; a null MethodName passes this check.
                    if (seqItem.MethodName == string.Empty)
                    {
                        seqItem.Error = GetErrorMessage(ProcessError.InvalidMethodName);
                        result = true;
                        CleanUp(result, seqItem);
                        CleanUp(result);
                        return result;
                    }

                    // Validation failures do not return. Result stays true, dispatch is skipped,
                    // per-item cleanup marks the item Canceled and the loop then exits.
                    if (!ValidateSampleVolume(seqItem))
                    {
                        seqItem.Error = GetErrorMessage(ProcessError.InvalidSampleVolume);
                        result = true;
                    }
                    // Only inlet one gets device checks. The check runs even after a failed volume
                    // check, so its error text can replace the volume error.
                    if (seqItem.Inlet == InletPositionTypes.One)
                        if (!ValidateInlet1(seqItem)) result = true;

                    if (!result)
                    {
                        RaiseIdleStepFinished();

                        // RunType is matched by exact, case-sensitive string; any other value
                        // falls to InvalidTypeOfRun.
                        if (seqItem.RunType == "MIL")
                        {
                            result = StartMIL(seqItem);
                        }
                        else if (seqItem.RunType == "CTS")
                        {
                            result = StartCTS(seqItem);
                        }
                        else if (seqItem.RunType == "CTSC2")
                        {
                            if (isRealTimeEnabled)
                            {
                                // Pairs the current item with the next real-time item from the
                                // lookup above. The same controller goes to the wait step and then
                                // to the sub-process in place of the bare item.
                                var evac = new RTEvacController(seqItem, seqNextRealTime);
                                // PerformWork is treated as true on success, hence the negation. A
                                // failed wait sets result and skips the sub-process. The step gets
                                // shallow clones of the configuration and temperature models.
                                result = !PerformWork(new Steps.RealTimeWait(_Core, ProcessStatusPublisher, evac, _Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), _Core.Temperatures.ShallowCloneOfUnderLyingModel()));
                                if (!result)
                                    result = StartCTSC2(evac);

                                // Logged whether the wait and the sub-process succeeded or not.
                                RTDiagnosticsLog.WriteToLog(evac.ToString());
                            }
                            else
                                result = StartCTSC2(seqItem);
                        }
                        else if (seqItem.RunType == "CTSC117")
                        {
                            if (isRealTimeEnabled)
                            {
                                var evac = new RTEvacController(seqItem, seqNextRealTime);
                                // Same wait-then-run flow as the CTSC2 branch; only the
                                // sub-process differs.
                                result = !PerformWork(new Steps.RealTimeWait(_Core, ProcessStatusPublisher, evac, _Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), _Core.Temperatures.ShallowCloneOfUnderLyingModel()));
                                if (!result)
                                    result = StartCTSC117(evac);

                                RTDiagnosticsLog.WriteToLog(evac.ToString());
                            }
                            else
                                result = StartCTSC117(seqItem);
                        }
                        else
                        {
                            SetError(GetErrorMessage(ProcessError.InvalidTypeOfRun));
                            result = true;
                        }
                    }
                    // Runs for every item that got past the pause check, including items that
                    // failed validation or dispatch.
                    CleanUp(result, seqItem);
                }
                runRealTime = false;

                // Ends the loop once no items remain, even after a success; otherwise the while
                // condition continues only while result is false.
                if (_Core.SequenceViewModel.ItemsToComplete <= 0)
                    break;
            }
            // False here only if every stage and item succeeded, which leads to idle setpoints
            // instead of a cool-down.
            CleanUp(result);
            return result;
        }

        private void RaiseIdleStepFinished() { EventAggregator?.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0", Belrador.Common.Modules.StepStatus.Enums.StepStatusTypes.IdleTick)); }
        /// <summary>
        /// Each Start helper builds a fresh sub-process on the shared core. It turns any exception
        /// into an item error plus a true result, so a throwing sub-process cancels the run instead
        /// of escaping PerformProcess.
        /// </summary>
        private bool StartCTS(Models.SequenceItem item)
        {
            try
            {
                return StartSubProcess(new CtsProcess(EventAggregator, _Core), item);
            }
            catch (Exception ex)
            {
                item.Error = $"SubProcess Error: {ex.Message}";
                return true;
            }
        }
        /// <summary>
        /// Takes object because real-time runs pass an RTEvacController and other runs a
        /// SequenceItem. The catch writes the error on whichever item the argument carries.
        /// </summary>
        private bool StartCTSC2(object parameter)
        {
            try
            {
                return StartSubProcess(new C2Process(EventAggregator, _Core), parameter);
            }
            catch (Exception ex)
            {
                string errorMessage = $"SubProcess Error: {ex.Message}";
                if (parameter is Models.SequenceItem item)
                    item.Error = errorMessage;
                else if (parameter is RTEvacController evac)
                    evac.CurrentItem.Error = errorMessage;
                return true;
            }
        }
        /// <summary>
        /// Same pattern as StartCTSC2, using the C117 sub-process.
        /// </summary>
        private bool StartCTSC117(object parameter)
        {
            try
            {
                return StartSubProcess(new C117Process(EventAggregator, _Core), parameter);
            }
            catch (Exception ex)
            {
                string errorMessage = $"SubProcess Error: {ex.Message}";
                if (parameter is Models.SequenceItem item)
                    item.Error = errorMessage;
                else if (parameter is RTEvacController evac)
                    evac.CurrentItem.Error = errorMessage;
                return true;
            }
        }
        private bool StartMIL(Models.SequenceItem item)
        {
            try
            {
                return StartSubProcess(new MilProcess(EventAggregator, _Core), item);
            }
            catch (Exception ex)
            {
                item.Error = $"SubProcess Error: {ex.Message}";
                return true;
            }
        }

        /// <summary>
        /// Returns false, meaning no failure, when auto leak check is off or the sequence has no
        /// CTS run. Otherwise the leak-check sub-process result decides, and it is given a null
        /// parameter.
        /// </summary>
        private bool TryCTSLeakCheck()
        {
            if (!_Core.ConfigurationViewModel.IsCtsAutoLeakCheckEnabled) return false;

            if (_Core.SequenceViewModel.DoesSequenceContainsCtsRun())
                return StartSubProcess(new CtsLeakCheckProcess(EventAggregator, _Core), null);
            else
                return false;
        }

        /// <summary>
        /// Returns true to stop the run. Nothing happens unless the sequence contains a 7650 run.
        /// Then a non-communicating 7650 sets an error, and a Homing step that PerformWork reports
        /// as failed cancels the sequence.
        /// </summary>
        private bool TryHoming7650()
        {
            //If we are runing CTS or cleaning up after CTS, check to see if robot needs homed. Cancel sequence if the homing fails. 11/1/2017
            if (_Core.SequenceViewModel.DoesSequenceContains7650Run())
            {
                if (_Core.Communication.Is7650Communicating)
                {
                    var result = PerformWork(new Homing(_Core, ProcessStatusPublisher));
                    if (!result)
                        return true;
                }
                else
                {
                    SetError(GetErrorMessage(ProcessError.Process7650NotCommunicating));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when valid, and every false path writes its own item error. Zero volume
        /// skips all checks. Each listed inlet-one device must report communication before its
        /// position is checked; the four 7032/7016 types all use the Tower1 flag. Unlisted types
        /// pass.
        /// </summary>
        private bool ValidateInlet1(Models.SequenceItem item)
        {
            if (item.SampleVolume == 0)
                return true;

            if (_Core.ConfigurationViewModel.InletOneValue == InletTypes.E7650)
            {
                if (!_Core.Communication.Is7650Communicating)
                {
                    item.Error = "7650 Not Communicating";
                    return false;
                }
                return ValidatePosition(item);
            }
            if (_Core.ConfigurationViewModel.InletOneValue == InletTypes.E7410)
            {
                if (!_Core.Communication.Is7410Communicating)
                {
                    item.Error = "7410 Not Communicating";
                    return false;
                }
                return ValidatePosition(item);
            }
            if (_Core.ConfigurationViewModel.InletOneValue == InletTypes.E7032)
            {
                if (!_Core.Communication.IsTower1Communicating)
                {
                    item.Error = "7032 Not Communicating";
                    return false;
                }
                return ValidatePosition(item);
            }
            if (_Core.ConfigurationViewModel.InletOneValue == InletTypes.E7032D)
            {
                if (!_Core.Communication.IsTower1Communicating)
                {
                    item.Error = "7032D Not Communicating";
                    return false;
                }
                return ValidatePosition(item);
            }
            if (_Core.ConfigurationViewModel.InletOneValue == InletTypes.E7016CA2)
            {
                if (!_Core.Communication.IsTower1Communicating)
                {
                    item.Error = "7016CA-2 Not Communicating";
                    return false;
                }
                return ValidatePosition(item);
            }
            if (_Core.ConfigurationViewModel.InletOneValue == InletTypes.E7016D)
            {
                if (!_Core.Communication.IsTower1Communicating)
                {
                    item.Error = "7016D Not Communicating";
                    return false;
                }
                return ValidatePosition(item);
            }
            return true;
        }
        /// <summary>
        /// For inlets two and three, only 7016CA2 and 7016D require a position, with no
        /// communication check; other types pass.
        /// </summary>
        private bool ValidateInlet2(Models.SequenceItem item)
        {
            if (_Core.ConfigurationViewModel.InletTwoValue == InletTypes.E7016CA2)
                return ValidatePosition(item);
            if (_Core.ConfigurationViewModel.InletTwoValue == InletTypes.E7016D)
                return ValidatePosition(item);
            return true;
        }
        private bool ValidateInlet3(Models.SequenceItem item)
        {
            if (_Core.ConfigurationViewModel.InletThreeValue == InletTypes.E7016CA2)
                return ValidatePosition(item);
            if (_Core.ConfigurationViewModel.InletThreeValue == InletTypes.E7016D)
                return ValidatePosition(item);
            return true;
        }

        /// <summary>
        /// Example: volume 2 with a null or empty Position fails with P-1001; volume 0 with no
        /// position passes.
        /// </summary>
        private bool ValidatePosition(Models.SequenceItem item)
        {
            //Validate the position is something if the flush volume is greater than zero
            if (item.SampleVolume > 0 & string.IsNullOrEmpty(item.Position))
            {
                item.Error = "Error P-1001: Position not selected";
                return false;
            }

            return true;
        }
        /// <summary>
        /// Example: volume 0 passes whatever the inlet; volume 5 needs Inlet cast to int above 0; a
        /// negative volume always fails.
        /// </summary>
        private bool ValidateSampleVolume(Models.SequenceItem item)
        {
            //Check the flush volume, if its 0, we skip this validation
            if (item.SampleVolume == 0)
                return true;

            //Valid only when the volume is positive and an inlet is set
            if (item.SampleVolume > 0 && (int)item.Inlet > 0)
                return true;

            return false;
        }
    }
}
