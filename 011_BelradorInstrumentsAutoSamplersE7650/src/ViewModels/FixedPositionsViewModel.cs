using System.Collections.ObjectModel;
using Belrador.Instruments.AutoSamplers.E7650.Directories;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using Belrador.Instruments.AutoSamplers.E7650.Models.FixedPositions;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Instruments.AutoSamplers.E7650.ViewModels
{
    /// <summary>
    /// The taught positions of the 7650 (<see cref="FixedPositionsModel"/>), edited on the 7650
    /// calibration screen and saved in their own default file. The robot reads them as they
    /// stand, so a position edited here is used by the next move.
    /// </summary>
    public class FixedPositionsViewModel : IOViewModelBase<FixedPositionsModel>
    {
        #region Fields

        private FixedPositionsModel _Model;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Designer constructor: the positions stand at their defaults.
        /// </summary>
        public FixedPositionsViewModel()
        {
            SetModelDefaultValues();
        }

        public FixedPositionsViewModel(IEventAggregator eventAggregator, IConfiguration configuration)
        {
            SetEventAggregator(eventAggregator);
            Configuration = configuration;
            DefaultExtension = "7650.Positions";
            DefaultSelectedExportFormat = "7650.Positions";
            DefaultFolder = Paths.Current.FixedPositions;
            SetModelDefaultValues();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The configuration the positions are taught for: which trays and fixtures are fitted.
        /// </summary>
        public IConfiguration Configuration { get; }

        public ObservableCollection<FixedPositionItem> Items => Model?.Items;

        public FixedPositionsModel TaughtPositions => Model;

        protected override FixedPositionsModel Model
        {
            get { return _Model; }
            set
            {
                if (_Model != null) _Model.PropertyChanged -= Model_PropertyChanged;
                _Model = value;
                if (_Model != null) _Model.PropertyChanged += Model_PropertyChanged;
                RaisePropertyChanged(nameof(Items));
            }
        }

        #endregion Properties

        #region Methods

        protected override void SetModelDefaultValues()
        {
            if (Model == null) Model = new FixedPositionsModel();
            Model.SetDefaultValues();
        }

        /// <summary>
        /// A position edited outside a file load needs saving.
        /// </summary>
        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!IsFileLoading)
            {
                RequireSave = true;
                FileSavedAt = string.Empty;
            }
            RaisePropertyChanged(nameof(Items));
        }

        protected override void Dispose(bool disposing)
        {
            Model = null;
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
