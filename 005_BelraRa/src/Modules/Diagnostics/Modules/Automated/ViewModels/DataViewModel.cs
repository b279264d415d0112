/*
 * Builds the whole fixed diagnostic tree at construction: three top-level L1Model entries (ids 1,
 * 100 and 101), whose constructors create their own L2Model and L3Model children, exposed through
 * an object-typed property.
 */
using BelraRa.Modules.Diagnostics.Models;
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace BelraRa.Modules.Diagnostics.Modules.Automated.ViewModels
{
    public class DataViewModel : BindableBase
	{
		private readonly ObservableCollection<L1Model> _Collection;
		public DataViewModel()
		{
			_Collection = new ObservableCollection<L1Model>();
			Initalize();
		}
		private void Initalize()
		{
			_Collection.Add(new L1Model(1));
			_Collection.Add(new L1Model(100));
			_Collection.Add(new L1Model(101));
		}
		public object Collection
		{
			get { return _Collection; }
		}
	}
}
