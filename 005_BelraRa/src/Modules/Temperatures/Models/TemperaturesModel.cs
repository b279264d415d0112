/*
 * Holds temperature setpoints for bake-out and idle modes, plus a bake-out timeout and four trap
 * conditioner stages inherited from the base class. Every property is set through
 * BindableBase.SetProperty, so bindings are notified when a value changes. A new instance starts
 * with all values at zero. SetDefaultValues fills in only a subset, the internal constructor
 * copies values from another ITemperaturesModel, and ShallowClone makes a field-by-field copy.
 */
using System.ComponentModel.DataAnnotations;

using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using Belrador.Common.Utils;

using Prism.Mvvm;

using System;

namespace BelraRa.Modules.Temperatures.Models{


    /// <summary>
    /// Marked serializable; every setpoint and stage field declared here and in the base class is
    /// an int or a double.
    /// </summary>
    [Serializable]
    public class TemperaturesModel : TrapConditionerSettings, IFileModel<TemperaturesModel>, IShallowCloneable<TemperaturesModel>, ITemperaturesModel
        {
        /// <summary>
        /// Used by SetDefaultValues for both oven setpoints, IdleOven and BakeOutOven.
        /// </summary>
        private const int DEFAULT_OVEN_TEMPERATURE = 0;
        /// <summary>
        /// Used only for BakeOutGCTransferLine; the other bake-out defaults are written as
        /// literals.
        /// </summary>
        private const int DEFAULT_TEMPERATURE = 100;
        /// <summary>
        /// Used only for BakeOutTimeOut, which is a double, unlike the int setpoints.
        /// </summary>
        private const double DEFAULT_TIMEOUT = 10;

        #region Constructors

        /// <summary>
        /// Copies values from any ITemperaturesModel through ClassCopyUtil; being internal, it is
        /// callable only within this assembly.
        /// </summary>
        internal TemperaturesModel(ITemperaturesModel copy)
        {
            ClassCopyUtil.CopyFromOther(copy, this);
        }

