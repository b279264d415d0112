using Belrador.IMS;
using Belrador.IMS.Enums;
using Belrador.Logging;
using Belrador.SL2.Interfaces;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Configuration.Models;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Belrador.Common.Functions.Formats.DateTimes;
using Belrador.Common.Functions.Formats.Status;
using BelraRa.Infrastructure.Directories;

namespace BelraRa.Infrastructure.Models.Steps.Base
{
    /// <summary>
    /// Typed step base that exposes its parameters; the process status publisher is taken from
    /// those parameters, so they must be non-null when the step is constructed.
    /// </summary>
    internal abstract class StepBase<TofParameters> : StepBase
        where TofParameters : ParametersBase
    {
        public StepBase(CoreBase core, TofParameters parameters, string id)
            : base(core, parameters.ProcessStatusPublisher, id)
        {
            Parameters = parameters;
        }
        /// <summary>
        /// Read-only shortcut to the configuration carried by the parameters; it reflects whatever
        /// the parameters object currently holds.
        /// </summary>
        protected ConfigurationModel Configuration
        {
            get
            {
                return Parameters.Configuration;
            }
        }

        protected virtual TofParameters Parameters { get; private set; }
    }
    /// <summary>
    /// Common behaviour for timed process steps: valve moves, heater safety checks on every tick,
    /// status text formatting and error text prefixing.
    /// </summary>
    internal abstract class StepBase
        : CoreBase
    {
        #region Construction and Destruction

        public StepBase(CoreBase core, Belrador.Common.Modules.Process.IProcessStatusPublisher processStatusPublisher, string id)
            : base(core, processStatusPublisher)
        {
            // The same id serves as unique id, group id and description until a derived step
            // overrides them.
            UniqueId = id;
            GroupId = id;
            Description = id;
            // default 60 minutes.  Each step could have smaller timeout min.  
            TimeOutMinutes = 60;
            // Timeout checking is on by default, so a step that never finishes is stopped after
            // the timeout unless a derived step turns it off.
            IsTimeOutEnabled = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Valves are commanded only until one attempt succeeds; after that the cached flag is
        /// returned and no further move is sent while the flag stays true.
        /// </summary>
        protected bool SetValvesAndGetSuccess(EightPortValvePositions sv, TrapValvePositions tv, LoopValvePositions lv)
        {
            // In test mode no hardware is touched, and the flag is left unchanged.
            if (BelraRa.Properties.Settings.Default.IsTestMode)
                return true;

            if (!IsValveMovementFinished)
                IsValveMovementFinished = SetValves(sv, tv, lv);

            return IsValveMovementFinished;
        }


        /// <summary>
        /// Sends one combined move for the eight-port, trap and loop valves and passes any
        /// controller message on as the step status.
        /// </summary>
        private bool SetValves(EightPortValvePositions sv, TrapValvePositions tv, LoopValvePositions lv)
        {
            var success = Instrument.Instrument7200.RotaryValveController.SetValves(
                sv, tv, lv);
            if (!string.IsNullOrWhiteSpace(Instrument.Instrument7200.RotaryValveController.ValveStatusMessage))
                SetStatus(Instrument.Instrument7200.RotaryValveController.ValveStatusMessage);
            if (success)
            {
                // The step timer restarts once the valves are in place, so time spent moving
                // valves does not count toward the step's timed duration.
                ResetTimerStartTime();
                return true;
            }

            return false;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// The full exception is written to the log file, but only its message is shown as the step
        /// error, and the step is marked errored.
        /// </summary>
        protected override void OnErrorThrown(Exception ex)
        {
            // Log the entire exception with stack trace.
            DebugLog.WriteToLog(BelraRa.Infrastructure.Directories.Paths.Current.Logs, ex);
            SetError(ex.Message, true);
        }

        protected bool IsValveMovementFinished { get; set; }
        #endregion

        /// <summary>
        /// Runs at the start of every tick: keeps the link marked active, then aborts the step if
        /// any heater safety has tripped.
        /// </summary>
        protected override void OnTickBeginning()
        {
            SendLinkActive();
            if (IsAnySafetyTripped)
            {
                // The overall trip flag can be set while no single entry reports tripped; in that
                // case nothing is thrown and the tick carries on.
                var trips = SafetyTrips.AllSafetyTripInfo.Where(q => q.IsSafetyTripped)?.ToList();
                if (trips != null && trips.Any())
                {
                    var formattedTrips = string.Join(", ", trips);
                    var msg = $"Heater safety has been tripped: {formattedTrips}";
                    // The exception is expected to go through the error handler, which turns it
                    // into the step's error status.
                    throw new Exception(msg);
                }
            }

        }

        #region Protected Status Update Methods


        /// <summary>
        /// Takes a status message and the setpoint TimeSpan and appends a readable seconds representation. 
        /// </summary>
        /// <param name="message">Status message to append the seconds readable setpoint.</param>
        /// <param name="actual">Describes the actual value of the process.</param>
        /// <param name="setpoint">Describes the setpoint (goal) of the process.</param>
        protected void SetStatusBySeconds(string message, TimeSpan actual, TimeSpan setpoint)
        {
            base.SetStatus(Seconds.Format(message, actual, setpoint));
        }

        /// <summary>
        /// Takes a status message and the setpoint in seconds and appends a readable seconds representation. 
        /// </summary>
        /// <param name="message">Status message to append the seconds readable setpoint.</param>
        /// <param name="actual">Describes the actual value of the process.</param>
        /// <param name="setpoint">Describes the setpoint (goal) of the process.</param>
        protected void SetStatusBySeconds(string message, double actual, double setpoint)
        {
            base.SetStatus(Seconds.Format(message, actual, setpoint));
        }

        /// <summary>
        /// Takes a status message and the setpoint TimeSpan and appends a readable minutes representation.  
        /// </summary>
        /// <param name="message">Status message to append the minutes readable setpoint.</param>
        /// <param name="actual">Describes the actual value of the process.</param>
        /// <param name="setpoint">Describes the setpoint (goal) of the process.</param>
        protected void SetStatusByMinutes(string message, TimeSpan actual, TimeSpan setpoint)
        {
            base.SetStatus(Minutes.Format(message, actual, setpoint));
        }

        /// <summary>
        /// Takes a status message and the setpoint in minutes and appends a readable minutes representation. 
        /// </summary>
        /// <param name="message">Status message to append the minutes readable setpoint.</param>
        /// <param name="actual">Describes the actual value of the process in minutes.</param>
        /// <param name="setpoint">Describes the setpoint (goal) of the process in minutes.</param>
        protected void SetStatusByMinutes(string message, double actual, double setpoint)
        {
            base.SetStatus(Minutes.Format(message, actual, setpoint));
        }

        /// <summary>
        /// The shown temperature is pulled one degree toward the setpoint to hide small jitter.
        /// With setpoint 100: 99.4 shows as 100, 103 as 102, and 95 as 96.
        /// </summary>
        protected void SetStatusByTemperature(string message, double actual, double setpoint)
        {
            double actualAdjusted = GetAdjustedValue(actual, setpoint);
            base.SetStatus(Temperatures.Format(message, actualAdjusted, setpoint));
        }
        private double GetAdjustedValue(double actual, double setpoint, double plusMinusVariance = 1)
        {
            double diff = Math.Abs(setpoint - actual);
            if (diff <= plusMinusVariance)
                return setpoint;

            if (actual > setpoint)
                return actual - plusMinusVariance;

            return actual + plusMinusVariance;
        }
        /// <summary>
        /// Every error message gets the step id as a prefix, and "Error:" is added only when the
        /// text lacks it. Id "Heat" with "too hot" becomes "Heat) Error: too hot". A null value
        /// throws.
        /// </summary>
        protected virtual bool SetError(string value, bool isErrored = true)
        {
            string myValue = string.Empty;
            if (value.Contains("Error:"))
                myValue = string.Format("{0}) {1}", UniqueId, value);
            else
                myValue = string.Format("{0}) Error: {1}", UniqueId, value);

            base.IsErrored = isErrored;
            return base.SetError(myValue);
        }
        #endregion

        #region IDisposable Support
        private bool _Disposed; // To detect redundant calls   

        /// <summary>
        /// Calling this again does nothing; the base class is disposed only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {

            }

            base.Dispose(disposing);
            _Disposed = true;
        }
        #endregion
    }
}
