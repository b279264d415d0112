/*
 * Exposes an empty string collection; both constructors create it the same way, and their
 * design-time branches do nothing.
 */
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class DiagnosticsViewModel : BelradorViewModelBase
	{
		public DiagnosticsViewModel()
		{
			Collection = new ObservableCollection<string>();
			if (IsDesignTime)
			{
			}
		}
		internal DiagnosticsViewModel(IEventAggregator eventAggregator)
		{
			Collection = new ObservableCollection<string>();
			if (IsDesignTime)
			{
			}
		}
		/// <summary>
		/// Get-only, so the collection instance is fixed after construction and only its contents
		/// can change.
		/// </summary>
		public ObservableCollection<string> Collection { get; }
	}
}
