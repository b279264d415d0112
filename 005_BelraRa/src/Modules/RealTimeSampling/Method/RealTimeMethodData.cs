/*
 * Holds the settings of a real-time sampling method: when the calibration standard run is
 * scheduled and the schedule interval. For both the calibration standard run and the sample run it
 * holds the method file name and internal standard volume, plus the sample and calibration
 * standard volumes. Each setter raises a change notification through SetProperty, which lets a
 * view model watching PropertyChanged track edits. SetDefaultValues fills in a starting
 * configuration, and ShallowClone hands out an independent copy.
 */
using BelraRa.Infrastructure.Directories;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.C117.Process.Parameters;
using Prism.Mvvm;
using System;

namespace BelraRa.Modules.RealTimeSampling.Method
{
    public sealed class RealTimeMethodData : BindableBase, IRealTimeMethod, IFileModel<RealTimeMethodData>, IShallowCloneable<RealTimeMethodData>
    {
        #region Private Members

        private DateTime? _CalStandardRunSchedule;

        private double _CalStdRunIntStdVolume;

        private string _CalStdRunMethodName;

        private double _CalStdVolume;

        private double _RealTimeScheduleInterval;

        private double _RTSampleRunIntStdVolume;

        private string _RTSampleRunMethodName;

        private double _SampleVolume;

        #endregion Private Members

        #region Public Properties

        public DateTime? CalStandardRunSchedule
        {
            get { return _CalStandardRunSchedule; }
            set { SetProperty(ref _CalStandardRunSchedule, value); }
        }
        public double CalStdRunIntStdVolume
        {
            get { return _CalStdRunIntStdVolume; }
            set { SetProperty(ref _CalStdRunIntStdVolume, value); }
        }
        public string CalStdRunMethodName
        {
            get { return _CalStdRunMethodName; }
            set { SetProperty(ref _CalStdRunMethodName, value); }
        }
        public double CalStdVolume
        {
            get { return _CalStdVolume; }
            set { SetProperty(ref _CalStdVolume, value); }
        }

        public double RealTimeScheduleInterval
        {
            get { return _RealTimeScheduleInterval; }
            set { SetProperty(ref _RealTimeScheduleInterval, value); }
        }
        public double RTSampleRunIntStdVolume
        {
            get { return _RTSampleRunIntStdVolume; }
            set { SetProperty(ref _RTSampleRunIntStdVolume, value); }
        }
        public string RTSampleRunMethodName
        {
            get { return _RTSampleRunMethodName; }
            set { SetProperty(ref _RTSampleRunMethodName, value); }
        }
        public double SampleVolume
        {
            get { return _SampleVolume; }
            set { SetProperty(ref _SampleVolume, value); }
        }

        #endregion Public Properties

        #region Internal Properties

        public void SetDefaultValues()
        {
            var currentTime = DateTime.Now;
            // Keeps only today's date, so a call at 14:30 schedules the calibration standard run
            // for 00:00 of the same day; the new value has DateTimeKind.Unspecified rather than
            // Local.
            CalStandardRunSchedule = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, 0, 0, 0);
            RealTimeScheduleInterval = 1;
            // The folder is joined by plain string concatenation, so it must already end with a
            // path separator for the result to name a file inside it.
            RTSampleRunMethodName = Paths.Current.Methods + "Default.CTSC2";
            CalStdRunMethodName = Paths.Current.Methods + "Default.CTSC2";
            CalStdRunIntStdVolume = 50;
            RTSampleRunIntStdVolume = 50;
            SampleVolume = 250;
            CalStdVolume = 250;
        }

        #endregion Internal Properties
        /// <summary>
        /// String fields end up shared, but strings are immutable, so a later change on either
        /// object does not show in the other.
        /// </summary>
        public RealTimeMethodData ShallowClone()
        {
            return MemberwiseClone() as RealTimeMethodData;
        }
    }
}
