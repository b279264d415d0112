namespace Belrador.MVVM.Interfaces
{
    /// <summary>
    /// Often times there is a need to create a (shallow) clone of an item.  By implementing this interface, you will signify to other programmers that your class does just that.
    /// </summary>
    /// <typeparam name="T">
    /// The type you wish to clone
    /// </typeparam>
    public interface IShallowCloneable<T>
    {
        /// <summary>
        /// Creates a shallow clone of the object.  Shallow cloning is very similar to copying in that the resulting object will be a different object (so changing the clone does NOT change the original), but child properties WILL be the same.
        /// </summary>
        /// <returns>
        /// Returns a shallow clone of the object.
        /// </returns>
        T ShallowClone();
    }
}
