using System.Windows;
using Belrador.Common.Data.Reporting;
using BelraRa.Data.ViewModels;

namespace ReportsHost
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>A date selects its group of samples (day print and export), a sample itself (data and raw export).</summary>
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SampleModel samples = ((E7200CTSViewModel)DataContext).Samples;
            if (e.NewValue is SampleCollection day)
                samples.SelectedItems = day;
            else if (e.NewValue is SampleItemModel sample)
                samples.SelectedItem = sample;
        }
    }
}
