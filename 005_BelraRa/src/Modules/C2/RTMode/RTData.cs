/*
 * Holds the timing and status of one scheduled sample item. Start times and durations are set when
 * the run is planned, pressure and extract times are recorded as moves complete, and state,
 * message and remaining time are recomputed on each update. End times are computed on every read
 * as start plus duration, so they follow later changes to either input and are null while the
 * start is null. Only state, message and remaining time raise change notifications, so bound views
 * update for those alone.
 */
using System;
using System.Text;

using BelraRa.Infrastructure.Enums;

using Prism.Mvvm;

namespace BelraRa.Modules.C2.RTMode
{
	public sealed class RTData : BindableBase
	{
		#region Fields

		private TimeSpan? _SampleTimeRemaining;
		private RTStatus _State;
		private string _Message;

		#endregion

		#region Properties

		//Known values
		public DateTime? EvacEndTime => this.EvacStartTime + TimeSpan.FromMinutes(this.EvacPreflushDurationMinutes);
		public double EvacPreflushDurationMinutes { get; set; }
		public DateTime? EvacStartTime { get; set; }
		public InletPositionTypes Inlet { get; set; }
		/// <summary>
		/// Example: a start of 10:00 with a duration of 30 gives 10:30; EvacEndTime works the same
		/// way with the preflush minutes.
		/// </summary>
		public DateTime? SampleEndTime => this.SampleStartTime + TimeSpan.FromMinutes(this.SamplingDuration);
		public DateTime? SampleStartTime { get; set; }
		
		//Stored response values from move completed messages
		public double SampleEndPsia { get; set; }
		public DateTime? ExtractStartTime { get; set; }
		public DateTime? ExtractEndTime { get; set; }

		//Calculated values
		public TimeSpan? SampleTimeRemaining { get => this._SampleTimeRemaining; set => this.SetProperty(ref this._SampleTimeRemaining, value); }
		public string Message { get => this._Message; set => this.SetProperty(ref this._Message, value); }
		public double SamplingDuration { get; set; }
		public RTStatus State { get => this._State; set => this.SetProperty(ref this._State, value); }

		#endregion

		/// <summary>
		/// Null values print as the word null, the pressure uses two decimals with group
		/// separators, and the header stamps the current local time.
		/// </summary>
		public override string ToString()
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.AppendLine($"{DateTime.Now.ToString()} - RT Diagnostic Data");
			stringBuilder.AppendLine("-----------------------------------------------------");
			stringBuilder.AppendLine($"Evac Start Time: {this.EvacStartTime?.ToString() ?? "null"}");
			stringBuilder.AppendLine($"Evac Preflush Duration: {this.EvacPreflushDurationMinutes.ToString()} min");
			stringBuilder.AppendLine($"Evac End Time: {this.EvacEndTime?.ToString() ?? "null"}");
			stringBuilder.AppendLine($"Sample Start Time: {this.SampleStartTime?.ToString() ?? "null"}");
			stringBuilder.AppendLine($"Sampling Duration: {this.SamplingDuration.ToString()} min");
			stringBuilder.AppendLine($"Sample End Time: {this.SampleEndTime?.ToString() ?? "null"}");
			stringBuilder.AppendLine($"Sample End Psia: {this.SampleEndPsia.ToString("N2")}");
			stringBuilder.AppendLine($"Extract Start Time: {this.ExtractStartTime?.ToString() ?? "null"}");
			stringBuilder.AppendLine($"Extract End Time: {this.ExtractEndTime?.ToString() ?? "null"}");
			stringBuilder.AppendLine();
			stringBuilder.AppendLine($"Current State: {this.State.ToString()}");
			stringBuilder.AppendLine($"Sample Time Remaining: {this.SampleTimeRemaining?.ToString() ?? "null"}");

			return stringBuilder.ToString();
		}
	}
}
