/*
 * Holds valve calibration values as bindable properties: voltage thresholds and position targets
 * for the loop, trap and ten-port trap valves, plus a count of valve movement attempts. Each
 * setter goes through SetProperty, so changes raise PropertyChanged for bound views. Instances
 * come from the parameterless constructor, from a reflection-based copy of any
 * IValvesCalibrationModel, or from ShallowClone, and SetDefaultValues fills in a complete default
 * set. The class is marked serializable and implements the file-model interface, so it can be
 * persisted and read back.
 */
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using Prism.Mvvm;
using System;
using System.Reflection;

namespace BelraRa.Modules.ValveCalibration.Models
{
    /// <summary>
    /// Binary serialization stores the backing fields below, which all hold value types.
    /// </summary>
    [Serializable]
    public class ValvesCalibrationModel : BindableBase, IFileModel<ValvesCalibrationModel>, IShallowCloneable<ValvesCalibrationModel>, IValvesCalibrationModel
    {
        #region Variables      
        /// <summary>
        /// All fields start at 0 until set by a setter, the copy constructor or SetDefaultValues.
        /// </summary>
        double _LoopLowerFlowVoltage;
        double _LoopLowerOffVoltage;
        double _LoopLowerStallVoltage;
        double _LoopTargetFlush;
        double _LoopTargetInline;
        double _LoopTargetOff;
        double _LoopUpperFlowVoltage;
        double _LoopUpperOffVoltage;
        double _LoopUpperStallVoltage;
        double _TrapLowerFlowVoltage;
        double _TrapLowerOffVoltage;
        double _TrapLowerStallVoltage;
        double _TrapTargetM1M2;
        double _TrapTargetM2M3;
        double _TrapTargetOff;
        double _TrapUpperFlowVoltage;
        double _TrapUpperOffVoltage;
        double _TrapUpperStallVoltage;
        double _TenPortTrapLowerFlowVoltage;
        double _TenPortTrapLowerOffVoltage;
        double _TenPortTrapLowerStallVoltage;
        double _TenPortTrapTargetM1M2;
        double _TenPortTrapTargetM2M3;
        double _TenPortTrapTargetOff;
        double _TenPortTrapUpperFlowVoltage;
        double _TenPortTrapUpperOffVoltage;
        double _TenPortTrapUpperStallVoltage;
        int _ValveMovementAttempts;
        #endregion

        #region ctor
        /// <summary>
        /// Leaves every value at 0; call SetDefaultValues for usable numbers.
        /// </summary>
        public ValvesCalibrationModel()
        { }

        /// <summary>
        /// Copies by name: for each public property of this type, it reads the same-named property
        /// from the source's runtime type. If the source lacks a name, GetProperty returns null and
        /// the call throws. A type mismatch in SetValue also throws. Either exception is caught and
        /// copying stops there, so properties not yet reached keep 0. Because reflection does not
        /// fix the property order, which values were copied before a failure is not predictable.
        /// </summary>
        internal ValvesCalibrationModel(IValvesCalibrationModel copy)
        {
            try
            {
                PropertyInfo[] destinationProperties = GetType().GetProperties();
                Type type = copy.GetType();
                foreach (PropertyInfo destinationPropertyInfo in destinationProperties)
                {
                    // Assigning through the property setter raises PropertyChanged for each copied
                    // value.
                    destinationPropertyInfo.SetValue(this, type.GetProperty(destinationPropertyInfo.Name).GetValue(copy));
                }
            }
            catch
            { }
        }
        #endregion

        #region Properties

        public double LoopLowerFlowVoltage { get { return _LoopLowerFlowVoltage; } set { SetProperty(ref _LoopLowerFlowVoltage, value); } }

        public double LoopLowerOffVoltage { get { return _LoopLowerOffVoltage; } set { SetProperty(ref _LoopLowerOffVoltage, value); } }

        public double LoopLowerStallVoltage { get { return _LoopLowerStallVoltage; } set { SetProperty(ref _LoopLowerStallVoltage, value); } }

        public double LoopTargetFlush { get { return _LoopTargetFlush; } set { SetProperty(ref _LoopTargetFlush, value); } }

        public double LoopTargetInline { get { return _LoopTargetInline; } set { SetProperty(ref _LoopTargetInline, value); } }

        public double LoopTargetOff { get { return _LoopTargetOff; } set { SetProperty(ref _LoopTargetOff, value); } }

        public double LoopUpperFlowVoltage { get { return _LoopUpperFlowVoltage; } set { SetProperty(ref _LoopUpperFlowVoltage, value); } }

        public double LoopUpperOffVoltage { get { return _LoopUpperOffVoltage; } set { SetProperty(ref _LoopUpperOffVoltage, value); } }

        public double LoopUpperStallVoltage { get { return _LoopUpperStallVoltage; } set { SetProperty(ref _LoopUpperStallVoltage, value); } }

        public double TrapLowerFlowVoltage { get { return _TrapLowerFlowVoltage; } set { SetProperty(ref _TrapLowerFlowVoltage, value); } }

        public double TrapLowerOffVoltage { get { return _TrapLowerOffVoltage; } set { SetProperty(ref _TrapLowerOffVoltage, value); } }

        public double TrapLowerStallVoltage { get { return _TrapLowerStallVoltage; } set { SetProperty(ref _TrapLowerStallVoltage, value); } }

        public double TrapTargetM1M2 { get { return _TrapTargetM1M2; } set { SetProperty(ref _TrapTargetM1M2, value); } }

