/*
 * Common base for diagnostics steps. Finish first runs the subclass's GenerateResults and then the
 * base finish. AddResult both stores a result in the shared Results list and publishes it as
 * TEvent through the event aggregator.
 */
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Diagnostics.Process.Parameters;
using BelraRa.Modules.Diagnostics.Process.Steps.Base;
using Prism.Events;
using System;

namespace BelraRa.Modules.Diagnostics.Process.Steps.Base
{
    internal abstract class DiagnosticsStepBase<TEvent, TEventArgs> : StepBase<ProcessParameters>
		where TEvent : PubSubEvent<TEventArgs>, new()
		where TEventArgs : EventArgs, new()
	{
		internal DiagnosticsStepBase(CoreBase core, ProcessParameters parameters, string name)
			: base(core, parameters, name)
		{
		}
		protected void AddResult(TEventArgs result)
		{
			// Stored before Publish is called, so the list already holds the result when the event
			// goes out.
			this.Parameters.Results.Add(result);

			EventAggregator.GetEvent<TEvent>().Publish(result);
		}
		protected override bool Finish()
		{
			GenerateResults();
			return base.Finish();
		}

		protected abstract void GenerateResults();
	}
}
