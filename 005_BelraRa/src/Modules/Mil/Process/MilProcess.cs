/*
 * Runs one Mil sequence item as a fixed chain of thirteen steps, S01 through S13, that all share
 * one MilParameters object. That object is built from the default configuration, the current
 * temperatures and the method file named by the item. PerformProcess marks the item Running and
 * then hands each step to PerformWork in order. The first step that reports failure stops the
 * chain, and the item ends as Completed or Cancelled. Every step reaches the instruments through
 * the same Core instance the process was built with.
 */
using Belrador.Common.Globalization.Dictionaries;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.Timers;
using BelraRa.Models.Core;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.ViewModels.Mil;
using BelraRa.Modules.Mil.Process.Parameters;
using BelraRa.Modules.Mil.Process.Steps;
using BelraRa.Modules.Sequence.Models;
using Prism.Events;
using System;

namespace BelraRa.Modules.Mil.Process
{
    internal sealed class MilProcess : ProcessBase
    {
        /// <summary>
        /// Instrument core handed to every step, and read for the current temperatures when the
        /// parameters are built.
        /// </summary>
        private readonly Core _Core;
        #region Constructors

        internal MilProcess(IEventAggregator eventAggregator, Core core) : base(eventAggregator)
        {
            _Core = core;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns true when the run was cancelled and false when every step succeeded. obj must be
        /// a SequenceItem, or the cast throws InvalidCastException.
        /// </summary>
        protected override Boolean PerformProcess(Object obj)
        {
            Boolean process_cancelled = false;
            var item = (SequenceItem)obj;

            // An item with no method name throws here, before any parameters are built or the
            // status is changed.
            if (!IsMethodValid(item))
                process_cancelled = true;

            // CreateParameters throws if the method file fails to load, and the item status has
            // not yet been touched at that point.
            var parameters = CreateParameters(item);
            // Set before the first step, so the item reads Running while the steps execute.
            parameters.SequenceItem.Status = SequenceStatus.Running;
            parameters.SequenceItem.IsEnabled = false;

            if (!process_cancelled)
            {
                // Each line runs only if every earlier step succeeded. Once PerformWork returns
                // false, process_cancelled is true and the remaining steps are skipped. For
                // example, a failed S06 means S07_Pressurize through S13 never run.
                if (!process_cancelled && !PerformWork(new S01(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S02(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S03(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S04(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S05(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S06(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S07_Pressurize(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S08(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S09(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S10(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S11(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S12(_Core, parameters))) process_cancelled = true;
                if (!process_cancelled && !PerformWork(new S13(_Core, parameters))) process_cancelled = true;

                // Stamped after the chain, whether it finished or stopped early.
                parameters.SequenceItem.EndTime = DateTime.Now;

            }

            // Completed only when all thirteen steps returned true.
            if (!process_cancelled) parameters.SequenceItem.Status = SequenceStatus.Completed;

            else parameters.SequenceItem.Status = SequenceStatus.Cancelled;

            parameters = null;
            return process_cancelled;
        }

        private void CleanUp(Boolean isCancelled)
        {
            base.CleanUp();
            SetStatus(String.Empty);
        }

        /// <summary>
        /// Builds the shared parameters. It loads the default configuration file, then loads the
        /// method from the path in MethodName, and throws with the method view model's
        /// FileErrorMessage if that load fails. The result carries the configuration, the status
        /// publisher, the temperatures, the sequence item and the method model, and it is the one
        /// instance every step receives.
        /// </summary>
        private MilParameters CreateParameters(SequenceItem item)
        {
            var cvm = new ConfigurationViewModel();
            cvm.LoadDefaultFile();

            var mvm = new MilMethodViewModel();

            if (!mvm.LoadFromPath(item.MethodName))
                throw new Exception(mvm.FileErrorMessage);

            var parameters = new MilParameters(cvm.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);

            parameters.Temperatures = _Core.Temperatures.ShallowCloneOfUnderLyingModel();
            parameters.SequenceItem = item;
            parameters.Method = mvm.ShallowCloneOfUnderLyingModel();

            return parameters;
        }

        /// <summary>
        /// Returns true for any non-empty method name. A null or empty name throws with the message
        /// looked up under error code 109 instead of returning false.
        /// </summary>
        private Boolean IsMethodValid(SequenceItem item)
        {
            if (!String.IsNullOrEmpty(item.MethodName))
                return true;
            else
                throw new Exception(ErrorDictionary.GetErrorMessage(109));
        }

        private Boolean IsPositionValid(MilParameters parameters)
        {
            if (parameters.SequenceItem.SampleVolume > 0 && !String.IsNullOrEmpty(parameters.SequenceItem.Position))
                return true;
            else if (parameters.SequenceItem.IntStdVolume > 0)
                return true;
            else if (parameters.SequenceItem.CalStdVolume > 0)
                return true;
            else
                throw new Exception(ErrorDictionary.GetErrorMessage(113));
        }
        #endregion Methods
    }
}
