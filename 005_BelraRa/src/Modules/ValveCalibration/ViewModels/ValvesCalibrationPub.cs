/*
 * Exposes a valve calibration model through a publisher that pairs the model with a Prism event
 * aggregator. Every property getter and setter forwards straight to the base class's DataModel, so
 * this type keeps no calibration state of its own. The two constructors differ only in where that
 * model comes from, and both then call EnableOnPropertyChangedRebroadcast, so instances built
 * either way are set up the same.
 */
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.ValveCalibration.Models;
using Prism.Events;
namespace BelraRa.Modules.ValveCalibration.ViewModels
{
    /// <summary>
    /// The four generic arguments give the base class the model type, the event type, its argument
    /// type and an object payload type. IValvesCalibrationModel is met entirely by the forwarding
    /// properties below.
    /// </summary>
    public sealed class ValvesCalibrationPub : DataModelPublisher<ValvesCalibrationModel, ValvesCalibrationChangedEvent, ValvesCalibrationChangedEventArgs, object>, IValvesCalibrationModel
    {
        /// <summary>
        /// The public constructor passes only the aggregator, leaving the base class to supply
        /// DataModel.
        /// </summary>
        public ValvesCalibrationPub(IEventAggregator eventAggregator) :
            base(eventAggregator)
        {
            // This runs after the base constructor has finished, so DataModel is already in place
            // when it is called.
            this.EnableOnPropertyChangedRebroadcast();
        }
        /// <summary>
        /// Builds a new ValvesCalibrationModel from the supplied model and hands that to the base,
        /// so DataModel is that new instance rather than the argument itself. This constructor is
        /// internal, so only code in the same assembly can seed the values this way.
        /// </summary>
        internal ValvesCalibrationPub(IEventAggregator eventAggregator, IValvesCalibrationModel valvesCalibrationModel) :
            base(eventAggregator, new ValvesCalibrationModel(valvesCalibrationModel))
        {
            this.EnableOnPropertyChangedRebroadcast();
        }
        #region Loop Valve Properties
        /// <summary>
        /// Each setter passes the value to DataModel unchanged, with no range or ordering check
        /// between the lower, upper, flow, off and stall voltages.
        /// </summary>
        public double LoopLowerFlowVoltage { get => DataModel.LoopLowerFlowVoltage; set => DataModel.LoopLowerFlowVoltage = value; }
        public double LoopLowerOffVoltage { get => DataModel.LoopLowerOffVoltage; set => DataModel.LoopLowerOffVoltage = value; }
        public double LoopLowerStallVoltage { get => DataModel.LoopLowerStallVoltage; set => DataModel.LoopLowerStallVoltage = value; }
        public double LoopTargetFlush { get => DataModel.LoopTargetFlush; set => DataModel.LoopTargetFlush = value; }
        public double LoopTargetInline { get => DataModel.LoopTargetInline; set => DataModel.LoopTargetInline = value; }
        public double LoopTargetOff { get => DataModel.LoopTargetOff; set => DataModel.LoopTargetOff = value; }
        public double LoopUpperFlowVoltage { get => DataModel.LoopUpperFlowVoltage; set => DataModel.LoopUpperFlowVoltage = value; }
        public double LoopUpperOffVoltage { get => DataModel.LoopUpperOffVoltage; set => DataModel.LoopUpperOffVoltage = value; }
        public double LoopUpperStallVoltage { get => DataModel.LoopUpperStallVoltage; set => DataModel.LoopUpperStallVoltage = value; }
        #endregion
        #region Trap Valve Properties
        /// <summary>
        /// The trap group has the same voltage members as the loop group, but its three targets are
        /// M1M2, M2M3 and Off instead of Flush, Inline and Off.
        /// </summary>
        public double TrapLowerFlowVoltage { get => DataModel.TrapLowerFlowVoltage; set => DataModel.TrapLowerFlowVoltage = value; }
        public double TrapLowerOffVoltage { get => DataModel.TrapLowerOffVoltage; set => DataModel.TrapLowerOffVoltage = value; }
        public double TrapLowerStallVoltage { get => DataModel.TrapLowerStallVoltage; set => DataModel.TrapLowerStallVoltage = value; }
        public double TrapTargetM1M2 { get => DataModel.TrapTargetM1M2; set => DataModel.TrapTargetM1M2 = value; }
        public double TrapTargetM2M3 { get => DataModel.TrapTargetM2M3; set => DataModel.TrapTargetM2M3 = value; }
        public double TrapTargetOff { get => DataModel.TrapTargetOff; set => DataModel.TrapTargetOff = value; }
        public double TrapUpperFlowVoltage { get => DataModel.TrapUpperFlowVoltage; set => DataModel.TrapUpperFlowVoltage = value; }
        public double TrapUpperOffVoltage { get => DataModel.TrapUpperOffVoltage; set => DataModel.TrapUpperOffVoltage = value; }
        public double TrapUpperStallVoltage { get => DataModel.TrapUpperStallVoltage; set => DataModel.TrapUpperStallVoltage = value; }
        #endregion
        #region 10-Port Trap Valve Properties
        /// <summary>
        /// This group mirrors the trap group member for member but reads and writes its own
        /// DataModel properties, so changing a TenPort value never changes the matching trap value.
        /// </summary>
        public double TenPortTrapLowerFlowVoltage { get => DataModel.TenPortTrapLowerFlowVoltage; set => DataModel.TenPortTrapLowerFlowVoltage = value; }
        public double TenPortTrapLowerOffVoltage { get => DataModel.TenPortTrapLowerOffVoltage; set => DataModel.TenPortTrapLowerOffVoltage = value; }
        public double TenPortTrapLowerStallVoltage { get => DataModel.TenPortTrapLowerStallVoltage; set => DataModel.TenPortTrapLowerStallVoltage = value; }
        public double TenPortTrapTargetM1M2 { get => DataModel.TenPortTrapTargetM1M2; set => DataModel.TenPortTrapTargetM1M2 = value; }
        public double TenPortTrapTargetM2M3 { get => DataModel.TenPortTrapTargetM2M3; set => DataModel.TenPortTrapTargetM2M3 = value; }
        public double TenPortTrapTargetOff { get => DataModel.TenPortTrapTargetOff; set => DataModel.TenPortTrapTargetOff = value; }
        public double TenPortTrapUpperFlowVoltage { get => DataModel.TenPortTrapUpperFlowVoltage; set => DataModel.TenPortTrapUpperFlowVoltage = value; }
        public double TenPortTrapUpperOffVoltage { get => DataModel.TenPortTrapUpperOffVoltage; set => DataModel.TenPortTrapUpperOffVoltage = value; }
        public double TenPortTrapUpperStallVoltage { get => DataModel.TenPortTrapUpperStallVoltage; set => DataModel.TenPortTrapUpperStallVoltage = value; }
        #endregion
        #region Valve Movement Properties
        /// <summary>
        /// This is the only int member. Zero or negative counts are passed to the model unchanged,
        /// with no check.
        /// </summary>
        public int ValveMovementAttempts { get => DataModel.ValveMovementAttempts; set => DataModel.ValveMovementAttempts = value; }
        #endregion
    }
}
