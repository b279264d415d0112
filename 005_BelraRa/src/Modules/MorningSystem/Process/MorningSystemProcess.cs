/*
 * Runs the morning system sequence. It first checks that the 7200 is communicating. It then builds
 * one parameter object from the configuration and temperature models, and runs steps S01, S02 and
 * S03 in that order. The first step that `PerformWork` reports as failed stops the remaining
 * steps. After the steps, it cleans up and returns the instrument to idle setpoints. The method
 * returns true when the run was cancelled.
 */
using Belrador.Common.Globalization.Dictionaries;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using Belrador.Instruments;
using Belrador.IMS.Enums;
using BelraRa.Models.Core;
using BelraRa.Modules.MorningSystem.Process.Parameters;
using BelraRa.Modules.MorningSystem.Process.Steps;
using Prism.Events;

namespace BelraRa.Modules.MorningSystem.Process
{
   internal sealed class MorningSystemProcess : ProcessBase
   {
      private readonly Core _Core;

      internal MorningSystemProcess(IEventAggregator eventAggregator, Core core) : base(eventAggregator)
      {
         _Core = core;
      }

      protected override bool PerformProcess(object obj)
      {
         bool isCancelled = false;

         SetStatus(MessageDictionary.GetMessage(MessageDictionary.Messages.AcquiringInstrumentStatus));
         SetError(string.Empty);

         // This early return also skips CleanUp and IdleSetpoints, so the status and error text
         // set here stay visible.
         if (_Core.Communication.Is7200Communicating == false)
         {
            SetStatus(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.UnableToCommunicateWith7200));
            SetError(ErrorDictionary.GetErrorMessage(ErrorDictionary.ProcessError.UnableToCommunicateWith7200));

            isCancelled = true;
            return isCancelled;
         }

         if (!IsValid())
         {
            isCancelled = true;
            return isCancelled;
         }

         // All three steps share this one parameter object, which holds the configuration, the
         // process status publisher and the temperatures.
         MorningSystemParameters p = new MorningSystemParameters(_Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), ProcessStatusPublisher);
         p.Temperatures = _Core.Temperatures.ShallowCloneOfUnderLyingModel();

         // Each step runs only while isCancelled is still false. For example, if S02 fails, S03 is
         // never built.
         if (!isCancelled)
         {
            S01 s1 = new S01(_Core, p);
            if (!PerformWork(s1))
               isCancelled = true;
         }

         if (!isCancelled)
         {
            S02 s2 = new S02(_Core, p);
            if (!PerformWork(s2))
               isCancelled = true;
         }

         if (!isCancelled)
         {
            S03 s3 = new S03(_Core, p);
            if (!PerformWork(s3))
               isCancelled = true;
         }
         p = null;
         CleanUp(isCancelled);

         // This runs whether or not a step failed, but only once the communication check has
         // passed.
         _Core.IdleSetpoints();

         return isCancelled;
      }

      /// <summary>
      /// Status is cleared only on success, so after a cancel the last status text stays on screen.
      /// </summary>
      private void CleanUp(bool isCancelled)
      {
         if (!isCancelled)
            SetStatus(string.Empty);

         CleanUp();
      }

      private bool IsValid()
      {
         return true;
      }
   }
}
