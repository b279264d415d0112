using Prism.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// Asks every board to publish its components' values again, so that a view model built after
	/// the boards finds their components at once.
	/// </summary>
	public class ComponentsRefreshRequestEvent : PubSubEvent { }
}