        /// <summary>
        /// Leaves every setpoint, the timeout and all stages at zero until values are set or copied
        /// in.
        /// </summary>
        public TemperaturesModel()
        {

        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Bake-out setpoints, one int per heated zone.
        /// </summary>
        int _BakeOutBackRotary;
        public int BakeOutBackRotary
        {
            get { return _BakeOutBackRotary; }
            // SetProperty stores the value and raises PropertyChanged only when it differs, so
            // assigning an equal value sends no notification; every property below works the same
            // way.
            set { SetProperty(ref _BakeOutBackRotary, value); }
        }

        /// <summary>
        /// BakeOutC2F and BakeOutC2FBlock are not written by SetDefaultValues and keep their
        /// current values.
        /// </summary>
        int _BakeOutC2F;
        public int BakeOutC2F
        {
            get { return _BakeOutC2F; }
            set { SetProperty(ref _BakeOutC2F, value); }
        }

        int _BakeOutC2FBlock;
        public int BakeOutC2FBlock
        {
            get { return _BakeOutC2FBlock; }
            set { SetProperty(ref _BakeOutC2FBlock, value); }
        }

        int _BakeOutFrontRotary;
        public int BakeOutFrontRotary
        {
            get { return _BakeOutFrontRotary; }
            set { SetProperty(ref _BakeOutFrontRotary, value); }
        }

        int _BakeOutGCTransferLine;
        public int BakeOutGCTransferLine
        {
            get { return _BakeOutGCTransferLine; }
            set { SetProperty(ref _BakeOutGCTransferLine, value); }
        }

        int _BakeOutGripper;
        public int BakeOutGripper
        {
            get { return _BakeOutGripper; }
            set { SetProperty(ref _BakeOutGripper, value); }
        }

        /// <summary>
        /// Not written by SetDefaultValues.
        /// </summary>
        int _BakeOutInletToTraps;
        public int BakeOutInletToTraps
        {
            get { return _BakeOutInletToTraps; }
            set { SetProperty(ref _BakeOutInletToTraps, value); }
        }

        int _BakeOutLineToJunction;
        public int BakeOutLineToJunction
        {
            get { return _BakeOutLineToJunction; }
            set { SetProperty(ref _BakeOutLineToJunction, value); }
        }

        int _BakeOutLoopBlock;
        public int BakeOutLoopBlock
        {
            get { return _BakeOutLoopBlock; }
            set { SetProperty(ref _BakeOutLoopBlock, value); }
        }

        /// <summary>
        /// Both bulkhead setpoints default to 80 in SetDefaultValues.
        /// </summary>
        int _BakeOutM1BulkHead;
        public int BakeOutM1BulkHead
        {
            get { return _BakeOutM1BulkHead; }
            set { SetProperty(ref _BakeOutM1BulkHead, value); }
        }

        int _BakeOutM2BulkHead;
        public int BakeOutM2BulkHead
        {
            get { return _BakeOutM2BulkHead; }
            set { SetProperty(ref _BakeOutM2BulkHead, value); }
        }

        /// <summary>
        /// Defaults to DEFAULT_OVEN_TEMPERATURE, zero.
        /// </summary>
        int _BakeOutOven;
        public int BakeOutOven
        {
            get { return _BakeOutOven; }
            set { SetProperty(ref _BakeOutOven, value); }
        }

        /// <summary>
        /// Not written by SetDefaultValues, unlike BakeOutOven.
        /// </summary>
        int _BakeOutMixingOven;
        public int BakeOutMixingOven
        {
            get { return _BakeOutMixingOven; }
            set { SetProperty(ref _BakeOutMixingOven, value); }
        }

        int _BakeOutSampleTransferLine;
        public int BakeOutSampleTransferLine
        {
            get { return _BakeOutSampleTransferLine; }
            set { SetProperty(ref _BakeOutSampleTransferLine, value); }
        }

        /// <summary>
        /// The only double and the only non-temperature value in the bake-out group; it has no idle
        /// counterpart.
        /// </summary>
        double _BakeOutTimeOut;
        public double BakeOutTimeOut
        {
            get { return _BakeOutTimeOut; }
            set { SetProperty(ref _BakeOutTimeOut, value); }
        }

        int _BakeOutTransferLine;
        public int BakeOutTransferLine
        {
            get { return _BakeOutTransferLine; }
            set { SetProperty(ref _BakeOutTransferLine, value); }
        }

        int _BakeOutTransferLineTo7200;
        public int BakeOutTransferLineTo7200
        {
            get { return _BakeOutTransferLineTo7200; }
            set { SetProperty(ref _BakeOutTransferLineTo7200, value); }
        }

        int _BakeOutTrap1;
        public int BakeOutTrap1
        {
            get { return _BakeOutTrap1; }
            set { SetProperty(ref _BakeOutTrap1, value); }
        }

        int _BakeOutTrap2;
        public int BakeOutTrap2
        {
            get { return _BakeOutTrap2; }
            set { SetProperty(ref _BakeOutTrap2, value); }
        }

        /// <summary>
        /// The backing field is named _BakeOutTrap3 while the property is BakeOutC2Trap;
        /// SetDefaultValues does not write it.
        /// </summary>
        int _BakeOutTrap3;
        public int BakeOutC2Trap
        {
            get { return _BakeOutTrap3; }
            set { SetProperty(ref _BakeOutTrap3, value); }
        }

        /// <summary>
        /// Not written by SetDefaultValues.
        /// </summary>
        int _BakeOutWaterTrap;
        public int BakeOutWaterTrap
        {
            get { return _BakeOutWaterTrap; }
            set { SetProperty(ref _BakeOutWaterTrap, value); }
        }


        /// <summary>
        /// Idle setpoints cover the same zones as bake-out, without the timeout, and add three
        /// tower rotary and transfer line pairs.
        /// </summary>
        int _IdleBackRotary;
        public int IdleBackRotary
        {
            get { return _IdleBackRotary; }
            set { SetProperty(ref _IdleBackRotary, value); }
        }

        int _IdleC2F;
        public int IdleC2F
        {
            get { return _IdleC2F; }
            set { SetProperty(ref _IdleC2F, value); }
        }

        int _IdleC2FBlock;
        public int IdleC2FBlock
        {
            get { return _IdleC2FBlock; }
            set { SetProperty(ref _IdleC2FBlock, value); }
        }

        int _IdleFrontRotary;
        public int IdleFrontRotary
        {
            get { return _IdleFrontRotary; }
            set { SetProperty(ref _IdleFrontRotary, value); }
        }

        int _IdleGCTransferLine;
        public int IdleGCTransferLine
        {
            get { return _IdleGCTransferLine; }
            set { SetProperty(ref _IdleGCTransferLine, value); }
        }

        int _IdleGripper;
        public int IdleGripper
        {
            get { return _IdleGripper; }
            set { SetProperty(ref _IdleGripper, value); }
        }

        int _IdleInletToTraps;
        public int IdleInletToTraps
        {
            get { return _IdleInletToTraps; }
            set { SetProperty(ref _IdleInletToTraps, value); }
        }

        int _IdleLineToJunction;
        public int IdleLineToJunction
        {
            get { return _IdleLineToJunction; }
            set { SetProperty(ref _IdleLineToJunction, value); }
        }

        int _IdleLoopBlock;
        public int IdleLoopBlock
        {
            get { return _IdleLoopBlock; }
            set { SetProperty(ref _IdleLoopBlock, value); }
        }

        int _IdleM1BulkHead;
        public int IdleM1BulkHead
        {
            get { return _IdleM1BulkHead; }
            set { SetProperty(ref _IdleM1BulkHead, value); }
        }

        int _IdleM2BulkHead;
        public int IdleM2BulkHead
        {
            get { return _IdleM2BulkHead; }
            set { SetProperty(ref _IdleM2BulkHead, value); }
        }

        /// <summary>
        /// The only idle setpoint that SetDefaultValues writes, set to zero.
        /// </summary>
        int _IdleOven;
        public int IdleOven
        {
            get { return _IdleOven; }
            set { SetProperty(ref _IdleOven, value); }
        }

        int _IdleMixingOven;
        public int IdleMixingOven
        {
            get { return _IdleMixingOven; }
            set { SetProperty(ref _IdleMixingOven, value); }
        }

        int _IdleSampleTransferLine;
        public int IdleSampleTransferLine
        {
            get { return _IdleSampleTransferLine; }
            set { SetProperty(ref _IdleSampleTransferLine, value); }
        }

        /// <summary>
        /// Tower setpoints exist only in the idle group; no bake-out property matches them.
        /// </summary>
        int _IdleTower1Rotary;
        public int IdleTower1Rotary
        {
            get { return _IdleTower1Rotary; }
            set { SetProperty(ref _IdleTower1Rotary, value); }
        }

        int _IdleTower1TransferLine;
        public int IdleTower1TransferLine
        {
            get { return _IdleTower1TransferLine; }
            set { SetProperty(ref _IdleTower1TransferLine, value); }
        }

        int _IdleTower2Rotary;
        public int IdleTower2Rotary
        {
            get { return _IdleTower2Rotary; }
            set { SetProperty(ref _IdleTower2Rotary, value); }
        }

        int _IdleTower2TransferLine;
        public int IdleTower2TransferLine
        {
            get { return _IdleTower2TransferLine; }
            set { SetProperty(ref _IdleTower2TransferLine, value); }
        }

        int _IdleTower3Rotary;
        public int IdleTower3Rotary
        {
            get { return _IdleTower3Rotary; }
            set { SetProperty(ref _IdleTower3Rotary, value); }
        }

        int _IdleTower3TransferLine;
        public int IdleTower3TransferLine
        {
            get { return _IdleTower3TransferLine; }
            set { SetProperty(ref _IdleTower3TransferLine, value); }
        }

        int _IdleTransferLine;
        public int IdleTransferLine
        {
            get { return _IdleTransferLine; }
            set { SetProperty(ref _IdleTransferLine, value); }
        }

        int _IdleTransferLineTo7200;
        public int IdleTransferLineTo7200
        {
            get { return _IdleTransferLineTo7200; }
            set { SetProperty(ref _IdleTransferLineTo7200, value); }
        }

        int _IdleTrap1;
        public int IdleTrap1
        {
            get { return _IdleTrap1; }
            set { SetProperty(ref _IdleTrap1, value); }
        }

        int _IdleTrap2;
        public int IdleTrap2
        {
            get { return _IdleTrap2; }
            set { SetProperty(ref _IdleTrap2, value); }
        }

        /// <summary>
        /// The backing field is named _IdleTrap3 while the property is IdleC2Trap.
        /// </summary>
        int _IdleTrap3;
        public int IdleC2Trap
        {
            get { return _IdleTrap3; }
            set { SetProperty(ref _IdleTrap3, value); }
        }

        int _IdleWaterTrap;
        public int IdleWaterTrap
        {
            get { return _IdleWaterTrap; }
            set { SetProperty(ref _IdleWaterTrap, value); }
        }




        #endregion Properties

        #region Methods

        /// <summary>
        /// Writes a fixed set of defaults, and properties it does not name keep their current
        /// values; on a new instance, for example, BakeOutTrap1 becomes 150 while IdleTrap1 stays
        /// 0.
        /// </summary>
        public void SetDefaultValues()
        {

            // Both oven setpoints get zero.
            IdleOven = DEFAULT_OVEN_TEMPERATURE;
            BakeOutOven = DEFAULT_OVEN_TEMPERATURE;

            BakeOutTimeOut = DEFAULT_TIMEOUT;

            // The two trap values are literals, 150 and 210, not constants.
            BakeOutTrap1 = 150;
            BakeOutTrap2 = 210;

            // These zones share the literal 80; only the GC transfer line uses
            // DEFAULT_TEMPERATURE, 100.
            BakeOutM1BulkHead = 80;
            BakeOutM2BulkHead = 80;
            BakeOutFrontRotary = 80;
            BakeOutBackRotary = 80;
            BakeOutSampleTransferLine = 80;
            BakeOutGCTransferLine = DEFAULT_TEMPERATURE;
            BakeOutGripper = 80;
            BakeOutTransferLine = 80;
            BakeOutLineToJunction = 80;
            BakeOutTransferLineTo7200 = 80;
            BakeOutLoopBlock = 80;

        }

        #endregion Methods

        #region Methods

        /// <summary>
        /// MemberwiseClone copies each field; since every setpoint and stage field is an int or a
        /// double, changing a setpoint on the clone leaves the original unchanged.
        /// </summary>
        public TemperaturesModel ShallowClone()
        {
            return (TemperaturesModel)this.MemberwiseClone();
        }

        #endregion Methods
    }

