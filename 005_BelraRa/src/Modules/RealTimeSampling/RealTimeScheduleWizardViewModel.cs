/*
 * Turns the real-time method settings and the configured durations into one day of scheduled
 * sequence items. Whenever the method, the real-time switch or a duration changes, it rebuilds the
 * shared sequence collection and then raises OnRealTimeScheduleLoaded. Method edits also start a
 * single delayed save of the method defaults, while duration edits save the configuration at once.
 * Both change handlers do nothing while the busy view model reports work in progress. A
 * method-file command lets the user pick the cal std or sample run method through a file dialog
 * filtered by the default method type.
 */
using Belrador.Common.Modules.ApplicationStatus.ViewModels;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.RealTimeSampling.Method;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Sequence.ViewModels;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BelraRa.Modules.RealTimeSampling
{
    public sealed class RealTimeScheduleWizardViewModel : BelradorViewModelBase
    {
        /// <summary>
        /// Leaves the configuration and sequence null; IsSequenceGridVisible then reports true.
        /// </summary>
        public RealTimeScheduleWizardViewModel() { }

        internal RealTimeScheduleWizardViewModel(IEventAggregator eventAggregator, SequenceViewModel sequenceViewModel,
            ConfigurationViewModel configurationViewModel, bool loadRealTimeSchedule = true)
            : base(eventAggregator)
        {
            _SequenceViewModel = sequenceViewModel;
            // Both change handlers return early while this reports busy.
            IsBusyViewModel = new IsBusyViewModel(eventAggregator, "SequenceProcess");
            _ConfigurationViewModel = configurationViewModel;
            _ConfigurationViewModel.PropertyChanged += _Configuration_PropertyChanged;
            // Defaults are loaded before the PropertyChanged handler is attached, so values set by
            // the load do not trigger a rebuild or a delayed save.
            RealTimeMethodViewModel.LoadDefaultFile();
            RealTimeMethodViewModel.PropertyChanged += RealTimeMethodViewModel_PropertyChanged;
            MethodNameCommand = new BelradorCommand(MethodNameExecute, true);

            // The non-short-circuit & evaluates both flags, and both must be true.
            // RealTimeScheduleViewModel passes false and triggers the load itself after
            // subscribing to the loaded event.
            if (_ConfigurationViewModel.IsRealTimeEnabled & loadRealTimeSchedule) LoadRealTimeSchedule();
        }

        #region " Properties "
        public IsBusyViewModel IsBusyViewModel { get; }

        public bool IsSequenceGridVisible
        {
            // True when the configuration is missing or real-time mode is off. Its change is
            // raised by the IsRealTimeEnabled branch of the configuration handler.
            get { return _ConfigurationViewModel?.IsRealTimeEnabled != true; }
        }

        public RealTimeMethodViewModel RealTimeMethodViewModel { get; } = new RealTimeMethodViewModel();

        /// <summary>
        /// Pass-through to the configuration. When the configuration raises the change,
        /// _Configuration_PropertyChanged saves the configuration and rebuilds the schedule.
        /// </summary>
        public double RTEvacPreFlushDuration
        {
            get { return _ConfigurationViewModel.RTEvacPreFlushDuration; }
            set { _ConfigurationViewModel.RTEvacPreFlushDuration = value; }
        }

        public double RTSamplingDuration
        {
            get { return _ConfigurationViewModel.RTSamplingDuration; }
            set { _ConfigurationViewModel.RTSamplingDuration = value; }
        }
        #endregion

        #region " Commands "
        public BelradorCommand MethodNameCommand { get; }
        #endregion

        #region " Events "
        /// <summary>
        /// Raised at the end of every LoadRealTimeSchedule, after the collection has been refilled.
        /// </summary>
        public event EventHandler OnRealTimeScheduleLoaded;
        #endregion

        #region " Methods "
        /// <summary>
        /// Appends two scheduled tray S items named "1" and "2" that use the default CTSC2 method
        /// and 50 internal standard. The first is a sample run with 250 sample volume; the second
        /// is a cal std run with 250 cal std volume.
        /// </summary>
        public void AddDemoItems()
        {
            int sequenceIndex = 1;

            SequenceItem Item1 = new SequenceItem()
            {
                Name = sequenceIndex.ToString(),
                Status = SequenceStatus.Scheduled,
                Tray = TrayTypes.S,
                MethodName = $"{Paths.Current.Methods}Default.{MethodTypes.CTSC2}",
                IntStdVolume = 50,
                SampleVolume = 250
            };

            _SequenceViewModel.Collection.Add(Item1);

            sequenceIndex++;

            SequenceItem Item2 = new SequenceItem()
            {
                Name = sequenceIndex.ToString(),
                Status = SequenceStatus.Scheduled,
                Tray = TrayTypes.S,
                MethodName = $"{Paths.Current.Methods}Default.{MethodTypes.CTSC2}",
                IntStdVolume = 50,
                CalStdVolume = 250
            };

            _SequenceViewModel.Collection.Add(Item2);
        }

        /// <summary>
        /// Rebuilds the whole collection for today from a copy of the method taken once at the
        /// start. Slots start at midnight and are interval hours apart while i &lt; 24 / interval,
        /// so interval 5 gives 0, 5, 10, 15 and 20 o'clock. The cal std run is placed once. Either
        /// the slot whose hour equals its hour is converted, or, when its hour lies strictly
        /// between a slot and the next, an extra cal std item is added after that slot.
        /// </summary>
        internal void LoadRealTimeSchedule()
        {
            _SequenceViewModel.Collection.Clear();

            //clone the method (just the values not all the extra dialog properties)
            var clonedMethod = RealTimeMethodViewModel.ShallowCloneOfUnderLyingModel();

            double samplingDuration = _ConfigurationViewModel.RTSamplingDuration;
            double evacPreFlushDuration = _ConfigurationViewModel.RTEvacPreFlushDuration;
            double interval = clonedMethod.RealTimeScheduleInterval;
            double samplerCount = 24 / interval;

            // True means no cal std still needs placing: either none is scheduled or it has
            // already been placed.
            bool IsRunNow = clonedMethod.CalStandardRunSchedule == null;
            // Set after a cal std item is inserted; it shifts inlet parity by one so that inlets
            // keep alternating.
            bool IsInjectionRequired = false;
            bool IsCalRunned = false;

            // More than 24 runs, or an interval that is not a whole number of hours, means times
            // need minutes. Despite its name, this flag is only the minute-resolution switch.
            if (samplerCount > 24 || interval % 1 != 0) IsCalRunned = true;

            for (int i = 0; i < samplerCount; i++)
            {
                bool IsCalStdRunRequired = false;
                bool IsSTDAutoInserted = false;

                DateTime Schedule = DateTime.Now;

                if (IsCalRunned)
                {
                    // Example: interval 1.5 puts slot 3 at 270 minutes, which is 04:30.
                    int totalMin = Convert.ToInt32(i * interval * 60);
                    int hr = totalMin / 60;
                    int min = totalMin % 60;

                    Schedule = new DateTime(Schedule.Year, Schedule.Month, Schedule.Day, hr, min, 0);
                }
                else
                    Schedule = new DateTime(Schedule.Year, Schedule.Month, Schedule.Day, Convert.ToInt32(i * interval), 0, 0);

                int sequenceIndex = i;

                // An even index uses inlet Two and an odd index uses Three. Example with interval
                // 6 and cal std at 08:00: 00:00 gets Two, 06:00 Three, the inserted 08:00 Two, and
                // 12:00 gets index 3 and so Three.
                if (IsInjectionRequired) sequenceIndex++;

                InletPositionTypes Inlet = InletPositionTypes.Two;

                if (sequenceIndex % 2 > 0) Inlet = InletPositionTypes.Three;

                if (!IsRunNow)
                {
                    // Only hours are compared, so in minute mode the first slot in the cal std
                    // hour is converted, whatever its minutes.
                    IsCalStdRunRequired = Schedule.Hour == clonedMethod.CalStandardRunSchedule.Value.Hour;

                    if (!IsCalStdRunRequired)
                    {
                        // The cap at 24 lets a cal std hour after the last slot still be inserted.
                        // With interval 5 and cal std at 22, slot 20 gives min(25, 24) = 24, and
                        // 20 < 22 < 24.
                        double nextSTDInterval = Math.Min((i + 1) * interval, 24);

                        if (nextSTDInterval <= 24)
                        {
                            if (clonedMethod.CalStandardRunSchedule.Value.Hour > Schedule.Hour &&
                                clonedMethod.CalStandardRunSchedule.Value.Hour < nextSTDInterval)
                            {
                                IsSTDAutoInserted = true;
                            }
                        }
                    }
                }

                // A converted slot uses the cal std method, internal standard and cal std volume,
                // with sample volume 0. Other slots keep the sample run values, with cal std
                // volume 0.
                string methodName = clonedMethod.RTSampleRunMethodName;

                if (IsCalStdRunRequired) methodName = clonedMethod.CalStdRunMethodName;

                double sampleVolume = clonedMethod.SampleVolume;

                if (IsCalStdRunRequired) sampleVolume = 0;

                double calStdVolume = 0;

                if (IsCalStdRunRequired) calStdVolume = clonedMethod.CalStdVolume;

                double intStdVolume = clonedMethod.RTSampleRunIntStdVolume;

                if (IsCalStdRunRequired) intStdVolume = clonedMethod.CalStdRunIntStdVolume;

                SequenceItem sequenceItem = new SequenceItem()
                {
                    Inlet = Inlet,
                    RealTime = Schedule,
                    Status = SequenceStatus.Scheduled,
                    MethodName = methodName,
                    IntStdVolume = intStdVolume,
                    CalStdVolume = calStdVolume,
                    SampleVolume = sampleVolume
                };

                // Every generated item carries the evac pre-flush and sampling durations read from
                // the configuration at the start.
                sequenceItem.GetRTData().EvacPreflushDurationMinutes = evacPreFlushDuration;
                sequenceItem.GetRTData().SamplingDuration = samplingDuration;

                _SequenceViewModel.Collection.Add(sequenceItem);

                // The inserted cal std takes the opposite inlet to the slot just added. It is
                // timed on the hour of the cal std schedule, with its minutes dropped.
                if (IsSTDAutoInserted)
                {
                    if (Inlet == InletPositionTypes.Two)
                        Inlet = InletPositionTypes.Three;
                    else if (Inlet == InletPositionTypes.Three)
                        Inlet = InletPositionTypes.Two;

                    SequenceItem sequenceItemSTD = new SequenceItem()
                    {
                        Inlet = Inlet,
                        RealTime = new DateTime(Schedule.Year, Schedule.Month, Schedule.Day, clonedMethod.CalStandardRunSchedule.Value.Hour, 0, 0),
                        Status = SequenceStatus.Scheduled,
                        MethodName = clonedMethod.CalStdRunMethodName,
                        IntStdVolume = clonedMethod.CalStdRunIntStdVolume,
                        CalStdVolume = clonedMethod.CalStdVolume,
                        SampleVolume = 0
                    };

                    sequenceItemSTD.GetRTData().EvacPreflushDurationMinutes = evacPreFlushDuration;
                    sequenceItemSTD.GetRTData().SamplingDuration = samplingDuration;

                    _SequenceViewModel.Collection.Add(sequenceItemSTD);

                    IsInjectionRequired = true;
                    IsRunNow = true;
                }
                else if (IsCalStdRunRequired && !IsRunNow)
                    IsRunNow = true;
            }

            RaiseOnRealTimeScheduleLoaded();
        }

        /// <summary>
        /// Keeps every item with a positive cal std volume plus the first other item and removes
        /// the rest. Removals are collected first and applied after the loop, so the collection is
        /// not modified while it is being enumerated.
        /// </summary>
        internal void ShowDemoRealTimeSchedule()
        {
            var sequenceItemRemovalList = new System.Collections.Generic.List<SequenceItem>();
            var isFirst = true;

            foreach (SequenceItem sequenceItem in _SequenceViewModel.Collection)
            {
                if (sequenceItem.CalStdVolume > 0)
                {
                    // Cal Std items are kept
                }
                else if (isFirst)
                {
                    isFirst = false;
                }
                else sequenceItemRemovalList.Add(sequenceItem);
            }

            foreach (var item in sequenceItemRemovalList)
                _SequenceViewModel.Collection.Remove(item);
        }

        /// <summary>
        /// Toggling real-time clears the collection and then either rebuilds the schedule or
        /// restores the single-can items, and finally refreshes grid visibility.
        /// </summary>
        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsBusyViewModel.IsBusy) return;

            if (e.PropertyName == nameof(_ConfigurationViewModel.IsRealTimeEnabled))
            {
                _SequenceViewModel.Collection.Clear();

                if (_ConfigurationViewModel.IsRealTimeEnabled)
                    LoadRealTimeSchedule();
                else
                    _SequenceViewModel.Collection.AddSingleCanItems();

                RaisePropertyChanged(nameof(IsSequenceGridVisible));
            }
            else if (e.PropertyName == nameof(_ConfigurationViewModel.RTEvacPreFlushDuration)
                || e.PropertyName == nameof(_ConfigurationViewModel.RTSamplingDuration))
            {
                // Saves the configuration defaults and rebuilds so every item picks up the new
                // durations. It then re-raises the same name, which matches this class's
                // pass-through properties, so their bindings refresh.
                _ConfigurationViewModel.SaveDefaultCommand.Execute(null);
                if (_ConfigurationViewModel.IsRealTimeEnabled) LoadRealTimeSchedule();
                RaisePropertyChanged(e.PropertyName);
            }
        }

        /// <summary>
        /// Same filter scheme as in RealTimeScheduleViewModel, plus a CTSC117 case. Example:
        /// CTSC117 without Has7650 gives "CTSC117 (*.CTSC117)|*.CTSC117|All files (*.*)|*.*".
        /// </summary>
        private string BuildDialogFilter()
        {
            string retValue = string.Empty;

            switch (_ConfigurationViewModel.DefaultMethod)
            {
                case MethodTypes.MIL:
                case MethodTypes.DotMIL:
                    retValue = string.Format("{0} (*.{1})|*.{1}", nameof(MethodTypes.MIL), nameof(MethodTypes.MIL));
                    break;

                case MethodTypes.CTS:
                    retValue = string.Format("{0} (*.{1})|*.{1}", nameof(MethodTypes.CTS), nameof(MethodTypes.CTS));

                    if (_ConfigurationViewModel.Has7650)
                        retValue += string.Format("|{0} (*.{1})|*.{1}", nameof(MethodTypes.MIL), nameof(MethodTypes.MIL));

                    break;

                case MethodTypes.CTSC2:
                    retValue = string.Format("{0} (*.{1})|*.{1}", nameof(MethodTypes.CTSC2), nameof(MethodTypes.CTSC2));

                    if (_ConfigurationViewModel.Has7650)
                        retValue += string.Format("|{0} (*.{1})|*.{1}", nameof(MethodTypes.MIL), nameof(MethodTypes.MIL));

                    break;

                case MethodTypes.CTSC117:
                    retValue = string.Format("{0} (*.{1})|*.{1}", nameof(MethodTypes.CTSC117), nameof(MethodTypes.CTSC117));

                    if (_ConfigurationViewModel.Has7650)
                        retValue += string.Format("|{0} (*.{1})|*.{1}", nameof(MethodTypes.MIL), nameof(MethodTypes.MIL));

                    break;
            }

            retValue += "|All files (*.*)|*.*";

            return retValue;
        }

        private void MethodNameExecute(object obj)
        {
            // Parameter is "CAL" or "RT", case-insensitive; any other value changes nothing, nor
            // does a cancelled dialog.
            if (obj == null) return;

            string fileName = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                DefaultExt = Data.Enums.MethodTypesConverter.GetExtensionsString(_ConfigurationViewModel.DefaultMethod),
                Filter = BuildDialogFilter(),
                FilterIndex = 1,
                InitialDirectory = Paths.Current.Methods,
                ShowHelp = false
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                fileName = openFileDialog.FileName;
            else
                return;

            // The parameter is upper-cased before comparing, so "cal" and "Cal" also match.
            if (obj.ToString().ToUpper() == "CAL")
                RealTimeMethodViewModel.CalStdRunMethodName = fileName;
            else if (obj.ToString().ToUpper() == "RT")
                RealTimeMethodViewModel.RTSampleRunMethodName = fileName;
        }

        /// <summary>
        /// RequireSave and FileSavedAt changes are ignored, so only setting changes rebuild the
        /// schedule and start a save. The save is debounced: the first change schedules
        /// SaveNewDefault 30 seconds later and sets _IsSaving, and further changes within that
        /// window only rebuild.
        /// </summary>
        private void RealTimeMethodViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(RealTimeMethodViewModel.RequireSave)) return;
            if (e.PropertyName == nameof(RealTimeMethodViewModel.FileSavedAt)) return;
            if (IsBusyViewModel.IsBusy) return;

            if (_ConfigurationViewModel.IsRealTimeEnabled) LoadRealTimeSchedule();

            if (_IsSaving) return;

            _IsSaving = true;
            // The continuation is not awaited; the save runs once the delay ends, whatever changes
            // arrive meanwhile.
            Task.Delay(30000).ContinueWith(_ => SaveNewDefault());
        }

        private void RaiseOnRealTimeScheduleLoaded()
        {
            OnRealTimeScheduleLoaded?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Saves the method defaults, then clears _IsSaving so the next change can schedule another
        /// save.
        /// </summary>
        private void SaveNewDefault()
        {
            RealTimeMethodViewModel.SaveDefaultCommand.Execute(null);
            _IsSaving = false;
        }
        #endregion

        #region " Private Members "
        /// <summary>
        /// Shared configuration that also supplies the durations and the default method type used
        /// here.
        /// </summary>
        readonly ConfigurationViewModel _ConfigurationViewModel;
        /// <summary>
        /// Shared sequence list that LoadRealTimeSchedule clears and refills.
        /// </summary>
        readonly SequenceViewModel _SequenceViewModel;

        /// <summary>
        /// True while a delayed save is pending.
        /// </summary>
        bool _IsSaving;
        #endregion
    }
}
