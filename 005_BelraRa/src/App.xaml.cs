using System.Windows;

namespace BelraRa
{
    public partial class App : Application
    {
    }
}
