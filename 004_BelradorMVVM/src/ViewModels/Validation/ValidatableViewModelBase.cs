namespace Belrador.MVVM.ViewModels.Validation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;

    using Base;

    using Models;

    using Prism.Events;

    /// <summary>
    /// A view model whose properties are validated by the validation attributes on them (Range,
    /// CustomValidation, ...). The errors are kept per property and reported to bindings through
    /// <see cref="INotifyDataErrorInfo"/>.
    /// </summary>
    public abstract class ValidatableViewModelBase : BelradorViewModelBase, IValidatableBindableBase, INotifyDataErrorInfo
    {
        #region Private Fields
        private readonly Dictionary<string, ReadOnlyCollection<string>> _ErrorsByProperty = new Dictionary<string, ReadOnlyCollection<string>>();
        #endregion Private Fields

        #region Protected Constructors
        protected ValidatableViewModelBase()
        {
        }

        protected ValidatableViewModelBase(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }
        #endregion Protected Constructors

        #region Public Events
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        #endregion Public Events

        #region Public Properties
        /// <summary>
        /// Gets every error of every property.
        /// </summary>
        public IList<string> Errors
        {
            get { return _ErrorsByProperty.Values.SelectMany(e => e).ToList(); }
        }

        public bool HasErrors
        {
            get { return _ErrorsByProperty.Count > 0; }
        }

        /// <summary>
        /// Gets or sets whether the properties are validated; on by default.
        /// </summary>
        public bool IsValidationEnabled { get; set; } = true;
        #endregion Public Properties

        #region Public Methods
        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors()
        {
            return new ReadOnlyDictionary<string, ReadOnlyCollection<string>>(new Dictionary<string, ReadOnlyCollection<string>>(_ErrorsByProperty));
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return Errors;

            return _ErrorsByProperty.TryGetValue(propertyName, out ReadOnlyCollection<string> errors) ? errors : Enumerable.Empty<string>();
        }

        public void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors)
        {
            var changed = new HashSet<string>(_ErrorsByProperty.Keys);
            _ErrorsByProperty.Clear();

            foreach (var pair in entityErrors.Where(p => p.Value != null && p.Value.Count > 0))
            {
                _ErrorsByProperty[pair.Key] = pair.Value;
                changed.Add(pair.Key);
            }

            foreach (string propertyName in changed)
                OnErrorsChanged(propertyName);
        }

        /// <summary>
        /// Validates every property that has validation attributes.
        /// </summary>
        /// <returns>True when the errors of any property changed.</returns>
        public bool ValidateProperties()
        {
            bool isChanged = false;
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length == 0 && property.IsDefined(typeof(ValidationAttribute), true))
                    isChanged |= Validate(property);
            }

            return isChanged;
        }

        /// <summary>
        /// Validates the named property against its validation attributes and records its errors.
        /// </summary>
        /// <returns>False when the property has validation attributes and fails them; otherwise true.</returns>
        public bool ValidateProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return true;

            PropertyInfo property = GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.IsDefined(typeof(ValidationAttribute), true))
                return true;

            Validate(property);
            return !_ErrorsByProperty.ContainsKey(propertyName);
        }
        #endregion Public Methods

        #region Private Methods
        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            RaisePropertyChanged(nameof(HasErrors));
        }

        /// <summary>
        /// Validates one property (none while validation is off) and raises ErrorsChanged when its
        /// errors change.
        /// </summary>
        /// <returns>True when the errors of the property changed.</returns>
        private bool Validate(PropertyInfo property)
        {
            var results = new List<ValidationResult>();
            if (IsValidationEnabled)
            {
                var context = new ValidationContext(this) { MemberName = property.Name };
                Validator.TryValidateProperty(property.GetValue(this), context, results);
            }

            List<string> errors = results.Select(r => r.ErrorMessage).ToList();
            _ErrorsByProperty.TryGetValue(property.Name, out ReadOnlyCollection<string> previous);
            if ((previous ?? (IList<string>)new string[0]).SequenceEqual(errors))
                return false;

            if (errors.Count == 0)
                _ErrorsByProperty.Remove(property.Name);
            else
                _ErrorsByProperty[property.Name] = errors.AsReadOnly();

            OnErrorsChanged(property.Name);
            return true;
        }
        #endregion Private Methods
    }
}
