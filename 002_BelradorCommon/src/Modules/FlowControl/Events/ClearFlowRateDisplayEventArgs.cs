/*
 * Event args with no data, signalling that a flow display be cleared.
 */
using System;

namespace Belrador.Common.Modules.FlowControl.Events
{
    public class ClearFlowRateDisplayEventArgs : EventArgs
    {
    }
}
