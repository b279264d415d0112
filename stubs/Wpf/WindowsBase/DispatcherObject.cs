// Stand-in for WPF's System.Windows.Threading.DispatcherObject (WindowsBase), for the tests on
// Linux: an object with the dispatcher it was made with.
namespace System.Windows.Threading
{
    public abstract class DispatcherObject
    {
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}
