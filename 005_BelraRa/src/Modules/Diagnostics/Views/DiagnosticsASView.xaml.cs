/*
 * Keeps this view's four tabs consistent with the visibility flags of its
 * E7016DiagnosticsViewModel. On first load it subscribes to the view model's PropertyChanged and
 * fixes the initial selection. Later, whenever a tower or 7032 visibility flag turns false, any
 * selection on the matching tab is dropped. If no tab is left selected, SelectFirstVisibleTab
 * picks the first visible tab in order Tab1 to Tab4.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using BelraRa.Modules.Diagnostics.ViewModels;

namespace BelraRa.Modules.Diagnostics.Views
{
    /// <summary>
    /// Interaction logic for DiagnosticsASView.xaml
    /// </summary>
    public partial class DiagnosticsASView : UserControl
    {
        public DiagnosticsASView()
        {
            InitializeComponent();

            // Subscription waits for Loaded because DataContext is normally not yet set inside the
            // constructor.
            Loaded += DiagnosticsASView_Loaded;
        }

        /// <summary>
        /// The as-cast yields null when DataContext is not an E7016DiagnosticsViewModel.
        /// </summary>
        private E7016DiagnosticsViewModel _E7016ViewModel => DataContext as E7016DiagnosticsViewModel;

        private bool GetIsAnySelected()
        {
            return Tab1.IsSelected || Tab2.IsSelected || Tab3.IsSelected || Tab4.IsSelected;
        }

        private void DiagnosticsASView_Loaded(object sender, RoutedEventArgs e)
        {
            // Returning here leaves the Loaded handler attached, so setup is retried on the next
            // Loaded.
            if (DataContext == null) return;

            _E7016ViewModel.PropertyChanged += E7016ViewModel_PropertyChanged;

            SetInitialSelectedTab();

            // Detaching after the first successful setup stops later Loaded events, such as
            // re-entering the visual tree, from adding duplicate PropertyChanged handlers.
            Loaded -= DiagnosticsASView_Loaded;
        }

        private void E7016ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the tab matching the changed flag is deselected, and only when that flag went
            // false while the tab was selected.
            if (e.PropertyName == nameof(_E7016ViewModel.IsTower1Visible) && !_E7016ViewModel.IsTower1Visible && Tab1.IsSelected)
                Tab1.IsSelected = false;
            else if (e.PropertyName == nameof(_E7016ViewModel.IsTower2Visible) && !_E7016ViewModel.IsTower2Visible && Tab2.IsSelected)
                Tab2.IsSelected = false;
            else if (e.PropertyName == nameof(_E7016ViewModel.IsTower3Visible) && !_E7016ViewModel.IsTower3Visible && Tab3.IsSelected)
                Tab3.IsSelected = false;
            else if (e.PropertyName == nameof(_E7016ViewModel.Is7032Visible) && !_E7016ViewModel.Is7032Visible && Tab4.IsSelected)
                Tab4.IsSelected = false;

            // Dispatcher.Invoke runs on the view's UI thread and waits, so the check and the
            // reselection touch the tabs there even if the event came from elsewhere.
            if (Dispatcher.Invoke(() => GetIsAnySelected())) return;

            Dispatcher.Invoke(() => SelectFirstVisibleTab());
        }

        /// <summary>
        /// Each later tab is tried only while nothing is selected. Example: Tower1 hidden, Tower2
        /// visible gives Tab2. If all four flags are false, nothing is selected.
        /// </summary>
        private void SelectFirstVisibleTab()
        {
            if (_E7016ViewModel.IsTower1Visible)
                Tab1.IsSelected = true;

            if (!GetIsAnySelected() && _E7016ViewModel.IsTower2Visible)
                Tab2.IsSelected = true;

            if (!GetIsAnySelected() && _E7016ViewModel.IsTower3Visible)
                Tab3.IsSelected = true;

            if (!GetIsAnySelected() && _E7016ViewModel.Is7032Visible)
                Tab4.IsSelected = true;
        }

        private void SetInitialSelectedTab()
        {
            // Because of the else-if chain, at most one hidden-but-selected tab is cleared.
            // Example: Tab2 selected with Tower2 hidden and Tower1 visible: Tab2 is cleared, then
            // Tab1 is chosen below.
            if (!_E7016ViewModel.IsTower1Visible && Tab1.IsSelected)
                Tab1.IsSelected = false;
            else if (!_E7016ViewModel.IsTower2Visible && Tab2.IsSelected)
                Tab2.IsSelected = false;
            else if (!_E7016ViewModel.IsTower3Visible && Tab3.IsSelected)
                Tab3.IsSelected = false;
            else if (!_E7016ViewModel.Is7032Visible && Tab4.IsSelected)
                Tab4.IsSelected = false;

            if (GetIsAnySelected()) return;

            Dispatcher.Invoke(() => SelectFirstVisibleTab());
        }
    }
}
