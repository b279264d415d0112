/*
 * Holds the 7650 autosampler settings as bindable properties. Every setter goes through
 * BindableBase.SetProperty, which stores the value and raises PropertyChanged only when the value
 * differs. SetDefaultValues resets every setting except GCType through those same setters, so
 * bound views see each change. XmlSerializer writes and reads the public get/set properties, not
 * the private fields behind them.
 */
using System;
using Belrador.Common.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using Prism.Mvvm;

namespace Belrador.Instruments.AutoSamplers.E7650.Models
{
    /// <summary>
    /// The 7650 part of the instrument configuration, saved with the rest of it by XmlSerializer.
    /// </summary>
    [Serializable]
    public class ConfigurationBase : BindableBase, IConfiguration
    {
        /// <summary>
        /// Percent of the drives' full current.
        /// </summary>
        public const int DEFAULT_RUN_CURRENT = 50;

        /// <summary>
        /// Before SetDefaultValues runs, each field holds its type's default: false, 0, or the enum
        /// member whose value is 0.
        /// </summary>
        private bool _DontTurnOff4way2wayValves;
        private GCType _GCType;
        private bool _IsFixedCEnabled;
        private bool _IsFixedDEnabled;
        private OvenTypes _OvenType;
        private int _RunCurrentX;
        private int _RunCurrentY;
        private TrayOptions _TrayA;
        private TrayOptions _TrayB;
        private int _ZAxis125ml;
        private int _ZAxis1400ml;
        private int _ZAxis1400mlTov;
        private int _ZAxis1400mlTovOven;
        private int _ZAxis20ml;
        private int _ZAxis250ml;
        private int _ZAxis40ml;
        private int _ZAxis500ml;
        private int _ZAxis50mlHDS;
        private int _ZAxis60ml;
        private int _ZAxisF1;
        private int _ZAxisFixedCD;
        private int _ZAxisNoSample;
        private int _ZAxisOven;

        /// <summary>
        /// Setting the same value again raises no PropertyChanged.
        /// </summary>
        public bool DontTurnOff4way2wayValves
        {
            get { return _DontTurnOff4way2wayValves; }
            set { SetProperty(ref _DontTurnOff4way2wayValves, value); }
        }

        /// <summary>
        /// SetDefaultValues does not touch GCType, so it keeps whatever value it had.
        /// </summary>
        public GCType GCType
        {
            get { return _GCType; }
            set { SetProperty(ref _GCType, value); }
        }

        /// <summary>
        /// SetDefaultValues sets this to false, as it does IsFixedDEnabled; the two flags are set
        /// independently.
        /// </summary>
        public bool IsFixedCEnabled
        {
            get { return _IsFixedCEnabled; }
            set { SetProperty(ref _IsFixedCEnabled, value); }
        }

        public bool IsFixedDEnabled
        {
            get { return _IsFixedDEnabled; }
            set { SetProperty(ref _IsFixedDEnabled, value); }
        }

        /// <summary>
        /// No setter here checks one value against another, so OvenType can be None while ZAxisOven
        /// holds a nonzero depth.
        /// </summary>
        public OvenTypes OvenType
        {
            get { return _OvenType; }
            set { SetProperty(ref _OvenType, value); }
        }

        /// <summary>
        /// The value is stored as given, with no range check; SetDefaultValues writes
        /// DEFAULT_RUN_CURRENT, which is 50.
        /// </summary>
        public int RunCurrentX
        {
            get { return _RunCurrentX; }
            set { SetProperty(ref _RunCurrentX, value); }
        }

        /// <summary>
        /// Set independently of RunCurrentX; both are 50 after SetDefaultValues.
        /// </summary>
        public int RunCurrentY
        {
            get { return _RunCurrentY; }
            set { SetProperty(ref _RunCurrentY, value); }
        }

        /// <summary>
        /// TrayA and TrayB are both TrayOptions.None after SetDefaultValues.
        /// </summary>
        public TrayOptions TrayA
        {
            get { return _TrayA; }
            set { SetProperty(ref _TrayA, value); }
        }

