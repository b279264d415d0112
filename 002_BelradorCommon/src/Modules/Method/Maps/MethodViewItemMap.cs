using Belrador.Common.Modules.Map.Base;

namespace Belrador.Common.Modules.Method.Maps
{
    /// <summary>
    /// The editor pages of each method type.
    /// </summary>
    public class MethodViewItemMap<TMethod, TView> : GenericMapBase<TMethod, MethodItemViewMapBase<TMethod, TView>>
    {
        internal void Add(TMethod methodType, MethodItemViewMapBase<TMethod, TView> viewMap)
        {
            AddMapItem(methodType, viewMap);
        }
    }
}
