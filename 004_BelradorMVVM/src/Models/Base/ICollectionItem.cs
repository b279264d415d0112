namespace Belrador.MVVM.Models.Base
{
    using System;

    /// <summary>
    /// Represents a collection item which has a Guid set.
    /// </summary>
    public interface ICollectionItem
    {
        /// <summary>
        /// Gets a Guid assigned to the model every time a new one is created.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// Determines whether the specified <see cref="CollectionItemBase" />, is equal to this instance based on ID.
        /// </summary>
        /// <param name="other">
        /// The <see cref="CollectionItemBase" /> to compare with this instance.
        /// </param>
        /// <returns>
        /// true if the specified <see cref="CollectionItemBase" /> is equal to this instance; otherwise, false.
        /// </returns>
        bool Equals(CollectionItemBase other);

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance based on Guids.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="object" /> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        bool Equals(object obj);

        /// <summary>
        /// Generates a hashcode from the ID and creation date.
        /// </summary>
        /// <returns>
        /// Returns a hashcode from the ID and creation date.
        /// </returns>
        int GetHashCode();

        /// <summary>
        /// Returns a shallow clone of the collection item (all simple properties are copied, but complex properties are just copied by object reference).
        /// </summary>
        /// <returns>
        /// Returns a shallow clone of the collection item.
        /// </returns>
        CollectionItemBase ShallowClone();
    }
}
