/*
 * Runs one C2 analysis for a sequence item, started either from a normal sequence or from a
 * real-time evacuation controller. PerformProcess first validates the method, the inlet setup and
 * the heated-sample requirements. It then creates a recording header, saves the method under that
 * header and runs the numbered steps in a fixed order. Each step runs only if no earlier step
 * failed, and most later steps also skip once the sample is flagged as errored. When a queued item
 * is next in line, the process may flush that sample before bake-out. CleanUp then maps the
 * outcome onto the item's status. GenerateC2StepsCSVReport builds the steps against a dummy item
 * only to write their CSV description.
 */
using Belrador.Common.Modules.Process;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Models.Core;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.C2.Process.Steps;
using BelraRa.Modules.C2.Process.ViewModels;
using BelraRa.Modules.C2.RTMode;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.ViewModels.C2;
using BelraRa.Modules.Sequence.Models;
using Prism.Events;
using System;
using static BelraRa.Infrastructure.Constants.Volumes;

namespace BelraRa.Modules.C2.Process
{
    internal sealed class C2Process : ProcessBase
    {
        /// <summary>
        /// Shared core object that supplies stored DAC values, temperatures, the sequence view
        /// model, communication state and configuration to every step and check here.
        /// </summary>
        private readonly Core _Core;

        internal C2Process(IEventAggregator eventAggregator, Core core) : base(eventAggregator)
        {
            _Core = core;
        }

        /// <summary>
        /// This is null until CreateHeader runs, and each run replaces it with a new recorder.
        /// OnCallBack uses it without a null check, so it works only for steps run after the header
        /// is created.
        /// </summary>
        public C2DataRecorder DataRecorder { get; private set; }

        private void WriteC2StepsCSVReport(C2Parameters parameters)
        {
            var path = string.Format("{0}{1}", Paths.Current.Logs, "C2StepReport.csv");

            LogWriter.WriteToFile(path, parameters.CSVLines, false, false);
        }

        /// <summary>
        /// Builds parameters from a fixed method path with inlet one, then constructs each step
        /// only to call StoreStepCSVLine, not to run it. The CSV file is written from
        /// parameters.CSVLines afterwards.
        /// </summary>
        internal void GenerateC2StepsCSVReport()
        {
            // Setup a dummy item
            var item = new SequenceItem
            {
                MethodName = @"C:\ZennoNor\Data\7200CTS\Methods\Default.CTSC2",
                Inlet = Infrastructure.Enums.InletPositionTypes.One
            };

            // determine values from sequence and method
            C2Parameters parameters = CreateParameters(item);

            new S01_ZoneHeatUp(_Core, parameters).StoreStepCSVLine();
            new S02_WaitGCReady(_Core, parameters).StoreStepCSVLine();
            new S03_CoolM1(_Core, parameters).StoreStepCSVLine();
            new S03B_FlushM2(_Core, parameters).StoreStepCSVLine();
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
            new S13C_C2TrapToC2F(_Core, parameters).StoreStepCSVLine();
            new S13D_C2Separation(_Core, parameters).StoreStepCSVLine();
            new S13E_WaterMgmt(_Core, parameters).StoreStepCSVLine();
            new S13F_DesorbWT(_Core, parameters).StoreStepCSVLine();
            new S13G_WT2C2FTransfer(_Core, parameters).StoreStepCSVLine();
            new S13H_StopWT2C2FTransfer(_Core, parameters).StoreStepCSVLine();
            new S14_WaitGCReady(_Core, parameters).StoreStepCSVLine();
            new S15_PreHeatM2(_Core, parameters).StoreStepCSVLine();
            new S16_M2Hold(_Core, parameters).StoreStepCSVLine();
            new S17_Inject(_Core, parameters).StoreStepCSVLine();
            new S18_SampleFlush(_Core, parameters).StoreStepCSVLine();
            new S19_PreM2BakeOut(_Core, parameters).StoreStepCSVLine();
            new S20A_BakeOut(_Core, parameters).StoreStepCSVLine();
            new S20B_BakeOut(_Core, parameters).StoreStepCSVLine();
            new S21_Delay (_Core, parameters).StoreStepCSVLine();

            WriteC2StepsCSVReport(parameters);
        }

