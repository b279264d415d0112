using Belrador.Common.Enums;

namespace Belrador.Common.Extensions
{
    public static class GCTypeExtensions
    {
        /// <summary>
        /// Contact state of the GC's ready output that means "ready". A configured GC signals
        /// ready by closing its contact; an unknown GC keeps the default, Open.
        /// </summary>
        public static ContactType GetContactType(this GCType gcType)
        {
            if (gcType == GCType.Unknown)
                return ContactType.Open;

            return ContactType.Closed;
        }
    }
}
