/*
 * Option wrapper that pairs an E7200Types value with a display name for selection lists.
 */
using Belrador.Common.Collections.OptionModels;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Configuration.Collections
{
    public class E7200Option : OptionModelBase<E7200Types>
    {
        public E7200Option() { }
        public E7200Option(string displayName, E7200Types value) : base(displayName, value) { }
    }
}
