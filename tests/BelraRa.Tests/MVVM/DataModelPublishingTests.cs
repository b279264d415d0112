/*
 * Checks how DataModelPublisher and DataModelSubscriber keep a subscriber's model in step with a
 * publisher's through a Prism event aggregator. The publisher sends each property change of its
 * model as an event naming the property and its value, and a subscriber sets that property on its
 * own model. A subscriber created later catches up only on RepublishAll. StopPublishing ends the
 * flow from the publisher's side and Dispose from the subscriber's. The filtered event also
 * carries an int, and a subscriber applies only the changes published with its own filter.
 */
using Belrador.MVVM.Events;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using Prism.Mvvm;
using Xunit;

namespace BelraRa.Tests.MVVM
{
    public class DataModelPublishingTests
    {
        /// <summary>
        /// SetProperty raises PropertyChanged only when the value actually changes.
        /// </summary>
        public class ZoneModel : BindableBase, IFileModel<ZoneModel>
        {
            private double _Setpoint;
            private string _Name;

            public double Setpoint { get => _Setpoint; set => SetProperty(ref _Setpoint, value); }
            public string Name { get => _Name; set => SetProperty(ref _Name, value); }

            public ZoneModel ShallowClone() => (ZoneModel)MemberwiseClone();
            /// <summary>
            /// Setpoint defaults to 30, yet the filtered test finds a subscriber's Setpoint still
            /// at 0, so its model is not given these defaults.
            /// </summary>
            public void SetDefaultValues() => Setpoint = 30;
        }

        public class ZoneChangedEventArgs : GenericChangedEventArgs<object> { }
        public class ZoneChangedEvent : PubSubEvent<ZoneChangedEventArgs> { }

        public class ZonePub : DataModelPublisher<ZoneModel, ZoneChangedEvent, ZoneChangedEventArgs, object>
        {
            /// <summary>
            /// The tests rely on this call for each change to the model to be published as it is
            /// made.
            /// </summary>
            public ZonePub(IEventAggregator eventAggregator) : base(eventAggregator) { EnableOnPropertyChangedRebroadcast(); }
            public ZoneModel Model => DataModel;
        }

        public class ZoneSub : DataModelSubscriber<ZoneModel, ZoneChangedEvent, ZoneChangedEventArgs, object>
        {
            public ZoneSub(IEventAggregator eventAggregator) : base(eventAggregator) { }
            public ZoneModel Model => DataModel;
        }

        /// <summary>
        /// Adds an int filter, the trap number, to the change arguments.
        /// </summary>
        public class TrapChangedEventArgs : GenericChangedEventArgs<object, int>
        {
            public TrapChangedEventArgs() { }
            public TrapChangedEventArgs(object value, int trap, string propertyName) : base(value, trap, propertyName) { }
        }
        public class TrapChangedEvent : PubSubEvent<TrapChangedEventArgs> { }

        public class TrapSub : DataModelSubscriber<ZoneModel, TrapChangedEvent, TrapChangedEventArgs, object, int>
        {
            public TrapSub(IEventAggregator eventAggregator, int trap) : base(eventAggregator, trap) { }
            public ZoneModel Model => DataModel;
        }

        [Fact]
        public void AModelChangeReachesTheSubscribersModel()
        {
            var eventAggregator = new EventAggregator();
            var publisher = new ZonePub(eventAggregator);
            var subscriber = new ZoneSub(eventAggregator);

            publisher.Model.Setpoint = 120;
            publisher.Model.Name = "Trap 1";

            Assert.Equal(120, subscriber.Model.Setpoint);
            Assert.Equal("Trap 1", subscriber.Model.Name);
        }

        [Fact]
        public void RepublishAllCatchesUpASubscriberAndStopPublishingEndsTheFlow()
        {
            var eventAggregator = new EventAggregator();
            var publisher = new ZonePub(eventAggregator);
            publisher.Model.Setpoint = 80;
            // The subscriber is created after the change to 80, so it has not seen that change
            // until RepublishAll.
            var subscriber = new ZoneSub(eventAggregator);

            publisher.RepublishAll();
            Assert.Equal(80, subscriber.Model.Setpoint);

            // The reference is kept so the change made after StopPublishing lands on the same
            // model object.
            var model = publisher.Model;
            publisher.StopPublishing();
            model.Setpoint = 90;
            Assert.Equal(80, subscriber.Model.Setpoint);
        }

        [Fact]
        public void AFilteredChangeReachesOnlyTheSubscriberOfItsFilter()
        {
            var eventAggregator = new EventAggregator();
            var trap1 = new TrapSub(eventAggregator, 1);
            var trap2 = new TrapSub(eventAggregator, 2);

            // Setpoint goes to trap 2 and Name to trap 1; each subscriber must ignore the other's
            // change.
            eventAggregator.GetEvent<TrapChangedEvent>().Publish(new TrapChangedEventArgs(150.0, 2, nameof(ZoneModel.Setpoint)));
            eventAggregator.GetEvent<TrapChangedEvent>().Publish(new TrapChangedEventArgs("Trap 1", 1, nameof(ZoneModel.Name)));

            Assert.Equal(0, trap1.Model.Setpoint);
            Assert.Equal("Trap 1", trap1.Model.Name);
            Assert.Equal(150, trap2.Model.Setpoint);
            // Trap 2 never received the Name change, so its Name stays null.
            Assert.Null(trap2.Model.Name);
        }

        [Fact]
        public void ADisposedSubscriberNoLongerFollows()
        {
            var eventAggregator = new EventAggregator();
            var publisher = new ZonePub(eventAggregator);
            var subscriber = new ZoneSub(eventAggregator);
            // Captured before Dispose so the assertion reads the same model object.
            var model = subscriber.Model;

            subscriber.Dispose();
            publisher.Model.Setpoint = 200;

            Assert.Equal(0, model.Setpoint);
        }
    }
}
