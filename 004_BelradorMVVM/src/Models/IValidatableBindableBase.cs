namespace Belrador.MVVM.Models
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// Represents an abstract model which can be bound against and validated.
    /// </summary>
    public interface IValidatableBindableBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets whether validation is enabled on this object.
        /// </summary>
        bool IsValidationEnabled { get; set; }

        /// <summary>
        /// An automatically generated list of validation errors in this object (handles multiple errors on the same proeprty).
        /// </summary>
        IList<string> Errors { get; }

        /// <summary>
        /// Fired when the errors on this object change.  Useful for control binders.
        /// </summary>
        event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// All errors.
        /// </summary>
        /// <returns>
        /// Returns all errors.
        /// </returns>
        ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors();

        /// <summary>
        /// Runs the property validation logic for every field.
        /// </summary>
        /// <returns>
        /// Returns true if any changed have been made (regardless of validation state)
        /// </returns>
        bool ValidateProperties();

        /// <summary>
        /// Causes the propert validation logic for the property specified to be ran (if the property has validation logic).
        /// </summary>
        /// <param name="propertyName">
        /// The name of the property to validate.
        /// </param>
        /// <returns>
        /// Returns true if the property has validation logic and it validated successfully.  Returns false if the property has validation logic it didn't pass.
        /// </returns>
        bool ValidateProperty(string propertyName);

        /// <summary>
        /// Sets all errors for this model
        /// </summary>
        /// <param name="entityErrors">
        /// Key = property, Value = collection of errors for that property
        /// </param>
        void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors);
    }
}
