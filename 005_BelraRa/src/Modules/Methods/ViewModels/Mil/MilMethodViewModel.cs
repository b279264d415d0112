using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Modules.Methods.Models.Mil;
using System;
using System.ComponentModel;

namespace BelraRa.Modules.Methods.ViewModels.Mil
{
    /// <summary>
    /// View model for MIL GC injector method
    /// </summary>
    /// <seealso cref="Belrador.MVVM.ViewModels.Base.IOViewModelBase{BelraRa.Modules.Methods.Models.Mil.MilMethodModel}" />
    /// <seealso cref="Belrador.MVVM.ViewModels.IFileViewModel{BelraRa.Modules.Methods.Models.Mil.MilMethodModel}" />
    /// <seealso cref="BelraRa.Modules.Methods.Models.Mil.IMilMethodModel" />
    public class MilMethodViewModel : IOViewModelBase<MilMethodModel>, IFileViewModel<MilMethodModel>, IMilMethodModel
    {
        private MilMethodModel _Model;
        /// <summary>
        /// Constructor.
        /// </summary>
        public MilMethodViewModel()
        {
            // In the designer nothing is set up, so Model stays null here and the getter hands out
            // a fresh default model instead.
            if (IsDesignTime)
                return;
            // Files are saved and exported with the MIL extension in the methods folder unless the
            // user picks another.
            DefaultExtension = "MIL";
            DefaultSelectedExportFormat = "MIL";
            DefaultFolder = Paths.Current.Methods;
            // Assigning through the Model setter hooks its PropertyChanged, so edits on the model
            // reach the bound views.
            Model = new MilMethodModel();
            // Subscribed after the model is set, so building the initial model does not mark the
            // method as needing a save.
            SubscribeToEvents();
        }

