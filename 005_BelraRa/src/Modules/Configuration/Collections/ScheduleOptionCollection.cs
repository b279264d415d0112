/*
 * Supplies the inlet types that may be chosen at each inlet position. A static class holds fixed,
 * shared lists built once per position. InletOptionCollections builds its own separate lists for
 * positions one to four, wraps each in its default collection view and then listens for
 * configuration changes. A 7200 change shows or hides the 7032 and 7032D entries on inlets one and
 * two, and a change to inlet one ties inlet two's 7032 and 7032D entries to it. Entries are
 * toggled through IsVisible and the views refreshed, not added or removed.
 */
using Belrador.MVVM.Models.Base;

using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.ViewModels;

using Prism.Events;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace BelraRa.Modules.Configuration.Collections
{
	public static class InletOptionCollection
	{
		#region Core Elements - Sources of Truth

		private static InletOption Get7016CA2InletOption()
		{
			return new InletOption(InletTypes.E7016CA2);
		}

		private static InletOption Get7016DInletOption()
		{
			return new InletOption(InletTypes.E7016D);
		}

		private static InletOption Get7032InletOption()
		{
			return new InletOption(InletTypes.E7032);
		}

		private static InletOption Get7650InletOption()
		{
			return new InletOption(InletTypes.E7650);
		}

		private static InletOption GetErrorInletOption()
		{
			return new InletOption(InletTypes.Error);
		}

		/// <summary>
		/// Positions four and five offer only the Error placeholder and SingleCan.
		/// </summary>
		private static ObservableCollection<InletOption> GetInletFiveOptions()
		{
			return new ObservableCollection<InletOption>()
			{
				GetErrorInletOption(),
				GetSingleCanInletOption()
			};
		}

		private static ObservableCollection<InletOption> GetInletFourOptions()
		{
			return new ObservableCollection<InletOption>()
			{
				GetErrorInletOption(),
				GetSingleCanInletOption()
			};
		}

		private static ObservableCollection<InletOption> GetInletOneOptions()
		{
			return new ObservableCollection<InletOption>()
			{
				GetErrorInletOption(),
				GetSingleCanInletOption(),
				Get7016CA2InletOption(),
				Get7016DInletOption(),
				Get7032InletOption(),
				Get7650InletOption()
			};
		}

		private static ObservableCollection<InletOption> GetInletThreeOptions()
		{
			return new ObservableCollection<InletOption>()
			{
				GetErrorInletOption(),
				GetSingleCanInletOption(),
				Get7016CA2InletOption(),
				Get7016DInletOption()
			};
		}

		private static ObservableCollection<InletOption> GetInletTwoOptions()
		{
			return new ObservableCollection<InletOption>()
			{
				GetErrorInletOption(),
				GetSingleCanInletOption(),
				Get7016CA2InletOption(),
				Get7016DInletOption(),
				Get7032InletOption()
			};
		}

		private static InletOption GetSingleCanInletOption()
		{
			return new InletOption(InletTypes.SingleCan);
		}

		#endregion

		#region Derived Properties - Derived from Source

		/// <summary>
		/// Each list is built once on first use of the class and shared by all readers; every
		/// getter call makes new InletOption objects, so no option instance sits in two lists.
		/// </summary>
		public static ObservableCollection<InletOption> InletFiveOptions = GetInletFiveOptions();

		public static ObservableCollection<InletOption> InletFourOptions = GetInletFourOptions();

		public static ObservableCollection<InletOption> InletOneOptions = GetInletOneOptions();

		public static ObservableCollection<InletOption> InletThreeOptions = GetInletThreeOptions();

		public static ObservableCollection<InletOption> InletTwoOptions = GetInletTwoOptions();

		#endregion
	}

	public class InletOptionCollections : EventAggregatorBindableBase
	{
		#region Fields

		/// <summary>
		/// Source of configuration change notifications; its E7200Value and InletOneValue decide
		/// which entries are visible.
		/// </summary>
		ConfigurationSub _ConfigSub;

		#endregion

		#region Properties

		public ICollectionView InletOne { get; private set; }
		public ICollectionView InletTwo { get; private set; }
		public ICollectionView InletThree { get; private set; }
		public ICollectionView InletFour { get; private set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Views are created before the subscription, so every entry starts visible and only
		/// changes reported afterwards alter that.
		/// </summary>
		public InletOptionCollections(IEventAggregator eventAggregator) : base(eventAggregator)
		{
			//	Setup collection views
			InitializeCollectionViews();

			//	Set up to be updated for configuration changes
			_ConfigSub = new ConfigurationSub(eventAggregator);
			_ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
		}

		#endregion

		#region Event Handlers

		private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A 7200 change sets both the 7032 and 7032D entries on inlets one and two, then
			// refreshes both views so bound lists re-read the items.
			if (e.PropertyName == nameof(_ConfigSub.E7200Value))
			{
				Handle7032();
				Handle7032D();
				InletOne.Refresh();
				InletTwo.Refresh();
			}
			else if (e.PropertyName == nameof(_ConfigSub.InletOneValue))
			{
				// Inlet two shows 7032 only while inlet one is 7032, and 7032D likewise. These
				// writes and the 7200 rule above overwrite each other, so the latest notification
				// decides inlet two's entries.
				if (_ConfigSub.InletOneValue.Is7032() == false) { SetIsVisible(_InletTwo, InletTypes.E7032, false); }
				else { SetIsVisible(_InletTwo, InletTypes.E7032, true); }

				if (_ConfigSub.InletOneValue.Is7032D() == false) { SetIsVisible(_InletTwo, InletTypes.E7032D, false); }
				else { SetIsVisible(_InletTwo, InletTypes.E7032D, true); }
				InletTwo.Refresh();
			}
		}

		#endregion

		#region Methods

		private void Handle7032()
		{
			var canUse7032 = _ConfigSub.E7200Value.CanUse7032();
			SetIsVisible(_InletOne, InletTypes.E7032, canUse7032);
			SetIsVisible(_InletTwo, InletTypes.E7032, canUse7032);
		}


		private void Handle7032D()
		{
			var canUse7032D = _ConfigSub.E7200Value.CanUse7032D();
			SetIsVisible(_InletOne, InletTypes.E7032D, canUse7032D);
			SetIsVisible(_InletTwo, InletTypes.E7032D, canUse7032D);
		}

		/// <summary>
		/// Sets every entry of the given type; a type not in the collection changes nothing.
		/// </summary>
		private void SetIsVisible(ObservableCollection<InletOption> collection, InletTypes type, bool value)
		{
			foreach (var item in collection)
			{
				if (item.Value == type) item.IsVisible = value;
			}
		}

		#endregion

		#region Collection Views

		/// <summary>
		/// Backing lists owned by this instance; the public views wrap them, and visibility changes
		/// go through these.
		/// </summary>
		ObservableCollection<InletOption> _InletOne, _InletTwo, _InletThree, _InletFour;
		private void InitializeCollectionViews()
		{
			_InletOne = GetCollection(InletPositionTypes.One);
			_InletTwo = GetCollection(InletPositionTypes.Two);
			_InletThree = GetCollection(InletPositionTypes.Three);
			_InletFour = GetCollection(InletPositionTypes.Four);
			// GetDefaultView returns the view for each newly built list, so every instance has its
			// own views.
			InletOne = CollectionViewSource.GetDefaultView(_InletOne);
			InletTwo = CollectionViewSource.GetDefaultView(_InletTwo);
			InletThree = CollectionViewSource.GetDefaultView(_InletThree);
			InletFour = CollectionViewSource.GetDefaultView(_InletFour);
		}

		private ObservableCollection<InletOption> GetCollection(InletPositionTypes type)
		{
			ObservableCollection<InletOption> collection = new ObservableCollection<InletOption>();
			switch (type)
			{
				// Empty and any position not listed yield an empty list; only position one offers
				// E7650, and positions two and three add RealTime.
				case InletPositionTypes.Empty:
					break;
				case InletPositionTypes.One:
					collection.Add(new InletOption(InletTypes.Error));
					collection.Add(new InletOption(InletTypes.SingleCan));
					collection.Add(new InletOption(InletTypes.E7016CA2));
					collection.Add(new InletOption(InletTypes.E7016D));
					collection.Add(new InletOption(InletTypes.E7032));
					collection.Add(new InletOption(InletTypes.E7650));
					collection.Add(new InletOption(InletTypes.E7032D));
					break;
				case InletPositionTypes.Two:
					collection.Add(new InletOption(InletTypes.Error));
					collection.Add(new InletOption(InletTypes.SingleCan));
					collection.Add(new InletOption(InletTypes.E7016CA2));
					collection.Add(new InletOption(InletTypes.E7016D));
					collection.Add(new InletOption(InletTypes.E7032));
					collection.Add(new InletOption(InletTypes.E7032D));
					collection.Add(new InletOption(InletTypes.RealTime));
					break;
				case InletPositionTypes.Three:
					collection.Add(new InletOption(InletTypes.Error));
					collection.Add(new InletOption(InletTypes.SingleCan));
					collection.Add(new InletOption(InletTypes.E7016CA2));
					collection.Add(new InletOption(InletTypes.E7016D));
					collection.Add(new InletOption(InletTypes.RealTime));
					break;
				case InletPositionTypes.Four:
					collection.Add(new InletOption(InletTypes.Error));
					collection.Add(new InletOption(InletTypes.SingleCan));
					break;
			}

			// All entries start visible; the change handler hides them later.
			foreach (var item in collection) { item.IsVisible = true; }

			return collection;
		}

		#endregion Collection Views
	}
}
