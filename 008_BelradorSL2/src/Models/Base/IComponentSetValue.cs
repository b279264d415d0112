namespace Belrador.SL2.Models.Base
{
	/// <summary>
	/// A component of a Unicard board whose value is commanded by the program and written to the
	/// board on the next communication cycle.
	/// </summary>
	/// <typeparam name="T">The type of the component's value.</typeparam>
	public interface IComponentSetValue<T> : IComponentValue<T>
	{
		/// <summary>Commands the component to the value.</summary>
		void SetValue(T value);
	}
}
