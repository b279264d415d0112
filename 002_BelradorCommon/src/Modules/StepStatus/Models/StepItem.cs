using System.Collections.ObjectModel;
using Belrador.Common.Modules.StepStatus.Enums;
using Prism.Mvvm;

namespace Belrador.Common.Modules.StepStatus.Models
{
    /// <summary>
    /// One line of the step display: the step id that steps publish, its text, the channel
    /// (column) it belongs to, its status and the sub-steps shown inside it.
    /// </summary>
    public class StepItem : BindableBase
    {
        #region Fields
        private StepStatusTypes _Status;
        #endregion

        #region Constructors
        public StepItem(string id, string description)
            : this(id, description, 0)
        {
        }

        public StepItem(string id, string description, int channel)
        {
            Id = id;
            Description = description;
            Channel = channel;
            SubStepItems = new ObservableCollection<StepItem>();
        }
        #endregion

        #region Properties
        public string Id { get; }

        public string Description { get; }

        public int Channel { get; }

        public ObservableCollection<StepItem> SubStepItems { get; }

        public StepStatusTypes Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }
        #endregion

        #region Methods
        public void AddSubStepItem(StepItem item)
        {
            SubStepItems.Add(item);
        }
        #endregion
    }
}
