/*
 * Valve-state view model for the 7032D, typed by SolenoidEvent and SolenoidEventArgs with boolean
 * values. The base class receives I7032DValves as its component type. Each read-only property
 * returns the Value of the component found under the matching E7032DValves member name.
 */
using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.Models.E7032D;
using Belrador.SL2.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    public class E7032DValvesViewModel : ComponentsViewModelBase<SolenoidEvent, SolenoidEventArgs, bool>, I7032DValves, I7032DAnalogOuts
    {
        #region Constructors

        public E7032DValvesViewModel()
        {
            if (IsDesignTime)
            {
                return;
            }
        }

        internal E7032DValvesViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator, typeof(I7032DValves)) { }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only: the diagnostics commands set valves on the instrument model, and this view
        /// model only reports component values, e.g. CryoValve reads the CryoValve component's
        /// Value.
        /// </summary>
        public bool ThreeWayValve => GetComponent(nameof(E7032DValves.ThreeWayValve)).Value;

        public bool CryoValve => GetComponent(nameof(E7032DValves.CryoValve)).Value;

        public bool PressurizeValve => GetComponent(nameof(E7032DValves.PressurizeValve)).Value;

        public bool BackFlushControlValve => GetComponent(nameof(E7032DValves.BackFlushControlValve)).Value;

        public bool TwoPositionA => GetComponent(nameof(E7032DValves.TwoPositionA)).Value;

        public bool TwoPositionB => GetComponent(nameof(E7032DValves.TwoPositionB)).Value;

        public bool InjectGasValve => GetComponent(nameof(E7032DValves.InjectGasValve)).Value;

        public bool GCSplitValve => GetComponent(nameof(E7032DValves.GCSplitValve)).Value;

        #endregion
    }
}
