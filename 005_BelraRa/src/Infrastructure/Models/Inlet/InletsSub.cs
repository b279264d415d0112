/*
 * Keeps four inlet view models, one per position One to Four, and derives five summary flags
 * telling whether any inlet is of a given kind. Each constructor routes to an Initialize overload
 * that creates the inlets from defaults, from a configuration model or by copying another IInlets,
 * then fills the position dictionary, subscribes to the inlets' PropertyChanged when an event
 * aggregator is present, and computes the flags. When an inlet raises a change named "Type", the
 * flags are recomputed, so a configuration event that retypes one inlet flows up to the summary.
 * Dispose detaches those handlers and disposes the four inlets.
 */
using Belrador.MVVM.Models.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.Models;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BelraRa.Infrastructure.Models.Inlet
{
    /// <summary>
    /// Holds Inlet information for any position (1-4) including but not limited to what type of Inlet (7032 or 7410 main) and type of insturment (7016D or 7650 main). 
    /// </summary>
    public sealed class InletsSub : EventAggregatorBindableBase, IInlets, IDisposable
    {
        #region Constructon

        /// <summary>
        /// Constructor for use in Design Mode.  Has SingleCase (7032) inlets and Tower as "None".
        /// </summary>
        public InletsSub()
        {
            // The cast selects the configuration overload of Initialize, since a bare null would
            // match both; every inlet is then created as SingleCan.
            Initialize((IConfigurationModel)null);
        }
        /// <summary>
        /// Constructor for the Factory. **Do not change without checking to see if it breaks anything. **
        /// </summary>
        internal InletsSub(IEventAggregator eventAggregator = null, IInlets inlets = null)
            : base(eventAggregator)
        {
            Initialize(inlets);
        }
        /// <summary>
        /// Constructor for the Factory. **Do not change without checking to see if it breaks anything. **
        /// </summary>
        internal InletsSub(IEventAggregator eventAggregator = null, IConfigurationModel configuration = null)
            : base(eventAggregator)
        {
            Initialize(configuration);
        }

        #endregion

        #region Members

        /// <summary>
        /// Cached summary results; UpdateIsAnyInletFlags rewrites them from the inlets, and only
        /// while subscribed do later Type changes refresh them.
        /// </summary>
        bool _IsAnyInletA7032;
        bool _IsAnyInletA7410;
        bool _IsAnyInletA7650;
        bool _IsAnyInletATower;
        bool _IsAnyInletATowerOr7032;
        bool _Disposed;
        /// <summary>
        /// Maps each position to its inlet for the indexer and for the loops over all inlets;
        /// filled once by LoadDictionary and emptied by Dispose.
        /// </summary>
        Dictionary<InletPositionTypes, InletItemSub> _InletsByPosition = new Dictionary<InletPositionTypes, InletItemSub>();
        #endregion

        #region Public Properties

        IInletItem IInlets.Inlet1 => Inlet1;
        IInletItem IInlets.Inlet2 => Inlet2;
        IInletItem IInlets.Inlet3 => Inlet3;
        IInletItem IInlets.Inlet4 => Inlet4;
        public InletItemSub Inlet1 { get; private set; }
        public InletItemSub Inlet2 { get; private set; }
        public InletItemSub Inlet3 { get; private set; }
        public InletItemSub Inlet4 { get; private set; }

        /// <summary>
        /// The only flag with a public setter; a value set from outside stays until
        /// UpdateIsAnyInletFlags runs again, which happens on the next Type change of a subscribed
        /// inlet.
        /// </summary>
        public bool IsAnyInletA7032
        {
            get
            {
                return _IsAnyInletA7032;
            }

            set
            {
                SetProperty(ref _IsAnyInletA7032, value);
            }
        }
        public bool IsAnyInletA7410
        {
            get
            {
                return _IsAnyInletA7410;
            }

            private set
            {
                SetProperty(ref _IsAnyInletA7410, value);
            }
        }
        public bool IsAnyInletA7650
        {
            get
            {
                return _IsAnyInletA7650;
            }

            private set
            {
                SetProperty(ref _IsAnyInletA7650, value);
            }
        }
        public bool IsAnyInletATower
        {
            get
            {
                return _IsAnyInletATower;
            }

            private set
            {
                SetProperty(ref _IsAnyInletATower, value);
            }
        }
        public bool IsAnyInletATowerOr7032
        {
            get
            {
                return _IsAnyInletATowerOr7032;
            }

            private set
            {
                SetProperty(ref _IsAnyInletATowerOr7032, value);
            }
        }
        #endregion

        #region Indexers
        public InletItemSub this[InletPositionTypes index]
        {
            get
            {
                // A position without an entry falls back to Inlet1; for example
                // InletPositionTypes.Empty returns Inlet1, and after Dispose empties the
                // dictionary every position does.
                if (_InletsByPosition.ContainsKey(index))
                    return _InletsByPosition[index];
                else
                    return Inlet1;
            }
        }
        #endregion

        #region Public Methods

        IInlets IInlets.ShallowClone()
        {
            return ShallowClone();
        }

        public InletsSub ShallowClone()
        {
            // The null aggregator means the clone subscribes to nothing, and the IInlets cast
            // picks the copy overload; each cloned inlet gets its own InletItem copied from this
            // one's values, so changing the clone leaves this instance unchanged.
            return new InletsSub(null, ((IInlets)this));
        }


        #endregion

        #region Initialization

        /// <summary>
        /// Each inlet receives the shared EventAggregator; when it is set, each inlet subscribes to
        /// configuration change events itself and reacts only when the event names its position.
        /// </summary>
        private void CreateInletsWithDefaultValues()
        {
            Inlet1 = new InletItemSub(EventAggregator, InletPositionTypes.One, InletTypes.SingleCan);
            Inlet2 = new InletItemSub(EventAggregator, InletPositionTypes.Two, InletTypes.SingleCan);
            Inlet3 = new InletItemSub(EventAggregator, InletPositionTypes.Three, InletTypes.SingleCan);
            Inlet4 = new InletItemSub(EventAggregator, InletPositionTypes.Four, InletTypes.SingleCan);
        }
        /// <summary>
        /// Same as the default path, but each inlet's type is read from the configuration for its
        /// position.
        /// </summary>
        private void CreateInletsWithInitialValues(IConfigurationModel configuration)
        {
            Inlet1 = new InletItemSub(EventAggregator, InletPositionTypes.One, configuration.GetInletType(InletPositionTypes.One));
            Inlet2 = new InletItemSub(EventAggregator, InletPositionTypes.Two, configuration.GetInletType(InletPositionTypes.Two));
            Inlet3 = new InletItemSub(EventAggregator, InletPositionTypes.Three, configuration.GetInletType(InletPositionTypes.Three));
            Inlet4 = new InletItemSub(EventAggregator, InletPositionTypes.Four, configuration.GetInletType(InletPositionTypes.Four));
        }
        private void Initialize(IConfigurationModel configuration = null)
        {
            if (configuration == null)
                CreateInletsWithDefaultValues();
            else
                CreateInletsWithInitialValues(configuration);
            // Must run after the inlets exist and before subscribing and computing flags, because
            // both iterate the dictionary; Add throws on a key already present, so Initialize can
            // run only once per instance.
            LoadDictionary();
            // Without an aggregator the inlets are not watched, so the flags computed below stay
            // fixed.
            if (EventAggregator != null)
                SubscribeToInletPropertyChanged();
            UpdateIsAnyInletFlags();
        }
        private void Initialize(IInlets inlets)
        {
            if (inlets == null)
                CreateInletsWithDefaultValues();
            else
                SetInitialValuesFromIInlets(inlets);
            LoadDictionary();
            if (EventAggregator != null)
                SubscribeToInletPropertyChanged();
            // This recompute replaces the flag values that SetInitialValuesFromIInlets copied, so
            // the result follows the copied inlets, not the source's stored flags.
            UpdateIsAnyInletFlags();
        }
        /// <summary>
        /// Copy Constructor for the InletsSub Class.  **Do not change without checking to see if it breaks anything. **
        /// </summary>
        /// <param name="copyFrom">Interface to IInlets to copy from.</param>
        /// <remarks>
        /// Uses a shallow copy so any class properties will retain references to the original type. 
        /// Generally should only use this when you are certain you don't want to override the Inlets of the original.
        /// </remarks>
        private void SetInitialValuesFromIInlets(IInlets copyFrom)
        {
            // This InletItemSub constructor copies Position, Type and the five inlet flags into a
            // new InletItem but subscribes neither to that data nor to configuration events, so
            // these inlets never forward Type changes to this class.
            Inlet1 = new InletItemSub(copyFrom.Inlet1);
            Inlet2 = new InletItemSub(copyFrom.Inlet2);
            Inlet3 = new InletItemSub(copyFrom.Inlet3);
            Inlet4 = new InletItemSub(copyFrom.Inlet4);
            IsAnyInletA7410 = copyFrom.IsAnyInletA7410;
            IsAnyInletA7650 = copyFrom.IsAnyInletA7650;
            IsAnyInletATower = copyFrom.IsAnyInletATower;
            IsAnyInletATowerOr7032 = copyFrom.IsAnyInletATowerOr7032;
        }
        #endregion

        #region Callback Methods

        private void Inlet_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // nameof(Type) here yields "Type", the name InletItemSub re-raises when its data's
            // Type changes; for example a ConfigViewModelChangedEvent for "InletTwoValue" retypes
            // Inlet2's data, Inlet2 forwards "Type", and this handler recomputes all five flags.
            if (e.PropertyName == nameof(Type))
                UpdateIsAnyInletFlags();
        }


        #endregion

        #region Utility

        private void LoadDictionary()
        {
            _InletsByPosition.Add(InletPositionTypes.One, Inlet1);
            _InletsByPosition.Add(InletPositionTypes.Two, Inlet2);
            _InletsByPosition.Add(InletPositionTypes.Three, Inlet3);
            _InletsByPosition.Add(InletPositionTypes.Four, Inlet4);
        }

        private void SubscribeToInletPropertyChanged()
        {
            foreach (var item in _InletsByPosition.Values)
                item.PropertyChanged += Inlet_PropertyChanged;
        }

        private void UnsubscribeFromInletPropertyChanged()
        {
            foreach (var item in _InletsByPosition.Values)
                item.PropertyChanged -= Inlet_PropertyChanged;
        }
        private void UpdateIsAnyInletFlags()
        {
            IsAnyInletA7650 = _InletsByPosition.Values.GetIsAnyInletA7650();
            IsAnyInletA7032 = _InletsByPosition.Values.GetIsAnyInletA7032();
            IsAnyInletATower = _InletsByPosition.Values.GetIsAnyInletATower();
            IsAnyInletATowerOr7032 = _InletsByPosition.Values.GetIsAnyInletATowerOr7032();
            IsAnyInletA7410 = _InletsByPosition.Values.GetIsAnyInletA7410();

        }
        #endregion

        #region Destructor / Dispose

        // Finalizer. 
        ~InletsSub()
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

            // Only an explicit Dispose releases the inlets; the finalizer path skips them and just
            // clears the aggregator.
            if (disposing)
            {
                // Get rid of managed resources. 
                UnsubscribeFromInletPropertyChanged();
                // Handlers are removed before this because UnsubscribeFromInletPropertyChanged
                // walks the dictionary; clearing first would leave them attached.
                _InletsByPosition.Clear();
                // Each inlet's Dispose removes its own subscriptions and drops its InletItem data,
                // yet Inlet1 to Inlet4 still point to those disposed objects afterwards.
                Inlet1.Dispose();
                Inlet2.Dispose();
                Inlet3.Dispose();
                Inlet4.Dispose();
            }
            SetEventAggregator(null);

            _Disposed = true;
        }
        #endregion
    }
}
