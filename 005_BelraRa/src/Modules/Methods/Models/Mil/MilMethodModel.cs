using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using Prism.Mvvm;

namespace BelraRa.Modules.Methods.Models.Mil
{
    /// <summary>
    /// Holds the setpoints of one method with change notification. When it is saved through
    /// MethodDataSource, each public property name becomes a stored parameter name and its value
    /// becomes a text row. Renaming a property therefore breaks the match with rows saved earlier.
    /// </summary>
    public class MilMethodModel : BindableBase, IFileModel<MilMethodModel>, IShallowCloneable<MilMethodModel>, IMilMethodModel
    {
        #region Fields

        /// <summary>
        /// backFillDuration - Back Fill Duration.
        /// </summary>
        private double _BackFillDuration;

        /// <summary>
        /// BackRotaryTemperature - Back Rotary Temperature.
        /// </summary>
        private double _BackRotaryTemp;
        /// <summary>
        /// frontRotaryTemperature - Front Rotary Temperature.
        /// </summary>
        private double _FrontRotaryTemp;

        /// <summary>
        /// GCStartDelayDuration - GC Start Delay Duration.
        /// </summary>
        private double _GCStartDelayDuration;

        /// <summary>
        /// GCTransferLineTemperature - GC Transfer Line Temperature.
        /// </summary>
        private double _GCTransferLine_Temp;

        /// <summary>
        /// intstdDuration - Int Std Duration.
        /// </summary>
        private double _IntStdDuration;

        /// <summary>
        /// isIntStdEnabled - Is Int Std Enabled.
        /// </summary>
        private bool _IsIntStdEnabled;

        /// <summary>
        /// BakeOutDuration - Trap One Bakeout Duration.
        /// </summary>
        private double _LoopBakeFlush;
        /// <summary>
        /// DelayFlushDuration - Delay Flush Duration.
        /// </summary>
        private double _LoopFlushDelay;

        /// <summary>
        /// FlushDuration - Flush Duration.
        /// </summary>
        private double _LoopFlushTime;

        /// <summary>
        /// gcTransferLineEnabled - GC Split Valve Enabled.
        /// </summary>
        private bool _LoopGCSplitValve;
        /// <summary>
        /// GripperTemperature - Gripper Temperature.
        /// </summary>
        private double _LoopGripperTemp;

        /// <summary>
        /// InjectDuration - Inject Duration.
        /// </summary>
        private double _LoopInjectTime;

        /// <summary>
        /// JunctionBlockTemperature - Junction Block Temperature.
        /// </summary>
        private double _LoopJuncTemp;

        /// <summary>
        /// TransferLineTemperature - Trap Two Bulkhead Temperature.
        /// </summary>
        private double _LoopTransferTemp;

        /// <summary>
        /// LoopValveTemp - LoopValve Temperature.
        /// </summary>
        private double _LoopValveTemp;

        /// <summary>
        /// focusTime - Millionaire Focus Time.
        /// </summary>
        private double _MillionaireFocusTime;

        /// <summary>
        /// surrogatePressurization - Millionaire Surrogate Pressurization.
        /// </summary>
        private bool _MillionaireSurrogatePressurization;

        /// <summary>
        /// focuserTemperature - Mod 3 Pre-Cool.
        /// </summary>
        private double _Mod3_PreCool;
        /// <summary>
        /// focuser - Use 7200 Mod 3 Focus.
        /// </summary>
        private bool _Use7200M3Focus;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or Sets BackFillDuration - Back Fill Duration.
        /// </summary>
        /// <value>
        /// BackFillDuration - Back Fill Duration.
        /// </value>
        public double BackFillDuration
        {
            // Field names often differ from property names, for example _LoopBakeFlush backs
            // BakeOutDuration. Search by property when tracing a setting.
            get { return this._BackFillDuration; }
            // SetProperty raises PropertyChanged only when the new value differs from the stored
            // one.
            set { this.SetProperty(ref this._BackFillDuration, value); }
        }

        /// <summary>
        /// Gets or Sets BackRotaryTemperature - Back Rotary Temperature.
        /// </summary>
        /// <value>
        /// BackRotaryTemperature - Back Rotary Temperature.
        /// </value>
        public double BackRotaryTemperature
        {
            get { return this._BackRotaryTemp; }
            set { this.SetProperty(ref this._BackRotaryTemp, value); }
        }