        /// <summary>
        /// This accepts the setup when at least one inlet reports Is7032 and inlet one does not
        /// report Is7410. For example, inlet one Is7410 with inlet two Is7032 is rejected. On
        /// rejection it sets the error text and returns false.
        /// </summary>
        private bool IsInletValid(C2Parameters parameters)
        {
            if ((!parameters.Configuration.InletOneValue.Is7032() && !parameters.Configuration.InletTwoValue.Is7032()) || parameters.Configuration.InletOneValue.Is7410())
            {
                SetError("Invalid Inlet Configuration.");

                return false;
            }

            return true;
        }

        /// <summary>
        /// The return value is true on error, not on success. Status and error text are cleared
        /// first, so nothing from a previous run shows during this one.
        /// </summary>
        protected override bool PerformProcess(object obj)
        {
            var isError = false;

            SetStatus(string.Empty);
            SetError(string.Empty);

            C2Parameters parameters = null;

            //this can be either from rt mode or normal mode
            if (obj is RTEvacController rtEvacController)
                parameters = CreateParameters(rtEvacController);
            else if (obj is SequenceItem item)
                parameters = CreateParameters(item);
            else throw new Exception("Invalid C2 Process parameter");

            // IsMethodValid throws rather than returning false when the method name is empty. In
            // that case the exception leaves PerformProcess before CleanUp runs.
            if (!IsMethodValid (parameters.SequenceItem)) isError = true;

            // Validation keeps going after a failure, so the step items below are published even
            // for an invalid run.
            if (!IsInletValid(parameters)) isError = true;

            var steps = C2StepItemFactory.Create();

            PublishStepItems(steps[0], 0);
            PublishStepItems(steps[1], 1);

            // Heated-sample checks report failure by throwing. This wrapper catches the exception,
            // sets its message as the error and returns false.
            if (!IsAnalysisValidDueToMethod(parameters)) isError = true;

            if (!isError)
            {
                // use the shallow cloned method and save it to the DB first
                parameters.HeaderId = CreateHeader(parameters);
                var dataSource = new MethodDataSource("BelraRaSQL2019Entities", parameters.HeaderId);
                dataSource.SaveMethod(parameters.Method);

                // Every step below follows the same pattern: it runs only while isError is false,
                // and a false result from PerformWork sets isError. After that, all later steps
                // are skipped, but EndTime is still set and CleanUp still runs.
                if (!isError && !PerformWork(new S01_ZoneHeatUp(_Core, parameters), OnCallBack)) isError = true;

                // Process Steps.
                if (!isError && !PerformWork(new S02_WaitGCReady(_Core, parameters), OnCallBack)) isError = true;
                if (!isError && !PerformWork(new S03_CoolM1(_Core, parameters), OnCallBack)) isError = true;
                if (!isError && !PerformWork(new S03B_FlushM2(_Core, parameters), OnCallBack)) isError = true;

                // The internal-standard steps run only when the item's IntStdVolume is above
                // V_000_00.
                if (parameters.SequenceItem.IntStdVolume > V_000_00)
                {
                    if (!isError && !PerformWork(new S04_IntStdFlush(_Core, parameters), OnCallBack)) isError = true;

                    // A positive DAC stored on the core replaces the parameter's own value before
                    // trapping. After trapping, a positive result is written back. For example, if
                    // the core holds 0 the parameter keeps its value; if the trap leaves 1234, the
                    // core stores 1234 for the next run.
                    if (_Core.CoreParameters.IntStdDAC > 0)
                        parameters.IntStdDAC = _Core.CoreParameters.IntStdDAC;

                    if (!isError && !PerformWork(new S05_IntStdTrap(_Core, parameters), OnCallBack)) isError = true;

                    if (parameters.IntStdDAC > 0)
                        _Core.CoreParameters.IntStdDAC = parameters.IntStdDAC;

                    if (!isError && !PerformWork(new S05B_IntStdBleed(_Core, parameters), OnCallBack))
                        isError = true;
                }
                // S05C_CoolC2 runs whether or not any internal standard was trapped.
                if (!isError && !PerformWork(new S05C_CoolC2(_Core, parameters), OnCallBack)) isError = true;

                if (parameters.SequenceItem.CalStdVolume > V_000_00)
                {
                    if (!isError && !PerformWork(new S06_CalStdFlush(_Core, parameters), OnCallBack))
                        isError = true;

                    if (!isError && !PerformWork (new S07_CalStdTrap(_Core, parameters), OnCallBack))
                        isError = true;
                }

                if (parameters.SequenceItem.SampleVolume > V_000_00)
                {
                    // Unlike most steps, this one is run without OnCallBack, so no QAQC data is
                    // saved for it. S12A and S12B below work the same way.
                    if (!isError && !PerformWork(new S08A_XferLineFlush(_Core, parameters)))
                        isError = true;

                    if (!isError && !PerformWork(new S08B_SampleFlush(_Core, parameters), OnCallBack))
                        isError = true;

                    // IsSampleErrored is checked separately from isError. When it is set, the
                    // guarded steps are skipped without marking the run as failed. S17_Inject and
                    // the steps after it do not check it, so they still run.
                    if (!isError && !parameters.IsSampleErrored && !PerformWork(new S09_SampleTrap(_Core, parameters), OnCallBack))
                        isError = true;
                }

                if (parameters.Method.FlushVolume > V_000_00)
                {
                    if (!isError && !parameters.IsSampleErrored && !PerformWork(new S10_HeliumFlush(_Core, parameters), OnCallBack))
                        isError = true;

                    // The helium DAC is carried between runs the same way as the internal-standard
                    // DAC: read from the core when positive, and written back after trapping when
                    // positive.
                    if (_Core.CoreParameters.HeliumDAC > 0)
                        parameters.HeliumDAC = _Core.CoreParameters.HeliumDAC;

                    if (!isError && !parameters.IsSampleErrored && !PerformWork(new S11A_HeliumTrap(_Core, parameters), OnCallBack))
                        isError = true;

                    if (parameters.HeliumDAC > 0)
                        _Core.CoreParameters.HeliumDAC = parameters.HeliumDAC;
                }

                if (parameters.Method.C2PurgeVolume > V_000_00)
                {
                    if (!isError && !parameters.IsSampleErrored && !PerformWork(new S11B_C2DryPurgeVolume(_Core, parameters), OnCallBack))
                        isError = true;
                }

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S12A_M1Preflush(_Core, parameters)))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork (new S12B_CoolPurgeM1(_Core, parameters)))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S12C_PreHeatM1(_Core, parameters), OnCallBack))
                    isError = true;

                if (parameters.Method.M1M2Volume > V_000_00)
                {
                    if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13A_M1_To_M2(_Core, parameters), OnCallBack))
                        isError = true;
                    // The DAC is saved whenever isError is false, even if S13A was skipped because
                    // the sample was flagged as errored.
                    if (!isError)
                        M1M2DACHelper.SaveDAC(BelraRa.Data.Enums.MethodTypes.C2, parameters.M1M2PVEndingDAC);
                }

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13B_PreHeatC2(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13C_C2TrapToC2F(_Core, parameters), OnCallBack))
                    isError = true;

                // water transfer mode
                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13D_C2Separation(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13E_WaterMgmt(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13E1_PreheatWT(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13F_DesorbWT(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13G_WT2C2FTransfer(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S13H_StopWT2C2FTransfer(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S14_WaitGCReady(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S14B_PreHeatC2F(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S15_PreHeatM2(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !parameters.IsSampleErrored && !PerformWork(new S16_M2Hold(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !PerformWork(new S17_Inject(_Core, parameters), OnCallBack))
                    isError = true;

                // DataRecorder is already set by CreateHeader at this point.
                DataRecorder?.SaveInjectionTime(parameters);

                // This block prepares the next queued or repeat item so its sample flush happens
                // before this run's bake-out.
                if (_Core.SequenceViewModel.GetHasQueuedOrRepeatItems())
                {
                    // grab the top most item
                    var next = _Core.SequenceViewModel.GetFirstQueuedOrRepeatItem();

                    // a valid tray is selected and a 7650 is connected
                    if (((next.Tray == Infrastructure.Enums.TrayTypes.T) || ((next.Tray == Infrastructure.Enums.TrayTypes.A) || (next.Tray == Infrastructure.Enums.TrayTypes.B)) && (_Core.Communication.Is7650Communicating)))
                    {
                        if (next.SampleVolume > V_000_00)
                        {
                            // The next item gets its own parameters. Configuration comes from the
                            // core's configuration view model rather than the default file, and
                            // the method is freshly loaded from the next item's path.
                            var p = new C2Parameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);

                            p.Temperatures = _Core.Temperatures.ShallowCloneOfUnderLyingModel();

                            var m = new C2MethodViewModel();
                            m.LoadFromPath(next.MethodName);

                            p.Method = m.ShallowCloneOfUnderLyingModel();
                            p.SequenceItem = next.ShallowClone();

                            // need to fetch the next sample info.
                            var step = new S18_SampleFlush(_Core, p);

                            // When isError is already set, the short-circuit skips the flush and
                            // leaves the next item enabled. S18 runs without OnCallBack, so no
                            // QAQC data is saved for it.
                            if (isError || !PerformWork(step))
                            {
                                isError = true;
                            }
                            else
                            {
                                // The next item is disabled only after its sample flush succeeded.
                                next.IsEnabled = false;
                            }
                        }
                    }
                }
                // Bake-out and delay use this run's parameters, not the next item's.
                if (!isError && !PerformWork(new S19_PreM2BakeOut(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !PerformWork(new S20A_BakeOut(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !PerformWork(new S20B_BakeOut(_Core, parameters), OnCallBack))
                    isError = true;

                if (!isError && !PerformWork(new S21_Delay(_Core, parameters), OnCallBack))
                    isError = true;

                // EndTime is set whenever validation passed, even if a step failed.
                parameters.SequenceItem.EndTime = DateTime.Now;
            }

            // This runs for every outcome, including failed validation, with isError passed as the
            // cancellation flag.
            CleanUp(isError, parameters);

            return isError;
        }

        /// <summary>
        /// Status mapping: an error in real-time mode with a controller attached gives
        /// CanisterCleanError, and any other error gives Error. On success, Processing becomes
        /// Queued, and every other status is left as it was. The base CleanUp runs after this.
        /// </summary>
        private void CleanUp(bool isCancelled, C2Parameters parameters)
        {
            var item = parameters.SequenceItem;

            if (parameters.Configuration.IsRealTimeEnabled && parameters.RTEvacController != null && isCancelled)
            {
                item.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.CanisterCleanError;
            }
            else if (isCancelled)
            {
                item.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Error;
            }
            else
            {
                if (item.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Processing)
                {
                    item.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Queued;
                }
                else if (item.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.CanisterCleanError)
                {
                    item.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.CanisterCleanError;
                }
            }

            CleanUp();

            SetStatus(string.Empty);
        }

        /// <summary>
        /// The default configuration file is loaded again on every call. The item is stored by
        /// reference, so status and EndTime changes made through parameters land on the caller's
        /// sequence item. If the method file fails to load, the call throws with the view model's
        /// file error message.
        /// </summary>
        private C2Parameters CreateParameters(SequenceItem item)
        {
            var conf = new ConfigurationViewModel();
            conf.LoadDefaultFile();

            var method = new C2MethodViewModel();

            if (!method.LoadFromPath(item.MethodName))
                throw new Exception(method.FileErrorMessage);

            var parameters = new C2Parameters(conf.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);
            parameters.Temperatures = _Core.Temperatures.ShallowCloneOfUnderLyingModel();
            parameters.SequenceItem = item;
            parameters.Method = method.ShallowCloneOfUnderLyingModel();

            return parameters;
        }

        private C2Parameters CreateParameters(RTEvacController rtEvacController)
        {
            var item = rtEvacController.CurrentItem;

            var parameters = CreateParameters(item);
            parameters.RTEvacController = rtEvacController;

            return parameters;
        }

        /// <summary>
        /// Only methods with IsSampleHeated are checked; all others pass.
        /// </summary>
        private bool IsAnalysisValidDueToMethod(C2Parameters parameters)
        {
            try
            {
                if (parameters.Method.IsSampleHeated)
                    IsHeatedSampleValid(parameters);
            }
            catch (Exception e)
            {
                SetError(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// All four conditions must hold, and the sample volume must be above V_000_00 even when
        /// the position check passed through a standard volume. For example, IntStdVolume above
        /// V_000_00 with SampleVolume equal to V_000_00 passes IsPositionValid but throws error 114
        /// here.
        /// </summary>
        private bool IsHeatedSampleValid(C2Parameters parameters)
        {
            var isPositionSelected = IsPositionValid(parameters);
            var isSampleVolumeGreaterThanZero = parameters.SequenceItem.SampleVolume > V_000_00;
            var isHeatedMethod = parameters.Method.IsSampleHeated;
            var isOvenIsPresent = parameters.Configuration.OvenType != Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.None;

            if (isPositionSelected && isHeatedMethod && isOvenIsPresent && isSampleVolumeGreaterThanZero)
                return true;
            else
                throw new Exception(Belrador.Common.Globalization.Dictionaries.ErrorDictionary.GetErrorMessage(114));
        }

        private bool IsMethodValid(SequenceItem item)
        {
            if (string.IsNullOrEmpty(item.MethodName))
                throw new Exception(Belrador.Common.Globalization.Dictionaries.ErrorDictionary.GetErrorMessage(109));

            return true;
        }

        /// <summary>
        /// The check passes when there is a sample volume with a non-empty position, or any
        /// internal or calibration standard volume above V_000_00. Otherwise it throws error 113,
        /// which reaches SetError through IsAnalysisValidDueToMethod.
        /// </summary>
        private bool IsPositionValid(C2Parameters parameters)
        {
            if (parameters.SequenceItem.SampleVolume > V_000_00 && !string.IsNullOrEmpty(parameters.SequenceItem.Position))
                return true;
            if (parameters.SequenceItem.IntStdVolume > V_000_00)
                return true;
            if (parameters.SequenceItem.CalStdVolume > V_000_00)
                return true;

            throw new Exception(Belrador.Common.Globalization.Dictionaries.ErrorDictionary.GetErrorMessage(113));
        }

        /// <summary>
        /// PerformWork passes the step itself back. The hard cast throws if anything other than a
        /// C2StepBase arrives.
        /// </summary>
        private void OnCallBack(object obj)
        {
            var step = (C2StepBase)obj;

            DataRecorder.SaveData(step.QAQCModel);
        }

        /// <summary>
        /// Each run creates a new recorder, so data from this run's steps goes only under this
        /// run's header.
        /// </summary>
        private long CreateHeader(C2Parameters parameters)
        {
            DataRecorder = new C2DataRecorder();

            var headerId = DataRecorder.CreateHeader(_Core, parameters);
            return headerId;
        }
    }
}
