/*
 * Drives one main step of a sample run on the 7200. It sets heater limits and setpoints on the
 * 7650 and rotary autosampler zones, moves the configured inlet to sample, flush or bake
 * positions, publishes step-changed events, and fills a QA/QC record when the step ends. Each
 * positioning routine follows the same path: signal link activity, set a status, return true at
 * once for inlets that need no movement, return false when the inlet is not communicating, and
 * otherwise dispatch on the inlet type configured for the sequence item's inlet. Exceptions from
 * 7650 and 7410 moves are logged and passed to continue-on-error handling, which decides whether
 * the caller gets true with the sample flagged as errored or false with the step errored. The flow
 * controller and QA/QC model are built once in the constructor, and every recording routine reads
 * them through properties.
 */
using Belrador.Common.Extensions;
using Belrador.Common.Modules.FlowControl;
using Belrador.Common.Modules.StepStatus.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base;
using Belrador.Instruments.AutoSamplers.Rotary.Models;
using Belrador.Logging;
using Belrador.IMS.Enums;
using Belrador.IMS.Extensions;
using BelraRa.Data.Enums;
using BelraRa.Data.Models.Parameters;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Methods.Interfaces;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Temperatures.Models;
using BelraRa.Models.Core.Base;
using BelraRa.Models.Instruments.E7200.Multi;
using Prism.Events;
using BelraRa.Properties;
using System;
using System.Linq;

namespace BelraRa.Infrastructure.Models.Steps.Base
{
    // The rotary autosamplers' zones, not the 7200's TemperatureZones of BelraRa.Infrastructure.Models,
    // which an unqualified TemperatureZones would name from here.
    using TemperatureZones = Belrador.Instruments.AutoSamplers.Rotary.Models.TemperatureZones;

