/*
 * Fills two observable step lists from added-items events and updates step statuses from
 * step-changed events. Every status change is applied by step id across both columns, including
 * each item's direct sub steps. An id shared by several items therefore updates all of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Belrador.Common.Modules.StepStatus.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.StepStatus.Models;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.StepStatus.ViewModels
{
    /// <summary>
    /// The step display: the step lists of up to two columns, with the running step marked. A
    /// running step finishes the step that ran before it; an idle tick starts the lists over.
    /// </summary>
    public class StepStatusViewModel : BelradorViewModelBase, IDisposable
    {
        #region Fields
        private bool _IsColumn2Enabled;
        private bool _Disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// For the designer: empty lists.
        /// </summary>
        public StepStatusViewModel()
        {
            Column1 = new ObservableCollection<StepItem>();
            Column2 = new ObservableCollection<StepItem>();
        }

        public StepStatusViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            Column1 = new ObservableCollection<StepItem>();
            Column2 = new ObservableCollection<StepItem>();
            // Both handlers run on the UI thread because they change collections and statuses
            // bound to the view; the strong reference keeps them until Dispose.
            EventAggregator?.GetEvent<StepItemsAddedEvent>().Subscribe(OnStepItemsAdded, ThreadOption.UIThread, true);
            EventAggregator?.GetEvent<StepChangedEvent>().Subscribe(OnStepChanged, ThreadOption.UIThread, true);
        }
        #endregion

        #region Properties
        public ObservableCollection<StepItem> Column1 { get; }

        public ObservableCollection<StepItem> Column2 { get; }

        public bool IsColumn2Enabled
        {
            get { return _IsColumn2Enabled; }
            private set { SetProperty(ref _IsColumn2Enabled, value); }
        }
        #endregion

        #region Methods
        public void EnableColumn2()
        {
            IsColumn2Enabled = true;
        }

        public void DisableColumn2()
        {
            IsColumn2Enabled = false;
        }

        private IEnumerable<StepItem> AllItems()
        {
            // Takes the top-level items and their direct sub steps from both columns; Distinct
            // drops an item that appears twice, so it is updated once.
            return Column1.Concat(Column2).SelectMany(q => new[] { q }.Concat(q.SubStepItems)).Distinct();
        }

        private void OnStepItemsAdded(StepItemsAddedEventArgs e)
        {
            // Column 0 fills the first list; every other value, negative ones included, fills the
            // second, whether or not column 2 is enabled.
            ObservableCollection<StepItem> column = e.Column == 0 ? Column1 : Column2;
            // Replaces the column's contents rather than appending to them.
            column.Clear();
            foreach (StepItem item in e.StepItems)
                column.Add(item);
        }

        private void OnStepChanged(StepChangedEventArgs e)
        {
            List<StepItem> items = AllItems().ToList();
            switch (e.Status)
            {
                case StepStatusTypes.IdleTick:
                    foreach (StepItem item in items)
                        item.Status = item.Id == e.Id ? StepStatusTypes.Running : StepStatusTypes.Waiting;
                    break;
                case StepStatusTypes.Running:
                    // Example: step 3 is running when step 4 starts, so 3 becomes Finished and 4
                    // Running. Repeating the event for 4 finishes nothing, because the first loop
                    // skips items with the event's id.
                    foreach (StepItem item in items.Where(q => q.Status == StepStatusTypes.Running && q.Id != e.Id))
                        item.Status = StepStatusTypes.Finished;
                    foreach (StepItem item in items.Where(q => q.Id == e.Id))
                        item.Status = StepStatusTypes.Running;
                    break;
                default:
                    // Any other status is copied only to the items with the event's id.
                    foreach (StepItem item in items.Where(q => q.Id == e.Id))
                        item.Status = e.Status;
                    break;
            }
        }

        public void Dispose()
        {
            // A second call does nothing.
            if (_Disposed)
                return;
            EventAggregator?.GetEvent<StepItemsAddedEvent>().Unsubscribe(OnStepItemsAdded);
            EventAggregator?.GetEvent<StepChangedEvent>().Unsubscribe(OnStepChanged);
            _Disposed = true;
        }
        #endregion
    }
}
