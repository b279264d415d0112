using System;
using System.Collections.Generic;

namespace Belrador.Common.Modules.Override
{
    /// <summary>
    /// An instrument, board or hub channel whose port can be overridden: its name, board number
    /// (0 when it has none), text, channel (null when it is no channel) and its channels.
    /// </summary>
    public interface IOverrideItemParameters
    {
        string Name { get; }

        int BoardNumber { get; }

        string Text { get; }

        Enum Port { get; }

        LayoutLocation LayoutLocation { get; }

        IReadOnlyList<IOverrideItemParameters> Children { get; }
    }
}
