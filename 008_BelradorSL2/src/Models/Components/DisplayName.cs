using System;
using Prism.Mvvm;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// The name a component is shown under; it starts as the component's logical name.
	/// </summary>
	public sealed class DisplayName : BindableBase
	{
		private String _Value;

		public DisplayName(String value)
		{
			_Value = value;
		}

		public String Value
		{
			get { return _Value; }
		}

		public void SetValue(String value)
		{
			SetProperty(ref _Value, value, nameof(Value));
		}

		/// <summary>The name, as a list of components shows it.</summary>
		public override String ToString()
		{
			return _Value;
		}
	}
}
