// Stand-in for WPF's dependency properties (WindowsBase), for the tests on Linux: a property
// registered with a default value, read through its metadata.
namespace System.Windows
{
    public class DependencyObject
    {
    }

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) { DefaultValue = defaultValue; }

        public object DefaultValue { get; }
    }

    public sealed class DependencyProperty
    {
        private readonly PropertyMetadata _Metadata;

        private DependencyProperty(PropertyMetadata metadata) { _Metadata = metadata; }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return new DependencyProperty(defaultMetadata);
        }

        public PropertyMetadata GetMetadata(Type forType) { return _Metadata; }
    }
}
