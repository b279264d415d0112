using System;
using System.Collections.Generic;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.Group
{
    /// <summary>
    /// The items of one left navigation section, in the order they were added.
    /// </summary>
    public class LeftNavGroup
    {
        private readonly List<ILeftNavBarItemParameters> _Items = new List<ILeftNavBarItemParameters>();

        internal LeftNavGroup(Guid sectionId)
        {
            SectionId = sectionId;
        }

        public Guid SectionId { get; }

        public IReadOnlyList<ILeftNavBarItemParameters> Items => _Items;

        internal void Add(ILeftNavBarItemParameters item)
        {
            _Items.Add(item);
        }
    }
}