    /// <summary>
    /// Generic over the parameters type and the method type those parameters carry. The constraint
    /// ties TofParameters to ParametersBase&lt;TofMethod&gt;, so Method can hand back
    /// Parameters.Method typed as TofMethod without a cast.
    /// </summary>
    internal abstract class MainStepBase<TofParameters, TofMethod> : StepBase<TofParameters>
        where TofParameters : ParametersBase<TofMethod>
    {

        #region Constructors

        public MainStepBase(CoreBase core, TofParameters parameters, string id)
            : base(core, parameters, id) 
        {
            // Runs after the base constructor has completed, so members the base sets up can
            // already be read while the flow controller and QA/QC model are built.
            Initialize();
        }

        /// <summary>
        /// Creates the two objects the rest of the class shares. The QA/QC model is keyed by the
        /// parameters' header id, and the flow controller gets the event aggregator and the
        /// reservoir volume in millilitres, derived from the configured reservoir volume type.
        /// </summary>
        private void Initialize()
        {
            if (Parameters != null)
            {
                // The QA/QC model is built only when parameters exist. Every Record method reaches
                // it through the QAQCModel property.
                _QAQCReportModel = new QAQCModel(Parameters.HeaderId);
            }
            _FlowController = new FlowController(EventAggregator, Parameters.Configuration.ReservoirVolumeType.GetTrueVolumeML());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Changes nothing unless the 7650 is communicating, the sample volume is positive, and the
        /// sample comes from inlet one configured as a 7650. These are the same conditions
        /// GetIs7650Sample tests.
        /// </summary>
        protected void Set7650ZoneSetpoints(IE7650Setpoints setpoints)
        {
            if (!Instrument.Communication.Is7650Communicating) { return; }

            if (SequenceItem.SampleVolume > 0)
            {
                if (SequenceItem.Inlet == InletPositionTypes.One 
                    && Configuration.InletOneValue == InletTypes.E7650)
                {
                    // The oven is written only for heated samples. An unheated sample leaves
                    // whatever oven setpoint was there before.
                    if (setpoints.IsSampleHeated)
                    {
                        // For every zone the heater maximum is written before the setpoint. The
                        // limits are 200 for the oven, 180 for the loop valve block, and 255 for
                        // the gripper and both transfer lines.
                        Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetHeaterMax(200);
                        Instrument.Instrument7650.TemperatureZones.Oven.Controller.SetSetpoint(setpoints.OvenTemperature);
                    }

                    Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetHeaterMax(255);
                    Instrument.Instrument7650.TemperatureZones.Gripper.Controller.SetSetpoint(setpoints.GripperTemperature);

                    Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetHeaterMax(255);
                    Instrument.Instrument7650.TemperatureZones.TransferLine.Controller.SetSetpoint(setpoints.TransferLineTemperature);

                    Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetHeaterMax(180);
                    Instrument.Instrument7650.TemperatureZones.Loop.Controller.SetSetpoint(setpoints.LoopValveBlockTemperature);

                    Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetHeaterMax(255);
                    Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Controller.SetSetpoint(setpoints.TransferLineTo7200Temperature);
                }
            }
        }

        /// <summary>
        /// Sets the Temperature Setpoints for the Rotary Auto Samplers.
        /// </summary>
        protected void SetRotaryAutoSamplerSetpoints(IRotaryAutoSamplerSetpoints setpoints)
        {
            // Autosampler slots 1, 2 and 3 are handled in turn, reusing zones and rasIndex. Each
            // slot either gets its RAS-numbered setpoints or has all three zones zeroed.
            TemperatureZones zones;
            int rasIndex;

            // Slot 1 follows inlet one and is active for a tower or any 7032. A 7032 gets a rotary
            // valve heater maximum of 255, anything else 180, while the transfer line and sample
            // zones use 180 in both cases.
            if (Parameters.Configuration.InletOneValue.IsATowerOrAny7032())
            {
                rasIndex = 1;
                // An active slot whose autosampler is not communicating is left untouched, not
                // zeroed.
                if (Instrument.RotaryAutoSamplers[rasIndex].IsCommunicating)
                {
                    zones = Instrument.RotaryAutoSamplers[rasIndex].TemperatureZones;

                    if (Parameters.Configuration.InletOneValue.Is7032()) { zones.RotaryValve.Controller.SetHeaterMax(255); }
                    else { zones.RotaryValve.Controller.SetHeaterMax(180); }
                    zones.RotaryValve.Controller.SetSetpoint(setpoints.RAS1ValveTemperature);

                    zones.TransferLine.Controller.SetHeaterMax(180);
                    zones.TransferLine.Controller.SetSetpoint(setpoints.RAS1TransferLineTemperature);

                    zones.Sample.Controller.SetHeaterMax(180);
                    zones.Sample.Controller.SetSetpoint(setpoints.RAS1SampleTemperature);
                }
            }
            else
            {
                // For an inactive slot, heater maximum and setpoint go to 0 on all three zones
                // without checking whether that autosampler is communicating.
                rasIndex = 1;
                zones = Instrument.RotaryAutoSamplers[rasIndex].TemperatureZones;
                zones.RotaryValve.Controller.SetHeaterMax(0);
                zones.RotaryValve.Controller.SetSetpoint(0);

                zones.TransferLine.Controller.SetHeaterMax(0);
                zones.TransferLine.Controller.SetSetpoint(0);

                zones.Sample.Controller.SetHeaterMax(0);
                zones.Sample.Controller.SetSetpoint(0);
            }

            // Slot 2 follows inlet two and is active only when IsTower is true for it. All three
            // zones then use a 180 heater maximum with the RAS2 setpoints.
            if (Parameters.Configuration.InletTwoValue.IsTower())
            {
                rasIndex = 2;
                if (Instrument.RotaryAutoSamplers[rasIndex].IsCommunicating)
                {
                    zones = Instrument.RotaryAutoSamplers[rasIndex].TemperatureZones;
                    zones.RotaryValve.Controller.SetHeaterMax(180);
                    zones.RotaryValve.Controller.SetSetpoint(setpoints.RAS2ValveTemperature);

                    zones.TransferLine.Controller.SetHeaterMax(180);
                    zones.TransferLine.Controller.SetSetpoint(setpoints.RAS2TransferLineTemperature);

                    zones.Sample.Controller.SetHeaterMax(180);
                    zones.Sample.Controller.SetSetpoint(setpoints.RAS2SampleTemperature);
                }
            }
            else
            {
                rasIndex = 2;
                zones = Instrument.RotaryAutoSamplers[rasIndex].TemperatureZones;
                zones.RotaryValve.Controller.SetHeaterMax(0);
                zones.RotaryValve.Controller.SetSetpoint(0);

                zones.TransferLine.Controller.SetHeaterMax(0);
                zones.TransferLine.Controller.SetSetpoint(0);

                zones.Sample.Controller.SetHeaterMax(0);
                zones.Sample.Controller.SetSetpoint(0);
            }

            // Slot 3 repeats the slot 2 pattern for inlet three, using the RAS3 setpoints.
            if (Parameters.Configuration.InletThreeValue.IsTower())
            {
                rasIndex = 3;
                if (Instrument.RotaryAutoSamplers[rasIndex].IsCommunicating)
                {
                    zones = Instrument.RotaryAutoSamplers[rasIndex].TemperatureZones;
                    zones.RotaryValve.Controller.SetHeaterMax(180);
                    zones.RotaryValve.Controller.SetSetpoint(setpoints.RAS3ValveTemperature);

                    zones.TransferLine.Controller.SetHeaterMax(180);
                    zones.TransferLine.Controller.SetSetpoint(setpoints.RAS3TransferLineTemperature);

                    zones.Sample.Controller.SetHeaterMax(180);
                    zones.Sample.Controller.SetSetpoint(setpoints.RAS3SampleTemperature);
                }
            }
            else
            {
                rasIndex = 3;
                zones = Instrument.RotaryAutoSamplers[rasIndex].TemperatureZones;
                zones.RotaryValve.Controller.SetHeaterMax(0);
                zones.RotaryValve.Controller.SetSetpoint(0);

                zones.TransferLine.Controller.SetHeaterMax(0);
                zones.TransferLine.Controller.SetSetpoint(0);

                zones.Sample.Controller.SetHeaterMax(0);
                zones.Sample.Controller.SetSetpoint(0);
            }
        }

        /// <summary>
        /// The running event is published before base.Start runs, so listeners see this group as
        /// running even when base.Start returns false.
        /// </summary>
        protected override bool Start()
        {
            RaiseStepRunning();
            return base.Start();
        }

        /// <summary>
        /// Only the status text changes before delegating. This override publishes no step-changed
        /// event for a skipped step.
        /// </summary>
        protected override bool Skip()
        {
            SetStatus("Skipping");
            return base.Skip();
        }

        /// <summary>
        /// Publishes a StepChangedEvent for this step's GroupId using the args' default status.
        /// Because of the null-conditional, the whole chain is skipped and nothing is sent when
        /// EventAggregator is null.
        /// </summary>
        protected void RaiseStepRunning()
        {
            EventAggregator
                ?.GetEvent< StepChangedEvent>()
                .Publish(new StepChangedEventArgs(GroupId));
        }

        /// <summary>
        /// Like RaiseStepRunning, but the args carry StepStatusTypes.Finished.
        /// </summary>
        protected void RaiseStepFinished()
        {
            EventAggregator
                ?.GetEvent< StepChangedEvent>()
                .Publish(new StepChangedEventArgs(GroupId, StepStatusTypes.Finished));
        }

        /// <summary>
        /// Publishes a finished status for the given id instead of this step's GroupId.
        /// </summary>
        protected void RaiseStepFinished(string id)
        {
            EventAggregator
                ?.GetEvent< StepChangedEvent>()
                .Publish(new StepChangedEventArgs(id, StepStatusTypes.Finished));
        }
        /// <summary>
        /// The finished event goes out before base.Finish, whatever base.Finish then returns.
        /// </summary>
        protected override bool Finish()
        {
            RaiseStepFinished();
            return base.Finish();
        }

        /// <summary>
        /// Publishes a running status for the given id instead of GroupId, again only when an event
        /// aggregator exists.
        /// </summary>
        protected void RaiseStepRunning(string id)
        {
            EventAggregator
                ?.GetEvent< StepChangedEvent>()
                .Publish(new StepChangedEventArgs(id));
        }

        #endregion

        #region Startup Methods

        /// <summary>
        /// Starts the GC run.
        /// </summary>
        public virtual void StartGC()
        {
            // Virtual, so a derived step can replace the start. The default goes straight to the
            // 7200's GC-ready interface without checking IsGCReady first.
            Instrument.Instrument7200.GCReady.StartGC();
        }

        /// <summary>
        /// Stops the GC run.
        /// </summary>
        public virtual void StopGC()
        {
            // Virtual like StartGC. The default stops the run through the same GC-ready interface.
            Instrument.Instrument7200.GCReady.StopGC();
        }

        #endregion

        #region Positional Service Routines

        /// <summary>
        /// Determines the Stream Select Position based off the sample inlet.
        /// </summary>
        /// <returns>EightPortValvePosition</returns>
        protected EightPortValvePositions GetStreamSelectPosition()
        {
            // Maps inlets One to Four onto valve positions 5 to 8; for example, inlet Three gives
            // Pos7. An Empty or any other inlet value throws NotImplementedException, so callers
            // must have a real inlet before asking.
            switch (SequenceItem.Inlet)
            {
                case InletPositionTypes.Empty:
                    throw new NotImplementedException();
                case InletPositionTypes.One:
                    return EightPortValvePositions.Pos5;
                case InletPositionTypes.Two:
                    return EightPortValvePositions.Pos6;
                case InletPositionTypes.Three:
                    return EightPortValvePositions.Pos7;
                case InletPositionTypes.Four:
                    return EightPortValvePositions.Pos8;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Records the position the Robot desires to go to. This is not the actual position, but the desired position. It is recommended to check these two.
        /// </summary>
        private void RecordTargetPositions()
        {
            // Stores the robot's commanded X and Y, not where it ended up. Every 7650 move calls
            // this in both its success and catch paths, so the target is kept even when the move
            // throws.
            QAQCModel.AS7650.XSetpoint = Instrument.Instrument7650.RobotCommands.XSetpoint;
            QAQCModel.AS7650.YSetpoint = Instrument.Instrument7650.RobotCommands.YSetpoint;
        }

        #endregion

        #region Inlet/GC Port Service Routines

        /// <summary>
        /// Goes to the position indicated by the inlet settings and returns the result.
        /// </summary>
        /// <param name="isHeated">If false, will not rotate the sample into the heated position. This allows for a start and allows the timer on the oven to run while the start is executing.</param>
        /// <returns></returns>
        protected bool MoveOverSamplePosition(bool isHeated)
        {
            // Link activity and the status are sent before any early return, so they are reported
            // even for inlets that never move.
            SendLinkActive();
            SetStatus("Selecting Sample Inlet");

            // A single-can inlet needs no movement and succeeds. Otherwise a silent inlet fails
            // the step before any command is sent.
            if (Configuration.GetInletValue(SequenceItem.Inlet).IsSingleCan()) { return true; }
            if (!IsInletCommunicating()) { return false; }

            // Inlets One to Three go to SetTowerPosition when configured as a tower or 7032. Only
            // inlet one can drive a 7650. Empty, Four, and inlets with other types fall through to
            // true.
            switch (SequenceItem.Inlet)
            {
                case InletPositionTypes.Empty:
                    break;
                case InletPositionTypes.One:
                    if (Configuration.GetInletValue(SequenceItem.Inlet).IsATowerOrAny7032()) { return SetTowerPosition(); }
                    if (Configuration.InletOneValue.Is7650())
                    {
                        // Heated asks the robot to open the oven; not heated sends it to the
                        // sample's named position with GotoPosition. Unlike GotoSamplePosition,
                        // this routine never lowers the gripper or stops the mixing oven.
                        if (isHeated)
                        {
                            try
                            {
                                Instrument.Instrument7650.RobotCommands.OpenOven();
                                RecordTargetPositions();
                            }
                            catch (Exception ex)
                            {
                                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                                RecordTargetPositions();
                                    // After logging and recording the target, continue-on-error
                                    // picks the result: true with the sample flagged as errored,
                                    // or false with the step errored.
                                    return SetOnErrorContinueError(ex);
                            }
                        }
                        else
                        {
                            try
                            {
                                Instrument.Instrument7650.RobotCommands.GotoPosition(SequenceItem.PositionName);
                                RecordTargetPositions();
                            }
                            catch (Exception ex)
                            {
                                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                                RecordTargetPositions();
                                    return SetOnErrorContinueError(ex);
                            }
                        }
                    }
                    break;
                case InletPositionTypes.Two:
                    if (Configuration.GetInletValue(SequenceItem.Inlet).IsATowerOrAny7032())
                    { return SetTowerPosition(); }
                    break;
                case InletPositionTypes.Three:
                    if (Configuration.GetInletValue(SequenceItem.Inlet).IsATowerOrAny7032())
                    { return SetTowerPosition(); }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Goes to the position indicated by the inlet settings and returns the result.
        /// </summary>
        /// <param name="isHeated">If false, will not rotate the sample into the heated position. This allows for a start and allows the timer on the oven to run while the start is executing.</param>
        /// <returns></returns>
        protected bool GotoSamplePosition(bool isHeated)
        {
            // Uses the same gates and tower handling as MoveOverSamplePosition. Only the 7650
            // commands differ.
            SendLinkActive();
            SetStatus("Selecting Sample Inlet");

            if (Configuration.GetInletValue(SequenceItem.Inlet).IsSingleCan()) { return true; }
            if (!IsInletCommunicating()) { return false; }

            switch (SequenceItem.Inlet)
            {
                case InletPositionTypes.Empty:
                    break;
                case InletPositionTypes.One:
                    if (Configuration.GetInletValue(SequenceItem.Inlet).IsATowerOrAny7032())
                    { return SetTowerPosition(); }
                    if (Configuration.InletOneValue.Is7650())
                    {
                        if (isHeated)
                        {
                            try
                            {
                                // The mixing oven is stopped first. The gripper is lowered into O2
                                // only when OpenOven returns true; a false from OpenOven just
                                // skips the lowering, and the method still returns true.
                                Instrument.Instrument7650.MixingOven.Stop();
                                if (Instrument.Instrument7650.RobotCommands.OpenOven())
                                {
                                    Instrument.Instrument7650.RobotCommands.LowerGripper("O2");
                                }
                                RecordTargetPositions();
                            }
                            catch (Exception ex)
                            {
                                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                                RecordTargetPositions();
                                    return SetOnErrorContinueError(ex);
                            }
                        }
                        else
                        {
                            try
                            {
                                // Unheated samples use MoveToSamplePosition here, where
                                // MoveOverSamplePosition uses GotoPosition.
                                Instrument.Instrument7650.RobotCommands.MoveToSamplePosition(SequenceItem.PositionName);
                                RecordTargetPositions();
                            }
                            catch (Exception ex)
                            {
                                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                                RecordTargetPositions();
                                    return SetOnErrorContinueError(ex);
                            }
                        }
                    }
                    break;
                case InletPositionTypes.Two:
                    if (Configuration.GetInletValue(SequenceItem.Inlet).IsATowerOrAny7032())
                    { return SetTowerPosition(); }
                    break;
                case InletPositionTypes.Three:
                    if (Configuration.GetInletValue(SequenceItem.Inlet).IsATowerOrAny7032())
                    { return SetTowerPosition(); }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Goes to the Flush port before analysis. You only need Flush and O2 during the run. This is used to flush the GC and column while waiting for a trap to cool.
        /// </summary>
        /// <returns></returns>
        protected bool GotoFlushPosition()
        {
            SendLinkActive();
            SetStatus("Selecting Flush Inlet");

            // An Empty inlet succeeds at once, before the communication check, so the Empty case
            // in the switch below is never reached.
            if (SequenceItem.Inlet == InletPositionTypes.Empty ||
                Configuration.GetInletValue(SequenceItem.Inlet).IsSingleCan()) { return true; }
            if (!IsInletCommunicating()) { return false; }

            // Only inlet one has a flush move: the 7650 robot goes to F2 and the 7410 to He.
            // Inlets Two and Three, and inlet one with another type, return true without moving.
            switch (SequenceItem.Inlet)
            {
                case InletPositionTypes.Empty:
                    break;
                case InletPositionTypes.One:
                    if (Configuration.InletOneValue.Is7650())
                    {
                        try
                        {
                            Instrument.Instrument7650.RobotCommands.MoveToSamplePosition("F2");
                            RecordTargetPositions();
                        }
                        catch (Exception ex)
                        {
                            DebugLog.WriteToLog(Paths.Current.Logs, ex);
                            RecordTargetPositions();
                            return SetOnErrorContinueError(ex);
                        }
                    }
                    else if (Configuration.InletOneValue.Is7410())
                    {
                        // Stays false when the first move throws, so a thrown exception and a
                        // false result both lead to the retry below. The first exception is only
                        // logged and never reaches the error handling.
                        bool successful = false;
                        try
                        {
                            successful = Instrument.Instrument7410.MoveToPosition("He");
                        }
                        catch (Exception ex)
                        {
                            DebugLog.WriteToLog(Paths.Current.Logs, ex);
                        }
                        // A failed or throwing move to "He" gets one retry. A retry that throws or
                        // returns false reaches the continue-on-error handling.
                        if (!successful)
                        {
                            bool retrySuccessful = false;
                            try
                            {
                                retrySuccessful = Instrument.Instrument7410.MoveToPosition("He");
                            }
                            catch (Exception ex)
                            {
                                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                                return SetOnErrorContinueError(ex);
                            }
                            // Both failing outcomes of the retry return here, so the gripper check
                            // below runs only after one of the two moves succeeded.
                            if (!retrySuccessful) { return SetOnErrorContinueError("Inlet 7410 failed to move to flush position."); }
                        }
                        // The gripper is left lowered after a successful flush move.
                        if (Instrument.Instrument7410.IsGripperRaised) { Instrument.Instrument7410.LowerGripper(); }
                    }
                    break;
                case InletPositionTypes.Two:
                    break;
                case InletPositionTypes.Three:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Goes to the Bake Port post analysis. You should never use another position during bake.
        /// </summary>
        /// <returns></returns>
        protected bool GotoF1BakePosition()
        {
            // Has the same early exits and inlet-one-only dispatch as GotoFlushPosition.
            SendLinkActive();
            SetStatus("Selecting Bake Position");

            if (SequenceItem.Inlet == InletPositionTypes.Empty ||
                    Configuration.GetInletValue(SequenceItem.Inlet).IsSingleCan()) { return true; }
            if (!IsInletCommunicating()) { return false; }

            switch (SequenceItem.Inlet)
            {
                case InletPositionTypes.Empty:
                    break;
                case InletPositionTypes.One:
                    // The 7650 robot is sent to F1. The 7410 branch repeats the flush pattern of a
                    // move to He with one retry, but leaves the gripper as it is.
                    if (Configuration.InletOneValue.Is7650())
                    {
                        try
                        {
                            Instrument.Instrument7650.RobotCommands.MoveToSamplePosition("F1");
                            RecordTargetPositions();
                        }
                        catch (Exception ex)
                        {
                            DebugLog.WriteToLog(Paths.Current.Logs, ex);
                            RecordTargetPositions();
                            return SetOnErrorContinueError(ex);
                        }
                    }
                    else if (Configuration.InletOneValue.Is7410())
                    {
                        bool successful = false;
                        try
                        {
                            successful = Instrument.Instrument7410.MoveToPosition("He");
                        }
                        catch (Exception ex)
                        {
                            DebugLog.WriteToLog(Paths.Current.Logs, ex);
                        }
                        if (!successful)
                        {
                            bool retrySuccessful = false;
                            try
                            {
                                retrySuccessful = Instrument.Instrument7410.MoveToPosition("He");
                            }
                            catch (Exception ex)
                            {
                                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                                return SetOnErrorContinueError(ex);
                            }
                            if (!retrySuccessful) { return SetOnErrorContinueError("Inlet 7410 failed to move to bake position."); }
                        }
                    }
                    break;
                case InletPositionTypes.Two:
                    break;
                case InletPositionTypes.Three:
                    break;
            }

            return true;
        }

        #endregion

        #region Check Service Routines

        /// <summary>
        /// Returns true if the GC is ready.
        /// </summary>
        /// <returns>Bool</returns>
        protected bool IsGCReady()
        {
            // Reads the 7200's GC-ready flag as it stands, with no communication check.
            return Instrument.Instrument7200.GCReady.IsGCReadyB;
        }

        /// <summary>
        /// Returns true if the inlet is communicating or singlecan. Does not include GC and Desktop Power.
        /// </summary>
        /// <returns></returns>
        protected bool IsInletCommunicating()
        {
            // Test mode makes every inlet count as communicating. Outside it, nothing counts as
            // communicating while the 7200 is not.
            if (Settings.Default.IsTestMode) { return true; }//Must be true for testing
            if (!Communication.Is7200Communicating) { return false; }//Must be true for other methods

            if (Configuration.GetInletValue(SequenceItem.Inlet).IsSingleCan()) { return true; }

            // Dispatches on the inlet type configured for the sample's inlet. A 7016 maps inlets
            // One to Three onto autosamplers 1 to 3, so a 7016 on any other inlet reports false. A
            // 7032 checks autosampler 1, and types not listed count as communicating.
            switch ((InletTypes)Configuration.GetInletValue(SequenceItem.Inlet))
            {
                case InletTypes.Error:
                    return false;
                case InletTypes.E7016CA2:
                case InletTypes.E7016D:
                    switch (SequenceItem.Inlet)
                    {
                        case InletPositionTypes.One:
                            return Instrument.RotaryAutoSamplers[1].IsCommunicating;
                        case InletPositionTypes.Two:
                            return Instrument.RotaryAutoSamplers[2].IsCommunicating;
                        case InletPositionTypes.Three:
                            return Instrument.RotaryAutoSamplers[3].IsCommunicating;
                        default:
                            return false;
                    }
                case InletTypes.E7032:
                    return Instrument.RotaryAutoSamplers[1].IsCommunicating;
                case InletTypes.E7650:
                    return Communication.Is7650Communicating;
                case InletTypes.E7410:
                    return Communication.Is7410Communicating;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Verifies the inlet position is correct.
        /// </summary>
        /// <param name="isHeated">This is true when the position should be in the oven as opposed to located above.</param>
        /// <returns>False if not valid, true if valid</returns>
        protected bool IsPositionValid(bool isHeated)
        {
            // With no inlet (a value at or below zero) or a zero sample volume there is nothing to
            // check, so the position is accepted.
            if (SequenceItem.Inlet <= 0) { return true; }
            if (SequenceItem.SampleVolume == 0) { return true; }
            if (!IsInletCommunicating()) { SetError($"Inlet {SequenceItem.Inlet} not communicating. {SequenceItem.Inlet}"); return false; }

            // Only tower and 7032 inlets report a live position here. For the 7650, the 7410 and
            // single cans, GetPosition returns the expected name or O2, so those inlets always
            // pass the comparison below.
            string position = GetPosition(isHeated);

            if (position == SequenceItem.PositionName) { return true; }
            else if (position == "O2" && isHeated) { return true; } //Position is altered slightly when heated.
            else { SetError($"Target position not reached. Cur: {position}. Tar: {SequenceItem.Position}"); return false; }
        }

        /// <summary>
        /// Returns true if the 7650 is being used.
        /// </summary>
        /// <returns></returns>
        protected bool GetIs7650Sample()
        {
            // Tests exactly the conditions under which Set7650ZoneSetpoints acts, so callers can
            // use it to see whether the 7650 takes part in this sample.
            if (SequenceItem.Inlet == InletPositionTypes.One &&
                Configuration.InletOneValue == InletTypes.E7650 &&
                Instrument.Communication.Is7650Communicating &&
                SequenceItem.SampleVolume > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if the 7410 is being used.
        /// </summary>
        /// <returns></returns>
        protected bool GetIs7410Sample()
        {
            // The 7410 counterpart: inlet one configured as a 7410, the 7410 communicating, and a
            // positive sample volume.
            if (SequenceItem.Inlet == InletPositionTypes.One &&
                Configuration.InletOneValue == InletTypes.E7410 &&
                Instrument.Communication.Is7410Communicating &&
                SequenceItem.SampleVolume > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Record Events

        /// <summary>
        /// Records ending events.
        /// </summary>
        protected virtual void RecordEndOfStepData()
        {
            // Virtual, so a derived step can add records. RecordEvent runs last and takes the end
            // time at that moment.
            RecordZoneTemperatureData();
            RecordRotaryValvePositionsData();
            RecordAutoSamplerTemperaturesData();
            RecordEvent();
        }

        /// <summary>
        /// Writes the flow fields of the QA/QC record, then completes the same record with pressure
        /// and volume data. The duration is rounded with Math.Round's default banker's rounding, so
        /// 12.6 s becomes 13 and 12.5 s becomes 12.
        /// </summary>
        protected void RecordFlowRateData(FlowTypes flowtype)
        {
            QAQCModel.Flow.HeaderId = Parameters.HeaderId;
            QAQCModel.Flow.Step = UniqueId;
            QAQCModel.Flow.FlowTypeId = (long)flowtype;
            QAQCModel.Flow.FlowRate = FlowController.FlowRate;
            QAQCModel.Flow.FlowRateSetpoint = FlowController.FlowRateSetpoint;
            QAQCModel.Flow.DurationInSeconds = (long)Math.Round(Elapsed.TotalSeconds, 0);
            QAQCModel.Flow.InitialProportionalValveDAC = FlowController.StartingDAC;
            QAQCModel.Flow.FinalProportionalValveDAC = FlowController.FinalDAC;

            RecordPressureData();
        }

        #endregion

        #region Error Handling

        /// <summary>
        /// Sets the errored message. 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isErrored"></param>
        /// <returns></returns>
        protected override bool SetError(string value, bool isErrored = true)
        {
            // The error is copied onto the sequence item only when the base reports success and a
            // sequence item exists. It copies this step's Error property as the base left it.
            bool result = base.SetError(value, isErrored);
            if (result && Parameters.SequenceItem != null) { Parameters.SequenceItem.Error = Error; }
            return result;
        }

        /// <summary>
        /// Sets the error from the exception. Returns true if the run continues on error.
        /// </summary>
        private bool SetOnErrorContinueError(Exception ex)
        {
            // Passes on only the exception message. The full exception has already been written to
            // the debug log by every caller.
            return SetOnErrorContinueError(ex.Message);
        }

        /// <summary>
        /// Sets the error message. When continue on error is enabled, the sample is marked as errored and true is returned.
        /// </summary>
        private bool SetOnErrorContinueError(string message)
        {
            // With continue-on-error enabled, the message is stored as a non-fatal error and the
            // sample is flagged, so the caller returns true and the run goes on. Otherwise the
            // step is marked errored and the caller gets false.
            if (Configuration.IsContinueOnErrorEnabled)
            {
                SetError(message, false);
                Parameters.IsSampleErrored = true;
                return true;
            }
            SetError(message, true);
            return false;
        }

        #endregion

        #region Service Routines

        /// <summary>
        /// Sets a tower position. 
        /// </summary>
        /// <returns>Returns true if the position was set successfully.</returns>
        protected bool SetTowerPosition()
        {
            try
            {
                // The position string is parsed before the tower is looked up. An exception from
                // either step is logged and becomes a step error directly, bypassing
                // continue-on-error. A missing tower or a false from GotoPosition returns false
                // without setting any error message.
                E7016Positions value = E7016PositionsConverter.GetE7016PositionFromString(SequenceItem.Position);
                RotaryInstrumentBase instrument = Instrument.RotaryAutoSamplers[SequenceItem.Inlet.ConvertToTowerSelect()];
                if (instrument == null) { return false; }
                return instrument.GotoPosition(value);
            }
            catch (Exception ex)
            {
                DebugLog.WriteToLog(Paths.Current.Logs, ex);
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
                SetError($"Inlet: {SequenceItem.Inlet} Tower failed to move to position: {SequenceItem.Position}");
            }
            return false;

        }

        /// <summary>
        /// Gets the Position as a String.
        /// </summary>
        /// <param name="isHeated"></param>
        /// <returns></returns>
        private string GetPosition(bool isHeated)
        {
            // Tower and 7032 inlets report the sequence item's tray followed by the tower's
            // current position. The 7650 reports O2 when heated, and every other case echoes
            // PositionName. An Error inlet type throws NotImplementedException.
            switch ((InletTypes)Configuration.GetInletValue(SequenceItem.Inlet))
            {
                case InletTypes.Error:
                    throw new NotImplementedException();
                case InletTypes.SingleCan:
                    return SequenceItem.PositionName;
                case InletTypes.E7016CA2:
                case InletTypes.E7016D:
                case InletTypes.E7032:
                    RotaryInstrumentBase instrument = Instrument.RotaryAutoSamplers[SequenceItem.Inlet.ConvertToTowerSelect()];
                    if (instrument == null) { return SequenceItem.PositionName; }
                    return $"{SequenceItem.Tray}{instrument.Position.ToString()}";
                case InletTypes.E7650:
                    if (isHeated) { return "O2"; }
                    else { return SequenceItem.PositionName; }
                case InletTypes.E7410:
                    return SequenceItem.PositionName;
                default:
                    return SequenceItem.PositionName;
            }
        }

        #endregion

        #region RecordEvents

        private void RecordAutoSamplerTemperaturesData()
        {
            // A 7650 on inlet one fills the 7650 record with zone temperatures and setpoints,
            // which the casts truncate to int, plus the robot's X, Y and Z and both trays. Here
            // the setpoints are the values read from the instrument, unlike the commanded X and Y
            // stored by RecordTargetPositions.
            if (SequenceItem.Inlet == InletPositionTypes.One && Parameters.Configuration.InletOneValue == InletTypes.E7650)
            {
                //QA/QC 7650 AutoSampler Event:
                QAQCModel.AS7650.HeaderId = Parameters.HeaderId;
                QAQCModel.AS7650.Step = UniqueId;
                QAQCModel.AS7650.Inlet = SequenceItem.Inlet.ToString();
                QAQCModel.AS7650.Position = SequenceItem.PositionName;
                QAQCModel.AS7650.Gripper = (int)Instrument.Instrument7650.TemperatureZones.Gripper.Value;
                QAQCModel.AS7650.GripperSetpoint = (int)Instrument.Instrument7650.TemperatureZones.Gripper.Setpoint;
                QAQCModel.AS7650.JunctionBlock = (int)Instrument.Instrument7650.TemperatureZones.Junction.Value;
                QAQCModel.AS7650.JunctionBlockSetpoint = (int)Instrument.Instrument7650.TemperatureZones.Junction.Setpoint;
                QAQCModel.AS7650.LoopValve = (int)Instrument.Instrument7650.TemperatureZones.Loop.Value;
                QAQCModel.AS7650.LoopValveSetpoint = (int)Instrument.Instrument7650.TemperatureZones.Loop.Setpoint;
                QAQCModel.AS7650.Oven = (int)Instrument.Instrument7650.TemperatureZones.Oven.Value;
                QAQCModel.AS7650.OvenSetpoint = (int)Instrument.Instrument7650.TemperatureZones.Oven.Setpoint;
                QAQCModel.AS7650.TransferLine = (int)Instrument.Instrument7650.TemperatureZones.TransferLine.Value;
                QAQCModel.AS7650.TransferLineSetpoint = (int)Instrument.Instrument7650.TemperatureZones.TransferLine.Setpoint;
                QAQCModel.AS7650.TransferLine2 = (int)Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Value;
                QAQCModel.AS7650.TransferLine2Setpoint = (int)Instrument.Instrument7650.TemperatureZones.TransferLineTo7200.Setpoint;
                QAQCModel.AS7650.X = Instrument.Instrument7650.XPosition;
                QAQCModel.AS7650.Y = Instrument.Instrument7650.YPosition;
                QAQCModel.AS7650.Z = Instrument.Instrument7650.ZPosition;
                QAQCModel.AS7650.TrayA = (int)Instrument.Instrument7650.Configuration.TrayA;
                QAQCModel.AS7650.TrayB = (int)Instrument.Instrument7650.Configuration.TrayB;
            }
            else if (SequenceItem.Inlet == InletPositionTypes.One && Parameters.Configuration.InletOneValue == InletTypes.E7410)
            {
                //QA/QC 7410 AutoSampler Event:
                QAQCModel.AS7650.HeaderId = Parameters.HeaderId;
                QAQCModel.AS7650.Step = UniqueId;
                QAQCModel.AS7650.Inlet = SequenceItem.Inlet.ToString();
                QAQCModel.AS7650.Position = SequenceItem.PositionName;
                QAQCModel.AS7650.X = Instrument.Instrument7410.Position;
            }
            else if (SequenceItem.Inlet > (int)InletPositionTypes.Empty &&
                SequenceItem.Inlet != InletPositionTypes.Four &&
                Configuration.HasTower)
            {
                RotaryInstrumentBase instrument = Instrument.RotaryAutoSamplers[SequenceItem.Inlet.ConvertToTowerSelect()];
                QAQCModel.ASRotary.HeaderId = Parameters.HeaderId;
                QAQCModel.ASRotary.Step = UniqueId;
                QAQCModel.ASRotary.Inlet = SequenceItem.Inlet.ToString();
                QAQCModel.ASRotary.RotaryValve = (int)instrument.TemperatureZones.RotaryValve.Value;
                QAQCModel.ASRotary.RotaryValveSetpoint = (int)instrument.TemperatureZones.RotaryValve.Setpoint;
                QAQCModel.ASRotary.TransferLine = (int)instrument.TemperatureZones.TransferLine.Value;
                QAQCModel.ASRotary.TransferLineSetpoint = (int)instrument.TemperatureZones.TransferLine.Setpoint;
                QAQCModel.ASRotary.Sample = (int)instrument.TemperatureZones.Sample.Value;
                QAQCModel.ASRotary.SampleSetpoint = (int)instrument.TemperatureZones.Sample.Setpoint;
            }
        }

        /// <summary>
        /// Start time comes from the step timer, and the end time is the local clock when this
        /// runs. The event's span therefore ends when RecordEndOfStepData is called, not when the
        /// step itself stopped.
        /// </summary>
        private void RecordEvent()
        {
            QAQCModel.Event.HeaderId = Parameters.HeaderId;
            QAQCModel.Event.Step = UniqueId;
            QAQCModel.Event.DurationInSeconds = (long)Math.Round(Elapsed.TotalSeconds, 0);
            QAQCModel.Event.Error = Error;
            QAQCModel.Event.StartTime = TimerStartTime;
            QAQCModel.Event.EndTime = DateTime.Now;
        }

        private void RecordPressureData()
        {
            // The current system pressure is passed to the flow controller before
            // FinalSystemPressure is read below. Every pressure and volume value is rounded to two
            // decimal places.
            FlowController.SetFinalSystemPressure(PressureSensors.System.Value);
            QAQCModel.Flow.InitialReservoirPressure = Math.Round(FlowController.InitialReservoirPressure, 2);
            QAQCModel.Flow.FinalReservoirPressure = Math.Round(FlowController.FinalReservoirPressure, 2);
            QAQCModel.Flow.InitialSystemPressure = Math.Round(FlowController.InitialSystemPressure, 2);
            QAQCModel.Flow.FinalSystemPressure = Math.Round(FlowController.FinalSystemPressure, 2);
            QAQCModel.Flow.Volume = Math.Round(FlowController.ExtendedVolume, 2);
            QAQCModel.Flow.VolumeSetpoint = Math.Round(FlowController.VolumeSetpoint, 2);
        }

        /// <summary>
        /// Loop and trap positions are stored through ToString, and the stream position through the
        /// AsString extension. Each position is paired with its sensor voltage, rounded to two
        /// places.
        /// </summary>
        private void RecordRotaryValvePositionsData()
        {
            //QA/QC Rotary Valve Position Events:
            QAQCModel.RotaryValvePosition.HeaderId = Parameters.HeaderId;
            QAQCModel.RotaryValvePosition.Step = UniqueId;
            QAQCModel.RotaryValvePosition.LoopPosition = RotaryValveController.LoopValvePosition.ToString();
            QAQCModel.RotaryValvePosition.LoopVoltage = Math.Round(VoltageSensors.Loop.Value, 2);
            QAQCModel.RotaryValvePosition.TrapPosition = RotaryValveController.TrapValvePosition.ToString();
            QAQCModel.RotaryValvePosition.TrapVoltage = Math.Round(VoltageSensors.Trap.Value, 2);
            QAQCModel.RotaryValvePosition.StreamPosition = RotaryValveController.StreamSelectValvePosition.AsString();
            QAQCModel.RotaryValvePosition.StreamVoltage = Math.Round(VoltageSensors.Stream.Value, 2);
        }

        /// <summary>
        /// Stores readings and setpoints of the 7200's zones, truncated to int. M1 to M4 take
        /// Trap1, Trap2, C2F and C2Trap in that order.
        /// </summary>
        private void RecordZoneTemperatureData()
        {
            //QA/QC Temp Zone Events:
            QAQCModel.ZoneTemperature.HeaderId = Parameters.HeaderId;
            QAQCModel.ZoneTemperature.Step = UniqueId;
            QAQCModel.ZoneTemperature.BackRotaryValvePlate = (int)Instrument.Instrument7200.TemperatureZones.BackRotary.Value;
            QAQCModel.ZoneTemperature.BackRotaryValvePlateSetpoint = (int)Instrument.Instrument7200.TemperatureZones.BackRotary.Setpoint;
            QAQCModel.ZoneTemperature.FrontRotaryValvePlate = (int)Instrument.Instrument7200.TemperatureZones.FrontRotary.Value;
            QAQCModel.ZoneTemperature.FrontRotaryValvePlateSetpoint = (int)Instrument.Instrument7200.TemperatureZones.FrontRotary.Setpoint;
            QAQCModel.ZoneTemperature.GCTransferLine = (int)Instrument.Instrument7200.TemperatureZones.GCTransferLine.Value;
            QAQCModel.ZoneTemperature.GCTransferLineSetpoint = (int)Instrument.Instrument7200.TemperatureZones.GCTransferLine.Setpoint;
            QAQCModel.ZoneTemperature.M1 = (int)Instrument.Instrument7200.TemperatureZones.Trap1.Value;
            QAQCModel.ZoneTemperature.M1Setpoint = (int)Instrument.Instrument7200.TemperatureZones.Trap1.Setpoint;
            QAQCModel.ZoneTemperature.M2 = (int)Instrument.Instrument7200.TemperatureZones.Trap2.Value;
            QAQCModel.ZoneTemperature.M2Setpoint = (int)Instrument.Instrument7200.TemperatureZones.Trap2.Setpoint;
            QAQCModel.ZoneTemperature.M3 = (int)Instrument.Instrument7200.TemperatureZones.C2F.Value;
            QAQCModel.ZoneTemperature.M3Setpoint = (int)Instrument.Instrument7200.TemperatureZones.C2F.Setpoint;
            QAQCModel.ZoneTemperature.M4 = (int)Instrument.Instrument7200.TemperatureZones.C2Trap.Value;
            QAQCModel.ZoneTemperature.M4Setpoint = (int)Instrument.Instrument7200.TemperatureZones.C2Trap.Setpoint;
            QAQCModel.ZoneTemperature.M1BulkHead = (int)Instrument.Instrument7200.TemperatureZones.M1BulkHead.Value;
            QAQCModel.ZoneTemperature.M1BulkHeadSetpoint = (int)Instrument.Instrument7200.TemperatureZones.M1BulkHead.Setpoint;
            QAQCModel.ZoneTemperature.M2BulkHead = (int)Instrument.Instrument7200.TemperatureZones.M2BulkHead.Value;
            QAQCModel.ZoneTemperature.M2BulkHeadSetpoint = (int)Instrument.Instrument7200.TemperatureZones.M2BulkHead.Setpoint;
            QAQCModel.ZoneTemperature.SampleTransferLine = (int)Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Value;
            QAQCModel.ZoneTemperature.SampleTransferLineSetpoint = (int)Instrument.Instrument7200.TemperatureZones.SampleTransferLine.Setpoint;
        }


        #endregion

        #region Data Fields
        /// <summary>
        /// Both fields are assigned once in Initialize. Derived steps reach them only through the
        /// FlowController and QAQCModel properties.
        /// </summary>
        private FlowController _FlowController;
        private QAQCModel _QAQCReportModel;

        #endregion

        #region Properties

        /// <summary>
        /// Throws ArgumentNullException, naming this class and property, when the parameters or
        /// their method are missing, so derived steps never receive a null method.
        /// </summary>
        protected TofMethod Method
        {
            get
            {
                if (Parameters != null && Parameters.Method != null) { return Parameters.Method; }
                throw new ArgumentNullException($"{nameof(MainStepBase<TofParameters, TofMethod>)}.{nameof(Method)}");
            }
        }

        /// <summary>
        /// Shortcut to the 7200's rotary valve controller, used only when recording valve
        /// positions.
        /// </summary>
        private RVController RotaryValveController
        {
            get { return Instrument.Instrument7200.RotaryValveController; } 
        }

        /// <summary>
        /// internal to disallow any changes outside this assembly. But allow tests to verify QAQC changes.
        /// </summary>
        internal QAQCModel QAQCModel => _QAQCReportModel.ShallowClone();

        protected FlowController FlowController => _FlowController;

        /// <summary>
        /// Each read goes back to Parameters, so a new sequence item on the parameters is seen at
        /// once.
        /// </summary>
        protected SequenceItem SequenceItem => Parameters.SequenceItem;

        /// <summary>
        /// Throws ArgumentNullException, naming this class and property, when either Parameters or
        /// its Temperatures is null.
        /// </summary>
        protected TemperaturesModel TemperaturesModel => Parameters?.Temperatures ?? throw new ArgumentNullException($"{nameof(MainStepBase<TofParameters, TofMethod>)}.{nameof(TemperaturesModel)}");

        #endregion
    }
}
