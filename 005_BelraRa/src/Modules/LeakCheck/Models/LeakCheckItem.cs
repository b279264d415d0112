/*
 * Records one leak check position's inlet, position, pressure readings and timing. It derives the
 * leak as end pressure minus equilibration pressure and the run time as end time minus start time.
 * Setting either pressure operand, or either time through the base hooks, raises change
 * notifications for the derived value, so bound views refresh even though the derived properties
 * have no setters.
 */
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.Sequence.Models;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using System;
using System.Xml.Serialization;

namespace BelraRa.Modules.LeakCheck.Models
{
    public class LeakCheckItem : SequenceItemBase, IFileModel<LeakCheckItem>, IShallowCloneable<LeakCheckItem>
    {
        #region Properties
        #region Seed

        private double _EndPressure;

        public double EndPressure
        {
            get { return _EndPressure; }
            set
            {
                // SetProperty returns true only when the value changed, so LeakPsid is announced
                // again only on a real change.
                if (SetProperty(ref _EndPressure, value))
                    RaisePropertyChanged(nameof(LeakPsid));
            }
        }
        private double _EquilibrationPressure;

        public double EquilibrationPressure
        {
            get { return _EquilibrationPressure; }
            set
            {
                if (SetProperty(ref _EquilibrationPressure, value))
                    RaisePropertyChanged(nameof(LeakPsid));
            }
        }

        private double _EvacuationPressure;

        public double EvacuationPressure
        {
            get { return _EvacuationPressure; }
            set
            {
                SetProperty(ref _EvacuationPressure, value);
            }
        }

        private int _Inlet;

        public int Inlet
        {
            get { return _Inlet; }
            set
            {
                SetProperty(ref _Inlet, value);
            }
        }

        /// <summary>
        /// Computed on each read and left out of XML; an end pressure of 14.72 and an equilibration
        /// pressure of 14.50 give "0.22", formatted with the current culture.
        /// </summary>
        [XmlIgnore]
        public string LeakPsid { get { return (EndPressure - EquilibrationPressure).ToString("N2"); } }

        private int _Position;

        public int Position
        {
            get { return _Position; }
            set
            {
                SetProperty(ref _Position, value);
            }
        }
        private double _PositionVoltage;

        public double PositionVoltage
        {
            get { return _PositionVoltage; }
            set
            {
                SetProperty(ref _PositionVoltage, value);
            }
        }

        private double _StartPressure;

        public double StartPressure
        {
            get { return _StartPressure; }
            set
            {
                SetProperty(ref _StartPressure, value);
            }
        }
        #endregion Seed

        [XmlIgnore]
        public TimeSpan Elapsed
        {
            get
            {
                // Stays zero unless both times are set, which keeps unstarted or unfinished items
                // at zero.
                if (EndTime.HasValue && StartTime.HasValue)
                {
                    var e = EndTime.Value.Subtract(StartTime.Value);
                    // Rebuilding from hours, minutes and seconds drops fractions of a second and
                    // any whole days: a start of 10:00:00.0 and an end of 10:01:30.7 give
                    // 00:01:30.
                    return new TimeSpan(e.Hours, e.Minutes, e.Seconds);
                }
                return TimeSpan.Zero;
            }
        }
        #endregion Properties
        #region Methods

        public void SetDefaultValues()
        {
        }

        public LeakCheckItem ShallowClone()
        {
            // MemberwiseClone copies field values, so reference-typed fields are shared between
            // the clone and the original.
            return (LeakCheckItem)this.MemberwiseClone();
        }

        public override string ToString()
        {
            return $@"Inlet: {Inlet} Position: {Position}";
        }

        protected override void OnEndTimeChanged()
        {
            base.OnEndTimeChanged();
            RaisePropertyChanged(nameof(Elapsed));
        }

        protected override void OnStartTimeChanged()
        {
            base.OnStartTimeChanged();
            RaisePropertyChanged(nameof(Elapsed));
        }
        #endregion Methods
    }
}
