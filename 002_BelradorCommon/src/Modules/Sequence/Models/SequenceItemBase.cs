using System;
using System.Linq.Expressions;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.MVVM.Models.Base;

namespace Belrador.Common.Modules.Sequence.Models
{
    /// <summary>
    /// A row of a sequence or leak check table: its id, name and sequence, status, start and end times,
    /// error, warnings and notes, and whether it is enabled and selected.
    /// </summary>
    [Serializable]
    public abstract class SequenceItemBase : CollectionItemBase
    {
        #region Fields
        private string _ID;
        private string _Name;
        private string _SequenceID;
        private SequenceStatus _Status;
        private DateTime? _StartTime;
        private DateTime? _EndTime;
        private string _Error;
        private string _Warnings;
        private string _Notes;
        private bool _IsEnabled;
        private bool _IsSelected;
        #endregion

        #region Properties
        public string ID
        {
            get { return _ID; }
            set { SetProperty(ref _ID, value); }
        }

        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        /// <summary>
        /// The sequence the row belongs to.
        /// </summary>
        public string SequenceID
        {
            get { return _SequenceID; }
            set { SetProperty(ref _SequenceID, value); }
        }

        public SequenceStatus Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        public DateTime? StartTime
        {
            get { return _StartTime; }
            set
            {
                if (SetProperty(ref _StartTime, value))
                    OnStartTimeChanged();
            }
        }

        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                if (SetProperty(ref _EndTime, value))
                    OnEndTimeChanged();
            }
        }

        public string Error
        {
            get { return _Error; }
            set { SetProperty(ref _Error, value); }
        }

        public string Warnings
        {
            get { return _Warnings; }
            set { SetProperty(ref _Warnings, value); }
        }

        public string Notes
        {
            get { return _Notes; }
            set { SetProperty(ref _Notes, value); }
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { SetProperty(ref _IsEnabled, value); }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (SetProperty(ref _IsSelected, value))
                    OnIsSelectedChanged();
            }
        }
        #endregion

        #region Methods
        // Hooks for derived items whose own properties follow these (a leak check item's elapsed
        // time follows its start and end); a plain row has nothing more to tell its bindings.
        protected virtual void OnStartTimeChanged()
        {
        }

        protected virtual void OnEndTimeChanged()
        {
        }

        protected virtual void OnIsSelectedChanged()
        {
        }

        /// <summary>
        /// Sets the property that the expression names, and tells its bindings.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, Expression<Func<T>> propertyExpression)
        {
            return SetProperty(ref storage, value, GetPropertyName(propertyExpression));
        }

        /// <summary>
        /// Sets the property that the expression names, runs onChanged, and tells its bindings.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, Action onChanged, Expression<Func<T>> propertyExpression)
        {
            return SetProperty(ref storage, value, onChanged, GetPropertyName(propertyExpression));
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(GetPropertyName(propertyExpression));
        }

        private static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            return ((MemberExpression)propertyExpression.Body).Member.Name;
        }
        #endregion
    }
}
