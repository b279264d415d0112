/*
 * Turns a percentage into a DAC byte and drives the mixing oven output on a timed pattern each
 * time Agitate is called. Start arms the pattern; Stop writes zero and disarms it.
 */
using System;

namespace BelraRa.Models.Instruments.E7650
{
    internal class MixingOvenController
    {
        private readonly MixingOven _MixingOven;
        private double _Percentage;
        private DateTime? _StartTime;

        public MixingOvenController(MixingOven mixingOven)
        {
            _MixingOven = mixingOven;
        }

        public byte DAC { get; private set; }

        public bool IsMixing { get; private set; }

        public void Agitate()
        {
            if (!IsMixing) return;
            // For the first 15 seconds after Start the output stays at DAC. After that it is at
            // DAC during seconds 0–30 of each clock minute and at zero during seconds 31–59.
            if (_StartTime.HasValue && DateTime.Now.Subtract((DateTime) _StartTime).TotalSeconds < 15)
            {
                _MixingOven.MixingOvenDAC.SetValue(DAC);
            }
            else if (DateTime.Now.Second <= 30)
            {
                _MixingOven.MixingOvenDAC.SetValue(DAC);
            }
            else
            {
                _MixingOven.MixingOvenDAC.SetValue(0);
                return;
            }
        }

        public void Start(double percentage)
        {
            _Percentage = percentage;
            var fraction = _Percentage/ 100.0;
            // Example: 50 gives 0.5 × 255 = 127.5, which Math.Round rounds to the even value 128;
            // 100 gives 255.
            DAC = (byte) Math.Round(fraction* 255, 0);
            _StartTime = DateTime.Now;
            IsMixing = true;
        }

        public void Stop()
        {
            _MixingOven.MixingOvenDAC.SetValue(0);
            IsMixing = false;
        }
    }
}
