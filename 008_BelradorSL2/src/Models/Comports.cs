/*
 * Keeps ports in insertion order and returns the first one whose address or name matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belrador.SL2.Models
{
	/// <summary>
	/// A list of ports, looked up by hub address or by name.
	/// </summary>
	public class Comports : IComports
	{
		private readonly List<ComportItem> _Items;

		public Comports()
		{
			_Items = new List<ComportItem>();
		}

		public Comports(IEnumerable<ComportItem> items)
		{
			_Items = new List<ComportItem>(items);
		}

		public void AddComportItem(ComportItem item)
		{
			_Items.Add(item);
		}

		public IEnumerable<ComportItem> GetComportItems()
		{
			// Returns a copy, so callers cannot change the stored list.
			return _Items.ToList();
		}

		public ComportItem GetComportItem(Byte address)
		{
			// First throws InvalidOperationException when no item matches.
			return _Items.First(i => i.Address == address);
		}

		public ComportItem GetComportItem(String name)
		{
			return _Items.First(i => i.Name == name);
		}
	}
}
