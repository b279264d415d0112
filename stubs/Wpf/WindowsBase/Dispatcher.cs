// Stand-in for WPF's System.Windows.Threading.Dispatcher (WindowsBase), for the tests on Linux:
// no window thread runs there, so a call handed to the dispatcher runs on the caller's thread.
namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        public void Invoke(Action callback)
        {
            callback();
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return method.DynamicInvoke(args);
        }
    }
}
