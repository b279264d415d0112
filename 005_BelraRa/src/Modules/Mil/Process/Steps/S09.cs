/*
 * Handles transfer to the focuser. Each tick sets the C2F heater limit to 0. When the method
 * enables the focuser with a positive FocusDuration, the step holds for that many minutes, with
 * the GC split valve open if that valve is enabled. It then closes the split valve and stops, and
 * Finish closes the internal standard and sample valves.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S09 : MilStepBase
    {
        #region Constructors

        public S09(CoreBase core, MilParameters parameters)
            : base(core, parameters, "9")
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            Instrument.Instrument7650.Valves.IntStd = false;
            Instrument.Instrument7650.Valves.Sample = false;

            return base.Finish();
        }
        protected override void Tick()
        {
            Instrument.Instrument7200.TemperatureZones.C2F.Controller.SetHeaterMax(0);

            if (Method.IsFocuserEnabled)
            {
                // A FocusDuration of 0 or less, or a disabled focuser, goes straight to closing
                // the split valve and stopping.
                if (Method.FocusDuration > 0)
                {
                    if (Elapsed.TotalMinutes < Method.FocusDuration)
                    {
                        if (Method.IsGCSplitValveEnabled) Valves.GCSplitValve = true;

                        SetStatus($"{Elapsed.TotalMinutes.ToString("N2")} ({Method.FocusDuration}) Transfering to focuser");
                        return;
                    }
                }
            }

            if (Method.IsGCSplitValveEnabled) Valves.GCSplitValve = false;

            StopTimer();
        }
        #endregion Methods
    }
}
