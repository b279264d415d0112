using System;

namespace Belrador.Common.Modules.Navigation.Utils
{
    /// <summary>
    /// Hands out the ids that join navigation items into groups; each id is new.
    /// </summary>
    public sealed class GlobalGuidPool
    {
        private GlobalGuidPool()
        {
        }

        public static GlobalGuidPool Instance { get; } = new GlobalGuidPool();

        public Guid GetNextUniqueGuid()
        {
            return Guid.NewGuid();
        }
    }
}
