using BelraRa.Infrastructure.Models.Inlet;
using static BelraRa.Infrastructure.Extensions.InletTypesExtensions;

namespace BelraRa.Infrastructure.Extensions;

/// <summary>
/// Extensions for working with <see cref="InletItem"/> models.
/// </summary>
public static class InletItemExtensions
{
    /// <summary>
    /// Updates the IS-type properties on an inlet model given the <see cref="InletItem.Type"/> property.
    /// </summary>
    /// <param name="inletItem">The inlet to be updated.</param>
    public static void UpdateInletTypeFlags(this InletItem inletItem)
    {
        // A null inlet is ignored, so callers do not need to guard before refreshing flags.
        if (inletItem == null)
            return;

        // Every flag is recomputed from Type. Call this again after changing Type, or the
        // collection queries in IInletsExtensions will see stale values.
        inletItem.IsTower = inletItem.Type.IsTower();
        inletItem.Is7016D = inletItem.Type.Is7016D();
        inletItem.Is7032 = inletItem.Type.Is7032();
        inletItem.Is7650 = inletItem.Type.Is7650();
        inletItem.Is7410 = inletItem.Type.Is7410();
    }
}
