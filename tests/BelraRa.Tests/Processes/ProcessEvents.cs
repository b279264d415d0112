using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using Belrador.SL2.Models.Base;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The statuses and errors the processes publish, followed as the status bar follows them, and
    /// the running step whose clock a test plays forward past a wait no setting shortens.
    /// </summary>
    internal sealed class ProcessEvents
    {
        /// <summary>The time a step started, which its waits count from.</summary>
        internal static readonly FieldInfo StepStartTime = typeof(TimerBase).GetField("<TimerStartTime>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly List<StatusChangedEventArgs> _Statuses = new List<StatusChangedEventArgs>();
        private readonly List<ErrorChangedEventArgs> _Errors = new List<ErrorChangedEventArgs>();

        internal ProcessEvents(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e => { lock (_Statuses) _Statuses.Add(e); }, true);
            eventAggregator.GetEvent<ErrorChangedEvent>().Subscribe(e => { lock (_Errors) _Errors.Add(e); }, true);
        }

        internal string LastStatus(ProcessBase process)
        {
            lock (_Statuses)
                return _Statuses.LastOrDefault(s => s.Filter == process.Name)?.Value;
        }

        /// <summary>
        /// The statuses the process showed, each in the given short form (without its running
        /// count), once in a row.
        /// </summary>
        internal string[] Walk(ProcessBase process, Func<string, string> shortForm)
        {
            lock (_Statuses)
            {
                var walk = new List<string>();
                foreach (var status in _Statuses.Where(s => s.Filter == process.Name).Select(s => shortForm(s.Value)))
                    if (walk.Count == 0 || walk[walk.Count - 1] != status)
                        walk.Add(status);
                return walk.ToArray();
            }
        }

        /// <summary>The errors the process published.</summary>
        internal string[] Errors(ProcessBase process) => Errors(process.Name);

        /// <summary>The errors the process of the given name published (one a process starts inside it).</summary>
        internal string[] Errors(string processName)
        {
            lock (_Errors)
                return _Errors.Where(e => e.Filter == processName && !string.IsNullOrEmpty(e.Value)).Select(e => e.Value).ToArray();
        }

        /// <summary>The step the process is running, or the one its sub-process is running.</summary>
        internal static TimerBase RunningStepOrSubProcessStep(ProcessBase process)
            => (TimerBase)typeof(ProcessBase).GetMethod("GetRunningStep", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(process, null);

        /// <summary>The step the process is running.</summary>
        internal static TimerBase RunningStep(ProcessBase process)
            => (TimerBase)typeof(ProcessBase).GetField("_CurrentStep", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(process);

        /// <summary>The sensor reads the given value (board 0 less the zero, times the gain).</summary>
        internal static void Read(ICalibration<double> sensor, double value)
        {
            sensor.Zero.SetValue(-value * 1000 / sensor.Gain.Value);
            Assert.True(SpinWait.SpinUntil(() => Math.Abs(sensor.Value - value) < 0.001, 5000));
        }
    }
}
