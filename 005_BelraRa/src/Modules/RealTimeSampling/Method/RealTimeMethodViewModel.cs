/*
 * Wraps a RealTimeMethodData for editing and file handling: each public property reads and writes
 * straight through to Model, and Range attributes declare the accepted bounds. Assigning Model
 * moves the PropertyChanged subscription to the new object. From then on, every change on the
 * model marks the view model as needing a save, clears the saved-at text and re-raises the same
 * property name, which keeps bindings on the view model current. The constructor sets the file
 * extension, export format and methods folder, and starts with an empty model whose numbers are
 * zero and whose names are null.
 */
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Models;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;

namespace BelraRa.Modules.RealTimeSampling.Method
{
    public sealed class RealTimeMethodViewModel : IOViewModelBase<RealTimeMethodData>, IRealTimeMethod, IFileViewModel<RealTimeMethodData>
    {
        #region Private Members

        private RealTimeMethodData _Model;

        #endregion Private Members


        #region Constructors

        internal RealTimeMethodViewModel()
        {
            DefaultExtension = "7200CTS.RTMeth";
            DefaultSelectedExportFormat = "7200CTS.RTMeth";
            DefaultFolder = Paths.Current.Methods;
            Model = new RealTimeMethodData();
        }

        #endregion Constructors

        #region Public Properties


        public DateTime? CalStandardRunSchedule
        {
            get { return Model.CalStandardRunSchedule; }
            set { Model.CalStandardRunSchedule = value; }
        }
        /// <summary>
        /// RangeAttribute bounds are inclusive, so 0 and 1000 pass while 1000.5 does not.
        /// </summary>
        [Range(0, 1000)]
        public double CalStdRunIntStdVolume {
            get { return Model.CalStdRunIntStdVolume; }
            set { Model.CalStdRunIntStdVolume = value; }
        }
        public string CalStdRunMethodName {
            get { return Model.CalStdRunMethodName; }
            set { Model.CalStdRunMethodName = value; }
        }
        [Range(0, 1000)]
        public double CalStdVolume
        {
            get { return Model.CalStdVolume; }
            set { Model.CalStdVolume = value; }
        }
        /// <summary>
        /// The default interval of 1 lies inside this 0 to 6 range.
        /// </summary>
        [Range(0, 6)]
        public double RealTimeScheduleInterval
        {
            get { return Model.RealTimeScheduleInterval; }
            set { Model.RealTimeScheduleInterval = value; }
        }
        [Range(0, 1000)]
        public double RTSampleRunIntStdVolume
        {
            get { return Model.RTSampleRunIntStdVolume; }
            set { Model.RTSampleRunIntStdVolume = value; }
        }
        public string RTSampleRunMethodName
        {
            get { return Model.RTSampleRunMethodName; }
            set { Model.RTSampleRunMethodName = value; }
        }
        [Range(0, 1000)]
        public double SampleVolume
        {
            get { return Model.SampleVolume; }
            set { Model.SampleVolume = value; }
        }

        #endregion Public Properties

        #region Private Properties
        /// <summary>
        /// Detaching from the old model before the swap keeps its later changes from marking this
        /// view model as changed; null is accepted and leaves nothing subscribed.
        /// </summary>
        protected override RealTimeMethodData Model
        {
            get { return _Model; }
            set
            {
                if (_Model != null)
                {
                    _Model.PropertyChanged -= Model_PropertyChanged;
                }

                _Model = value;

                if (_Model != null)
                {
                    value.PropertyChanged += Model_PropertyChanged;
                }
            }
        }
        #endregion Private Properties
        #region Event Handling
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RequireSave = true;
            FileSavedAt = string.Empty;
            RaisePropertyChanged(e.PropertyName);
        }
        #endregion

        #region Internal Properties
        /// <summary>
        /// Gives callers a copy of the current values, so edits made later through this view model
        /// do not reach it.
        /// </summary>
        public RealTimeMethodData ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }
        #endregion I

        #region Protected Methods
        /// <summary>
        /// Defaults are applied through the model's setters, so each value that changes raises
        /// PropertyChanged and, through Model_PropertyChanged, sets RequireSave.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            if (Model == null)
            {
                var method = new RealTimeMethodData();
                Model = method;
            }
            Model.SetDefaultValues();
        }
        #endregion Protected Methods
    }
}
