/*
 * Presents named solenoids of a unicard controller as Boolean valve properties for the
 * IValves7650, IValves16 and IValves17 interfaces. Each get or set looks up the solenoid by name
 * on every access and then reads its Value or calls SetValue.
 */
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Interfaces;
using System;
using System.Reflection;

namespace BelraRa.Models.Instruments.E7650
{
	internal class Valves : IValves7650, IValves16, IValves17
	{
		#region Fields

		private readonly IUnicardComponents _UnicardController;

		#endregion Fields

		#region Constructors

		internal Valves(IUnicardComponents controller) => _UnicardController = controller;

		#endregion Constructors

		#region Properties

		public Boolean BV1
		{
			get => _UnicardController.GetSolenoid("BV1").Value;
			set => _UnicardController.GetSolenoid("BV1").SetValue(value);
		}

		public Boolean BV2
		{
			get => _UnicardController.GetSolenoid("BV2").Value;
			set => _UnicardController.GetSolenoid("BV2").SetValue(value);
		}

		public Boolean BV3
		{
			get => _UnicardController.GetSolenoid("BV3").Value;
			set => _UnicardController.GetSolenoid("BV3").SetValue(value);
		}

		public Boolean BV4
		{
			get => _UnicardController.GetSolenoid("BV4").Value;
			set => _UnicardController.GetSolenoid("BV4").SetValue(value);
		}

		public Boolean Pressurize
		{
			get => _UnicardController.GetSolenoid("Pressurize").Value;
			set => _UnicardController.GetSolenoid("Pressurize").SetValue(value);
		}

		public Boolean Sample
		{
			get => _UnicardController.GetSolenoid("Sample").Value;
			set => _UnicardController.GetSolenoid("Sample").SetValue(value);
		}

		public Boolean LoopValve
		{
			get => _UnicardController.GetSolenoid("LoopValve").Value;
			set => _UnicardController.GetSolenoid("LoopValve").SetValue(value);
		}

		public Boolean IntStd
		{
			get => _UnicardController.GetSolenoid("IntStd").Value;
			set => _UnicardController.GetSolenoid("IntStd").SetValue(value);
		}

		#endregion Properties

		#region Methods

		public void Refresh()
		{
			// Reflection walks every interface the class implements, inherited ones included, and
			// refreshes each property name, so a name declared in several interfaces is refreshed
			// once per interface.
			foreach (Type iface in GetType().GetInterfaces())
			{
				foreach (PropertyInfo prop in iface.GetProperties())
					_UnicardController.RefreshComponent(prop.Name);
			}
		}

		internal void TurnOffAllValves()
		{
			// Switches off every solenoid the controller returns, not only the eight named above.
			foreach (IComponentSetValue<Boolean> valve in _UnicardController.GetSolenoids())
				valve.SetValue(false);
		}

		#endregion Methods
	}
}
