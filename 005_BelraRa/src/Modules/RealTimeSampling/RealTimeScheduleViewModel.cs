/*
 * Backs a two-row grid of editable run templates, one for sample runs and one for the calibration
 * standard run, which mirror the settings of the wizard's real-time method. PropertyChanged
 * handlers push edits made to a template into that method view model. The wizard's schedule-loaded
 * event is used to write a readable summary of run times into each template's Notes. The
 * method-file command opens a file dialog whose filter follows the configured default method type.
 * The chosen path is written into whichever template row was passed as the parameter.
 */
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Sequence.ViewModels;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BelraRa.Modules.RealTimeSampling
{
    public sealed class RealTimeScheduleViewModel : BelradorViewModelBase
    {
        /// <summary>
        /// Display names for the two template rows; they only set SequenceItem.Name.
        /// </summary>
        private const string CAL_STD_TEMPLATE_NAME = "Cal Std Run";
        private const string SAMPLE_TEMPLATE_NAME = "Sample Run";

        /// <summary>
        /// Source of DefaultMethod, Has7650 and IsRealTimeEnabled. The full constructor receives
        /// the shared instance; the parameterless one creates its own.
        /// </summary>
        readonly ConfigurationViewModel _Configuration;

        #region " Properties "
        public SequenceItem CalStandardRunTemplate { get; } = new SequenceItem() { Name = CAL_STD_TEMPLATE_NAME };

        /// <summary>
        /// Receives the two templates in each constructor, sample first, so the grid shows the
        /// sample row above the cal std row.
        /// </summary>
        public SequenceCollection Collection { get; } = new SequenceCollection();

        public SequenceItem SampleRunTemplate { get; } = new SequenceItem() { Name = SAMPLE_TEMPLATE_NAME };

        #endregion

        #region " Commands "
        public BelradorCommand MethodNameCommand { get; private set; }
        #endregion

        public RealTimeScheduleWizardViewModel RealTimeScheduleWizardViewModel { get; }

        /// <summary>
        /// Shared sequence list whose RealTime entries feed the sample run summary. It stays null
        /// when the parameterless constructor is used.
        /// </summary>
        public SequenceViewModel SequenceViewModel { get; }

        /// <summary>
        /// Read once from application settings at construction. The property has no setter, so
        /// later setting changes are not reflected.
        /// </summary>
        public bool ShowRealTimeDiagnostics { get; }

        /// <summary>
        /// Builds a standalone instance with its own configuration and wizard and with both
        /// templates pointing at a fixed default method file. No event handlers are attached,
        /// SequenceViewModel stays null and no schedule is loaded.
        /// </summary>
        public RealTimeScheduleViewModel()
        {
            _Configuration = new ConfigurationViewModel();

            RealTimeScheduleWizardViewModel = new RealTimeScheduleWizardViewModel();

            CalStandardRunTemplate.MethodName = @"C:\SmartLabs\7200CTS\Methods\Default.CTSC2";
            SampleRunTemplate.MethodName = @"C:\SmartLabs\7200CTS\Methods\Default.CTSC2";

            Collection.Add(SampleRunTemplate);
            Collection.Add(CalStandardRunTemplate);

            MethodNameCommand = new BelradorCommand(MethodNameExecute, true);
        }

        /// <summary>
        /// The wizard is created with loadRealTimeSchedule false so that this class can subscribe
        /// to OnRealTimeScheduleLoaded before the first build. The load at the end of this
        /// constructor then fills both Notes fields.
        /// </summary>
        internal RealTimeScheduleViewModel(IEventAggregator eventAggregator, SequenceViewModel sequenceViewModel,
            ConfigurationViewModel configurationViewModel)
            : base(eventAggregator)
        {
            SequenceViewModel = sequenceViewModel;
            _Configuration = configurationViewModel;

            RealTimeScheduleWizardViewModel = new RealTimeScheduleWizardViewModel(eventAggregator, sequenceViewModel, configurationViewModel, false);

            Collection.Add(SampleRunTemplate);
            Collection.Add(CalStandardRunTemplate);

            MethodNameCommand = new BelradorCommand(MethodNameExecute, true);

            // Templates are filled from the method before the PropertyChanged handlers are
            // attached, so these initial assignments are not echoed back into the method view
            // model.
            LoadTemplates();

            CalStandardRunTemplate.PropertyChanged += CalStandardRunTemplate_PropertyChanged;
            SampleRunTemplate.PropertyChanged += SampleRunTemplate_PropertyChanged;
            RealTimeScheduleWizardViewModel.OnRealTimeScheduleLoaded += RealTimeScheduleWizardViewModel_OnRealTimeScheduleLoaded;

            if (_Configuration.IsRealTimeEnabled) RealTimeScheduleWizardViewModel.LoadRealTimeSchedule();

            ShowRealTimeDiagnostics = Properties.Settings.Default.ShowRTDiagnostics;
        }

        /// <summary>
        /// Builds a WinForms filter of description|pattern pairs from the default method type, adds
        /// a MIL entry when Has7650 is set and always ends with an all-files entry. Example: CTSC2
        /// with Has7650 gives "CTSC2 (*.CTSC2)|*.CTSC2|MIL (*.MIL)|*.MIL|All files (*.*)|*.*".
        /// </summary>
        private string BuildDialogFilter()
        {
            string retValue = string.Empty;

            switch (_Configuration.DefaultMethod)
            {
                // MIL and DotMIL share one entry, so both browse *.MIL files.
                case Data.Enums.MethodTypes.MIL:
                case Data.Enums.MethodTypes.DotMIL:
                    retValue = string.Format("{0} (*.{1})|*.{1}", nameof(Data.Enums.MethodTypes.MIL), nameof(Data.Enums.MethodTypes.MIL));
                    break;

                case Data.Enums.MethodTypes.CTS:
                    retValue = string.Format("{0} (*.{1})|*.{1}", nameof(Data.Enums.MethodTypes.CTS), nameof(Data.Enums.MethodTypes.CTS));

                    if (_Configuration.Has7650)
                        retValue += string.Format("|{0} (*.{1})|*.{1}", nameof(Data.Enums.MethodTypes.MIL), nameof(Data.Enums.MethodTypes.MIL));

                    break;

                case Data.Enums.MethodTypes.CTSC2:
                    retValue = string.Format("{0} (*.{1})|*.{1}", nameof(Data.Enums.MethodTypes.CTSC2), nameof(Data.Enums.MethodTypes.CTSC2));

                    if (_Configuration.Has7650)
                        retValue += string.Format("|{0} (*.{1})|*.{1}", nameof(Data.Enums.MethodTypes.MIL), nameof(Data.Enums.MethodTypes.MIL));

                    break;
            }

            retValue += "|All files (*.*)|*.*";

            return retValue;
        }

        /// <summary>
        /// Copies the edited field into the matching property of the wizard's method view model.
        /// Any other property name, such as Notes, is ignored, so writing the summary in the loaded
        /// handler does not loop back.
        /// </summary>
        private void CalStandardRunTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SequenceItem.MethodName))
                RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStdRunMethodName = CalStandardRunTemplate.MethodName;
            else if (e.PropertyName == nameof(SequenceItem.IntStdVolume))
                RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStdRunIntStdVolume = CalStandardRunTemplate.IntStdVolume;
            else if (e.PropertyName == nameof(SequenceItem.CalStdVolume))
                RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStdVolume = CalStandardRunTemplate.CalStdVolume;
        }

        /// <summary>
        /// The sample template takes the method name, internal standard volume and sample volume.
        /// The cal std template takes the method name, internal standard volume and cal std volume.
        /// </summary>
        private void LoadTemplates()
        {
            SampleRunTemplate.MethodName = RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.RTSampleRunMethodName;
            SampleRunTemplate.IntStdVolume = RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.RTSampleRunIntStdVolume;
            SampleRunTemplate.SampleVolume = RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.SampleVolume;

            CalStandardRunTemplate.MethodName = RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStdRunMethodName;
            CalStandardRunTemplate.IntStdVolume = RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStdRunIntStdVolume;
            CalStandardRunTemplate.CalStdVolume = RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStdVolume;
        }

        /// <summary>
        /// Command parameter is the template row to update. A cancelled dialog leaves the row as it
        /// was.
        /// </summary>
        private void MethodNameExecute(object obj)
        {
            // FilterIndex is one-based, so 1 preselects the entry for the default method type.
            string fileName = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                DefaultExt = Data.Enums.MethodTypesConverter.GetExtensionsString(_Configuration.DefaultMethod),
                Filter = BuildDialogFilter(),
                FilterIndex = 1,
                InitialDirectory = Paths.Current.Methods,
                ShowHelp = false
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                fileName = openFileDialog.FileName;
            else
                return;

            // A parameter that is not a SequenceItem still opens the dialog, but the chosen path
            // is discarded.
            if (obj is SequenceItem item)
                item.MethodName = fileName;
        }

        /// <summary>
        /// Runs after every schedule build. The cal std note gives the scheduled time of day. The
        /// sample note lists the RealTime of every timed sequence item, sorted by time of day. When
        /// a cal std time is scheduled, items at exactly that time of day are left out.
        /// </summary>
        private void RealTimeScheduleWizardViewModel_OnRealTimeScheduleLoaded(object sender, EventArgs e)
        {
            if (RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStandardRunSchedule != null)
                CalStandardRunTemplate.Notes = $"Will run once a day at {RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStandardRunSchedule.Value.TimeOfDay.ToString(@"hh\:mm")}";
            else
                CalStandardRunTemplate.Notes = "Not scheduled to run, select a Cal Std Run time to schedule";

            List<string> SampleRunTimes = null;

            if (RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStandardRunSchedule != null)
            {
                SampleRunTimes = SequenceViewModel.Collection
                                                         .Where(q => q.RealTime.HasValue && q.RealTime.Value.TimeOfDay != RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.CalStandardRunSchedule.Value.TimeOfDay)
                                                         .OrderBy(q => q.RealTime.Value.TimeOfDay)
                                                         .Select(q => q.RealTime.Value.TimeOfDay.ToString(@"hh\:mm"))
                                                         .ToList();
            }
            else
            {
                SampleRunTimes = SequenceViewModel.Collection
                                                 .Where(q => q.RealTime != null)
                                                 .OrderBy(q => q.RealTime.Value.TimeOfDay)
                                                 .Select(q => q.RealTime.Value.TimeOfDay.ToString(@"hh\:mm"))
                                                 .ToList();
            }

            // With no timed items, the sample Notes keep their previous text.
            if (SampleRunTimes != null && SampleRunTimes.Any())
            {
                string runTimes = "";

                // Each time is prefixed with ", " and the leading comma is then trimmed. For 00:00
                // and 06:00 this first builds ", 00:00, 06:00".
                SampleRunTimes.ForEach(q =>
                {
                    runTimes = $"{runTimes}, {q}";
                });

                runTimes = runTimes.Trim(new char[] { ',' });

                SampleRunTemplate.Notes = $"Runs at {runTimes}";
            }
        }

        /// <summary>
        /// Mirrors the cal std handler for the sample row, forwarding MethodName, IntStdVolume and
        /// SampleVolume.
        /// </summary>
        private void SampleRunTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SequenceItem.MethodName))
                RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.RTSampleRunMethodName = SampleRunTemplate.MethodName;
            else if (e.PropertyName == nameof(SequenceItem.IntStdVolume))
                RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.RTSampleRunIntStdVolume = SampleRunTemplate.IntStdVolume;
            else if (e.PropertyName == nameof(SequenceItem.SampleVolume))
                RealTimeScheduleWizardViewModel.RealTimeMethodViewModel.SampleVolume = SampleRunTemplate.SampleVolume;

        }
    }
}
