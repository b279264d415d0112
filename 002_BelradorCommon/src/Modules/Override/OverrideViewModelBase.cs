/*
 * Turns an override map into items, keeps a settings model that mirrors them for saving, and
 * copies a loaded model back into them. Each top-level item and each of its direct children gets a
 * path-like key. The model is rebuilt in full whenever an override flag or port number is edited,
 * and after a file load the settings are applied by key. Derived classes set the file extension
 * and folder, and look items up by name, board number and channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belrador.MVVM.ViewModels.Base;

namespace Belrador.Common.Modules.Override
{
    /// <summary>
    /// The override screen: an item for each entry of the override map, saved to and loaded from
    /// the override file. Items are looked up by name, board number and channel; a lookup that
    /// finds nothing returns the blank item, whose override is off.
    /// </summary>
    public abstract class OverrideViewModelBase : IOViewModelBase<OverrideModel>
    {
        #region Fields
        private readonly List<OverrideItem> _AllItems = new List<OverrideItem>();
        private OverrideModel _Model;
        #endregion

        #region Constructors
        protected OverrideViewModelBase(OverrideMapBase map)
        {
            Layout = map.Layout;
            Items = map.Items.Select(q => new OverrideItem(q)).ToList();
            // Only top-level items and their direct children are tracked; deeper levels get no
            // handler and no key.
            foreach (OverrideItem item in Items.SelectMany(q => new[] { q }.Concat(q.Children)))
            {
                _AllItems.Add(item);
                item.PropertyChanged += Item_PropertyChanged;
            }
            // Not in _AllItems, so edits to it neither rebuild the model nor require a save.
            BlankOverrideItem = new OverrideItem(new OverrideItemParameters(string.Empty, 0, string.Empty, null, LayoutLocation.Instrument));

            // The first model reflects the items' starting state.
            _Model = CreateModel();
            // ApplyModel reads whatever Model holds after a load and pushes those settings into
            // the items.
            FileLoaded += (s, e) => ApplyModel();
            SetFileExtensionAndFolderPath();
        }
        #endregion

        #region Properties
        public OverrideLayout Layout { get; }

        public IReadOnlyList<OverrideItem> Items { get; }

        /// <summary>
        /// Returned by lookups that find no item; its override is off.
        /// </summary>
        public OverrideItem BlankOverrideItem { get; }

        protected override OverrideModel Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets DefaultExtension, DefaultSelectedExportFormat and DefaultFolder of the override file.
        /// </summary>
        protected abstract void SetFileExtensionAndFolderPath();

        protected OverrideItem GetOverrideItem(string name)
        {
            // When names repeat, the first match wins.
            return Items.FirstOrDefault(q => q.Name == name) ?? BlankOverrideItem;
        }

        protected OverrideItem GetOverrideItem(string name, int boardNumber)
        {
            return Items.FirstOrDefault(q => q.Name == name && q.BoardNumber == boardNumber) ?? BlankOverrideItem;
        }

        protected OverrideItem GetChildItem(string name, Enum port)
        {
            // A missing parent yields the blank item, whose Children list is empty, so the result
            // is the blank item as well.
            return GetOverrideItem(name).Children.FirstOrDefault(q => Equals(q.Port, port)) ?? BlankOverrideItem;
        }

        protected OverrideItem GetChildItem(string name, int boardNumber, Enum port)
        {
            return GetOverrideItem(name, boardNumber).Children.FirstOrDefault(q => Equals(q.Port, port)) ?? BlankOverrideItem;
        }

        /// <summary>
        /// Without a file every override is off.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            foreach (OverrideItem item in _AllItems)
            {
                // Each change raises Item_PropertyChanged, which rebuilds the model and flags a
                // save unless a file is loading; the model is built once more at the end.
                item.IsOverrideEnabled = false;
                item.Comport = 0;
            }
            _Model = CreateModel();
        }

        private static string GetKey(OverrideItem item, OverrideItem parent)
        {
            // Example: a child named Hub, board 1, port PortB, under a parent named Hub, board 1,
            // no port, gets "Hub/1//Hub/1/PortB". Items with equal name, board and port share a
            // key.
            string key = $"{item.Name}/{item.BoardNumber}/{item.Port}";
            return parent == null ? key : $"{GetKey(parent, null)}/{key}";
        }

        private IEnumerable<KeyValuePair<string, OverrideItem>> GetKeyedItems()
        {
            foreach (OverrideItem item in Items)
            {
                yield return new KeyValuePair<string, OverrideItem>(GetKey(item, null), item);
                foreach (OverrideItem child in item.Children)
                    yield return new KeyValuePair<string, OverrideItem>(GetKey(child, item), child);
            }
        }

        private OverrideModel CreateModel()
        {
            return new OverrideModel
            {
                Settings = GetKeyedItems().Select(q => new OverrideItemSetting
                {
                    Key = q.Key,
                    IsOverrideEnabled = q.Value.IsOverrideEnabled,
                    Comport = q.Value.Comport
                }).ToList()
            };
        }

        private void ApplyModel()
        {
            foreach (KeyValuePair<string, OverrideItem> item in GetKeyedItems())
            {
                // Settings without a matching key are ignored, and items with no setting keep
                // their current values.
                OverrideItemSetting setting = _Model.Settings.FirstOrDefault(q => q.Key == item.Key);
                if (setting == null)
                    continue;
                item.Value.IsOverrideEnabled = setting.IsOverrideEnabled;
                item.Value.Comport = setting.Comport;
            }
        }

        /// <summary>
        /// An edited setting goes into the model that is saved.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While a file loads, the changes made by ApplyModel neither rebuild the model nor
            // flag a save. Changes to ComportInUse and IsVisible are always ignored.
            if (IsFileLoading || (e.PropertyName != nameof(OverrideItem.IsOverrideEnabled) && e.PropertyName != nameof(OverrideItem.Comport)))
                return;

            _Model = CreateModel();
            RequireSave = true;
        }
        #endregion
    }
}
