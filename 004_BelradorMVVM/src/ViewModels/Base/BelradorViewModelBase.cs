namespace Belrador.MVVM.ViewModels.Base
{
    using System.ComponentModel;
    using System.Windows;

    using Models.Base;

    using Prism.Events;

    /// <summary>
    /// Base of the view models: bindable, holding the event aggregator it is constructed with, and
    /// able to tell whether it runs in the designer.
    /// </summary>
    public abstract class BelradorViewModelBase : EventAggregatorBindableBase
    {
        #region Protected Constructors
        /// <summary>
        /// Creates a view model with no event aggregator.
        /// </summary>
        protected BelradorViewModelBase() : this(null)
        {
        }

        /// <summary>
        /// Creates a view model that publishes and subscribes through <paramref name="eventAggregator"/>.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator; null in the designer.</param>
        protected BelradorViewModelBase(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }
        #endregion Protected Constructors

        #region Public Properties
        /// <summary>
        /// Gets whether the view model was created by the XAML designer rather than the running program.
        /// </summary>
        public bool IsDesignTime
        {
            get { return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue; }
        }
        #endregion Public Properties
    }
}
