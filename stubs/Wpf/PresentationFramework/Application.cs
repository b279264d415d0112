// Stand-in for WPF's System.Windows.Application (PresentationFramework), for the tests on Linux:
// the application of the process, if one was made. The tests make none.
using System.Windows.Threading;

namespace System.Windows
{
    public class Application : DispatcherObject
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
    }
}
