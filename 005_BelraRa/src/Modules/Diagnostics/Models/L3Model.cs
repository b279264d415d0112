/*
 * Leaf of the diagnostic tree holding one instruction text chosen by id. Only ids 4, 5 and 6 have
 * text; any other id leaves Description null.
 */
using Prism.Mvvm;

namespace BelraRa.Modules.Diagnostics.Models
{
    public class L3Model : BindableBase
	{
		public L3Model(int id)
		{
			Id = id;
			Initialize();
		}

		private void Initialize()
		{
			if (Id == 4)
				Description = "Please verify that the high vacuum pump is powered and turned on.";
			else if (Id == 5)
				Description = "Please verify that the reservoir is not leaking.";
			else if (Id == 6)
				Description = "Please verify that the evac reservoir valve is plugged in.";
		}

		public int Id { get; private set; }
		public string Description { get; private set; }
	}
}