        /// <summary>
        /// Gets or sets the mil gc back fill duration.
        /// </summary>
        /// <value>
        /// The mil gc back fill duration.
        /// </value>
        public double BackFillDuration {
            // Every property below passes straight through to the model; change notifications come
            // from the model and are re-raised by Model_PropertyChanged.
            get { return Model.BackFillDuration; }
            set { Model.BackFillDuration = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc back rotary temperature.
        /// </summary>
        /// <value>
        /// The mil gc back rotary temperature.
        /// </value>
        public double BackRotaryTemperature {
            get { return Model.BackRotaryTemperature; }
            set { Model.BackRotaryTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc bake out duration.
        /// </summary>
        /// <value>
        /// The mil gc bake out duration.
        /// </value>
        public double BakeOutDuration {
            get { return Model.BakeOutDuration; }
            set { Model.BakeOutDuration = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc delay flush duration.
        /// </summary>
        /// <value>
        /// The mil gc delay flush duration.
        /// </value>
        public double DelayFlushDuration {
            get { return Model.DelayFlushDuration; }
            set { Model.DelayFlushDuration = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc flush duration.
        /// </summary>
        /// <value>
        /// The mil gc flush duration.
        /// </value>
        public double FlushDuration {
            get { return Model.FlushDuration; }
            set { Model.FlushDuration = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc focus duration.
        /// </summary>
        /// <value>
        /// The mil gc focus duration.
        /// </value>
        public double FocusDuration {
            get { return Model.FocusDuration; }
            set { Model.FocusDuration = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc focuser temperature.
        /// </summary>
        /// <value>
        /// The mil gc focuser temperature.
        /// </value>
        public double FocuserTemperature {
            get { return Model.FocuserTemperature; }
            set { Model.FocuserTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc front rotary temperature.
        /// </summary>
        /// <value>
        /// The mil gc front rotary temperature.
        /// </value>
        public double FrontRotaryTemperature {
            get { return Model.FrontRotaryTemperature; }
            set { Model.FrontRotaryTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc gc start delay duration.
        /// </summary>
        /// <value>
        /// The mil gc gc start delay duration.
        /// </value>
        public double GCStartDelayDuration {
            get { return Model.GCStartDelayDuration; }
            set { Model.GCStartDelayDuration = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc gc transfer line temperature.
        /// </summary>
        /// <value>
        /// The mil gc gc transfer line temperature.
        /// </value>
        public double GCTransferLineTemperature {
            get { return Model.GCTransferLineTemperature; }
            set { Model.GCTransferLineTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc gripper temperature.
        /// </summary>
        /// <value>
        /// The mil gc gripper temperature.
        /// </value>
        public double GripperTemperature {
            get { return Model.GripperTemperature; }
            set { Model.GripperTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc inject duration.
        /// </summary>
        /// <value>
        /// The mil gc inject duration.
        /// </value>
        public double InjectDuration {
            get { return Model.InjectDuration; }
            set { Model.InjectDuration = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc int STD duration.
        /// </summary>
        /// <value>
        /// The mil gc int STD duration.
        /// </value>
        public double IntStdDuration {
            get { return Model.IntStdDuration; }
            set { Model.IntStdDuration = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is focuser enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is focuser enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsFocuserEnabled {
            get { return Model.IsFocuserEnabled; }
            set { Model.IsFocuserEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is gc split valve enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is gc split valve enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsGCSplitValveEnabled {
            get { return Model.IsGCSplitValveEnabled; }
            set { Model.IsGCSplitValveEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is int STD enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is int STD enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsIntStdEnabled {
            get { return Model.IsIntStdEnabled; }
            set { Model.IsIntStdEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is surrogate pressurization
        /// enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is surrogate pressurization enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsSurrogatePressurizationEnabled {
            get { return Model.IsSurrogatePressurizationEnabled; }
            set { Model.IsSurrogatePressurizationEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc junction block temperature.
        /// </summary>
        /// <value>
        /// The mil gc junction block temperature.
        /// </value>
        public double JunctionBlockTemperature {
            get { return Model.JunctionBlockTemperature; }
            set { Model.JunctionBlockTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc loop valve block temperature.
        /// </summary>
        /// <value>
        /// The mil gc loop valve block temperature.
        /// </value>
        public double LoopValveBlockTemperature {
            get { return Model.LoopValveBlockTemperature; }
            set { Model.LoopValveBlockTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the mil gc transfer line temperature.
        /// </summary>
        /// <value>
        /// The mil gc transfer line temperature.
        /// </value>
        public double TransferLineTemperature {
            get { return Model.TransferLineTemperature; }
            set { Model.TransferLineTemperature = value; }
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        protected override MilMethodModel Model {
            // At design time each read returns a new default model, so values set in the designer
            // are not kept.
            get { if (IsDesignTime) return new MilMethodModel(); else return _Model; }
            set {
                // Detach from the old model first; otherwise a replaced model would keep raising
                // changes on this view model and stay alive through the handler.
                if (_Model != null) _Model.PropertyChanged -= Model_PropertyChanged;
                _Model = value;
                // A null model is allowed and simply leaves no handler attached.
                if (_Model != null) _Model.PropertyChanged += Model_PropertyChanged;
            }
        }

        /// <summary>
        /// Subscribes to events.
        /// </summary>
        private void SubscribeToEvents()
        {
            // Watches this view model's own notifications, which include those forwarded from the
            // model, to track unsaved edits.
            PropertyChanged += MethodViewModel_PropertyChanged;
        }

        /// <summary>
        /// Unsubscribes from events.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            PropertyChanged -= MethodViewModel_PropertyChanged;
        }

        /// <summary>
        /// Sets the model default values.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            // Guards the case where defaults are requested before any model was assigned, such as
            // after the designer path.
            if (Model == null)
                Model = new MilMethodModel();
            Model.SetDefaultValues();
        }

        /// <summary>
        /// Shallow clone of under lying model.
        /// </summary>
        /// <returns></returns>
        public MilMethodModel ShallowCloneOfUnderLyingModel()
        {
            // Throws if Model is null; the copy is shallow, so reference-type members stay shared
            // with the edited model.
            return Model.ShallowClone();
        }

        private void MethodViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes made while a file is loading, or to properties in the ignore list, do not
            // count as user edits.
            if (!IsFileLoading && !RequiredSaveIgnoreList.Contains(e.PropertyName)) {
                RequireSave = true;
                // Clearing the saved-at text shows the method is no longer in its saved state.
                FileSavedAt = string.Empty;
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises under the same name so bindings on the pass-through properties refresh and
            // save tracking sees the edit.
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Sets the default values.
        /// </summary>
        private void SetDefaultValues()
        {
            // Unlike SetModelDefaultValues this does not create a model, so it throws if Model is
            // null.
            Model.SetDefaultValues();
        }

        #region Dispose Pattern

        private bool _Disposed;

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Dispose may run more than once; the flag keeps the unsubscribe to the first call.
            if (!_Disposed) {
                if (disposing) {
                    // Only on explicit disposal; the finalizer path leaves managed event handlers
                    // alone.
                    UnsubscribeFromEvents();
                }
                _Disposed = true;
            }

            // Always called, even when already disposed, so the base can run its own cleanup
            // checks.
            base.Dispose(disposing);
        }

        #endregion Dispose Pattern
    }
}
