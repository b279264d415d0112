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
                    RaisePropertyChanged(nameof(CollectionView));
                }
            }
        }

        /// <summary>
        /// Gets the default WPF view of <see cref="Collection"/> (WPF makes it on first use and keeps it).
        /// </summary>
        [XmlIgnore]
        public ICollectionView CollectionView
        {
            get { return CollectionViewSource.GetDefaultView(_Collection); }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Lets go of the collection; shallow clones keep theirs.
        /// </summary>
        public void Dispose()
        {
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
