/*
 * Builds InletItem objects, either with an Empty position and SingleCan type for design time, or
 * with a given position and type.
 */
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Infrastructure.Models.Inlet
{
    public static class InletItemFactory
    {
        public static InletItem CreateDesignTime()
        {
            return new InletItem();
        }

        public static InletItem Create(InletPositionTypes position, InletTypes type = InletTypes.SingleCan)
        {
            return new InletItem(position, type);
        }
    }
}
