/*
 * Exposes a set of temperature setpoints (bake-out and idle zone temperatures, a bake-out timeout
 * and four stage duration/temperature pairs) for binding, saving and loading, with every value
 * stored in a TemperaturesModel. Property setters write straight into the model. A TemperaturesPub
 * attached to the current model reports changes back through Publisher_PropertyChanged, which
 * validates the property, marks the file as needing a save and re-raises the notification. A
 * ConfigurationSub supplies the E7200 type and oven type. ValidateTemp uses the E7200 type to pick
 * per-zone limits for bake-out values, so a change to it revalidates every property. Dispose
 * detaches these handlers and releases the publisher.
 */
using Belrador.Common.Functions.Mathematics;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Temperatures.Models;
using Prism.Events;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using BelraRa.Modules.Configuration.ViewModels;

namespace BelraRa.Modules.Temperatures.ViewModels
{
    /// <summary>
    /// Acts both as the file-backed view model and as the temperature model and trap conditioner
    /// settings themselves, by forwarding each interface member to the wrapped model.
    /// </summary>
    public class TemperaturesViewModel : IOViewModelBase<TemperaturesModel>, IFileViewModel<TemperaturesModel>, ITemperaturesModel, ITrapConditionerSettings
    {
        #region Private field declarations

        /// <summary>
        /// Backing field for IsMixingOvenVisable. It is set only from the configuration's oven
        /// type, so it stays false until an OvenType change arrives.
        /// </summary>
        private bool _IsMixingOvenVisable;
        /// <summary>
        /// Current model. Assign it only through the Model property so the publisher is moved to
        /// the new instance.
        /// </summary>
        private TemperaturesModel _Model = null;
        /// <summary>
        /// Publishes the model's values and raises PropertyChanged for them. It is null in the
        /// design-time path and after Dispose, and every use checks for that.
        /// </summary>
        private TemperaturesPub _Publisher = null;
        /// <summary>
        /// Source of the configuration values E7200Value and OvenType. ValidateTemp reads it
        /// directly from the instance under validation, so it must be set before any bake-out
        /// property is validated.
        /// </summary>
        private ConfigurationSub _ConfigSub = null;
        /// <summary>
        /// Local copy of the configuration's E7200 type, updated from ConfigSub_PropertyChanged.
        /// ValidateTemp reads _ConfigSub.E7200Value, not this copy.
        /// </summary>
        private E7200Types _E7200Value;
        /// <summary>
        /// Set once by Dispose so that a second call skips the cleanup and only forwards to the
        /// base.
        /// </summary>
        private bool _Disposed;

        #endregion Private field declarations

        #region constructors

        /// <summary>
        /// Parameterless construction. In the designer it builds a model filled with sample values
        /// and no publisher. Otherwise it runs the full initialization with a null event
        /// aggregator.
        /// </summary>
        public TemperaturesViewModel()
        {
            // The design-time branch never subscribes to events, so edits in the designer trigger
            // no validation and no save flag.
            if (IsDesignTime)
                InitializeForDesignTime();
            else
                Initialize();
        }

        /// <summary>
        /// Lets code in the same assembly supply the event aggregator that the publisher and
        /// configuration subscriber are built with.
        /// </summary>
        internal TemperaturesViewModel(IEventAggregator eventAggregator)
        {
            Initialize(eventAggregator);
        }

        #endregion constructors

        #region Public properties

        /// <summary>
        /// Mirrors the configuration's E7200 type for binding. Unlike the temperature properties,
        /// it raises its own change notification through SetProperty.
        /// </summary>
        public E7200Types E7200Value
        {
            get
            {
                return _E7200Value;
            }
            set
            {
                SetProperty(ref _E7200Value, value);
            }
        }

        /// <summary>
        /// Pattern for every temperature property below: the getter and setter go straight to
        /// Model, which must not be null (after Dispose it is), and the setter raises nothing
        /// itself. Notification, validation and RequireSave come only from
        /// Publisher_PropertyChanged.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutBackRotary
        {
            get
            {
                return Model.BakeOutBackRotary;
            }

            set
            {
                Model.BakeOutBackRotary = value;
            }
        }

