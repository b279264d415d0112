/*
 * Plans and tracks two consecutive scheduled sample items, the current one and the next, and sets
 * the two evacuation valve flags from their progress. The constructor fixes each item's sample
 * start and evacuation start once, from its scheduled time of day. Run is then called repeatedly
 * to recompute, in order, each item's state, display message and remaining sampling time, and last
 * the valves. The valve object is passed in separately through SetValves, and extract times and
 * end pressure are recorded on the current item only.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Sequence.Models;

using System;
using System.Text;

namespace BelraRa.Modules.C2.RTMode
{
	internal sealed class RTEvacController
	{
		#region Fields

		private Valves _Valves;

		#endregion

		#region Properties

		//Types
		internal SequenceItem CurrentItem { get; }
		internal SequenceItem NextItem { get; }

		#endregion

		#region Default Constructor

		internal RTEvacController(SequenceItem currentItem, SequenceItem nextItem)
		{
			this.CurrentItem = currentItem;
			this.NextItem = nextItem;

			this.Initialize();
		}

		#endregion

		public override string ToString()
		{
			var stringBuilder = new StringBuilder();
			stringBuilder.AppendLine($"{DateTime.Now.ToString()} - RT Evac Controller Report");
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("Current Item:");
			stringBuilder.AppendLine(this.CurrentItem.GetRTData().ToString());
			stringBuilder.AppendLine();
			stringBuilder.AppendLine("Next Item:");
			stringBuilder.AppendLine(this.NextItem.GetRTData().ToString());

			return stringBuilder.ToString();
		}

		#region Methods

		private void UpdateRTMessage(SequenceItem item)
		{
			switch (item.GetRTData().State)
			{
				case RTStatus.Sampling:
					// Sampling is set only while SampleTimeRemaining is non-null, and Run
					// recomputes that value after the messages, so Value is present here; the hh
					// format drops whole days.
					item.GetRTData().Message = $"Remaining: {item.GetRTData().SampleTimeRemaining.Value.ToString(@"hh\:mm\:ss")}";
					break;

				case RTStatus.Evacuating:
					var evacRemainingTime = item.GetRTData().EvacEndTime.Value - DateTime.Now;
					item.GetRTData().Message = $"Remaining: {evacRemainingTime.ToString(@"hh\:mm\:ss")}";
					break;

				case RTStatus.Waiting:
					var sampleRemainingTime = item.GetRTData().EvacStartTime.Value - DateTime.Now;
					item.GetRTData().Message = $"Evac starts in: {sampleRemainingTime.ToString(@"hh\:mm\:ss")}";
					break;

				case RTStatus.Finished:
					item.GetRTData().Message = "Sample Finished";
					break;

				default:
					item.GetRTData().Message = "";
					break;
			}
		}

		/// <summary>
		/// Order matters: messages read the state just set, while the state reads the remaining
		/// time left by the previous Run, so an item turns Sampling one Run after its start passes.
		/// </summary>
		internal void Run()
		{
			//Sets item.RTData.State
			UpdateRTState(this.CurrentItem);
			UpdateRTState(this.NextItem);

			//Sets item.RTData.Message
			UpdateRTMessage(this.CurrentItem);
			UpdateRTMessage(this.NextItem);

			//Sets item.RTData.SampleTimeRemaining
			UpdateSampleTimeRemaining(this.CurrentItem);
			UpdateSampleTimeRemaining(this.NextItem);

			//Sets _Valves.RtCanEvac1 and RtCanEvac2
			SetRTEvacValves(this.CurrentItem, this.NextItem);
			// Each item gets a turn as the evacuating one, and if both evacuate this second call
			// wins. Example: current on Two evacuating and next on Three waiting leaves RtCanEvac1
			// true and RtCanEvac2 false.
			SetRTEvacValves(this.NextItem, this.CurrentItem);
		}

		internal void SetExtractStartTime(DateTime value, double sampleEndPsia)
		{
			this.CurrentItem.GetRTData().ExtractStartTime = value;
			this.CurrentItem.GetRTData().SampleEndPsia = sampleEndPsia;
		}

		internal void SetExtractStopTime(DateTime value)
		{
			this.CurrentItem.GetRTData().ExtractEndTime = value;
		}

		/// <summary>
		/// Must be called before Run whenever either item sits on inlet Two or Three, since the
		/// valve flags are written through this reference.
		/// </summary>
		internal void SetValves(Valves valves)
		{
			this._Valves = valves;
		}

		private TimeSpan? GetTimeRemainingBeforeSampleStart()
		{
			var scheduleTime = this.NextItem?.RealTime;

			if (!scheduleTime.HasValue) return null;

			var now = DateTime.Now;
			var sampleStartTime = this.NextItem.GetRTData().SampleStartTime.Value;

			if (sampleStartTime <= now) return TimeSpan.Zero;

			return sampleStartTime - now;
		}

		//Should only be called once initially
		private void Initialize()
		{
			//Sets item.RTData.SampleStartTime
			UpdateSampleStartTime(this.CurrentItem);
			UpdateSampleStartTime(this.NextItem);
			//Sets item.RTData.EvacStartTime
			UpdateEvacStartTime(this.CurrentItem);
			// Evac starts are set after both sample starts because each is derived from its item's
			// sample start; reading SampleStartTime.Value before it is set would throw.
			UpdateEvacStartTime(this.NextItem);
		}

		//Sets evac valves if either current or next move are in an Evac state
		private void SetRTEvacValves(SequenceItem item, SequenceItem otherItem)
		{
			if (item.GetRTData().State == RTStatus.Evacuating)
			{
				this.SetValveForInlet(otherItem.Inlet, value: false);
				this.SetValveForInlet(item.Inlet, value: true);
			}
			else
			{
				this.SetValveForInlet(item.Inlet, value: false);
			}
		}

		private void SetValveForInlet(InletPositionTypes inlet, bool value)
		{
			if (inlet == InletPositionTypes.Two) { this._Valves.RtCanEvac1 = value; }
			else if (inlet == InletPositionTypes.Three) { this._Valves.RtCanEvac2 = value; }
		}

		private void UpdateEvacStartTime(SequenceItem item)
		{
			var scheduleTime = item?.RealTime;

			if (scheduleTime == null) throw new Exception("Cannot update RT Evac Time without a RT Schedule Time");

			// Example: a sample start of 13:10 with 15 preflush minutes gives 12:55, so the evac
			// window ends exactly at the sample start.
			var EvacStartTime = item.GetRTData().SampleStartTime.Value.AddMinutes(-item.GetRTData().EvacPreflushDurationMinutes);

			item.GetRTData().EvacStartTime = EvacStartTime;
		}

		private void UpdateRTState(SequenceItem item)
		{
			var now = DateTime.Now;

			//Determine RT state
			if (item.GetRTData().SampleEndTime == null || now > item.GetRTData().SampleEndTime)
			{
				// A missing end time also counts as finished, and because start times are set only
				// once, an item stays finished after its end.
				item.GetRTData().State = RTStatus.Finished;
			}
			else if (item.GetRTData().SampleTimeRemaining != null)
			{
				item.GetRTData().State = RTStatus.Sampling;
			}
			else if (now >= item.GetRTData().EvacStartTime && now <= item.GetRTData().EvacEndTime)
			{
				item.GetRTData().State = RTStatus.Evacuating;
			}
			else
			{
				item.GetRTData().State = RTStatus.Waiting;
			}
		}

		//Start the RT sample based off schedule
		private void UpdateSampleStartTime(SequenceItem item)
		{
			var sequenceRealTime = item?.RealTime;

			if (sequenceRealTime == null) throw new Exception("Cannot run RT Sample without a RT Schedule Time");

			var now = DateTime.Now;
			var scheduleTime = item.RealTime.Value;

			// The scheduled time of day is the sample end, and it moves to tomorrow once passed by
			// hour or minute. Example: at 14:20, a 14:10 schedule with 60 minutes of sampling
			// starts tomorrow at 13:10, while 14:20 itself stays today.
			if (scheduleTime.Hour == now.Hour)
			{
				if (scheduleTime.Minute < now.Minute) now = now.AddDays(1);
			}
			else if (scheduleTime.Hour < now.Hour)
				now = now.AddDays(1);

			var SampleStartTime = new DateTime(now.Year, now.Month, now.Day, scheduleTime.Hour, scheduleTime.Minute, 0);
			SampleStartTime = SampleStartTime.AddMinutes(-item.GetRTData().SamplingDuration);

			item.GetRTData().SampleStartTime = SampleStartTime;
		}

		private void UpdateSampleTimeRemaining(SequenceItem item)
		{
			var now = DateTime.Now;

			var sampleEnd = item.GetRTData().SampleEndTime;
			var sampleStart = item.GetRTData().SampleStartTime;

			if (sampleStart == null)
			{
				item.GetRTData().SampleTimeRemaining = null;
			}
			else if (sampleEnd == null)
			{
				item.GetRTData().SampleTimeRemaining = null;
			}
			else if (now < sampleStart.Value || now > sampleEnd.Value)
			{
				item.GetRTData().SampleTimeRemaining = null;
			}
			else
			{
				// Example: with start 13:10, end 14:10 and now 13:40, the remaining time is
				// 00:30:00.
				item.GetRTData().SampleTimeRemaining = sampleEnd - now;
			}
		}

		#endregion
	}
}