        public double TrapTargetM2M3 { get { return _TrapTargetM2M3; } set { SetProperty(ref _TrapTargetM2M3, value); } }

        public double TrapTargetOff { get { return _TrapTargetOff; } set { SetProperty(ref _TrapTargetOff, value); } }

        public double TrapUpperFlowVoltage { get { return _TrapUpperFlowVoltage; } set { SetProperty(ref _TrapUpperFlowVoltage, value); } }

        public double TrapUpperOffVoltage { get { return _TrapUpperOffVoltage; } set { SetProperty(ref _TrapUpperOffVoltage, value); } }

        public double TrapUpperStallVoltage { get { return _TrapUpperStallVoltage; } set { SetProperty(ref _TrapUpperStallVoltage, value); } }

        public double TenPortTrapLowerFlowVoltage { get { return _TenPortTrapLowerFlowVoltage; } set { SetProperty(ref _TenPortTrapLowerFlowVoltage, value); } }

        public double TenPortTrapLowerOffVoltage { get { return _TenPortTrapLowerOffVoltage; } set { SetProperty(ref _TenPortTrapLowerOffVoltage, value); } }

        public double TenPortTrapLowerStallVoltage { get { return _TenPortTrapLowerStallVoltage; } set { SetProperty(ref _TenPortTrapLowerStallVoltage, value); } }

        public double TenPortTrapTargetM1M2 { get { return _TenPortTrapTargetM1M2; } set { SetProperty(ref _TenPortTrapTargetM1M2, value); } }

        public double TenPortTrapTargetM2M3 { get { return _TenPortTrapTargetM2M3; } set { SetProperty(ref _TenPortTrapTargetM2M3, value); } }

        public double TenPortTrapTargetOff { get { return _TenPortTrapTargetOff; } set { SetProperty(ref _TenPortTrapTargetOff, value); } }

        public double TenPortTrapUpperFlowVoltage { get { return _TenPortTrapUpperFlowVoltage; } set { SetProperty(ref _TenPortTrapUpperFlowVoltage, value); } }

        public double TenPortTrapUpperOffVoltage { get { return _TenPortTrapUpperOffVoltage; } set { SetProperty(ref _TenPortTrapUpperOffVoltage, value); } }

        public double TenPortTrapUpperStallVoltage { get { return _TenPortTrapUpperStallVoltage; } set { SetProperty(ref _TenPortTrapUpperStallVoltage, value); } }

        public int ValveMovementAttempts { get { return _ValveMovementAttempts; } set { SetProperty(ref _ValveMovementAttempts, value); } }
        #endregion

        #region Methods

        /// <summary>
        /// Each group keeps its thresholds in order. For the trap: upper stall 2.07 &gt; upper flow
        /// 1.93 &gt; upper off 1.81, then lower off 1.55 &gt; lower flow 1.43 &gt; lower stall
        /// 1.29. The ten-port trap shares the trap's upper values but uses higher lower ones (1.65,
        /// 1.57, 1.43).
        /// </summary>
        public void SetDefaultValues()
        {
            //7200 CTS
            ValveMovementAttempts = 4;

            TrapUpperStallVoltage = 2.07;
            TrapUpperFlowVoltage = 1.93;
            TrapUpperOffVoltage = 1.81;

            TrapLowerFlowVoltage = 1.43;
            TrapLowerOffVoltage = 1.55;
            TrapLowerStallVoltage = 1.29;

            //7200 C2
            TenPortTrapUpperStallVoltage = 2.07;
            TenPortTrapUpperFlowVoltage = 1.93;
            TenPortTrapUpperOffVoltage = 1.81;

            TenPortTrapLowerFlowVoltage = 1.57;
            TenPortTrapLowerOffVoltage = 1.65;
            TenPortTrapLowerStallVoltage = 1.43;

            //7200 POWER BOARD

            LoopUpperStallVoltage = 2.07;
            LoopUpperFlowVoltage = 1.93;
            // Unlike the trap groups, the loop's upper off value is 1.71 rather than 1.81, and its
            // lower values sit lower: 1.45 off, 1.22 flow, 1.08 stall.
            LoopUpperOffVoltage = 1.71;

            LoopLowerOffVoltage = 1.45;
            LoopLowerFlowVoltage = 1.22;
            LoopLowerStallVoltage = 1.08;

            // Each valve has three targets in descending order. For example, trap targets are M1M2
            // 2.0 > Off 1.68 > M2M3 1.36, and loop targets are Inline 2.0 > Off 1.58 > Flush 1.15.
            TrapTargetM1M2 = 2.0;
            TrapTargetOff = 1.68;
            TrapTargetM2M3 = 1.36;

            TenPortTrapTargetM1M2 = 2.0;
            TenPortTrapTargetOff = 1.75;
            TenPortTrapTargetM2M3 = 1.50;

            LoopTargetInline = 2.0;
            LoopTargetOff = 1.58;
            LoopTargetFlush = 1.15;
        }

        /// <summary>
        /// MemberwiseClone copies every field. All the values are doubles and an int, so later
        /// edits to the clone do not affect the original. The inherited PropertyChanged delegate is
        /// copied as well, so handlers subscribed to the original also receive the clone's change
        /// notifications.
        /// </summary>
        public ValvesCalibrationModel ShallowClone()
        {
            return (ValvesCalibrationModel)this.MemberwiseClone();
        }

        #endregion
    }
}
