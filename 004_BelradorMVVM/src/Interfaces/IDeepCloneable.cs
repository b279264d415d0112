namespace Belrador.MVVM.Interfaces
{
    /// <summary>
    /// Often times there is a need to create a (deep) clone of an item.  By implementing this interface, you will signify to other programmers that your class does just that.
    /// </summary>
    public interface IDeepCloneable
    {
        /// <summary>
        /// Creates a deep (not shallow!) clone of the object.  Deep cloning is very similar to copying in that the resulting object will be a different object (so changing the clone does NOT change the original), and child properties will be cloned as well.
        /// </summary>
        /// <returns>
        /// Returns a deep clone of the object.
        /// </returns>
        object DeepClone();
    }

    /// <summary>
    /// Often times there is a need to create a (deep) clone of an item.  By implementing this interface, you will signify to other programmers that your class does just that.
    /// </summary>
    /// <typeparam name="T">
    /// The type you wish to clone
    /// </typeparam>
    public interface IDeepCloneable<T>
    {
        /// <summary>
        /// Creates a deep (not shallow!) clone of the object.  Deep cloning is very similar to copying in that the resulting object will be a different object (so changing the clone does NOT change the original), and child properties will be cloned as well.
        /// </summary>
        /// <returns>
        /// Returns a deep clone of the object.
        /// </returns>
        T DeepClone();
    }
}
