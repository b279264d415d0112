/*
 * Gives the multi-card instrument its shared base: it adds three unicards on the given ports, plus
 * an IMS motor controller of type MForce on the x-axis port, and exposes a combined port list and
 * the configured E7200 variant. Subclasses reach the motor controller only through the protected
 * wrappers, which pass straight to IMSController.WriteCommand.
 */
using Belrador.IMS.Controllers;
using Belrador.IMS.Enums;
using Belrador.SL2.Controllers;
using Belrador.SL2.Models;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using System;

namespace BelraRa.Models.Instruments.E7200.Multi
{
	internal abstract class E7200Controller : MultiUnicardController
	{
		public E7200Controller(IEventAggregator eventAggregator, ConfigurationSub configuration, Byte com4, Byte com5, Byte com6, Byte xAxisComport) : base(eventAggregator)
		{
			AddUnicard(new Unicard4(eventAggregator, com4, configuration));
			AddUnicard(new Unicard5(eventAggregator, com5, configuration));
			AddUnicard(new Unicard6(eventAggregator, com6, configuration));

			IMSController = new IMSController(eventAggregator, InstrumentType.MForce, xAxisComport);
			// GetComports reads IMSController.Comport, so this must follow the IMSController
			// assignment; the list is built once here and not rebuilt.
			E7200Comports = GetComports();

			E7200Value = configuration.E7200Value;
		}

		#region Properties

		public IComports E7200Comports { get; }
		protected IMSController IMSController { get; }
		public E7200Types E7200Value { get; }

		#endregion Properties

		#region Methods

		internal void SetHC(Int32 value) => IMSController.WriteCommand(IMSCommands.HC, value.ToString());

		protected void InternalWriteCommand(IMSCommands command, String value) => IMSController.WriteCommand(command, value);

		protected void InternalWriteCommand(IMSCommands command, IMSCommands value) => IMSController.WriteCommand(command, value);

		private IComports GetComports()
		{
			// Copies the base port items as they stand at this point and appends one named "IMS"
			// for the motor controller's port.
			Comports comports = new Comports(base.Comports.GetComportItems());

			comports.AddComportItem(new ComportItem("IMS", 0, IMSController.Comport));

			return comports;
		}

		#endregion Methods
	}
}