        /// <summary>
        /// Gets or Sets BakeOutDuration - Trap One Bakeout Duration.
        /// </summary>
        /// <value>
        /// BakeOutDuration - Trap One Bakeout Duration.
        /// </value>
        public double BakeOutDuration
        {
            // This property is backed by _LoopBakeFlush, not a field named after bake-out.
            get { return this._LoopBakeFlush; }
            set { this.SetProperty(ref this._LoopBakeFlush, value); }
        }

        /// <summary>
        /// Gets or Sets DelayFlushDuration - Delay Flush Duration.
        /// </summary>
        /// <value>
        /// DelayFlushDuration - Delay Flush Duration.
        /// </value>
        public double DelayFlushDuration
        {
            get { return this._LoopFlushDelay; }
            set { this.SetProperty(ref this._LoopFlushDelay, value); }
        }

        /// <summary>
        /// Gets or Sets FlushDuration - Flush Duration.
        /// </summary>
        /// <value>
        /// FlushDuration - Flush Duration.
        /// </value>
        public double FlushDuration
        {
            get { return this._LoopFlushTime; }
            set { this.SetProperty(ref this._LoopFlushTime, value); }
        }

        /// <summary>
        /// Gets or Sets FocusDuration - Millionaire Focus Time.
        /// </summary>
        /// <value>
        /// FocusDuration - Millionaire Focus Time.
        /// </value>
        public double FocusDuration
        {
            // This property is backed by _MillionaireFocusTime.
            get { return this._MillionaireFocusTime; }
            set { this.SetProperty(ref this._MillionaireFocusTime, value); }
        }

        /// <summary>
        /// Gets or Sets FocuserTemperature - Mod 3 Pre-Cool.
        /// </summary>
        /// <value>
        /// FocuserTemperature - Mod 3 Pre-Cool.
        /// </value>
        public double FocuserTemperature
        {
            // FocuserTemperature is backed by _Mod3_PreCool. Its saved name comes from the
            // property, not the field.
            get { return this._Mod3_PreCool; }
            set { this.SetProperty(ref this._Mod3_PreCool, value); }
        }

        /// <summary>
        /// Gets or Sets FrontRotaryTemperature - Front Rotary Temperature.
        /// </summary>
        /// <value>
        /// FrontRotaryTemperature - Front Rotary Temperature.
        /// </value>
        public double FrontRotaryTemperature
        {
            get { return this._FrontRotaryTemp; }
            set { this.SetProperty(ref this._FrontRotaryTemp, value); }
        }

        /// <summary>
        /// Gets or Sets GCStartDelayDuration - GC Start Delay Duration.
        /// </summary>
        /// <value>
        /// GCStartDelayDuration - GC Start Delay Duration.
        /// </value>
        public double GCStartDelayDuration
        {
            get { return this._GCStartDelayDuration; }
            set { this.SetProperty(ref this._GCStartDelayDuration, value); }
        }

        /// <summary>
        /// Gets or Sets GCTransferLineTemperature - GC Transfer Line Temperature.
        /// </summary>
        /// <value>
        /// GCTransferLineTemperature - GC Transfer Line Temperature.
        /// </value>
        public double GCTransferLineTemperature
        {
            get { return this._GCTransferLine_Temp; }
            set { this.SetProperty(ref this._GCTransferLine_Temp, value); }
        }

        /// <summary>
        /// Gets or Sets GripperTemperature - Gripper Temperature.
        /// </summary>
        /// <value>
        /// GripperTemperature - Gripper Temperature.
        /// </value>
        public double GripperTemperature
        {
            get { return this._LoopGripperTemp; }
            set { this.SetProperty(ref this._LoopGripperTemp, value); }
        }

        /// <summary>
        /// Gets or Sets InjectDuration - Inject Duration.
        /// </summary>
        /// <value>
        /// InjectDuration - Inject Duration.
        /// </value>
        public double InjectDuration
        {
            get { return this._LoopInjectTime; }
            set { this.SetProperty(ref this._LoopInjectTime, value); }
        }

        /// <summary>
        /// Gets or Sets IntStdDuration - Int Std Duration.
        /// </summary>
        /// <value>
        /// IntStdDuration - Int Std Duration.
        /// </value>
        public double IntStdDuration
        {
            get { return this._IntStdDuration; }
            set { this.SetProperty(ref this._IntStdDuration, value); }
        }

        /// <summary>
        /// Gets or Sets IsFocuserEnabled - Use 7200 Mod 3 Focus.
        /// </summary>
        /// <value>
        /// IsFocuserEnabled - Use 7200 Mod 3 Focus.
        /// </value>
        public bool IsFocuserEnabled
        {
            // IsFocuserEnabled is backed by _Use7200M3Focus.
            get { return this._Use7200M3Focus; }
            set { this.SetProperty(ref this._Use7200M3Focus, value); }
        }

