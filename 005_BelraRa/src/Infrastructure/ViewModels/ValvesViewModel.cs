/*
 * Exposes solenoid valve states, together with the flags An4Out, An5Out and HIdOut, as read-only
 * bool properties. Every property returns the Value of the component with the same name, looked up
 * through the base class that is typed on SolenoidEvent and given typeof(IValves). The class keeps
 * no state of its own and subscribes to nothing itself.
 */
using Belrador.SL2.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.Interfaces;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
	public class ValvesViewModel : ComponentsViewModelBase<SolenoidEvent, SolenoidEventArgs, bool>, IValves, IValves4, IAnalogOuts4, IValves5, IAnalogOuts5, IValves6, IAnalogOuts6
	{
		public ValvesViewModel()
		{
			if (IsDesignTime)
				return;
		}

		internal ValvesViewModel(IEventAggregator eventAggregator)
			: base(eventAggregator, typeof(IValves), false)
		{
			if (IsDesignTime)
				return;
		}

		/// <summary>
		/// The string passed to GetComponent must equal the component name the base holds exactly;
		/// a typo here is not caught at compile time.
		/// </summary>
		public bool C2ResEvac
		{
			get { return GetComponent("C2ResEvac").Value; }
		}

		/// <summary>
		/// Unused4v4 and Unused6v3 are read like any other valve, by their exact component names.
		/// </summary>
		public bool Unused4v4
		{
			get { return GetComponent("Unused4v4").Value; }
		}

		public bool RtCanEvac1
		{
			get { return GetComponent("RtCanEvac1").Value; }
		}

		public bool RtCanEvac2
		{
			get { return GetComponent("RtCanEvac2").Value; }
		}

		public bool C2Divert
		{
			get { return GetComponent("C2Divert").Value; }
		}

		public bool GCSplitValve
		{
			get { return GetComponent("GCSplitValve").Value; }
		}

		public bool Unused6v3
		{
			get { return GetComponent("Unused6v3").Value; }
		}

		public bool CtsEvacControlValve
		{
			get { return GetComponent("CtsEvacControlValve").Value; }
		}

		public bool CtsPressureFillGasValve
		{
			get { return GetComponent("CtsPressureFillGasValve").Value; }
		}

		public bool CtsPumpIsoValve
		{
			get { return GetComponent("CtsPumpIsoValve").Value; }
		}

		public bool CtsResIsoValve
		{
			get { return GetComponent("CtsResIsoValve").Value; }
		}

		public bool CtsEvacReservoir
		{
			get { return GetComponent("CtsEvacReservoir").Value; }
		}

		public bool WtToC2F3Way
		{
			get { return GetComponent("WtToC2F3Way").Value; }
		}

		public bool UltraLightPurgeGas
		{ 
			get { return GetComponent("UltraLightPurgeGas").Value; }
		}

		public bool DCCarrierBypass
		{ 
			get { return GetComponent("DCCarrierBypass").Value; }
		}

		public bool C2FCarrier
		{ 
			get { return GetComponent("C2FCarrier").Value; }
		}

		public bool CtsLoopFlush
		{ 
			get { return GetComponent("CtsLoopFlush").Value; }
		}

		public bool M1BakeOut
		{
			get { return GetComponent("M1BakeOut").Value; }
		}

		public bool M1DesorbIn
		{
			get { return GetComponent("M1DesorbIn").Value; }
		}
		public bool M2DesorbIn
		{
			get { return GetComponent("M2DesorbIn").Value; }
		}
		/// <summary>
		/// An4Out, An5Out and HIdOut are read the same way as the valves above: the bool Value of
		/// the component with the matching name.
		/// </summary>
		public bool An4Out
		{
			get { return GetComponent("An4Out").Value; }
		}
		public bool An5Out
		{
			get { return GetComponent("An5Out").Value; }
		}
		public bool HIdOut
		{
			get { return GetComponent("HIdOut").Value; }
		}
	}
}
