using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using Belrador.MVVM.Models.Base;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// Base class for view models with collections as the underlying data model.
    /// </summary>
    /// <typeparam name="TModel">Type of the collection model.</typeparam>
    /// <typeparam name="TCollection">Type of the underlying collection itself.</typeparam>
    /// <typeparam name="TItem">Item type of the underlying collection.</typeparam>
    public abstract class CollectionViewModelBase<TModel, TCollection, TItem> : IOViewModelBase<TModel>
        where TItem : CollectionItemBase, new()
        where TCollection : CollectionBase<TItem>, new()
        where TModel : CollectionModelBase<TCollection, TItem>, new()
    {
        #region Private Fields
        /// <summary>
        /// Backing field to the model property.
        /// </summary>
        private TModel _Model;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// Default constructor to create the inital model.
        /// </summary>
        public CollectionViewModelBase()
        {
            // Assigned through the setter so this initial model is subscribed like any later one.
            Model = new TModel();
        }
        #endregion Public Constructors

        #region Public Properties
        /// <summary>
        /// Returns the collection of items for the underlying collection.
        /// </summary>
        public TCollection Collection
        {
            // Reads through Model, so it throws once Model has been set to null.
            get { return Model.Collection; }
        }
        /// <summary>
        /// Returns the collection view for the underlying collection.
        /// </summary>
        public ICollectionView CollectionView
        {
            get { return Model.CollectionView; }
        }
        #endregion Public Properties

        #region Protected Properties
        /// <summary>
        /// Backing property of the model property is the correct type.
        /// When set, it unsubscribes from the backing model's events and resubscribes to the new model (if there is one).
        /// </summary>
        protected override TModel Model
        {
            get { return _Model; }
            set
            {
                // The old model is fully detached and disposed before the new one is attached, so
                // a model assigned here is owned and later disposed by this view model. Assigning
                // the same instance again disposes it and then re-attaches to it.
                if(_Model != null)
                {
                    // The collection is read at swap time; if the model replaced its Collection
                    // after attaching, the handlers stay on the old collection.
                    if(_Model.Collection != null)
                    {
                        _Model.Collection.CollectionChanged -= Collection_CollectionChanged;
                        _Model.Collection.CollectionItemPropertyChanged -= Collection_CollectionItemPropertyChanged;
                    }
                    
                    _Model.PropertyChanged -= Model_PropertyChanged;
                    _Model.Dispose();
                    _Model = null;
                }

                _Model = value;

                // Null is allowed and leaves the view model with no model and no subscriptions.
                if(_Model != null)
                {
                    if(_Model.Collection != null)
                    {
                        _Model.Collection.CollectionItemPropertyChanged += Collection_CollectionItemPropertyChanged;
                        _Model.Collection.CollectionChanged += this.Collection_CollectionChanged;
                    }
                    
                    _Model.PropertyChanged += Model_PropertyChanged;
                }
            }
        }
        #endregion Protected Properties

        #region Private Methods
        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionChanged(sender, e);
        }

        private void Collection_CollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnCollectionItemPropertyChanged(sender, e);
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnModelPropertyChanged(sender, e);
        }
        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Action taken when the <see cref="CollectionModelBase{TCollection, TItem}.Collection"/> raises a NotifyCollectionChanged event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        protected abstract void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e);
        /// <summary>
        /// Action taken when the item in the <see cref="CollectionModelBase{TCollection, TItem}.Collection"/> raises a PropertyChanged event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        protected abstract void OnCollectionItemPropertyChanged(object sender, PropertyChangedEventArgs e);
        /// <summary>
        /// Action taken when <see cref="CollectionModelBase{TCollection, TItem}"/> raises a PropertyChanged event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">Event arguments.</param>
        protected abstract void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e);
        #endregion Protected Methods
    }
}