        /// <summary>
        /// Nothing here stops TrayB from holding the same option as TrayA.
        /// </summary>
        public TrayOptions TrayB
        {
            get { return _TrayB; }
            set { SetProperty(ref _TrayB, value); }
        }

        /// <summary>
        /// Every ZAxis value is an int that SetDefaultValues sets to 0.
        /// </summary>
        public int ZAxis125ml
        {
            get { return _ZAxis125ml; }
            set { SetProperty(ref _ZAxis125ml, value); }
        }

        public int ZAxis1400ml
        {
            get { return _ZAxis1400ml; }
            set { SetProperty(ref _ZAxis1400ml, value); }
        }

        public int ZAxis1400mlTov
        {
            get { return _ZAxis1400mlTov; }
            set { SetProperty(ref _ZAxis1400mlTov, value); }
        }

        /// <summary>
        /// ZAxis1400mlTovOven is a separate setting from ZAxis1400mlTov and ZAxisOven, and setting
        /// it changes neither of them.
        /// </summary>
        public int ZAxis1400mlTovOven
        {
            get { return _ZAxis1400mlTovOven; }
            set { SetProperty(ref _ZAxis1400mlTovOven, value); }
        }

        public int ZAxis20ml
        {
            get { return _ZAxis20ml; }
            set { SetProperty(ref _ZAxis20ml, value); }
        }

        public int ZAxis250ml
        {
            get { return _ZAxis250ml; }
            set { SetProperty(ref _ZAxis250ml, value); }
        }

        public int ZAxis40ml
        {
            get { return _ZAxis40ml; }
            set { SetProperty(ref _ZAxis40ml, value); }
        }

        public int ZAxis500ml
        {
            get { return _ZAxis500ml; }
            set { SetProperty(ref _ZAxis500ml, value); }
        }

        public int ZAxis50mlHDS
        {
            get { return _ZAxis50mlHDS; }
            set { SetProperty(ref _ZAxis50mlHDS, value); }
        }

        public int ZAxis60ml
        {
            get { return _ZAxis60ml; }
            set { SetProperty(ref _ZAxis60ml, value); }
        }

        public int ZAxisF1
        {
            get { return _ZAxisF1; }
            set { SetProperty(ref _ZAxisF1, value); }
        }

        public int ZAxisFixedCD
        {
            get { return _ZAxisFixedCD; }
            set { SetProperty(ref _ZAxisFixedCD, value); }
        }

        public int ZAxisNoSample
        {
            get { return _ZAxisNoSample; }
            set { SetProperty(ref _ZAxisNoSample, value); }
        }

        /// <summary>
        /// This is the last of the depth settings; like the others, it accepts any int.
        /// </summary>
        public int ZAxisOven
        {
            get { return _ZAxisOven; }
            set { SetProperty(ref _ZAxisOven, value); }
        }

        /// <summary>
        /// No trays, no oven and no fixed positions; the drives run at half current and the
        /// gripper is not lowered until its depths are set.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Each reset goes through its property, so PropertyChanged fires for every setting
            // whose value was not already the default. The method is virtual, so subclasses can
            // add resets of their own.
            DontTurnOff4way2wayValves = false;
            IsFixedCEnabled = false;
            IsFixedDEnabled = false;
            OvenType = OvenTypes.None;
            TrayA = TrayOptions.None;
            TrayB = TrayOptions.None;
            RunCurrentX = DEFAULT_RUN_CURRENT;
            RunCurrentY = DEFAULT_RUN_CURRENT;
            // All fourteen ZAxis depths are reset to 0.
            ZAxis125ml = 0;
            ZAxis1400ml = 0;
            ZAxis1400mlTov = 0;
            ZAxis1400mlTovOven = 0;
            ZAxis20ml = 0;
            ZAxis250ml = 0;
            ZAxis40ml = 0;
            ZAxis500ml = 0;
            ZAxis50mlHDS = 0;
            ZAxis60ml = 0;
            ZAxisF1 = 0;
            ZAxisFixedCD = 0;
            ZAxisNoSample = 0;
            ZAxisOven = 0;
        }
    }
}
