namespace Belrador.MVVM.Attributes
{
    using System;

    /// <summary>
    /// Marks a property of a data model that a data model publisher does not publish.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PublishIgnoreAttribute : Attribute
    {
    }
}
