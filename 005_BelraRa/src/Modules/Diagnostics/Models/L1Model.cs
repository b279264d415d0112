/*
 * Builds one fixed top-level diagnostic entry from its id. The constructor stores the id and
 * creates an empty child collection. Initalize then fills the description, status and children for
 * ids 1, 100 and 101.
 */
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.Diagnostics.Models
{
    public class L1Model : BindableBase
	{
		public L1Model(int id)
		{
			Id = id;
			Collection = new ObservableCollection<L2Model>();
			Initalize();
		}

		private void Initalize()
		{
			// Any other id leaves Description null, Status at the enum default and Collection
			// empty.
			if (Id == 1)
			{
				Description = "Reservoir Evacuation";
				Status = StatusTypes.Failed;
				Collection.Add(new L2Model(2));
				Collection.Add(new L2Model(3));
			}
			else if (Id == 100)
			{
				Description = "System Evacuation";
				Status = StatusTypes.Passed;
			}
			else if (Id == 101)
			{
				Description = "System LeakCheck";
				Status = StatusTypes.Warning;
			}
		}

		public ObservableCollection<L2Model> Collection { get; }
		public int Id { get; private set; }
		public string Description { get; private set; }
		public StatusTypes Status { get; private set; }
	}
}
