namespace Belrador.MVVM.Models.Base
{
    using System;

    using Prism.Mvvm;

    /// <summary>
    /// An item of a <see cref="CollectionBase{TItem}"/>, told apart from the others by a Guid given
    /// when it is created.
    /// </summary>
    [Serializable]
    public abstract class CollectionItemBase : BindableBase, ICollectionItem
    {
        /// <summary>
        /// Gets a Guid assigned to the item when it is created.
        /// </summary>
        public Guid Guid { get; set; } = Guid.NewGuid();

        public bool Equals(CollectionItemBase other)
        {
            return other != null && Guid == other.Guid;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CollectionItemBase);
        }

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }

        public CollectionItemBase ShallowClone()
        {
            return (CollectionItemBase)MemberwiseClone();
        }
    }
}
