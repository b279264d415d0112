/*
 * Publishes a RealTimeCalibrationModel through the event aggregator, and both constructors turn on
 * rebroadcasting of the model's property changes. The second constructor starts from a copy of the
 * given model, so later edits to the caller's object are not seen here.
 */
using BelraRa.Infrastructure.Events;
using Prism.Events;
using Belrador.MVVM.Models.Base;

namespace BelraRa.Modules.RealTimeCalibration
{
    public sealed class RealTimeCalibrationPub : DataModelPublisher<RealTimeCalibrationModel, RealTimeCalibrationChangedEvent,
        RealTimeCalibrationChangedEventArgs, object>
    {
        #region Constructors

        public RealTimeCalibrationPub(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            EnableOnPropertyChangedRebroadcast();
        }

        public RealTimeCalibrationPub(IEventAggregator eventAggregator, IRealTimeCalibrationModel model) : base(eventAggregator, new RealTimeCalibrationModel(model))
        {
            EnableOnPropertyChangedRebroadcast();
        }

        #endregion Constructors
    }
}
