/*
 * Top-level instrument core that starts the application's processes and polls the instrument on a
 * timer. Initialize builds the up-time publisher, the aggregated busy state, the process map and
 * the configuration, sequence and temperature view models. It then checks the database, the loaded
 * configuration file and the backplane type. A failed check sets an error, publishes a busy state
 * under Core/Default and returns before the timer starts. On success it starts the idle-setpoints
 * process and the timer, whose Tick reports safety trips and sends the link keep-alive. Dispose
 * switches the heaters, valves and mixing oven off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Belrador.Common.Extensions;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.Common.Modules.ApplicationStatus.ViewModels;
using Belrador.Common.Modules.Timers;
using Belrador.IMS.Models;
using Belrador.Instruments.AutoSamplers.Rotary.Controllers;
using Belrador.Instruments.AutoSamplers.Rotary.Maps;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Models;
using BelraRa.Data;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Interfaces;
using BelraRa.Infrastructure.Maps;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.CoolDown.Process;
using BelraRa.Modules.IdleSetpoints.Process;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Infrastructure.ViewModels;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Modules.Temperatures.Models;
using BelraRa.Modules.Temperatures.ViewModels;
using Prism.Events;
using System.Diagnostics;
using BelraRa.Models.Instruments;
using System.Windows;
using System.Configuration;
using Belrador.Logging;
using Belrador.SL2.Interfaces;

namespace BelraRa.Models.Core
{
    internal sealed class Core : CoreBase, IRefreshable, IDisposable
    {
        #region Fields
        /// <summary>
        /// Combines the busy states of the process names listed in the startup parameters. IsBusy
        /// reads it, and Tick skips its work while it is true.
        /// </summary>
        private AggregatedIsBusyViewModel _AggregatedIsBusyViewModel;


        private ApplicationUpTimePublisher _ApplicationUpTimePub;
        private IdleSetpointsProcess _IdleSetpointsProcess;

        private CoolDownProcess _CoolDownProcess;

        /// <summary>
        /// Startup parameters supplied by the caller. Initialize reads the busy process names and
        /// the configuration view model from them.
        /// </summary>
        private I7200StartupParameters _StartupParameters;

        private readonly BelraRa.Models.Instruments.Instrument _Instrument;
        #endregion
        #region Constructors

        internal Core(IEventAggregator eventAggregator, Instruments.Instrument instrument, I7200StartupParameters startupParameters)
            : base(eventAggregator, instrument)
        {
            UniqueId = nameof(Core);
            CoreParameters = new CoreParameters();

            _StartupParameters = startupParameters;
            _Instrument = instrument;

            // Runs after the fields above are assigned, since Initialize reads _StartupParameters
            // and passes this core to the process map.
            Initialize();
        }
        #endregion

        #region Properties
        public CoreParameters CoreParameters { get; }
        public BelradorCommand ClearErrorCommand { get; private set; }

        public ConfigurationViewModel ConfigurationViewModel { get; private set; }

        public SequenceViewModel SequenceViewModel { get; private set; }
        #endregion

        #region Internal Properties

        internal ProcessMap ProcessMap { get; private set; }
        internal TemperaturesSub Temperatures { get; private set; }

        #endregion


        #region Public Properties


        public bool IsBusy => _AggregatedIsBusyViewModel.IsBusy;

        #endregion
        #region IRefreshable Properties
        /// <summary>
        /// Republishes the current Error through the status publisher; the null-conditional skips
        /// the call when no publisher exists.
        /// </summary>
        public void Refresh()
        {
            ProcessStatusPublisher?.SetError(Error);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Starts the idle-setpoints process with no argument. Initialize calls it once every
        /// startup check has passed.
        /// </summary>
        internal void IdleSetpoints()
        {
            _IdleSetpointsProcess.Start(null);
        }

        /// <summary>
        /// Runs the cool-down process through its start command rather than a direct Start call.
        /// </summary>
        internal void CoolDownProcess()
        {
            _CoolDownProcess.StartCommand.Execute(null);
        }



        /// <summary>
        /// Each tick updates the up-time. Everything else waits until no watched process is busy,
        /// so a running process holds back both the trip error and the keep-alive.
        /// </summary>
        protected override void Tick()
        {
            _ApplicationUpTimePub.UpdateUpTime();

            if (IsBusy == false)
            {
                // While a safety is tripped, the tripped zones are reported as the core's error.
                if (IsAnySafetyTripped)
                {
                    // Builds the error text from the entries whose trip flag is set. string.Join
                    // uses each entry's ToString, so two tripped entries rendering as Trap1 and
                    // M1BulkHead give "Heater safety has been tripped: Trap1, M1BulkHead".
                    List<ISafetyTripInfo> tripList = SafetyTrips.AllSafetyTripInfo.Where(q => q.IsSafetyTripped)?.ToList();


                    // If the overall trip flag is set but no entry reports a trip, no error is
                    // written on this tick.
                    if (tripList != null && tripList.Any())
                    {
                        string trippedZones = string.Join(", ", tripList);

                        string descriptionTripText = $"Heater safety has been tripped: {trippedZones}";

                        SetError(descriptionTripText);
                    }
                }
                SendLinkActive();
            }
        }




        /// <summary>
        /// Takes the last row of the Versions set in the order the query returns it and accepts
        /// only the exact string 1.1. An empty set, any other version or a query exception all lead
        /// to the install error and a false result.
        /// </summary>
        private bool CheckForVersionCompatibility(BelraRaSQL2019Entities db)
        {
            string currentVersion = string.Empty;

            try
            {
                var dbVersion = db.Versions;

                if (dbVersion.Count() > 0)
                {
                    currentVersion = dbVersion.ToList().Last().DatabaseVersion;

                    if (currentVersion == "1.1")
                    {
                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                DebugLog.WriteToLog(Infrastructure.Directories.Paths.Current.Logs, ex, "");
            }

            SetError($"Please Install Database Version {"1.1"}.");
            return false;
        }

        /// <summary>
        /// Succeeds as soon as the Versions set has at least one row. An empty set or a query that
        /// throws counts as an incompatible database and sets an error naming the entry assembly's
        /// version.
        /// </summary>
        private bool CheckForVersionTable(BelraRaSQL2019Entities db)
        {

            try
            {
                var dbVersion = db.Versions;

                if (dbVersion.Count() > 0)
                    return true;

            }
            catch (Exception ex)
            {
                DebugLog.WriteToLog(Infrastructure.Directories.Paths.Current.Logs, ex, "");
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }

            SetError($"Database Version 1.0 is not compatible with {Assembly.GetEntryAssembly().GetName().Version.ToString()}.");
            return false;
        }

        #endregion

        #region Private Methods

        private void ClearErrorExecute(object obj)
        {
            ClearError();
        }
        private void ConfigureLocalTimer()
        {
            // Disables the timer's time-out before Initialize calls StartTimer.
            IsTimeOutEnabled = false;
        }
        private void Initialize()
        {
            // Up-time is measured from the moment the core is built.
            _ApplicationUpTimePub = new ApplicationUpTimePublisher(EventAggregator, DateTime.Now);
            _AggregatedIsBusyViewModel = new AggregatedIsBusyViewModel(
                EventAggregator,
                _StartupParameters.BusyStateProcessNames,
                null,
                false);

            // The process map receives this core, and both processes are looked up by type so the
            // Start helpers above can run them later.
            ProcessMap = new ProcessMap(EventAggregator, this);
            _IdleSetpointsProcess = ProcessMap.GetProcess<IdleSetpointsProcess>(ProcessType.IdleSetpoints);
            _CoolDownProcess = ProcessMap.GetProcess<CoolDownProcess>(ProcessType.CoolDown);

            // View models are created before the database check, so they exist even when startup
            // stops early.
            InitializeViewModels();

            ClearErrorCommand = new BelradorCommand(ClearErrorExecute);

            // Each failing check below publishes the core as busy under the same Core/Default
            // names its status publisher uses, then returns. The timer is then never started and
            // Tick never runs.
            if (InitializeSQL2015() == false)
            {
                EventAggregator?.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, "Core", "Default", null));
                return;
            }

            // Requires a loaded configuration file; without one an error asks the user to
            // configure and restart.
            if (ConfigurationViewModel.IsFileLoaded == false)
            {
                SetError("Please configure your 7200 and restart.");
                EventAggregator?.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, "Core", "Default", null));
                return;
            }

            if (ConfigurationViewModel.BackplaneType == BackplaneTypes.Unknown)
            {
                SetError("Please configure and save your 7200 back plane version, then restart.");
                EventAggregator?.GetEvent<IsBusyChangedEvent>().Publish(new IsBusyChangedEventArgs(true, "Core", "Default", null));
                return;
            }

            // Reached only when the database, configuration file and backplane checks have all
            // passed.
            IdleSetpoints();

            ConfigureLocalTimer();
            StartTimer();

        }


        private void InitializeConfigurationViewModel()
        {
            // The configuration view model comes from the startup parameters and is not created
            // here. It must be set before InitializeSequenceViewModel clones its model.
            ConfigurationViewModel = _StartupParameters.Configuration;
        }

        private void InitializeSequenceViewModel()
        {
            SequenceViewModel = new SequenceViewModel(EventAggregator, ConfigurationViewModel.ShallowCloneOfUnderLyingModel());
        }

        /// <summary>
        /// Opens the context through the named connection string and returns true only when both
        /// version checks pass. UpdateDataBase then runs, and its own failures are logged without
        /// changing the result. Exceptions from opening the context are logged and shown as the
        /// error.
        /// </summary>
        private bool InitializeSQL2015()
        {
            try
            {
                using (var db = new BelraRaSQL2019Entities("BelraRaSQL2019Entities"))
                {
                    if (CheckForVersionTable(db) == true)
                    {
                        if (CheckForVersionCompatibility(db) == true)
                        {
                            //Now Update to New Compatible Version
                            UpdateDataBase(db);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                DebugLog.WriteToLog(Infrastructure.Directories.Paths.Current.Logs, ex, "");
                SetError($"Initialize SQL2019 {ex.Message}");
            }

            return false;
        }

        /// <summary>
        /// Ensures a data-point type with id 1 and value IsContinueOnErrorEnabled exists. The
        /// existence check means repeated startups add it at most once. Errors here are only
        /// logged.
        /// </summary>
        private void UpdateDataBase(BelraRaSQL2019Entities db)
        {
            try
            {
                List<OtherDataPointType> otherDataTypes = db.OtherDataPointTypes.ToList();

                if (!otherDataTypes.Exists(qry => qry.OtherDataPointTypeId == 1))
                {
                    OtherDataPointType newDataPoint = new OtherDataPointType();

                    newDataPoint.OtherDataPointTypeId = 1;
                    newDataPoint.Value = "IsContinueOnErrorEnabled";

                    db.OtherDataPointTypes.Add(newDataPoint);
                    db.SaveChanges();
                }
            }
            catch(Exception ex)
            {
                DebugLog.WriteToLog(Infrastructure.Directories.Paths.Current.Logs, ex, "");
            }
        }

        /// <summary>
        /// A temporary temperatures view model loads the default file, and its model is cloned
        /// before the view model is disposed. TemperaturesSub is built from that clone.
        /// </summary>
        private void InitializeTemperaturesViewModel()
        {
            TemperaturesModel temperaturesModel = new TemperaturesModel();
            using (TemperaturesViewModel temperaturesViewModel = new TemperaturesViewModel())
            {
                temperaturesViewModel.LoadDefaultFile();
                temperaturesModel = temperaturesViewModel.ShallowCloneOfUnderLyingModel();
            }
            Temperatures = new TemperaturesSub(EventAggregator, temperaturesModel);
        }

        /// <summary>
        /// Order matters: the sequence view model clones the configuration's model, so the
        /// configuration comes first.
        /// </summary>
        private void InitializeViewModels()
        {
            InitializeConfigurationViewModel();
            InitializeSequenceViewModel();
            InitializeTemperaturesViewModel();
        }

        #endregion

        #region IDisposable Support Properties

        private bool _Disposed;
        #endregion
        #region IDisposable Support Methods
        /// <summary>
        /// Disposal switches off the 7200 heater zones and valves and stops the 7650 mixing oven,
        /// each only when that instrument exists. _Disposed guards this shutdown, while
        /// base.Dispose runs on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    if(Instrument != null)
                    {
                        if(Instrument.Instrument7200 != null)
                        {
                            Instrument.Instrument7200.TemperatureZones.TurnOffAllZones();
                            Instrument.Instrument7200.Valves.TurnOffAllValves();
                        }

                        if(Instrument.Instrument7650 != null)
                        {
                            Instrument.Instrument7650.MixingOven.Stop();
                        }
                    }
                }

                _Disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
