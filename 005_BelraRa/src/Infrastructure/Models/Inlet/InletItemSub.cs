using Belrador.MVVM.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Extensions;
using Prism.Events;
using System;
using System.ComponentModel;

namespace BelraRa.Infrastructure.Models.Inlet
{
    /// <summary>
    /// Wraps an inlet item, watches configuration changes for its own port and keeps the accessory
    /// flags matching the type. Callers see read-only values.
    /// </summary>
    public sealed class InletItemSub : EventAggregatorBindableBase, IInletItem, IDisposable
    {
        #region Constructon

        /// <summary>
        /// Constructor for use in Design Mode.  Has SingleCase (7032) inlet. 
        /// </summary>
        public InletItemSub()
            : base(null)
        {
            _InletData = InletItemFactory.CreateDesignTime();
            UpdateInletTypeFlags();
        }
        /// <summary>
        /// Copy Constructor for the InletsSub Class.  **Do not change without checking to see if it breaks anything. **
        /// </summary>
        internal InletItemSub(IInletItem copyFrom)
        {
            _InletData = new InletItem(copyFrom);
        }

        /// <summary>
        /// Constructor for the InletsSub Class.  **Do not change without checking to see if it breaks anything. **
        /// </summary>
        /// <param name="position">Inlet position this InletItemSub represents.</param>
        /// <param name="type">InletType value for this InletItemSub (used to calculate Is7032, Is7410, Is7650, IsTower, and Is7016D).</param>
        internal InletItemSub(InletPositionTypes position = InletPositionTypes.Empty
            , InletTypes type = InletTypes.SingleCan)
            : base(null)
        {
            _InletData = InletItemFactory.Create(position, type);
            UpdateInletTypeFlags();
        }

        /// <summary>
        /// Constructor for the InletsSub Class.  **Do not change without checking to see if it breaks anything. **
        /// </summary>
        /// <param name="position">Inlet position this InletItemSub represents.</param>
        /// <param name="type">InletType value for this InletItemSub (used to calculate Is7032, Is7410, Is7650, IsTower, and Is7016D).</param>
        internal InletItemSub(IEventAggregator eventAggregator, InletPositionTypes position
            , InletTypes type = InletTypes.SingleCan)
            : base(eventAggregator)
        {
            _InletData = InletItemFactory.Create(position, type);
            // Subscription is done before the flags are computed, so the flags computed at
            // start-up also raise change notices through this wrapper.
            SubscribeToEvents();
            UpdateInletTypeFlags();
        }
        #endregion


        #region Members
        InletItem _InletData;
        bool _Disposed; 
        #endregion

        #region Properties


        public bool Is7016D => _InletData.Is7016D;
        public bool Is7032 => _InletData.Is7032;
        public bool Is7410 => _InletData.Is7410;
        public bool Is7650 => _InletData.Is7650;
        public bool IsTower => _InletData.IsTower;
        public InletPositionTypes Position => _InletData.Position;
        public InletTypes Type => _InletData.Type;

        #endregion

        #region Callback Methods

        void _InletData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change of type first recomputes the flags, then the type change itself is passed
            // on to this wrapper's own listeners.
            if (e.PropertyName == nameof(InletItem.Type))
                UpdateInletTypeFlags();
            RaisePropertyChanged(e.PropertyName);
        }
        private void OnConfigChangedCallBack(ConfigViewModelChangedEventArgs e)
        {
            // Any property name not listed keeps the value Empty, so only a wrapper whose position
            // is Empty would act on it.
            var positionAsString = InletPositionTypes.Empty;
            switch (e.PropertyName)
            {
                case "InletOneValue":
                    positionAsString = InletPositionTypes.One;
                    break;
                case "InletTwoValue":
                    positionAsString = InletPositionTypes.Two;
                    break;
                case "InletThreeValue":
                    positionAsString = InletPositionTypes.Three;
                    break;
                case "InletFourValue":
                    positionAsString = InletPositionTypes.Four;
                    break;
            }
            if (Position == positionAsString)
                _InletData.Type = (InletTypes)e.Value;
        }
        #endregion

        #region Event Handling / Utility

        private void SubscribeToEvents()
        {
            SubscribeToInletDataPropertyChanged();
            SubscribeToInletChanged();
        }
        private void SubscribeToInletChanged()
        {
            // Skipped when no aggregator was given, so items built without one never react to
            // configuration changes.
            EventAggregator?.GetEvent<ConfigViewModelChangedEvent>().Subscribe(OnConfigChangedCallBack);
        }
        private void SubscribeToInletDataPropertyChanged()
        {
            if (_InletData != null)
                _InletData.PropertyChanged += _InletData_PropertyChanged;
        }
        private void UnsubscribeFromEvents()
        {
            UnsubscribeFromInletDataPropertyChanged();
            UnsubscribeFromInletChanged();
        }
        private void UnsubscribeFromInletChanged()
        {
            EventAggregator?.GetEvent<ConfigViewModelChangedEvent>().Unsubscribe(OnConfigChangedCallBack);
        }
        private void UnsubscribeFromInletDataPropertyChanged()
        {
            if (_InletData != null)
                _InletData.PropertyChanged -= _InletData_PropertyChanged;
        }
        /// <summary>
        /// Updates all the flags depending on the Type flag.
        /// </summary>
        private void UpdateInletTypeFlags()
        {
            _InletData.UpdateInletTypeFlags();
        }
        #endregion

        #region Public Methods

        public InletItem ShallowClone()
        {
            return _InletData.ShallowClone();
        }

        #endregion

        #region IInlet Implementation

        IInletItem IInletItem.ShallowClone()
        {
            return ShallowClone();
        }

        #endregion

        #region Destructor / Dispose

        // Finalizer. 
        ~InletItemSub()
        {
            Dispose(false);
        }

        //This will call the private Dispose below and suppress finalization. 
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // The bulk of the clean-up code is implemented in Dispose(bool) 
        void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {
                // Get rid of managed resources. 
                UnsubscribeFromEvents();

            }
            _InletData = null;

            _Disposed = true;
        }
        #endregion
    }
}
