namespace Belrador.MVVM.Utils.Reflection
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Sets property values received as plain objects, converting them to the property's type.
    /// </summary>
    public static class ReflectionHelper
    {
        /// <summary>
        /// Sets <paramref name="value"/> on <paramref name="target"/> through <paramref name="propertyInfo"/>.
        /// A value of another type is converted: enums from their name or number, other types
        /// through <see cref="Convert.ChangeType(object, Type)"/>; null gives the type's default.
        /// </summary>
        public static void SetValue(PropertyInfo propertyInfo, object target, object value)
        {
            propertyInfo.SetValue(target, ConvertTo(value, propertyInfo.PropertyType));
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;

            if (type.IsInstanceOfType(value))
                return value;

            Type targetType = Nullable.GetUnderlyingType(type) ?? type;

            if (targetType.IsEnum)
            {
                string text = value as string;
                return text != null ? Enum.Parse(targetType, text) : Enum.ToObject(targetType, value);
            }

            return Convert.ChangeType(value, targetType);
        }
    }
}
