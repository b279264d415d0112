/*
 * Keeps a set of top navigation buttons mutually exclusive and publishes the selected button's
 * view. The buttons come from the map, in its order. Each selection runs through
 * Button_PropertyChanged, which deselects the others, announces SelectedButton and calls Refresh.
 * Nothing is selected until SelectDefaultSelectedButton is called or a button is selected
 * directly.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Belrador.Common.Modules.Navigation.TopNavBar.Button;
using Belrador.Common.Modules.Navigation.TopNavBar.Map;
using Prism.Events;
using Prism.Mvvm;

namespace Belrador.Common.Modules.Navigation.TopNavBar.ViewModels
{
    /// <summary>
    /// The top navigation bar: one button is selected at a time, and selecting a button with a
    /// view asks for that view.
    /// </summary>
    public abstract class TopNavBarViewModelBase<TView> : BindableBase, IDisposable
    {
        #region Fields
        private readonly IEventAggregator _EventAggregator;
        private bool _Disposed;
        #endregion

        #region Constructors
        protected TopNavBarViewModelBase(IEventAggregator eventAggregator, TopNavBarMapBase<TView> map)
        {
            _EventAggregator = eventAggregator;
            Collection = new ObservableCollection<TopNavButton<TView>>(map.Values);
            foreach (TopNavButton<TView> button in Collection)
                button.PropertyChanged += Button_PropertyChanged;
        }
        #endregion

        #region Properties
        public ObservableCollection<TopNavButton<TView>> Collection { get; }

        /// <summary>
        /// Computed on each read, so its change is announced by hand when the selection moves.
        /// </summary>
        public TopNavButton<TView> SelectedButton => Collection.FirstOrDefault(q => q.IsSelected);
        #endregion

        #region Methods
        public void SelectDefaultSelectedButton()
        {
            // Falls back to the first button when none is marked default; with an empty collection
            // nothing happens.
            TopNavButton<TView> button = Collection.FirstOrDefault(q => q.IsDefaultSelected) ?? Collection.FirstOrDefault();
            if (button != null)
                button.IsSelected = true;
        }

        /// <summary>
        /// Asks again for the view of the selected button.
        /// </summary>
        public void Refresh()
        {
            TopNavButton<TView> button = SelectedButton;
            // A button without a view publishes nothing, and neither does the absence of a
            // selection.
            if (button != null && button.HasView)
                _EventAggregator?.GetEvent<NavigateToViewEvent<TView>>().Publish(button.View);
        }

        private void Button_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var button = (TopNavButton<TView>)sender;
            // Only a button becoming selected counts. Deselecting the others below re-enters this
            // handler, which then returns here.
            if (e.PropertyName != nameof(TopNavButton<TView>.IsSelected) || !button.IsSelected)
                return;

            foreach (TopNavButton<TView> other in Collection.Where(q => q != button))
                other.IsSelected = false;

            // Raised after the others are deselected, so readers of SelectedButton find exactly
            // this button.
            RaisePropertyChanged(nameof(SelectedButton));
            Refresh();
        }

        public void Dispose()
        {
            if (_Disposed)
                return;
            foreach (TopNavButton<TView> button in Collection)
                button.PropertyChanged -= Button_PropertyChanged;
            _Disposed = true;
        }
        #endregion
    }
}
