// Stand-in for WPF's System.ComponentModel.DesignerProperties (PresentationFramework), for the
// tests on Linux: no designer runs there.
using System.Windows;

namespace System.ComponentModel
{
    public static class DesignerProperties
    {
        public static readonly DependencyProperty IsInDesignModeProperty =
            DependencyProperty.RegisterAttached("IsInDesignMode", typeof(bool), typeof(DesignerProperties), new PropertyMetadata(false));
    }
}
