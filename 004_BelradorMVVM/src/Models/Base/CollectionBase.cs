namespace Belrador.MVVM.Models.Base
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// An observable collection that also relays the PropertyChanged events of its items.
    /// </summary>
    /// <typeparam name="TItem">Type of the items.</typeparam>
    [Serializable]
    public class CollectionBase<TItem> : ObservableCollection<TItem>
        where TItem : CollectionItemBase
    {
        /// <summary>
        /// Raised when a property of an item changes; the sender is the item.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler CollectionItemPropertyChanged;

        protected override void ClearItems()
        {
            foreach (TItem item in Items)
                item.PropertyChanged -= Item_PropertyChanged;

            base.ClearItems();
        }

        protected override void InsertItem(int index, TItem item)
        {
            base.InsertItem(index, item);
            item.PropertyChanged += Item_PropertyChanged;
        }

        protected override void RemoveItem(int index)
        {
            this[index].PropertyChanged -= Item_PropertyChanged;
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, TItem item)
        {
            this[index].PropertyChanged -= Item_PropertyChanged;
            base.SetItem(index, item);
            item.PropertyChanged += Item_PropertyChanged;
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CollectionItemPropertyChanged?.Invoke(sender, e);
        }
    }
}
