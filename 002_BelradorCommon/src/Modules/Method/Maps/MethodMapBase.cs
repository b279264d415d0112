using Belrador.Common.Modules.Map.Base;

namespace Belrador.Common.Modules.Method.Maps
{
    /// <summary>
    /// The editor view model of each method type; the pages of each type go into the method view
    /// item map.
    /// </summary>
    public abstract class MethodMapBase<TMethod, TView> : GenericMapBase<TMethod, object>
    {
        protected MethodMapBase(MethodViewItemMap<TMethod, TView> methodViewItemMap)
        {
            MethodViewItemMap = methodViewItemMap;
        }

        public MethodViewItemMap<TMethod, TView> MethodViewItemMap { get; }

        protected void AddMapItem(TMethod methodType, MethodItemViewMapBase<TMethod, TView> viewMap, object viewModel)
        {
            MethodViewItemMap.Add(methodType, viewMap);
            AddMapItem(methodType, viewModel);
        }
    }
}
