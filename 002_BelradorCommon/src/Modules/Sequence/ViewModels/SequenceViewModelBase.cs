using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.Sequence.Models;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;

namespace Belrador.Common.Modules.Sequence.ViewModels
{
    /// <summary>
    /// A sequence table: the rows selected in the view, copy, cut and paste of rows (the first
    /// copied row is pasted into every selected row), fill and increment (the copied row is pasted
    /// into the selected rows with its position counted on), rows added, inserted and deleted, and
    /// rows turned into blank, queued or repeat rows. While a run is in progress the table is
    /// not edited.
    /// </summary>
    public abstract class SequenceViewModelBase<TModel, TCollection, TItem> : CollectionViewModelBase<TModel, TCollection, TItem>
        where TItem : SequenceItemBase, new()
        where TCollection : CollectionBase<TItem>, new()
        where TModel : CollectionModelBase<TCollection, TItem>, new()
    {
        #region Fields
        private bool _IsRunInProgress;
        #endregion

        #region Constructors
        protected SequenceViewModelBase()
        {
            SelectedItems = new ObservableCollection<TItem>();
            CachedItems = new List<TItem>();

            NewCommand = new BelradorCommand(NewExecute, NewCanExecute);
            CutCommand = new BelradorCommand(CutExecute, IsEditable);
            CopyCommand = new BelradorCommand(CopyExecute, HasSelection);
            PasteCommand = new BelradorCommand(PasteExecute, PasteCanExecute);
            FillAndIncrementCommand = new BelradorCommand(FillAndIncrementExecute, FillAndIncrementCanExecute);
            AppendCommand = new BelradorCommand(AppendExecute, o => !IsRunInProgress);
            InsertCommand = new BelradorCommand(InsertExecute, o => !IsRunInProgress);
            DeleteCommand = new BelradorCommand(DeleteExecute, IsEditable);
            AdvanceBlankCommand = new BelradorCommand(o => SetSelectedStatus(SequenceStatus.Blank), IsEditable);
            AdvanceQueCommand = new BelradorCommand(o => SetSelectedStatus(SequenceStatus.Queued), IsEditable);
            AdvanceRepeatCommand = new BelradorCommand(o => SetSelectedStatus(SequenceStatus.Repeat), IsEditable);
        }
        #endregion

        #region Properties
        public BelradorCommand NewCommand { get; }

        public BelradorCommand CutCommand { get; }

        public BelradorCommand CopyCommand { get; }

        public BelradorCommand PasteCommand { get; }

        public BelradorCommand FillAndIncrementCommand { get; }

        public BelradorCommand AppendCommand { get; }

        public BelradorCommand InsertCommand { get; }

        public BelradorCommand DeleteCommand { get; }

        public BelradorCommand AdvanceBlankCommand { get; }

        public BelradorCommand AdvanceQueCommand { get; }

        public BelradorCommand AdvanceRepeatCommand { get; }

        /// <summary>
        /// The rows selected in the view.
        /// </summary>
        public ObservableCollection<TItem> SelectedItems { get; }

        public bool IsRunInProgress
        {
            get { return _IsRunInProgress; }
            set { SetProperty(ref _IsRunInProgress, value); }
        }

        /// <summary>
        /// The rows last copied or cut, in table order.
        /// </summary>
        protected List<TItem> CachedItems { get; private set; }
        #endregion

        #region Protected Methods
        /// <summary>
        /// A new empty row.
        /// </summary>
        protected abstract TItem BlankItemModel();

        protected abstract void NewExecute(object arg);

        /// <summary>
        /// Copies the first copied row into the row.
        /// </summary>
        protected abstract void PasteItem(TItem item);

        /// <summary>
        /// Clears what a row keeps of an earlier run or entry once it is cut or made blank.
        /// </summary>
        protected abstract void ResetItem(TItem item);

        protected virtual bool NewCanExecute(object arg)
        {
            return !IsRunInProgress;
        }

        protected virtual bool FillAndIncrementCanExecute(object arg)
        {
            return IsEditable(arg) && CachedItems.Count > 0;
        }

        /// <summary>
        /// Fills the row from the copied row; count is how many rows after it this one is.
        /// </summary>
        protected virtual void IncrementItem(TItem item, int count)
        {
            PasteItem(item);
        }

        /// <summary>
        /// The numeric position count places after the given one, counting on from 1 after
        /// lastPosition: with 16 positions, 15 plus 3 is 2.
        /// </summary>
        protected string DetermineNextPosition(int count, string position, int lastPosition)
        {
            int start = int.Parse(position);
            return ((start - 1 + count) % lastPosition + 1).ToString();
        }

        protected void LoadDefaultExecute(object arg)
        {
            LoadDefaultFile();
        }

        protected void SaveDefaultExecute(object arg)
        {
            SaveToDefaultFile();
        }
        #endregion

        #region Private Methods
        private List<TItem> GetSelectedItemsInTableOrder()
        {
            return Collection.Where(q => SelectedItems.Contains(q)).ToList();
        }

        private bool HasSelection(object arg)
        {
            return SelectedItems.Count > 0;
        }

        private bool IsEditable(object arg)
        {
            return !IsRunInProgress && HasSelection(arg);
        }

        private bool PasteCanExecute(object arg)
        {
            return IsEditable(arg) && CachedItems.Count > 0;
        }

        private void CopyExecute(object arg)
        {
            CachedItems = GetSelectedItemsInTableOrder().Select(q => (TItem)q.ShallowClone()).ToList();
        }

        private void CutExecute(object arg)
        {
            CopyExecute(arg);
            SetSelectedStatus(SequenceStatus.Blank);
        }

        private void PasteExecute(object arg)
        {
            foreach (TItem item in GetSelectedItemsInTableOrder())
                PasteItem(item);
        }

        private void FillAndIncrementExecute(object arg)
        {
            int count = 0;
            foreach (TItem item in GetSelectedItemsInTableOrder())
                IncrementItem(item, ++count);
        }

        private void AppendExecute(object arg)
        {
            Collection.Add(BlankItemModel());
        }

        /// <summary>
        /// Inserts an empty row before the first selected row, or at the top.
        /// </summary>
        private void InsertExecute(object arg)
        {
            TItem first = GetSelectedItemsInTableOrder().FirstOrDefault();
            Collection.Insert(first == null ? 0 : Collection.IndexOf(first), BlankItemModel());
        }

        private void DeleteExecute(object arg)
        {
            foreach (TItem item in GetSelectedItemsInTableOrder())
                Collection.Remove(item);
            SelectedItems.Clear();
        }

        private void SetSelectedStatus(SequenceStatus status)
        {
            foreach (TItem item in GetSelectedItemsInTableOrder())
            {
                item.Status = status;
                if (status == SequenceStatus.Blank)
                    ResetItem(item);
            }
        }
        #endregion
    }
}
