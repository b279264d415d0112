using System;

namespace BelraRa.Infrastructure.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Runs the action on the object and returns the object, so that it can be set up inside
        /// an expression.
        /// </summary>
        public static T SetBy<T>(this T obj, Action<T> action)
        {
            action(obj);
            return obj;
        }
    }
}
