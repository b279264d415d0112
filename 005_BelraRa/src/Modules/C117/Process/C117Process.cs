/*
 * Runs one C117 analysis as an ordered chain of steps and reports whether it failed.
 * PerformProcess turns its argument into a C117Parameters object, checks the method, inlet and
 * heated-sample settings, and publishes the step lists for display. It then creates a data header
 * and runs each step through PerformWork, passing OnCallBack so each step's QAQC model reaches the
 * DataRecorder. The parameters object is shared by every step, and several DAC values are copied
 * to and from the shared Core so that a value one run leaves behind seeds the next run. CleanUp
 * then sets the sequence item's final status from the error flag. GenerateC117StepsCSVReport
 * builds the same kind of parameters without running any step and writes one CSV line per step.
 */
using Belrador.Common.Globalization.Dictionaries;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.StepStatus.Models;
using Belrador.Logging;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.C117.Process.Parameters;
using BelraRa.Modules.C117.Process.Steps;
using BelraRa.Modules.C117.Process.ViewModels;
using BelraRa.Modules.C2.RTMode;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.ViewModels.C117;
using BelraRa.Modules.Sequence.Models;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.C117.Process 
{
    /// <summary>
    /// Relies on ProcessBase for SetStatus, SetError, CleanUp and the ProcessStatusPublisher handed
    /// to each parameters object.
    /// </summary>
    internal sealed class C117Process : ProcessBase
    {
        /// <summary>
        /// Shared core passed to every step. Its CoreParameters keep DAC values between runs, and
        /// its Temperatures go into each new parameters object.
        /// </summary>
        private readonly Models.Core.Core _Core;
        internal C117Process(IEventAggregator eventAggregator, Models.Core.Core core) : base(eventAggregator)
        {
            _Core = core;
        }

        /// <summary>
        /// CreateHeader replaces this with a new recorder at the start of each run that passes
        /// validation. OnCallBack and the injection-time saves write through it, so it must exist
        /// before the first step runs.
        /// </summary>
        public C117DataRecorder DataRecorder { get; private set; }

        /// <summary>
        /// Writes the lines collected in parameters.CSVLines to C117StepReport.csv in the current
        /// logs directory.
        /// </summary>
        private void WriteC2StepsCSVReport(C117Parameters parameters)
        {
            string fileName = $"{Infrastructure.Directories.Paths.Current.Logs}{"C117StepReport.csv"}";

            LogWriter.WriteToFile(fileName, parameters.CSVLines, false, false);
        }

        /// <summary>
        /// Builds a step table without driving any step. A SequenceItem with a fixed method file
        /// and inlet One feeds CreateParameters. Each step is constructed and only asked to
        /// StoreStepCSVLine, and the lines pile up in parameters.CSVLines in call order, which
        /// becomes the row order of the file. PerformWork is never called here.
        /// </summary>
        internal void GenerateC117StepsCSVReport()
        {
            //GetC117 stuff.
            SequenceItem item = new SequenceItem()
            {
                MethodName = "C:\\SmartLabs\\Data\\7200CTS\\Methods\\Default.CTSC117",
                Inlet = InletPositionTypes.One
            };

            // CreateParameters throws with the method view model's file error if the method file
            // cannot be loaded, and then no report is written.
            C117Parameters parameters = CreateParameters(item);

            //Steps.
            new S01_ZoneHeatUp(_Core, parameters).StoreStepCSVLine();
            new S02_WaitGCReady(_Core, parameters).StoreStepCSVLine();
            new S03_CoolM1(_Core, parameters).StoreStepCSVLine();
            new S03B_FlushM2(_Core, parameters).StoreStepCSVLine();
            new S03C_PCSFlush(_Core, parameters).StoreStepCSVLine();
            new S04_IntStdFlush(_Core, parameters).StoreStepCSVLine();
            new S05_IntStdTrap(_Core, parameters).StoreStepCSVLine();
            new S05B_IntStdBleed(_Core, parameters).StoreStepCSVLine();
            new S06_CalStdFlush(_Core, parameters).StoreStepCSVLine();
            new S07_CalStdTrap(_Core, parameters).StoreStepCSVLine();
            new S08A_XferLineFlush(_Core, parameters).StoreStepCSVLine();
            new S08B_SampleFlush(_Core, parameters).StoreStepCSVLine();
            new S09_SampleTrap(_Core, parameters).StoreStepCSVLine();
            new S10_HeliumFlush(_Core, parameters).StoreStepCSVLine();
            new S11A_HeliumTrap(_Core, parameters).StoreStepCSVLine();
            new S11B_C2DryPurgeVolume(_Core, parameters).StoreStepCSVLine();
            new S12A_M1Preflush(_Core, parameters).StoreStepCSVLine();
            new S12B_CoolPurgeM1(_Core, parameters).StoreStepCSVLine();
            new S12C_PreHeatM1(_Core, parameters).StoreStepCSVLine();
            new S13A_M1_To_M2(_Core, parameters).StoreStepCSVLine();
            new S13B_PreHeatC2(_Core, parameters).StoreStepCSVLine();
            new S13C_C2TrapToC2C(_Core, parameters).StoreStepCSVLine();
            new S13D_C2CDryPurge(_Core, parameters).StoreStepCSVLine();
            new S13E_PreheatC2C(_Core, parameters).StoreStepCSVLine();
            new S13F_C2CToC2FTransfer(_Core, parameters).StoreStepCSVLine();
            new S13F_C2CToC2FTransfer(_Core, parameters).StoreStepCSVLine();
            new S14_WaitGCReady(_Core, parameters).StoreStepCSVLine();
            new S15A_AirPreflush(_Core, parameters).StoreStepCSVLine();
            new S15B_AirPurgeC2FM2Traps(_Core, parameters).StoreStepCSVLine();
            new S16A_PreheatC2F(_Core, parameters).StoreStepCSVLine();
            new S16B_C2FToM2Transfer(_Core, parameters).StoreStepCSVLine();
            new S16C_PCSDelay(_Core, parameters).StoreStepCSVLine();
            new S17A_M2Preheat(_Core, parameters).StoreStepCSVLine();
            new S17B_Inject(_Core, parameters).StoreStepCSVLine();
            new S18_SampleFlush(_Core, parameters).StoreStepCSVLine();
            new S19A_PreM2BakeOut(_Core, parameters).StoreStepCSVLine();
            new S19B_M2ForwardBakeOutByVolume(_Core, parameters).StoreStepCSVLine();
            new S19C_CoolM2(_Core, parameters).StoreStepCSVLine();
            new S19D_M1C2ForwardBake(_Core, parameters).StoreStepCSVLine();
            new S20_UltraLightBake(_Core, parameters).StoreStepCSVLine();
            new S21_Delay(_Core, parameters).StoreStepCSVLine();
            // Must come after every StoreStepCSVLine call, because it writes whatever CSVLines
            // holds at this point.
            WriteC2StepsCSVReport(parameters);
        }

        /// <summary>
        /// Sets the error text and returns false when either inlet reports Is7032 or inlet one
        /// reports Is7410. Any other combination passes.
        /// </summary>
        private bool IsInletValid(C117Parameters parameters)
        {
            bool result = true;
            if (parameters.Configuration.InletOneValue.Is7032() || parameters.Configuration.InletTwoValue.Is7032() || parameters.Configuration.InletOneValue.Is7410())
            {
                base.SetError("Invalid Inlet Configuration.");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns true when validation or any step failed and false on a completed run. isError is
        /// set by each check and then gates every step, so the first failing step stops all the
        /// steps after it.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            bool isError = false;
            //Clear Messages.
            base.SetStatus(string.Empty);
            // Both messages are cleared so that text from a previous run does not stay on display.
            base.SetError(string.Empty);

            //Construct Parameters.
            C117Parameters parameters = null;
            // A real-time evac controller supplies its current item and is attached to the
            // parameters. A bare SequenceItem is used directly. Any other argument type throws
            // before any state is touched.
            switch (obj)
            {
                case RTEvacController rtEvacController:
                    parameters = CreateParameters(rtEvacController);
                    break;

                case SequenceItem item:
                    parameters = CreateParameters(item);
                    break;

                default:
                    throw new System.Exception("Invalid C2 Process parameter");
            }

            //Validate Method.
            if (!IsMethodValid(parameters.SequenceItem)) isError = true;

            //Validate Inlet Configuration.
            if (!IsInletValid(parameters)) isError = true;

            // create steps ahead of time for display.
            ReadOnlyDictionary<int, IEnumerable<StepItem>> steps = Steps.C117StepItemFactory.Create();
            // The step lists for index 0 and 1 are published before the remaining validation, so
            // the display shows the steps even when the run is then refused.
            PublishStepItems(steps[0], 0);
            PublishStepItems(steps[1], 1);

            //Validate parameters.
            if (!IsAnalysisValidDueToMethod(parameters)) isError = true;

            // After any validation failure nothing below runs and no header is created. CleanUp
            // then marks the item cancelled.
            if (isError == false)
            {
                //Save Header.
                parameters.HeaderId = CreateHeader(parameters);
                // The header id from CreateHeader keys the saved method, so the header must exist
                // first. CreateHeader also creates the DataRecorder that OnCallBack needs.
                MethodDataSource ds = new MethodDataSource("BelraRaSQL2019Entities", parameters.HeaderId);
                ds.SaveMethod(parameters.Method);

                //Zone Heat up.
                if (isError == false && PerformWork(new S01_ZoneHeatUp(_Core, parameters), OnCallBack) == false) isError = true;

                //Wait GC ready.
                if (isError == false && PerformWork(new S02_WaitGCReady(_Core, parameters), OnCallBack) == false) isError = true;

                //Preflush
                if (isError == false && PerformWork(new S03_CoolM1(_Core, parameters), OnCallBack) == false) isError = true;
                // Each line short-circuits. Once isError is true, the step object is not even
                // created and PerformWork is not called, and a false from PerformWork sets isError
                // for every later line.
                if (isError == false && PerformWork(new S03B_FlushM2(_Core, parameters), OnCallBack) == false) isError = true;
                if (isError == false && PerformWork(new S03C_PCSFlush(_Core, parameters), OnCallBack) == false) isError = true;
                if (isError == false && PerformWork(new S03D_PreC2CM2Evac(_Core, parameters), OnCallBack) == false) isError = true;

                //Int Std
                if (parameters.SequenceItem.IntStdVolume > 0)
                {
                    if (isError == false && PerformWork(new S04_IntStdFlush(_Core, parameters), OnCallBack) == false) isError = true;
                    // A DAC the core holds from an earlier run overrides the parameters' value
                    // before trapping, and a positive value left after the step is written back.
                    // Example: the core holds 0, so the parameters keep their own starting value;
                    // if S05 leaves 1500, the core now holds 1500 and the next run starts S05 from
                    // it. A zero result never overwrites a stored value.
                    if (_Core.CoreParameters.IntStdDAC > 0) parameters.IntStdDAC = _Core.CoreParameters.IntStdDAC;
                    if (isError == false && PerformWork(new S05_IntStdTrap(_Core, parameters), OnCallBack) == false) isError = true;
                    if (parameters.IntStdDAC > 0) _Core.CoreParameters.IntStdDAC = parameters.IntStdDAC;
                    if (isError == false && PerformWork(new S05B_IntStdBleed(_Core, parameters), OnCallBack) == false) isError = true;
                }
                // Runs whether or not an internal standard was trapped.
                if (isError == false && PerformWork(new S05C_CoolC2(_Core, parameters), OnCallBack) == false) isError = true;

                //Cal Std
                if (parameters.SequenceItem.CalStdVolume > 0)
                {
                    if (isError == false && PerformWork(new S06_CalStdFlush(_Core, parameters), OnCallBack) == false) isError = true;
                    if (isError == false && PerformWork(new S07_CalStdTrap(_Core, parameters), OnCallBack) == false) isError = true;
                }

                //Sample.
                if (parameters.SequenceItem.SampleVolume > 0)
                {
                    // This call passes no OnCallBack, so OnCallBack saves no QAQC model for this
                    // step. The same holds for S12A and S12B below.
                    if (isError == false && PerformWork(new S08A_XferLineFlush(_Core, parameters)) == false) isError = true;
                    if (isError == false && PerformWork(new S08B_SampleFlush(_Core, parameters), OnCallBack) == false) isError = true;
                    // Once IsSampleErrored is set, this step and the later sample-handling steps
                    // are skipped without setting isError. The run therefore still goes on to
                    // inject and bake out.
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S09_SampleTrap(_Core, parameters), OnCallBack) == false) isError = true;
                }

                // flush sample and bulb
                if (parameters.Method.FlushVolume > 0)
                {
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S10_HeliumFlush(_Core, parameters), OnCallBack) == false) isError = true;
                    // Uses the same carry-over as the internal-standard DAC. A positive core value
                    // seeds the helium trap, and a positive value left by the step replaces the
                    // stored one.
                    if (_Core.CoreParameters.HeliumDAC > 0) parameters.HeliumDAC = _Core.CoreParameters.HeliumDAC;
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S11A_HeliumTrap(_Core, parameters), OnCallBack) == false) isError = true;
                    if (parameters.HeliumDAC > 0) _Core.CoreParameters.HeliumDAC = parameters.HeliumDAC;
                }

                // C2 dry purge
                if (parameters.Method.C2DryPurgeVolume > 0)
                {
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S11B_C2DryPurgeVolume(_Core, parameters), OnCallBack) == false) isError = true;
                }

                //Cool Pre Heat M1.
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S12A_M1Preflush(_Core, parameters)) == false) isError = true;
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S12B_CoolPurgeM1(_Core, parameters)) == false) isError = true;
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S12C_PreHeatM1(_Core, parameters), OnCallBack) == false) isError = true;

                //Transfer M1 to M2.
                if (parameters.Method.M1M2Volume > 0)
                {
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S13A_M1_To_M2(_Core, parameters), OnCallBack) == false) isError = true;
                    // The M1M2 ending DAC is saved for the method type whenever no error has
                    // occurred so far, even if the sample has been flagged as errored.
                    if (isError == false) M1M2DACHelper.SaveDAC(MethodTypes.C117, parameters.M1M2PVEndingDAC);
                }

                // preheat c2 - for transfer to c2f
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S13B_PreHeatC2(_Core, parameters), OnCallBack) == false) isError = true;
                if (parameters.Method.C2TransferVolume > 0)
                {
                    // C2FlowPVStartingDAC here, and C2CDryPurgePVStartingDAC below, use the same
                    // carry-over through CoreParameters as the internal-standard and helium DACs.
                    if (_Core.CoreParameters.C2FlowPVStartingDAC > 0) parameters.C2FlowPVStartingDAC = _Core.CoreParameters.C2FlowPVStartingDAC;
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S13C_C2TrapToC2C(_Core, parameters), OnCallBack) == false) isError = true;
                    if (parameters.C2FlowPVStartingDAC > 0) _Core.CoreParameters.C2FlowPVStartingDAC = parameters.C2FlowPVStartingDAC;
                }

                // C2 - Dry purge
                if (parameters.Method.C2CDryPurgeVolume > 0)
                {
                    if (_Core.CoreParameters.C2CDryPurgePVStartingDAC > 0) parameters.C2CDryPurgePVStartingDAC = _Core.CoreParameters.C2CDryPurgePVStartingDAC;
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S13D_C2CDryPurge(_Core, parameters), OnCallBack) == false) isError = true;
                    if (parameters.C2CDryPurgePVStartingDAC > 0) _Core.CoreParameters.C2CDryPurgePVStartingDAC = parameters.C2CDryPurgePVStartingDAC;
                }

                //C2C - Transfer to c2f
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S13E_PreheatC2C(_Core, parameters), OnCallBack) == false) isError = true;
                if (parameters.Method.C2CTransferVolume > 0)
                {
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S13F_C2CToC2FTransfer(_Core, parameters), OnCallBack) == false) isError = true;
                }

                //Final C2-C/M2 Evac
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S13G_FinalC2CM2Evac(_Core, parameters), OnCallBack) == false) isError = true;

                // wait for GC
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S14_WaitGCReady(_Core, parameters), OnCallBack) == false) isError = true;

                //Air Preflush
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S15A_AirPreflush(_Core, parameters), OnCallBack) == false) isError = true;

                //Air Purge C2F/PCS
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S15B_AirPurgeC2FM2Traps(_Core, parameters), OnCallBack) == false) isError = true;

                // heat c2f to transfer to pcs/m2
                if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S16A_PreheatC2F(_Core, parameters), OnCallBack) == false) isError = true;
                // With FID enabled, S26 desorbs C2 and the injection time is saved before S17B.
                // Otherwise the transfer to M2, the PCS delay and the M2 preheat come first, and
                // the time is saved after S17B. In both branches S17B checks only isError, not
                // IsSampleErrored.
                if (parameters.Method.IsFIDEnabled)
                {
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S26_FIDC2Desorb(_Core, parameters), OnCallBack) == false) isError = true;

                    // save injection time
                    DataRecorder?.SaveInjectionTime(parameters);

                    // start the run.
                    if (isError == false && PerformWork(new S17B_Inject(_Core, parameters), OnCallBack) == false) isError = true;
                }
                else
                {
                    // transfer to M2
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S16B_C2FToM2Transfer(_Core, parameters), OnCallBack) == false) isError = true;
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S16C_PCSDelay(_Core, parameters), OnCallBack) == false) isError = true;

                    // heat m2 to release to m2c
                    if (isError == false && parameters.IsSampleErrored == false && PerformWork(new S17A_M2Preheat(_Core, parameters), OnCallBack) == false) isError = true;

                    // start the run.
                    if (isError == false && PerformWork(new S17B_Inject(_Core, parameters), OnCallBack) == false) isError = true;

                    // save injection time
                    DataRecorder?.SaveInjectionTime(parameters);
                }

                //Pre-M2 Bakeout.
                if (isError == false && PerformWork(new S19A_PreM2BakeOut(_Core, parameters), OnCallBack) == false) isError = true;
                // The bakeout and delay steps check only isError, so they also run after a sample
                // error.
                if (isError == false && PerformWork(new S19B_M2ForwardBakeOutByVolume(_Core, parameters), OnCallBack) == false) isError = true;
                if (isError == false && PerformWork(new S19C_CoolM2(_Core, parameters), OnCallBack) == false) isError = true;
                if (isError == false && PerformWork(new S19D_M1C2ForwardBake(_Core, parameters), OnCallBack) == false) isError = true;
                if (isError == false && PerformWork(new S19E_M1C2ForwardBake2(_Core, parameters), OnCallBack) == false) isError = true;
                if (isError == false && PerformWork(new S20_UltraLightBake(_Core, parameters), OnCallBack) == false) isError = true;
                if (isError == false && PerformWork(new S21_Delay(_Core, parameters), OnCallBack) == false) isError = true;

                // EndTime is set whenever validation passed, even when a later step failed.
                parameters.SequenceItem.EndTime = DateTime.Now;
            }

            // isError is passed as CleanUp's cancellation flag, so any failure is reported as a
            // cancellation.
            CleanUp(isError, parameters);

            return isError;
        }

        /// <summary>
        /// Sets the sequence item's final status, then calls the base cleanup and clears the status
        /// text.
        /// </summary>
        private void CleanUp(bool isCancelled, C117Parameters parameters)
        {
            SequenceItem item = parameters.SequenceItem;

            // The RT status is chosen only when real-time is enabled in the configuration, a
            // controller was supplied and the run failed. Example: a SequenceItem argument leaves
            // RTEvacController null, so a failed run becomes Cancelled.
            if ((parameters.Configuration.IsRealTimeEnabled && parameters.RTEvacController != null) & isCancelled)
            {
                item.Status = SequenceStatus.RTEvacCancelled;
            }
            else if (isCancelled)
            {
                item.Status  = SequenceStatus.Cancelled;
            }
            else
            {
                //Leave status as is if still processing.
                if (item.Status != SequenceStatus.Processing)
                {
                    if (item.Status == SequenceStatus.RTEvac)
                    {
                        //Clear Sequence item.
                        item.Status = SequenceStatus.None;
                    }
                    else if (item.Status == SequenceStatus.RTEvacCancelled)
                    {
                        item.Status = SequenceStatus.RTEvacCancelled;
                    }
                }
            }

            base.CleanUp();
            base.SetStatus(string.Empty);
        }
        
        /// <summary>
        /// Loads the default configuration file and the method file named by item.MethodName, and
        /// throws the view model's FileErrorMessage if the method cannot be loaded. The parameters
        /// receive the configuration, method and core temperature models through
        /// ShallowCloneOfUnderLyingModel, along with the base ProcessStatusPublisher.
        /// </summary>
        private C117Parameters CreateParameters(SequenceItem item)
        {
            //Load Configuration.
            ConfigurationViewModel configurationVm = new ConfigurationViewModel();
            configurationVm.LoadDefaultFile();
            //Load Method.
            C117MethodViewModel methodVm = new C117MethodViewModel();
            if (methodVm.LoadFromPath(item.MethodName) == false) throw new System.Exception(methodVm.FileErrorMessage);

            //Create Parameters.
            C117Parameters parameters = new C117Parameters(configurationVm.ShallowCloneOfUnderLyingModel(), base.ProcessStatusPublisher)
            {
                Temperatures = _Core.Temperatures.ShallowCloneOfUnderLyingModel(),
                SequenceItem = item,
                Method = methodVm.ShallowCloneOfUnderLyingModel()
            };

            return parameters;
        }

        /// <summary>
        /// Uses the controller's CurrentItem and keeps the controller on the parameters, which lets
        /// CleanUp choose RTEvacCancelled.
        /// </summary>
        private C117Parameters CreateParameters(RTEvacController rtEvacController)
        {
            SequenceItem item = rtEvacController.CurrentItem;
            C117Parameters parameters = CreateParameters(item);
            parameters.RTEvacController = rtEvacController;
            return parameters;
        }

        /// <summary>
        /// Checks only methods with IsSampleHeated. The bool from IsHeatedSampleValid is not used;
        /// only its exception matters, and the caught message becomes the process error. Example: a
        /// heated-sample method with a Cold oven type throws InvalidHeatedSampleConfig, which is
        /// set as the error, and the method returns false.
        /// </summary>
        private bool IsAnalysisValidDueToMethod(C117Parameters parameters)
        {
            try
            {
                if (parameters.Method.IsSampleHeated) IsHeatedSampleValid(parameters);
            }
            catch (Exception e)
            {
                base.SetError(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// All four conditions must hold: a valid position, a sample volume above zero, a
        /// heated-sample method and a non-Cold oven type; otherwise it throws. Example:
        /// SampleVolume 0 with IntStdVolume 5 passes IsPositionValid but fails hasSampleVolume, so
        /// it throws.
        /// </summary>
        private bool IsHeatedSampleValid(C117Parameters parameters)
        {
            bool hasPosition = IsPositionValid(parameters);
            bool hasSampleVolume = parameters.SequenceItem.SampleVolume > 0;
            bool parameterHasHeatedSample = parameters.Method.IsSampleHeated;
            bool configurationHasHeatedSample = parameters.Configuration.OvenType != Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.Cold;

            if (hasPosition && parameterHasHeatedSample && configurationHasHeatedSample && hasSampleVolume) return true;
            else throw new Exception(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.InvalidHeatedSampleConfig));
        }

        /// <summary>
        /// Returns true for any non-empty method name and otherwise throws the invalid-method
        /// message, so it never returns false.
        /// </summary>
        private bool IsMethodValid(SequenceItem item)
        {
            if (string.IsNullOrEmpty(item.MethodName) == false) return true;
            else throw new Exception(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.InvalidMethod));
        }

        /// <summary>
        /// A position string is needed only when there is sample volume, and a positive internal or
        /// calibration standard volume passes without one. Example: SampleVolume 10 with an empty
        /// Position and both standard volumes at 0 throws InvalidPosition.
        /// </summary>
        private bool IsPositionValid(C117Parameters parameters)
        {
            if ((parameters.SequenceItem.SampleVolume > 0) && (string.IsNullOrEmpty(parameters.SequenceItem.Position) == false)) return true;
            else if (parameters.SequenceItem.IntStdVolume > 0) return true;
            else if (parameters.SequenceItem.CalStdVolume > 0) return true;
            else throw new Exception(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.InvalidPosition));
        }

        /// <summary>
        /// Expects a C117StepBase as its argument and saves that step's QAQC model. DataRecorder
        /// must already have been created by CreateHeader.
        /// </summary>
        private void OnCallBack(object obj)
        {
            // save the data
            C117StepBase step = (C117StepBase)obj;
            DataRecorder.SaveData(step.QAQCModel);
        }

        /// <summary>
        /// Creates a fresh recorder for this run and returns the header id it writes from the core
        /// and the parameters.
        /// </summary>
        private long CreateHeader(C117Parameters parameters)
        {
            DataRecorder = new C117DataRecorder();
            long id = DataRecorder.CreateHeader(_Core, parameters);
            return id;
        }
    }
}
