using Belrador.Common.Modules.Map.Base;

namespace Belrador.Common.Modules.Method.Maps
{
    /// <summary>
    /// The pages of the editor of one method type, in the order they are added. The extension
    /// names the method type in the default method setting.
    /// </summary>
    public abstract class MethodItemViewMapBase<TMethod, TView> : GenericMapBase<TView, MethodViewItem<TView>>
    {
        protected MethodItemViewMapBase(TMethod methodType, string extension)
        {
            MethodType = methodType;
            Extension = extension;
        }

        public TMethod MethodType { get; }

        public string Extension { get; }

        protected void AddMapItem(TView view, string text, string title, bool isDefault)
        {
            AddMapItem(view, new MethodViewItem<TView>(view, text, title, isDefault));
        }
    }
}
