using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Belrador.MVVM.Models;
using Prism.Mvvm;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.FixedPositions
{
    /// <summary>
    /// The taught positions of the 7650, saved in their own file: the first vial of trays A and B,
    /// the bake and flush ports and fixed vials F1 to F5, the fixed vials C1 to C9 and D1 to D9,
    /// and the oven places O1 to O6. A change to any position is raised as a change of the model.
    /// </summary>
    [Serializable]
    public class FixedPositionsModel : BindableBase, IFileModel<FixedPositionsModel>
    {
        private ObservableCollection<FixedPositionItem> _Items;

        public FixedPositionsModel()
        {
            Items = new ObservableCollection<FixedPositionItem>();
        }

        public ObservableCollection<FixedPositionItem> Items
        {
            get { return _Items; }
            set
            {
                if (_Items != null) Unsubscribe(_Items);
                SetProperty(ref _Items, value);
                if (_Items != null) Subscribe(_Items);
            }
        }

        /// <summary>
        /// The names of every taught position, in the order they are listed.
        /// </summary>
        public static IEnumerable<string> GetNames()
        {
            yield return "A1";
            yield return "B1";
            for (int i = 1; i <= 5; i++) yield return $"F{i}";
            for (int i = 1; i <= 9; i++) yield return $"C{i}";
            for (int i = 1; i <= 9; i++) yield return $"D{i}";
            for (int i = 1; i <= 6; i++) yield return $"O{i}";
        }

        /// <summary>
        /// The position of this name, or null when it is not one of the taught positions.
        /// </summary>
        public FixedPositionItem GetItem(string name)
        {
            return Items.FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Every position listed at 0, 0, until it is taught.
        /// </summary>
        public void SetDefaultValues()
        {
            Items = new ObservableCollection<FixedPositionItem>(GetNames().Select(name => new FixedPositionItem(name, 0, 0)));
        }

        public FixedPositionsModel ShallowClone()
        {
            return (FixedPositionsModel)MemberwiseClone();
        }

        private void Subscribe(ObservableCollection<FixedPositionItem> items)
        {
            foreach (var item in items) item.PropertyChanged += Item_PropertyChanged;
            items.CollectionChanged += Items_CollectionChanged;
        }

        private void Unsubscribe(ObservableCollection<FixedPositionItem> items)
        {
            foreach (var item in items) item.PropertyChanged -= Item_PropertyChanged;
            items.CollectionChanged -= Items_CollectionChanged;
        }

        private void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null) foreach (FixedPositionItem item in e.OldItems) item.PropertyChanged -= Item_PropertyChanged;
            if (e.NewItems != null) foreach (FixedPositionItem item in e.NewItems) item.PropertyChanged += Item_PropertyChanged;
            RaisePropertyChanged(nameof(Items));
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(Items));
        }
    }
}
