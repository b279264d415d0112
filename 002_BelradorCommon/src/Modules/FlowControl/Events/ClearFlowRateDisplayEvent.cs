using Prism.Events;

namespace Belrador.Common.Modules.FlowControl.Events
{
    /// <summary>
    /// The flow data were cleared; displays drop what they have gathered.
    /// </summary>
    public class ClearFlowRateDisplayEvent : PubSubEvent<ClearFlowRateDisplayEventArgs>
    {
    }
}