    /// <summary>
    /// Four trap conditioner stages, each with a double duration and temperature and change
    /// notification from BindableBase; SetDefaultValues never writes them, so they stay at zero on
    /// a new instance.
    /// </summary>
    public class TrapConditionerSettings : BindableBase, ITrapConditionerSettings
    {
        #region field

        /// <summary>
        /// Backing fields for the stage properties, declared together here rather than next to each
        /// property.
        /// </summary>
        private double _Stage1Duration;
        private double _Stage1Temperature;
        private double _Stage2Duration;
        private double _Stage2Temperature;
        private double _Stage3Duration;
        private double _Stage3Temperature;
        private double _Stage4Duration;
        private double _Stage4Temperature;

        #endregion field

        #region Properties

        /// <summary>
        /// Each stage property follows the same SetProperty pattern as the derived class's
        /// setpoints.
        /// </summary>
        public double Stage1Duration
        {
            get { return _Stage1Duration; }
            set { SetProperty(ref _Stage1Duration, value); }
        }

        public double Stage1Temperature
        {
            get { return _Stage1Temperature; }
            set { SetProperty(ref _Stage1Temperature, value); }
        }

        public double Stage2Duration
        {
            get { return _Stage2Duration; }
            set { SetProperty(ref _Stage2Duration, value); }
        }

        public double Stage2Temperature
        {
            get { return _Stage2Temperature; }
            set { SetProperty(ref _Stage2Temperature, value); }
        }

        public double Stage3Duration
        {
            get { return _Stage3Duration; }
            set { SetProperty(ref _Stage3Duration, value); }
        }

        public double Stage3Temperature
        {
            get { return _Stage3Temperature; }
            set { SetProperty(ref _Stage3Temperature, value); }
        }

        public double Stage4Duration
        {
            get { return _Stage4Duration; }
            set { SetProperty(ref _Stage4Duration, value); }
        }

        public double Stage4Temperature
        {
            get { return _Stage4Temperature; }
            set { SetProperty(ref _Stage4Temperature, value); }
        }

        #endregion Properties

    }

}