        /// <summary>
        /// Gets or Sets IsGCSplitValveEnabled - GC Split Valve Enabled.
        /// </summary>
        /// <value>
        /// IsGCSplitValveEnabled - GC Split Valve Enabled.
        /// </value>
        public bool IsGCSplitValveEnabled
        {
            // IsGCSplitValveEnabled is backed by _LoopGCSplitValve.
            get { return this._LoopGCSplitValve; }
            set { this.SetProperty(ref this._LoopGCSplitValve, value); }
        }

        /// <summary>
        /// Gets or Sets IsIntStdEnabled - Is Int Std Enabled.
        /// </summary>
        /// <value>
        /// IsIntStdEnabled - Is Int Std Enabled.
        /// </value>
        public bool IsIntStdEnabled
        {
            get { return this._IsIntStdEnabled; }
            set { this.SetProperty(ref this._IsIntStdEnabled, value); }
        }

        /// <summary>
        /// Gets or Sets IsSurrogatePressurizationEnabled - Millionaire Surrogate Pressurization.
        /// </summary>
        /// <value>
        /// IsSurrogatePressurizationEnabled - Millionaire Surrogate Pressurization.
        /// </value>
        public bool IsSurrogatePressurizationEnabled
        {
            get { return this._MillionaireSurrogatePressurization; }
            set { this.SetProperty(ref this._MillionaireSurrogatePressurization, value); }
        }

        /// <summary>
        /// Gets or Sets JunctionBlockTemperature - Junction Block Temperature.
        /// </summary>
        /// <value>
        /// JunctionBlockTemperature - Junction Block Temperature.
        /// </value>
        public double JunctionBlockTemperature
        {
            get { return this._LoopJuncTemp; }
            set { this.SetProperty(ref this._LoopJuncTemp, value); }
        }

        /// <summary>
        /// Gets or Sets LoopValveBlockTemperature - LoopValve Temperature.
        /// </summary>
        /// <value>
        /// LoopValveBlockTemperature - LoopValve Temperature.
        /// </value>
        public double LoopValveBlockTemperature
        {
            // LoopValveBlockTemperature is backed by _LoopValveTemp.
            get { return this._LoopValveTemp; }
            set { this.SetProperty(ref this._LoopValveTemp, value); }
        }

        /// <summary>
        /// Gets or Sets TransferLineTemperature - Trap Two Bulkhead Temperature.
        /// </summary>
        /// <value>
        /// TransferLineTemperature - Trap Two Bulkhead Temperature.
        /// </value>
        public double TransferLineTemperature
        {
            // TransferLineTemperature is backed by _LoopTransferTemp, which the field comment
            // labels as the trap two bulkhead.
            get { return this._LoopTransferTemp; }
            set { this.SetProperty(ref this._LoopTransferTemp, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the default values of a new object.
        /// </summary>
        public void SetDefaultValues()
        {
            // Each assignment goes through its setter, so bound views are notified of every
            // default. Units are not stated here; the values are plain numbers.
            this.BackFillDuration = 0.0;
            this.BackRotaryTemperature = 80;
            this.BakeOutDuration = 0.3;
            this.GripperTemperature = 80;
            // IsFocuserEnabled, IsGCSplitValveEnabled, GCStartDelayDuration and FocuserTemperature
            // are not assigned here. They keep whatever value the object already had.
            this.TransferLineTemperature = 80;
            this.LoopValveBlockTemperature = 150;
            this.JunctionBlockTemperature = 0.0;
            this.GCTransferLineTemperature = 100;
            this.FrontRotaryTemperature = 80;
            // BackRotaryTemperature is assigned 80 twice, so the final value is 80 either way.
            this.BackRotaryTemperature = 80;
            this.IsSurrogatePressurizationEnabled = false;
            this.IsIntStdEnabled = false;
            this.IntStdDuration = 0.0;
            this.DelayFlushDuration = 0.1;
            this.FlushDuration = 0.5;
            this.FocusDuration = 3;
            this.InjectDuration = 1;
            // BakeOutDuration ends at 1, because this later assignment replaces the 0.3 set above.
            this.BakeOutDuration = 1;
        }

        public MilMethodModel ShallowClone()
        {
            // MemberwiseClone copies every field, including the event field inherited from
            // BindableBase. The clone therefore starts with the same PropertyChanged subscribers,
            // and no change notification is raised by cloning.
            return (MilMethodModel)this.MemberwiseClone();
        }

        #endregion Methods
    }
}
