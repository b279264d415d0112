using System.Collections.Generic;
using Prism.Mvvm;

namespace Belrador.Common.Collections.OptionModels
{
    /// <summary>
    /// One entry of a choice list: the text shown to the user paired with the value it stands
    /// for. Two options are equal when both text and value are equal, so a freshly built option
    /// finds its twin in a collection (Contains, Remove, IndexOf).
    /// </summary>
    public abstract class OptionModelBase<T> : BindableBase
    {
        private string _DisplayName;
        private bool _IsVisible = true;
        private T _Value;

        protected OptionModelBase()
        {
        }

        protected OptionModelBase(string displayName, T value)
        {
            _DisplayName = displayName;
            _Value = value;
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { SetProperty(ref _DisplayName, value); }
        }

        /// <summary>
        /// Whether the option is offered in its list; a new option is.
        /// </summary>
        public bool IsVisible
        {
            get { return _IsVisible; }
            set { SetProperty(ref _IsVisible, value); }
        }

        public T Value
        {
            get { return _Value; }
            set { SetProperty(ref _Value, value); }
        }

        public override bool Equals(object obj)
        {
            return obj is OptionModelBase<T> other
                && GetType() == other.GetType()
                && DisplayName == other.DisplayName
                && EqualityComparer<T>.Default.Equals(Value, other.Value);
        }

        public override int GetHashCode()
        {
            return (DisplayName?.GetHashCode() ?? 0) ^ EqualityComparer<T>.Default.GetHashCode(Value);
        }
    }
}