        /// <summary>
        /// ValidateTemp has no branch for this member name and it does not contain "Idle", so its
        /// validation always succeeds.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutC2F
        {
            get
            {
                return Model.BakeOutC2F;
            }
            set
            {
                Model.BakeOutC2F = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutFrontRotary
        {
            get
            {
                return Model.BakeOutFrontRotary;
            }
            set
            {
                Model.BakeOutFrontRotary = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutGCTransferLine
        {
            get
            {
                return Model.BakeOutGCTransferLine;
            }
            set
            {
                Model.BakeOutGCTransferLine = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutGripper
        {
            get
            {
                return Model.BakeOutGripper;
            }
            set
            {
                Model.BakeOutGripper = value;
            }
        }

        /// <summary>
        /// Like BakeOutC2F, this name matches no branch in ValidateTemp, so the attribute accepts
        /// any value.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutInletToTraps
        {
            get
            {
                return Model.BakeOutInletToTraps;
            }
            set
            {
                Model.BakeOutInletToTraps = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutLineToJunction
        {
            get
            {
                return Model.BakeOutLineToJunction;
            }
            set
            {
                Model.BakeOutLineToJunction = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutLoopBlock
        {
            get
            {
                return Model.BakeOutLoopBlock;
            }
            set
            {
                Model.BakeOutLoopBlock = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutM1BulkHead
        {
            get
            {
                return Model.BakeOutM1BulkHead;
            }
            set
            {
                Model.BakeOutM1BulkHead = value;
            }
        }

        /// <summary>
        /// Shares the range check in ValidateTemp with BakeOutM1BulkHead, but against the
        /// M2Bulkhead zone.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutM2BulkHead
        {
            get
            {
                return Model.BakeOutM2BulkHead;
            }
            set
            {
                Model.BakeOutM2BulkHead = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutMixingOven
        {
            get
            {
                return Model.BakeOutMixingOven;
            }
            set
            {
                Model.BakeOutMixingOven = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutOven
        {
            get
            {
                return Model.BakeOutOven;
            }
            set
            {
                Model.BakeOutOven = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutSampleTransferLine
        {
            get
            {
                return Model.BakeOutSampleTransferLine;
            }
            set
            {
                Model.BakeOutSampleTransferLine = value;
            }
        }

        /// <summary>
        /// Carries no validation attribute, so any double is accepted, including negatives.
        /// </summary>
        public double BakeOutTimeOut
        {
            get
            {
                return Model.BakeOutTimeOut;
            }
            set
            {
                Model.BakeOutTimeOut = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutTransferLine
        {
            get
            {
                return Model.BakeOutTransferLine;
            }
            set
            {
                Model.BakeOutTransferLine = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutTransferLineTo7200
        {
            get
            {
                return Model.BakeOutTransferLineTo7200;
            }
            set
            {
                Model.BakeOutTransferLineTo7200 = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutTrap1
        {
            get
            {
                return Model.BakeOutTrap1;
            }
            set
            {
                Model.BakeOutTrap1 = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutTrap2
        {
            get
            {
                return Model.BakeOutTrap2;
            }
            set
            {
                Model.BakeOutTrap2 = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutC2Trap
        {
            get
            {
                return Model.BakeOutC2Trap;
            }
            set
            {
                Model.BakeOutC2Trap = value;
            }
        }

        /// <summary>
        /// Every property whose name contains "Idle" takes the simpler ValidateTemp path, which
        /// only requires a number of zero or more regardless of the E7200 type.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleBackRotary
        {
            get
            {
                return Model.IdleBackRotary;
            }
            set
            {
                Model.IdleBackRotary = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleC2F
        {
            get
            {
                return Model.IdleC2F;
            }
            set
            {
                Model.IdleC2F = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleFrontRotary
        {
            get
            {
                return Model.IdleFrontRotary;
            }
            set
            {
                Model.IdleFrontRotary = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleGCTransferLine
        {
            get
            {
                return Model.IdleGCTransferLine;
            }
            set
            {
                Model.IdleGCTransferLine = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleGripper
        {
            get
            {
                return Model.IdleGripper;
            }
            set
            {
                Model.IdleGripper = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleInletToTraps
        {
            get
            {
                return Model.IdleInletToTraps;
            }
            set
            {
                Model.IdleInletToTraps = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleLineToJunction
        {
            get
            {
                return Model.IdleLineToJunction;
            }
            set
            {
                Model.IdleLineToJunction = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleLoopBlock
        {
            get
            {
                return Model.IdleLoopBlock;
            }
            set
            {
                Model.IdleLoopBlock = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleM1BulkHead
        {
            get
            {
                return Model.IdleM1BulkHead;
            }
            set
            {
                Model.IdleM1BulkHead = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleM2BulkHead
        {
            get
            {
                return Model.IdleM2BulkHead;
            }
            set
            {
                Model.IdleM2BulkHead = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleMixingOven
        {
            get
            {
                return Model.IdleMixingOven;
            }
            set
            {
                Model.IdleMixingOven = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleOven
        {
            get
            {
                return Model.IdleOven;
            }
            set
            {
                Model.IdleOven = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleSampleTransferLine
        {
            get
            {
                return Model.IdleSampleTransferLine;
            }
            set
            {
                Model.IdleSampleTransferLine = value;
            }
        }

        /// <summary>
        /// GetIdleTowerRotary returns this value for index 1.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTower1Rotary
        {
            get
            {
                return Model.IdleTower1Rotary;
            }
            set
            {
                Model.IdleTower1Rotary = value;
            }
        }

        /// <summary>
        /// GetIdleTowerTransferLine returns this value for index 1.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTower1TransferLine
        {
            get
            {
                return Model.IdleTower1TransferLine;
            }
            set
            {
                Model.IdleTower1TransferLine = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTower2Rotary
        {
            get
            {
                return Model.IdleTower2Rotary;
            }
            set
            {
                Model.IdleTower2Rotary = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTower2TransferLine
        {
            get
            {
                return Model.IdleTower2TransferLine;
            }
            set
            {
                Model.IdleTower2TransferLine = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTower3Rotary
        {
            get
            {
                return Model.IdleTower3Rotary;
            }
            set
            {
                Model.IdleTower3Rotary = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTower3TransferLine
        {
            get
            {
                return Model.IdleTower3TransferLine;
            }
            set
            {
                Model.IdleTower3TransferLine = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTransferLine
        {
            get
            {
                return Model.IdleTransferLine;
            }
            set
            {
                Model.IdleTransferLine = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTransferLineTo7200
        {
            get
            {
                return Model.IdleTransferLineTo7200;
            }
            set
            {
                Model.IdleTransferLineTo7200 = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTrap1
        {
            get
            {
                return Model.IdleTrap1;
            }
            set
            {
                Model.IdleTrap1 = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleTrap2
        {
            get
            {
                return Model.IdleTrap2;
            }
            set
            {
                Model.IdleTrap2 = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleC2Trap
        {
            get
            {
                return Model.IdleC2Trap;
            }
            set
            {
                Model.IdleC2Trap = value;
            }
        }

        /// <summary>
        /// Bound visibility for the mixing oven controls. It becomes true only when the configured
        /// oven type is GasChromOven.
        /// </summary>
        public bool IsMixingOvenVisable
        {
            get
            {
                return _IsMixingOvenVisable;
            }
            set
            {
                SetProperty(ref _IsMixingOvenVisable, value);
            }
        }

        /// <summary>
        /// The setter detaches the publisher from the old model before replacing it, then attaches
        /// the publisher to the new one. Without this step the publisher would keep reporting an
        /// instance that is no longer shown.
        /// </summary>
        protected override TemperaturesModel Model
        {
            get { return _Model; }
            set
            {
                // In the design-time path and after Dispose the publisher is null, so the model is
                // swapped with no publishing side effects.
                if (_Publisher != null)
                    _Publisher.StopPublishing();

                _Model = value;

                // The new value is passed as is. When Dispose assigns null, _Publisher is already
                // null, so StartPublishing is never reached with null.
                if (_Publisher != null)
                    _Publisher.StartPublishing(value);
            }
        }

        /// <summary>
        /// Has the ValidateTemp attribute, but no branch matches this name, so it always validates
        /// as successful. BakeOutWaterTrap, IdleC2FBlock and IdleWaterTrap behave the same way.
        /// </summary>
        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutC2FBlock
        {
            get
            {
                return Model.BakeOutC2FBlock;
            }
            set
            {
                Model.BakeOutC2FBlock = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int BakeOutWaterTrap
        {
            get
            {
                return Model.BakeOutWaterTrap;
            }
            set
            {
                Model.BakeOutWaterTrap = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleC2FBlock
        {
            get
            {
                return Model.IdleC2FBlock;
            }
            set
            {
                Model.IdleC2FBlock = value;
            }
        }

        [CustomValidation(typeof(TemperaturesViewModel), "ValidateTemp")]
        public int IdleWaterTrap
        {
            get
            {
                return Model.IdleWaterTrap;
            }
            set
            {
                Model.IdleWaterTrap = value;
            }
        }

        /// <summary>
        /// The Stage duration and temperature pairs carry no validation attribute and pass straight
        /// through to the model.
        /// </summary>
        public double Stage1Duration
        {
            get
            {
                return Model.Stage1Duration;
            }
            set
            {
                Model.Stage1Duration = value;
            }
        }

        public double Stage1Temperature
        {
            get
            {
                return Model.Stage1Temperature;
            }
            set
            {
                Model.Stage1Temperature = value;
            }
        }

        public double Stage2Duration
        {
            get
            {
                return Model.Stage2Duration;
            }
            set
            {
                Model.Stage2Duration = value;
            }
        }

        public double Stage2Temperature
        {
            get
            {
                return Model.Stage2Temperature;
            }
            set
            {
                Model.Stage2Temperature = value;
            }
        }

        public double Stage3Duration
        {
            get
            {
                return Model.Stage3Duration;
            }
            set
            {
                Model.Stage3Duration = value;
            }
        }

        public double Stage3Temperature
        {
            get
            {
                return Model.Stage3Temperature;
            }
            set
            {
                Model.Stage3Temperature = value;
            }
        }

        public double Stage4Duration
        {
            get
            {
                return Model.Stage4Duration;
            }
            set
            {
                Model.Stage4Duration = value;
            }
        }

        public double Stage4Temperature
        {
            get
            {
                return Model.Stage4Temperature;
            }
            set
            {
                Model.Stage4Temperature = value;
            }
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Shared validator for every property tagged with the CustomValidation attribute. Names
        /// containing "Idle" only need to parse as a non-negative number. Any other name is looked
        /// up in a fixed list of bake-out members, each mapped to a temperature zone, and checked
        /// against that zone's range for the current E7200 type. A bake-out name not in the list
        /// succeeds.
        /// </summary>
        public static ValidationResult ValidateTemp(object obj, ValidationContext context)
        {
            // A null value fails before the context is examined, so the Idle and bake-out paths
            // can assume a value.
            if (obj == null)
                return new ValidationResult(errorMessage: "Object must not be null");

            // Guards the cast of context.ObjectInstance below, which would throw for any other
            // object type.
            if (context.ObjectType != typeof(TemperaturesViewModel))
                return new ValidationResult(errorMessage: "Context must be TemperaturesViewModel");

            // The match is a case-sensitive substring test, so any member with "Idle" anywhere in
            // its name takes this path.
            if (context.MemberName.Contains("Idle"))
            {
                double temp;
                // The value is parsed from its string form. For an int property this succeeds for
                // any value: 25 gives 25.0 and passes, and -5 fails the >= 0 test below.
                if (double.TryParse(obj.ToString(), out temp))
                {
                    if (temp >= 0)
                        return ValidationResult.Success;
                    else
                        return new ValidationResult("Value must be greater than 0");
                }
                else
                    return new ValidationResult("Value must be a number");
            }
            else
            {
                // Bake-out limits depend on the E7200 type held by the configuration subscriber of
                // the instance being validated. That is why an E7200Value change calls
                // ValidateProperties to recheck everything.
                TemperaturesViewModel temperaturesViewModel = (TemperaturesViewModel)context.ObjectInstance;
                E7200Types e7200Type = temperaturesViewModel._ConfigSub.E7200Value;

                // Each branch reads the current property value from the instance rather than from
                // obj. The front and back rotary members both map to the RotaryValvePlate zone and
                // so share one range.
                if (context.MemberName.Equals("BakeOutTrap1"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutTrap1, e7200Type, TemperatureValidationHelper.TempZones.M1);
                else if (context.MemberName.Equals("BakeOutTrap2"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutTrap2, e7200Type, TemperatureValidationHelper.TempZones.M2);
                else if (context.MemberName.Equals("BakeOutM1BulkHead"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutM1BulkHead, e7200Type, TemperatureValidationHelper.TempZones.M1Bulkhead);
                else if (context.MemberName.Equals("BakeOutM2BulkHead"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutM2BulkHead, e7200Type, TemperatureValidationHelper.TempZones.M2Bulkhead);
                else if (context.MemberName.Equals("BakeOutFrontRotary"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutFrontRotary, e7200Type, TemperatureValidationHelper.TempZones.RotaryValvePlate);
                else if (context.MemberName.Equals("BakeOutBackRotary"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutBackRotary, e7200Type, TemperatureValidationHelper.TempZones.RotaryValvePlate);
                else if (context.MemberName.Equals("BakeOutSampleTransferLine"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutSampleTransferLine, e7200Type, TemperatureValidationHelper.TempZones.SampleLineHtr);
                else if (context.MemberName.Equals("BakeOutGCTransferLine"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutGCTransferLine, e7200Type, TemperatureValidationHelper.TempZones.GCTransferLineHtr);
                else if (context.MemberName.Equals("BakeOutGripper"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutGripper, e7200Type, TemperatureValidationHelper.TempZones.Gripper);
                else if (context.MemberName.Equals("BakeOutTransferLine"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutTransferLine, e7200Type, TemperatureValidationHelper.TempZones.TransferLine);
                else if (context.MemberName.Equals("BakeOutOven"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutOven, e7200Type, TemperatureValidationHelper.TempZones.Oven);
                else if (context.MemberName.Equals("BakeOutMixingOven"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutMixingOven, e7200Type, TemperatureValidationHelper.TempZones.MixingOven);
                else if (context.MemberName.Equals("BakeOutLoopBlock"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutLoopBlock, e7200Type, TemperatureValidationHelper.TempZones.LoopBlock);
                else if (context.MemberName.Equals("BakeOutLineToJunction"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutLineToJunction, e7200Type, TemperatureValidationHelper.TempZones.LineToJunction);
                else if (context.MemberName.Equals("BakeOutTransferLineTo7200"))
                    return ValidateMaxValue(temperaturesViewModel.BakeOutTransferLineTo7200, e7200Type, TemperatureValidationHelper.TempZones.TransferLineTo7200);

                // Reached by the bake-out members with no zone mapping (C2F, C2FBlock, C2Trap,
                // InletToTraps, WaterTrap), which therefore always pass.
                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// Maps a tower number to its idle rotary temperature. Only 1, 2 and 3 are recognised:
        /// index 2 returns IdleTower2Rotary, and index 0 or 4 returns 0, not an error.
        /// </summary>
        public int GetIdleTowerRotary(byte index)
        {
            switch (index)
            {
                case 1:
                    return IdleTower1Rotary;

                case 2:
                    return IdleTower2Rotary;

                case 3:
                    return IdleTower3Rotary;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Same 1-to-3 tower mapping as GetIdleTowerRotary, for the idle transfer line
        /// temperatures. Any other index yields 0.
        /// </summary>
        public int GetIdleTowerTransferLine(byte index)
        {
            switch (index)
            {
                case 1:
                    return IdleTower1TransferLine;

                case 2:
                    return IdleTower2TransferLine;

                case 3:
                    return IdleTower3TransferLine;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Creates a model when none exists, through the Model setter so the publisher attaches to
        /// it, and then lets the model reset its own values.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            if (Model == null)
                Model = new TemperaturesModel();

            Model.SetDefaultValues();
        }

        /// <summary>
        /// Returns the model's own ShallowClone of the current instance, leaving the bound model in
        /// place. It needs a non-null Model.
        /// </summary>
        public TemperaturesModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        /// <summary>
        /// Accepts a value when the helper has no range for the type and zone pair, or when the
        /// value is in the range, or when it is exactly 0. For a zone whose range is 50 to 300, the
        /// value 0 passes, 120 passes, and 25 fails with "Value must be zero or within 50 and 300".
        /// </summary>
        private static ValidationResult ValidateMaxValue(double value, E7200Types type, TemperatureValidationHelper.TempZones zone)
        {
            // A missing type and zone entry means the zone is unconstrained, so any value passes
            // instead of raising an error.
            if (TemperatureValidationHelper.ContainsKeys(type, zone))
            {
                Range<double> range = TemperatureValidationHelper.GetRange(type, zone);

                if (range.ContainsValue(value, true))
                {
                    return ValidationResult.Success;
                }
                else if (value == 0)
                {
                    return ValidationResult.Success;
                }
                else
                {
                    return new ValidationResult(errorMessage: string.Format("Value must be zero or within {0} and {1}", range.Min, range.Max));
                }
            }
            else
                return ValidationResult.Success;
        }

        /// <summary>
        /// Reacts to configuration changes: an E7200 type change updates the local copy and
        /// revalidates every property, because bake-out limits depend on it, and an oven type
        /// change toggles the mixing oven visibility.
        /// </summary>
        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("E7200Value"))
            {
                E7200Value = _ConfigSub.E7200Value;
                // Without this full revalidation, errors shown under the previous E7200 type would
                // stay on screen until each field is edited again.
                ValidateProperties();
            }

            // Compared by name, and separately from the E7200 check, so each change type is
            // handled on its own.
            if (e.PropertyName.Equals("OvenType"))
                IsMixingOvenVisable = (OvenTypes.GasChromOven == _ConfigSub.OvenType);
        }

        /// <summary>
        /// Sets the file defaults, then creates the publisher before the first Model assignment so
        /// the setter can attach it to the new model. Handlers are subscribed last, once both
        /// helpers exist. The event aggregator is null when called from the public constructor.
        /// </summary>
        private void Initialize(IEventAggregator eventAggregator = null)
        {
            DefaultExtension = "7200CTS.Temps";
            DefaultSelectedExportFormat = "7200CTS.Temps";
            DefaultFolder = Paths.Current.Configuration;
            _Publisher = new TemperaturesPub(eventAggregator);
            _ConfigSub = new ConfigurationSub(eventAggregator);
            Model = new TemperaturesModel();
            SubscribeToEvents();
        }

        /// <summary>
        /// Creates a configuration subscriber with no aggregator, so the validator's dereference of
        /// _ConfigSub still works in the designer. No publisher or event handlers are set up here.
        /// </summary>
        private void InitializeForDesignTime()
        {
            Model = new TemperaturesModel();
            _ConfigSub = new ConfigurationSub();

            // Runs after Model is set, because every property setter writes through Model.
            SetDesignTimeValues();
        }

        /// <summary>
        /// Single path by which a model change reaches the UI: the changed property is validated,
        /// the file is flagged as unsaved and its saved-at text is cleared, and then bindings are
        /// notified under the same property name.
        /// </summary>
        private void Publisher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ValidateProperty(e.PropertyName);
            RequireSave = true;
            FileSavedAt = string.Empty;
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Resets the existing model in place. Unlike SetModelDefaultValues, it does not create a
        /// model when Model is null.
        /// </summary>
        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }

        /// <summary>
        /// Gives each property a distinct sample number, so a binding to the wrong property shows
        /// up as an unexpected value in the designer. The stage pairs get rising temperatures from
        /// 70 to 190.
        /// </summary>
        private void SetDesignTimeValues()
        {
            BakeOutBackRotary = 1;
            BakeOutFrontRotary = 2;
            BakeOutGCTransferLine = 3;
            BakeOutGripper = 4;
            BakeOutInletToTraps = 5;
            BakeOutLineToJunction = 6;
            BakeOutLoopBlock = 7;
            BakeOutM1BulkHead = 8;
            BakeOutM2BulkHead = 9;
            BakeOutOven = 10;
            BakeOutSampleTransferLine = 11;
            BakeOutTimeOut = 12.1;
            BakeOutTransferLine = 13;
            BakeOutTransferLineTo7200 = 14;
            BakeOutTrap1 = 15;
            BakeOutTrap2 = 16;
            IdleBackRotary = 17;
            IdleFrontRotary = 18;
            IdleGCTransferLine = 19;
            IdleGripper = 20;
            IdleInletToTraps = 21;
            IdleLineToJunction = 22;
            IdleLoopBlock = 23;
            IdleM1BulkHead = 24;
            IdleM2BulkHead = 25;
            IdleOven = 26;
            IdleSampleTransferLine = 27;
            IdleTower1Rotary = 28;
            IdleTower1TransferLine = 29;
            IdleTower2Rotary = 30;
            IdleTower2TransferLine = 31;
            IdleTower3Rotary = 32;
            IdleTransferLine = 33;
            IdleTransferLineTo7200 = 34;
            IdleTrap1 = 35;
            IdleTrap2 = 36;
            Stage1Duration = 10;
            Stage1Temperature = 70;
            Stage2Duration = 10;
            Stage2Temperature = 100;
            Stage3Duration = 10;
            Stage3Temperature = 140;
            Stage4Duration = 10;
            Stage4Temperature = 190;
        }

        /// <summary>
        /// The null checks cover the design-time path, where no publisher exists. The two
        /// self-subscriptions are always made and must match UnsubscribeFromEvents.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_Publisher != null)
                _Publisher.PropertyChanged += Publisher_PropertyChanged;
            if (_ConfigSub != null)
                _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
            // Validation error changes are re-raised as property changes so bound controls refresh
            // their error display.
            this.ErrorsChanged += TemperaturesViewModel_ErrorsChanged;
            this.FileLoaded += TemperaturesViewModel_FileLoaded;
        }

        /// <summary>
        /// Removes exactly the handlers added in SubscribeToEvents. Dispose calls it so the
        /// publisher and configuration subscriber no longer call back into this instance.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (_Publisher != null)
                _Publisher.PropertyChanged -= Publisher_PropertyChanged;
            if (_ConfigSub != null)
                _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
            this.ErrorsChanged -= TemperaturesViewModel_ErrorsChanged;
            this.FileLoaded -= TemperaturesViewModel_FileLoaded;
        }

        private void TemperaturesViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// A null or blank file name is ignored. Otherwise the loaded values are all validated and
        /// then republished, so subscribers see the full loaded state, not only later edits.
        /// </summary>
        private void TemperaturesViewModel_FileLoaded(object sender, string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return;

            ValidateProperties();

            if (_Publisher != null)
                _Publisher.RepublishAll();
        }

        /// <summary>
        /// Cleanup runs once. Handlers are removed and the publisher is disposed only when
        /// disposing is true, while the references are dropped in either case. The base Dispose is
        /// called on every invocation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_Disposed == false)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                    if (_Publisher != null)
                        _Publisher.Dispose();
                }

                // Clearing _Publisher before Model = null means the Model setter skips both
                // StopPublishing and StartPublishing on the publisher that was just released.
                _Publisher = null;
                Model = null;
                _Disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion Public methods
    }
}
