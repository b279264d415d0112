using System.Linq;
using Belrador.Common.Modules.Map.Base;

namespace Belrador.Common.Modules.Navigation.Maps
{
    /// <summary>
    /// The view model of each view, built once by the derived map.
    /// </summary>
    public abstract class ViewModelMapBase<TView> : GenericMapBase<TView, object>
    {
        /// <summary>
        /// The view model registered for the view, as its class.
        /// </summary>
        public T GetViewModel<T>(TView view)
        {
            return (T)this[view];
        }

        /// <summary>
        /// The first registered view model of the class.
        /// </summary>
        public T GetViewModel<T>()
        {
            return Values.OfType<T>().First();
        }
    }
}
