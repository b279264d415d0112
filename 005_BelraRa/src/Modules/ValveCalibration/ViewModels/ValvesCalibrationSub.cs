/*
 * Exposes a read-only view of valve calibration values by reading each one from the DataModel
 * supplied by the DataModelSubscriber base class, which is built over ValvesCalibrationModel and
 * ValvesCalibrationChangedEvent. Only getters are defined, so consumers of IValvesCalibrationModel
 * can read the values through this class but cannot change them.
 */
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.ValveCalibration.Models;
using Prism.Events;

namespace BelraRa.Modules.ValveCalibration.ViewModels
{
    internal sealed class ValvesCalibrationSub : DataModelSubscriber<ValvesCalibrationModel, ValvesCalibrationChangedEvent, ValvesCalibrationChangedEventArgs, object>, IValvesCalibrationModel
    {
        #region CTORs
        /// <summary>
        /// Passes nothing to the base class, so what DataModel holds after this constructor depends
        /// entirely on the base class's own defaults.
        /// </summary>
        public ValvesCalibrationSub() { }
        /// <summary>
        /// Hands the event aggregator to the base class, which keeps DataModel for the event this
        /// class is subscribed to.
        /// </summary>
        internal ValvesCalibrationSub(IEventAggregator eventAggregator) : base(eventAggregator, true) { }
        /// <summary>
        /// Builds a new ValvesCalibrationModel from the given model and hands that new instance to
        /// the base class. The getters then read the new instance, not the object that was passed
        /// in.
        /// </summary>
        internal ValvesCalibrationSub(IEventAggregator eventAggregator, IValvesCalibrationModel valvesCalibrationModel) : base(eventAggregator, new ValvesCalibrationModel(valvesCalibrationModel), true) { }
        #endregion CTORs
        #region IValvesCalibrationModel Interface
        /// <summary>
        /// Each getter returns the matching DataModel value directly, with no caching and no
        /// conversion, so it reflects whatever DataModel holds at the moment it is read.
        /// </summary>
        public double LoopLowerFlowVoltage { get { return DataModel.LoopLowerFlowVoltage; } }
        public double LoopLowerOffVoltage { get { return DataModel.LoopLowerOffVoltage; } }
        public double LoopLowerStallVoltage { get { return DataModel.LoopLowerStallVoltage; } }
        public double LoopTargetFlush { get { return DataModel.LoopTargetFlush; } }
        public double LoopTargetInline { get { return DataModel.LoopTargetInline; } }
        public double LoopTargetOff { get { return DataModel.LoopTargetOff; } }
        public double LoopUpperFlowVoltage { get { return DataModel.LoopUpperFlowVoltage; } }
        public double LoopUpperOffVoltage { get { return DataModel.LoopUpperOffVoltage; } }
        public double LoopUpperStallVoltage { get { return DataModel.LoopUpperStallVoltage; } }
        public double TrapLowerFlowVoltage { get { return DataModel.TrapLowerFlowVoltage; } }
        public double TrapLowerOffVoltage { get { return DataModel.TrapLowerOffVoltage; } }
        public double TrapLowerStallVoltage { get { return DataModel.TrapLowerStallVoltage; } }
        public double TrapTargetM1M2 { get { return DataModel.TrapTargetM1M2; } }
        public double TrapTargetM2M3 { get { return DataModel.TrapTargetM2M3; } }
        public double TrapTargetOff { get { return DataModel.TrapTargetOff; } }
        public double TrapUpperFlowVoltage { get { return DataModel.TrapUpperFlowVoltage; } }
        public double TrapUpperOffVoltage { get { return DataModel.TrapUpperOffVoltage; } }
        public double TrapUpperStallVoltage { get { return DataModel.TrapUpperStallVoltage; } }
        public double TenPortTrapLowerFlowVoltage { get { return DataModel.TenPortTrapLowerFlowVoltage; } }
        public double TenPortTrapLowerOffVoltage { get { return DataModel.TenPortTrapLowerOffVoltage; } }
        public double TenPortTrapLowerStallVoltage { get { return DataModel.TenPortTrapLowerStallVoltage; } }
        public double TenPortTrapTargetM1M2 { get { return DataModel.TenPortTrapTargetM1M2; } }
        public double TenPortTrapTargetM2M3 { get { return DataModel.TenPortTrapTargetM2M3; } }
        public double TenPortTrapTargetOff { get { return DataModel.TenPortTrapTargetOff; } }
        public double TenPortTrapUpperFlowVoltage { get { return DataModel.TenPortTrapUpperFlowVoltage; } }
        public double TenPortTrapUpperOffVoltage { get { return DataModel.TenPortTrapUpperOffVoltage; } }
        public double TenPortTrapUpperStallVoltage { get { return DataModel.TenPortTrapUpperStallVoltage; } }
        /// <summary>
        /// The one integer member; every other member here is a double.
        /// </summary>
        public int ValveMovementAttempts { get { return DataModel.ValveMovementAttempts; } }
        #endregion IValvesCalibrationModel Interface
    }
}
