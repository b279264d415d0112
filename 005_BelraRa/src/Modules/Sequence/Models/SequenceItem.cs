/*
 * Holds one sequence row: the method file, tray and position, inlet, standard and sample volumes,
 * and the times recorded while it runs. Setters go through SetProperty, and derived read-only
 * values (InjectTimeString, ModifiedRunTime, RTStatus, RTMessage) get their own change notices
 * when their source changes. The static Validate methods are tied to MethodName, Position and Tray
 * through CustomValidation, so they check a row against its MIL method rules, its MinPositions to
 * MaxPositions range and its InletType. The private RTData instance is shared with the real-time
 * wait step through GetRTData.
 */
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.MVVM.Models.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.C2.RTMode;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace BelraRa.Modules.Sequence.Models {

    [Serializable]
    public class SequenceItem : Belrador.Common.Modules.Sequence.Models.SequenceItemBase {

        /// <summary>
        /// Created once per item and never replaced, so the handler attached in Initialize stays on
        /// the same object for the item's lifetime.
        /// </summary>
        private readonly RTData _RTData = new RTData();
        private double _CalStdVolume;
        private DateTime? _FocuserBakeStartTime;
        private double _GCWaitDurationInTotalMinutes;
        private DateTime? _InjectTime;
        private InletPositionTypes _Inlet;
        private InletTypes _InletType;
        private double _IntStdVolume;
        private int _MaxPositions;
        private string _MethodName;
        private int _MinPositions;
        private string _Position;
        private DateTime? _RealTime;
        private double _SampleVolume;
        private DateTime? _Step18End;
        private TrayTypes _Tray;

        /// <summary>
        /// Every new item, including the ones AddSingleCanItems creates, gets its defaults and its
        /// RTData subscription here.
        /// </summary>
        public SequenceItem() {
            Initialize();
        }

        /// <summary>
        /// Returns the live instance rather than a copy, so changes made through it show up at once
        /// in RTStatus and RTMessage.
        /// </summary>
        internal RTData GetRTData() {
            return _RTData;
        }

        public double CalStdVolume {
            get {
                return _CalStdVolume;
            }
            set {
                // The value is clamped before it is stored: negatives become 0, and anything
                // strictly between 0 and 1 becomes 0.1. For example, -2 is stored as 0, 0.5 as
                // 0.1, and 1.5 unchanged.
                double cal = value;

                if (cal < 0)
                    cal = 0;
                if (cal > 0 && cal < 1)
                    cal = 0.1;

                SetProperty(ref _CalStdVolume, cal, () => CalStdVolume);
            }
        }

        public DateTime? FocuserBakeStartTime {
            get {
                return _FocuserBakeStartTime;
            }
            set {
                SetProperty(ref _FocuserBakeStartTime, value, () => FocuserBakeStartTime);
            }
        }

        public double GCWaitDurationInTotalMinutes {
            get {
                return _GCWaitDurationInTotalMinutes;
            }
            set {
                SetProperty(ref _GCWaitDurationInTotalMinutes, value, () => GCWaitDurationInTotalMinutes);
            }
        }

        public DateTime? InjectTime {
            get {
                return _InjectTime;
            }
            set {
                // InjectTimeString is computed from InjectTime, so its notice is raised only when
                // the stored value really changed.
                if (SetProperty(ref _InjectTime, value, () => InjectTime))
                    RaisePropertyChanged(() => InjectTimeString);
            }
        }

        public string InjectTimeString {
            get {
                // Gives an empty string when no inject time is set; otherwise it uses the default
                // DateTime formatting of the current culture.
                return InjectTime?.ToString() ?? string.Empty;
            }
        }

        public InletPositionTypes Inlet {
            get {
                return _Inlet;
            }
            set {
                SetProperty(ref _Inlet, value, () => Inlet);
            }
        }

        public InletTypes InletType {
            get {
                return _InletType;
            }
            set {
                SetProperty(ref _InletType, value, () => InletType);
            }
        }

        public string RTMessage {
            get => _RTData.Message;
        }

        public RTStatus RTStatus {
            get => _RTData.State;
        }

        public double IntStdVolume {
            get {
                return _IntStdVolume;
            }
            set {
                SetProperty(ref _IntStdVolume, value, () => IntStdVolume);
            }
        }

        public int MaxPositions {
            get {
                return _MaxPositions;
            }
            set {
                SetProperty(ref _MaxPositions, value, () => MaxPositions);
            }
        }

        [CustomValidation(typeof(SequenceItem), "ValidateMethodName")]
        public string MethodName {
            get {
                return _MethodName;
            }
            set {
                // OnMethodNameChanged is passed to SetProperty as the change callback, so picking
                // a method can overwrite inlet and volumes.
                SetProperty(ref _MethodName, value, OnMethodNameChanged, () => MethodName);
            }
        }

        /// <summary>
        /// For a method whose extension is MIL, this forces exactly the values ValidateMethodName
        /// requires. SampleVolume 0.1 passes through the clamp unchanged, because 0.1 is the value
        /// the clamp itself produces.
        /// </summary>
        private void OnMethodNameChanged() {
            if (RunType == "MIL") {
                Inlet = InletPositionTypes.One;
                IntStdVolume = 0.0;
                CalStdVolume = 0.0;
                SampleVolume = 0.1;
            }
        }

        [XmlIgnore()]
        public string MethodAlias {
            get {
                // When the method path contains the methods directory, compared without regard to
                // case, only the part after the last backslash is shown. Otherwise the full stored
                // name is returned.
                if (_MethodName.ToUpper().Contains(Paths.Current.Methods.ToString().ToUpper()))
                    return _MethodName.Split('\\').Last();
                else
                    return _MethodName;
            }

        }

        public override string ToString() {
            // Rows with a real time show its hour and the RTData sample start time instead of the
            // base text.
            if (RealTime.HasValue)
                return string.Format("Real Time: {0}, Sample Start: {1}", RealTime.Value.Hour, GetRTData().SampleStartTime.ToString());
            else
                return base.ToString();
        }

        public int MinPositions {
            get {
                return _MinPositions;
            }
            set {
                SetProperty(ref _MinPositions, value, () => MinPositions);
            }
        }

        public string ModifiedRunTime {
            get {
                // Gives the minutes from Step3End to Step18End to two decimals. For example,
                // 10:00:00 to 10:45:30 gives "45.50". It is empty unless both are set, and only a
                // change to Step18End raises its notice.
                if (Step3End.HasValue && Step18End.HasValue)
                    return Step18End.Value.Subtract((DateTime)Step3End).TotalMinutes.ToString("N2");
                else
                    return string.Empty;
            }
        }

        [CustomValidation(typeof(SequenceItem), "ValidatePositionValue")]
        public string Position {
            get {
                return _Position;
            }
            set {
                SetProperty(ref _Position, value, () => Position);
            }
        }

        public string PositionName {
            // Joins the tray enum name with the position text, so tray S and position "12" give
            // "S12".
            get => string.Format("{0}{1}", Tray, Position);
        }

        public DateTime? RealTime {
            get {
                return _RealTime;
            }
            set {
                SetProperty(ref _RealTime, value, () => RealTime);
            }
        }

        public string RunType {
            get {
                // A missing method name gives an empty run type, so the MIL rules in
                // OnMethodNameChanged and ValidateMethodName don't apply.
                if (string.IsNullOrEmpty(MethodName))
                    return string.Empty;
                // Takes the file extension without its dot and upper-cases it, so "run.mil" gives
                // "MIL" and a name with no extension gives an empty string.
                return Path.GetExtension(MethodName).TrimStart('.').ToUpper();
            }
        }

        public double SampleVolume {
            get {
                return _SampleVolume;
            }
            set {
                // Uses the same clamp as CalStdVolume: negatives become 0, and values strictly
                // between 0 and 1 become 0.1.
                double sample = value;

                if (sample < 0)
                    sample = 0;
                if (sample > 0 && sample < 1)
                    sample = 0.1;

                SetProperty(ref _SampleVolume, sample, () => SampleVolume);
            }
        }

        public DateTime? Step18End {
            get {
                return _Step18End;
            }
            set {
                if (SetProperty(ref _Step18End, value, () => Step18End))
                    RaisePropertyChanged(() => ModifiedRunTime);
            }
        }

        /// <summary>
        /// A plain auto-property, so setting it raises no notice for itself or for ModifiedRunTime.
        /// </summary>
        public DateTime? Step3End {
            get; set;
        }

        [CustomValidation(typeof(SequenceItem), "ValidateTrayValue")]
        public TrayTypes Tray {
            get {
                return _Tray;
            }
            set {
                SetProperty(ref _Tray, value, () => Tray);
            }
        }

        /// <summary>
        /// A row counts as blank while its status is None, which is also the status
        /// AddSingleCanItems gives to new rows.
        /// </summary>
        public bool IsBlank() {
            return Status == SequenceStatus.None;
        }

        /// <summary>
        /// MemberwiseClone copies references, so the clone shares _RTData with this item. The
        /// RTData handler still points at the original, so only the original raises RTStatus and
        /// RTMessage notices.
        /// </summary>
        public SequenceItem ShallowClone() {
            return (SequenceItem)MemberwiseClone();
        }

        /// <summary>
        /// These defaults give a position range of 0 to 1 and the S tray until the caller sets
        /// other limits.
        /// </summary>
        private void Initialize() {
            IsSelected = false;
            IsEnabled = true;

            MethodName = string.Empty;
            ID = string.Empty;
            Tray = TrayTypes.S;
            Position = string.Empty;
            Warnings = string.Empty;
            Notes = string.Empty;
            Error = string.Empty;

            MaxPositions = 1;
            MinPositions = 0;
            
            // Forwards RTData changes into this item's RTStatus and RTMessage notices.
            _RTData.PropertyChanged += _RTData_PropertyChanged;
        }

        /// <summary>
        /// Only the State and Message names are mapped; other RTData property changes are ignored.
        /// </summary>
        private void _RTData_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "State")
                RaisePropertyChanged(() => RTStatus);
            else if (e.PropertyName == "Message")
                RaisePropertyChanged(() => RTMessage);
        }

        /// <summary>
        /// On deselection, notices for Position, Tray and Inlet are raised again before the base
        /// handling, so anything bound to them reads them again.
        /// </summary>
        protected override void OnIsSelectedChanged() {
            if (!IsSelected) {
                RaisePropertyChanged(() => Position);
                RaisePropertyChanged(() => Tray);
                RaisePropertyChanged(() => Inlet);
            }
            base.OnIsSelectedChanged();
        }

        /// <summary>
        /// Only MIL methods are checked. The row fails if the inlet is not One, either standard
        /// volume is not 0, or the sample volume is not exactly 0.1, which matches what
        /// OnMethodNameChanged sets.
        /// </summary>
        public static ValidationResult ValidateMethodName(Object obj, ValidationContext context) {
            SequenceItem instance = context.ObjectInstance as SequenceItem;
            if (instance == null || string.IsNullOrEmpty(instance.MethodName))
                return ValidationResult.Success;

            bool test;

            switch (instance.RunType) {
                case "MIL":
                    test = (instance.Inlet != InletPositionTypes.One || instance.IntStdVolume != 0 || instance.CalStdVolume != 0 || instance.SampleVolume != 0.1);
                    break;
                default:
                    test = false;
                    break;

            }
            if (test)
                return new ValidationResult("Check inlet number and volumes");

            return ValidationResult.Success;
        }

        /// <summary>
        /// The value is parsed from the new text, and a failed parse leaves 0. For tray S an empty
        /// text is always accepted. For the other listed trays, empty or non-numeric text counts as
        /// 0 and passes only when MinPositions is 0. With a range of 1 to 32, "40" fails with
        /// "between 1 and 32". Tray None always passes, and any tray not listed falls through to
        /// the error.
        /// </summary>
        public static ValidationResult ValidatePositionValue(Object obj, ValidationContext context) {
            string value = obj as string;
            SequenceItem instance = context.ObjectInstance as SequenceItem;
            if (instance == null)
                return ValidationResult.Success;

            int currentValue;
            int.TryParse(value, out currentValue);
            switch (instance.Tray) {
                case TrayTypes.S: {
                        if (instance.MinPositions <= currentValue &&
                            instance.MaxPositions >= currentValue ||
                            string.IsNullOrEmpty(value)) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case TrayTypes.T:
                case TrayTypes.A:
                case TrayTypes.B:
                case TrayTypes.C:
                case TrayTypes.D:
                case TrayTypes.F:
                case TrayTypes.O:
                case TrayTypes.P: {
                        if (instance.MinPositions <= currentValue &&
                            instance.MaxPositions >= currentValue)
                            return ValidationResult.Success;
                        break;
                    }
                case TrayTypes.None: {
                        return ValidationResult.Success;
                    }
            }
            return new ValidationResult("Please enter a valid position between " + instance.MinPositions + " and " + instance.MaxPositions);
        }

        /// <summary>
        /// Each inlet type accepts only its own trays: Error and SingleCan accept S; the E7016 and
        /// E7032 types accept T; E7650 accepts A, B, C, D, F or O; E7410 accepts P. Any other inlet
        /// type, or a mismatch such as E7650 with tray T, gives the error.
        /// </summary>
        public static ValidationResult ValidateTrayValue(Object obj, ValidationContext context) {
            SequenceItem instance = context.ObjectInstance as SequenceItem;
            if (instance == null)
                return ValidationResult.Success;

            TrayTypes value = (TrayTypes)obj;
            switch (instance.InletType) {
                case InletTypes.Error: {
                        if (value == TrayTypes.S) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case InletTypes.SingleCan: {
                        if (value == TrayTypes.S) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case InletTypes.E7016CA2: {
                        if (value == TrayTypes.T) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case InletTypes.E7016D: {
                        if (value == TrayTypes.T) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case InletTypes.E7032: {
                        if (value == TrayTypes.T) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case InletTypes.E7032D: {
                        if (value == TrayTypes.T) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case InletTypes.E7650: {
                        if (value == TrayTypes.A ||
                            value == TrayTypes.B ||
                            value == TrayTypes.C ||
                            value == TrayTypes.D ||
                            value == TrayTypes.F ||
                            value == TrayTypes.O) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
                case InletTypes.E7410: {
                        if (value == TrayTypes.P) {
                            return ValidationResult.Success;
                        }
                        break;
                    }
            }
            return new ValidationResult("Tray type not valid for configured inlet");
        }
    }
}
