/*
 * Holds the real-time calibration values for two samplers (flow rate, last update time and time to
 * fill for each) plus the sampler type. Each setter raises a change notification through
 * SetProperty when it receives a new value. The copy constructor fills a new instance from any
 * IRealTimeCalibrationModel, SetDefaultValues puts every property back to its reset state, and
 * ShallowClone gives an independent copy of the current values.
 */
using BelraRa.Infrastructure.Enums;
using Prism.Mvvm;
using System;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;

namespace BelraRa.Modules.RealTimeCalibration
{
    public class RealTimeCalibrationModel : BindableBase, IFileModel<RealTimeCalibrationModel>, IShallowCloneable<RealTimeCalibrationModel>, IRealTimeCalibrationModel
    {
        public RealTimeCalibrationModel()
        {

        }
        /// <summary>
        /// Copies by reflection: each public property of this type is looked up by the same name on
        /// the source's runtime type, and its value is assigned here. If a name is missing on the
        /// source, GetProperty returns null and the resulting exception is caught, so copying stops
        /// there and properties not yet reached keep their defaults; a null source ends in the same
        /// catch.
        /// </summary>
        public RealTimeCalibrationModel(IRealTimeCalibrationModel copy)
        {
            try
            {
                System.Reflection.PropertyInfo[] _PropertyList = this.GetType().GetProperties();

                var _CopyType = copy.GetType();
                foreach (System.Reflection.PropertyInfo _Property in _PropertyList)
                    _Property.SetValue(this, _CopyType.GetProperty(_Property.Name).GetValue(copy, null), null);
            }
            catch { }
        }


        #region Private Members

        private double _Sampler1FlowRate;
        private DateTime? _Sampler1LastUpdated;
        private double _Sampler1TimeToFill;

        private double _Sampler2FlowRate;
        private DateTime? _Sampler2LastUpdated;
        private double _Sampler2TimeToFill;

        private SamplerTypes _SamplerType;

        #endregion Private Members

        #region Public Properties

        public double Sampler1FlowRate
        {
            get { return _Sampler1FlowRate; }
            set { SetProperty(ref _Sampler1FlowRate, value); }
        }

        public DateTime? Sampler1LastUpdated
        {
            get { return _Sampler1LastUpdated; }
            set { SetProperty(ref _Sampler1LastUpdated, value); }
        }

        public double Sampler1TimeToFill
        {
            get { return _Sampler1TimeToFill; }
            set { SetProperty(ref _Sampler1TimeToFill, value); }
        }

        public double Sampler2FlowRate
        {
            get { return _Sampler2FlowRate; }
            set { SetProperty(ref _Sampler2FlowRate, value); }
        }

        public DateTime? Sampler2LastUpdated
        {
            get { return _Sampler2LastUpdated; }
            set { SetProperty(ref _Sampler2LastUpdated, value); }
        }
        public double Sampler2TimeToFill
        {
            get { return _Sampler2TimeToFill; }
            set { SetProperty(ref _Sampler2TimeToFill, value); }
        }

        public SamplerTypes SamplerType
        {
            get { return _SamplerType; }
            set { SetProperty(ref _SamplerType, value); }
        }

        #endregion Public Properties

        /// <summary>
        /// Resets to sampler type One, zero flow rates and fill times, and no last update time;
        /// each setter raises a notification only for values that actually change.
        /// </summary>
        public void SetDefaultValues()
        {
            SamplerType = SamplerTypes.One;
            Sampler1FlowRate = 0D;
            Sampler1LastUpdated = null;
            Sampler1TimeToFill = 0D;
            Sampler2FlowRate = 0D;
            Sampler2LastUpdated = null;
            Sampler2TimeToFill = 0D;
        }

        /// <summary>
        /// Every field here is a value type, so the clone's values don't change when the original's
        /// do.
        /// </summary>
        public RealTimeCalibrationModel ShallowClone()
        {
            return (RealTimeCalibrationModel)MemberwiseClone();
        }
    }
}
