namespace Belrador.MVVM.Models.Base
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Holds the data model of a subscriber with a lookup of its settable properties by name, and
    /// relays the model's PropertyChanged events.
    /// </summary>
    /// <typeparam name="TDataModel">Type of the data model.</typeparam>
    public sealed class DataModelSubscriptionWrapper<TDataModel> : INotifyPropertyChanged, IDisposable
        where TDataModel : class, INotifyPropertyChanged
    {
        #region Private Fields
        private TDataModel _DataModel;
        private bool _Disposed;
        #endregion Private Fields

        #region Public Constructors
        public DataModelSubscriptionWrapper(TDataModel initialModel)
        {
            DataModelPropertyInfoByName = typeof(TDataModel)
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                .ToDictionary(p => p.Name);

            SetDataModel(initialModel);
        }
        #endregion Public Constructors

        #region Public Events
        /// <summary>
        /// Relays the PropertyChanged events of the data model.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Public Events

        #region Public Properties
        /// <summary>
        /// Gets the data model.
        /// </summary>
        public TDataModel DataModel
        {
            get { return _DataModel; }
        }

        /// <summary>
        /// Gets the public settable properties of the data model by name.
        /// </summary>
        public IReadOnlyDictionary<string, PropertyInfo> DataModelPropertyInfoByName { get; }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Replaces the data model, moving the relay of its PropertyChanged events to the new one.
        /// </summary>
        public void SetDataModel(TDataModel dataModel)
        {
            if (_DataModel != null)
                _DataModel.PropertyChanged -= DataModel_PropertyChanged;

            _DataModel = dataModel;

            if (_DataModel != null)
                _DataModel.PropertyChanged += DataModel_PropertyChanged;
        }

        public void Dispose()
        {
            if (_Disposed)
                return;

            SetDataModel(null);
            _Disposed = true;
        }
        #endregion Public Methods

        #region Private Methods
        private void DataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
        #endregion Private Methods
    }
}
