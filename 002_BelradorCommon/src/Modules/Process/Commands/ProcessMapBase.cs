using System.Linq;
using Belrador.Common.Modules.Map.Base;

namespace Belrador.Common.Modules.Process.Commands
{
    /// <summary>
    /// The processes of a program, one instance per key, built once by the derived map.
    /// </summary>
    public abstract class ProcessMapBase<TKey> : GenericMapBase<TKey, ProcessBase>
    {
        /// <summary>
        /// The process registered under the key, as its class.
        /// </summary>
        public T GetProcess<T>(TKey key) where T : ProcessBase
        {
            return (T)this[key];
        }

        /// <summary>
        /// The first registered process of the class.
        /// </summary>
        public T GetProcess<T>() where T : ProcessBase
        {
            return Values.OfType<T>().First();
        }
    }
}
