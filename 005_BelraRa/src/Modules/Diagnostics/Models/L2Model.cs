/*
 * Middle level of the diagnostic tree: each instance takes its description and its L3Model
 * children from its id, with id 2 getting one child and id 3 getting two.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;
using BelraRa.Modules.Diagnostics.Infrastructure.Enums;

namespace BelraRa.Modules.Diagnostics.Models
{
    public class L2Model : BindableBase
	{
		public L2Model(int id)
		{
			Id = id;
			// Created before Initialize runs because Initialize adds to it; ids other than 2 and 3
			// keep it empty with a null Description.
			Collection = new ObservableCollection<L3Model>();
			Initialize();
		}

		private void Initialize()
		{
			if (Id == 2)
			{
				Description = "High Vacuum Pump.";
				Collection.Add(new L3Model(4));
			}
			else if (Id == 3)
			{
				Description = "Reservoir Leak.";
				Collection.Add(new L3Model(5));
				Collection.Add(new L3Model(6));
			}
		}

		public ObservableCollection<L3Model> Collection { get; }
		public int Id { get; private set; }
		public string Description { get; private set; }
	}
}
