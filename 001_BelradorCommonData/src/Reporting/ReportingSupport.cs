/*
 * Interfaces and bindable models for a report's sample tree. SampleModel holds GroupedItems, a
 * list of SampleCollection groups that each pair a date label with their SampleItemModel entries,
 * plus the currently selected item and group. IGroupedTree and IReportView expose that model and
 * the report objects to views, and IBelradorCommands names the commands a report screen offers.
 * SampleModel and SampleItemModel each carry their own SetProperty and OnPropertyChanged pair for
 * INotifyPropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Belrador.Common.Data.Reporting
{
    public interface IBelradorCommands
    {
        MVVM.Commands.BelradorCommand DefaultDatabaseCommand { get; }
        MVVM.Commands.BelradorCommand ExportDataCommand { get; }
        MVVM.Commands.BelradorCommand LoadByInjectTimeCommand { get; }
        MVVM.Commands.BelradorCommand LoadByStartTimeCommand { get; }
        MVVM.Commands.BelradorCommand LoadDatabaseCommand { get; }
        MVVM.Commands.BelradorCommand NewDatabaseCommand { get; }
        MVVM.Commands.BelradorCommand PrintDayCommand { get; }
        MVVM.Commands.BelradorCommand ExportDayCommand { get; }
    }

    public interface IGroupedTree
    {
        SampleModel Samples { get; }
    }

    public interface IReportView : IGroupedTree
    {
        object Report { get; }

        object Method { get; }
    }

    public class SampleItemModel : INotifyPropertyChanged
    {
        /// <summary>
        /// These auto-properties bypass SetProperty, so changing them raises no PropertyChanged.
        /// </summary>
        public long HeaderId { get; set; }

        public DateTime? QueriedTime { get; set; }

        public string Name { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName]String propertyName = null)
        {
            // object.Equals handles nulls and boxed values, so an unchanged value returns false
            // and raises nothing. CallerMemberName fills in the calling property's name.
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a subscriber detaching between the null check and
            // the call cannot cause a null invocation.
            var eventHandler = this.PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class SampleModel : INotifyPropertyChanged
    {
        private SampleItemModel _SelectedItem;
        private ObservableCollection<SampleCollection> _GroupedItems;
        private SampleCollection _SelectedItems;

        public SampleItemModel SelectedItem
        {
            get { return _SelectedItem; }
            set { SetProperty(ref _SelectedItem, value); }
        }

        public SampleCollection SelectedItems
        {
            get { return _SelectedItems; }
            set { SetProperty(ref _SelectedItems, value); }
        }

        public ObservableCollection<SampleCollection> GroupedItems
        {
            get { return _GroupedItems; }
            set { SetProperty(ref _GroupedItems, value); }
        }

        /// <summary>
        /// Resets the selection and the groups so bound views drop the old data.
        /// </summary>
        public void Clear()
        {
            if (SelectedItem != null)
            {
                SelectedItem = null;
            }

            if (SelectedItems != null)
            {
                if (SelectedItems.Samples != null)
                {
                    // The selected group's items are cleared before the references are dropped, so
                    // any view bound to that collection sees it emptied rather than just orphaned.
                    SelectedItems.Samples.Clear();
                }
                SelectedItems.Date = null;
                SelectedItems.Samples = null;
                SelectedItems = null;
            }

            if (GroupedItems != null)
            {
                // Clearing before setting null raises a collection reset for views still bound to
                // the old collection.
                GroupedItems.Clear();
                GroupedItems = null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName]String propertyName = null)
        {
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var eventHandler = this.PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class SampleCollection
    {
        public SampleCollection()
        {
            // Starts with an empty collection so callers can add items without a null check.
            Samples = new ObservableCollection<SampleItemModel>();
        }

        public string Date { get; set; }

        public ObservableCollection<SampleItemModel> Samples { get; set; }
    }
}
