/*
 * Read-only view of two GC ready flags, IsGCReadyA and IsGCReadyB, each returning the bool Value
 * of the same-named component from the base class typed on GCInEvent; the parameterless
 * constructor is for design time.
 */
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.Interfaces;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
	// is Ready Status
	public class GCReadyViewModel : ComponentsViewModelBase<GCInEvent, GCInEventArgs, bool>, IIsGCReady
	{
		public GCReadyViewModel()
		{
			if (IsDesignTime)
				return;
		}

		internal GCReadyViewModel(IEventAggregator eventAggregator)
			: base(eventAggregator, typeof(IIsGCReady), false)
		{
			if (IsDesignTime)
				return;
		}

		public bool IsGCReadyA
		{
			get { return GetComponent("IsGCReadyA").Value; }
		}

		public bool IsGCReadyB
		{
			get { return GetComponent("IsGCReadyB").Value; }
		}
	}
}
