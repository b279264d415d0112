/*
 * Gives a read-only view of a RealTimeCalibrationModel held by the subscriber base, which is built
 * with the event aggregator and, optionally, a copied starting model. Each property reads
 * DataModel at the moment it is called, so it shows whatever model the base currently holds.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using Prism.Events;
using System;
using Belrador.MVVM.ViewModels.Base;

namespace BelraRa.Modules.RealTimeCalibration
{
    internal sealed class RealTimeCalibrationSub : DataModelSubscriber<RealTimeCalibrationModel, RealTimeCalibrationChangedEvent,
        RealTimeCalibrationChangedEventArgs, object>, IRealTimeCalibrationModel
    {
        #region Constructors

        /// <summary>
        /// Passes no event aggregator to the base.
        /// </summary>
        public RealTimeCalibrationSub()
        {
        }

        internal RealTimeCalibrationSub(IEventAggregator eventAggregator) : base(eventAggregator, true)
        {
        }

        /// <summary>
        /// Copies the given model through the copy constructor rather than keeping the caller's
        /// instance.
        /// </summary>
        internal RealTimeCalibrationSub(IEventAggregator eventAggregator, IRealTimeCalibrationModel model) : base(eventAggregator, new RealTimeCalibrationModel(model), true)
        {
        }

        #endregion Constructors
        #region Public Properties

        public SamplerTypes SamplerType => DataModel.SamplerType;

        public double Sampler1FlowRate => DataModel.Sampler1FlowRate;

        public DateTime? Sampler1LastUpdated => DataModel.Sampler1LastUpdated;

        public double Sampler1TimeToFill => DataModel.Sampler1TimeToFill;

        public double Sampler2FlowRate => DataModel.Sampler2FlowRate;

        public DateTime? Sampler2LastUpdated => DataModel.Sampler2LastUpdated;

        public double Sampler2TimeToFill => DataModel.Sampler2TimeToFill;

        #endregion Public Properties
    }
}
