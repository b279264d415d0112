namespace Belrador.MVVM.Models.Base
{
    using System;
    using System.ComponentModel;
    using System.Windows.Data;
    using System.Xml.Serialization;

    using Prism.Mvvm;

    /// <summary>
    /// A model that holds a collection of items, with the view that the screens bind to.
    /// </summary>
    /// <typeparam name="TCollection">Type of the collection.</typeparam>
    /// <typeparam name="TItem">Type of the items.</typeparam>
    [Serializable]
    public abstract class CollectionModelBase<TCollection, TItem> : BindableBase, IDisposable
        where TCollection : CollectionBase<TItem>, new()
        where TItem : CollectionItemBase
    {
        #region Private Fields
        private TCollection _Collection = new TCollection();
        [NonSerialized]
        private ICollectionView _CollectionView;
        #endregion Private Fields

        #region Public Properties
        /// <summary>
        /// Gets or sets the collection of items.
        /// </summary>
        public TCollection Collection
        {
            get { return _Collection; }
            set
            {
                if (SetProperty(ref _Collection, value))
                {
                    _CollectionView = null;
                    RaisePropertyChanged(nameof(CollectionView));
                }
            }
        }

        /// <summary>
        /// Gets the default WPF view of <see cref="Collection"/>, made on first use.
        /// </summary>
        [XmlIgnore]
        public ICollectionView CollectionView
        {
            get { return _CollectionView ?? (_CollectionView = CollectionViewSource.GetDefaultView(_Collection)); }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Lets go of the collection and its view; shallow clones keep theirs.
        /// </summary>
        public void Dispose()
        {
            _CollectionView = null;
            _Collection = null;
        }

        /// <summary>
        /// Returns a shallow clone: the clone shares the collection with this model.
        /// </summary>
        public CollectionModelBase<TCollection, TItem> ShallowClone()
        {
            return (CollectionModelBase<TCollection, TItem>)InternalShallowClone();
        }
        #endregion Public Methods

        #region Protected Methods
        protected object InternalShallowClone()
        {
            return MemberwiseClone();
        }
        #endregion Protected Methods
    }
}
