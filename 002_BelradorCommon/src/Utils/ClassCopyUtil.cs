using System.Reflection;

namespace Belrador.Common.Utils
{
    public static class ClassCopyUtil
    {
        /// <summary>
        /// Copies every public property value the source has into the target property of the same
        /// name and a compatible type that has a setter (a private setter too). Reference-type
        /// values are shared, not duplicated.
        /// </summary>
        public static void CopyFromOther(object source, object target)
        {
            foreach (PropertyInfo targetProperty in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!targetProperty.CanWrite || targetProperty.GetIndexParameters().Length > 0)
                    continue;

                PropertyInfo sourceProperty = source.GetType().GetProperty(targetProperty.Name, BindingFlags.Public | BindingFlags.Instance);
                if (sourceProperty == null || !sourceProperty.CanRead || sourceProperty.GetIndexParameters().Length > 0)
                    continue;

                if (!targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    continue;

                targetProperty.SetValue(target, sourceProperty.GetValue(source));
            }
        }
    }
}
