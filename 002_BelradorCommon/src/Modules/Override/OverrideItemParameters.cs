/*
 * Holds the fixed description of one override entry. Only the children list can change after
 * construction, through SetChildren, which the map base uses to attach channels to a parent.
 */
using System;
using System.Collections.Generic;

namespace Belrador.Common.Modules.Override
{
    internal sealed class OverrideItemParameters : IOverrideItemParameters
    {
        private readonly List<IOverrideItemParameters> _Children = new List<IOverrideItemParameters>();

        internal OverrideItemParameters(string name, int boardNumber, string text, Enum port, LayoutLocation layoutLocation)
        {
            Name = name;
            BoardNumber = boardNumber;
            Text = text;
            Port = port;
            LayoutLocation = layoutLocation;
        }

        public string Name { get; }

        public int BoardNumber { get; }

        public string Text { get; }

        public Enum Port { get; }

        public LayoutLocation LayoutLocation { get; }

        public IReadOnlyList<IOverrideItemParameters> Children => _Children;

        /// <summary>
        /// Replaces rather than appends, so after repeated calls only the last children remain.
        /// </summary>
        internal void SetChildren(IEnumerable<IOverrideItemParameters> children)
        {
            _Children.Clear();
            _Children.AddRange(children);
        }
    }
}
