/*
 * Lets a derived map describe the override entries. It builds parameter sets through the
 * CreateParameters overloads, attaches channels with SetChildren and records top-level entries
 * with AddOverrideItem. The overloads differ only in which values are given: an omitted board
 * number is 0, an omitted port is null and an omitted location is Instrument.
 */
using System;
using System.Collections.Generic;

namespace Belrador.Common.Modules.Override
{
    /// <summary>
    /// The items of the override screen in the order they are added, each with its channels.
    /// </summary>
    public abstract class OverrideMapBase
    {
        private readonly List<IOverrideItemParameters> _Items = new List<IOverrideItemParameters>();

        protected OverrideMapBase(OverrideLayout layout)
        {
            Layout = layout;
        }

        public OverrideLayout Layout { get; }

        public IReadOnlyList<IOverrideItemParameters> Items => _Items;

        protected IOverrideItemParameters CreateParameters(string name, string text)
        {
            return new OverrideItemParameters(name, 0, text, null, LayoutLocation.Instrument);
        }

        protected IOverrideItemParameters CreateParameters(string name, string text, Enum port)
        {
            return new OverrideItemParameters(name, 0, text, port, LayoutLocation.Instrument);
        }

        protected IOverrideItemParameters CreateParameters(string name, int boardNumber, string text)
        {
            return new OverrideItemParameters(name, boardNumber, text, null, LayoutLocation.Instrument);
        }

        protected IOverrideItemParameters CreateParameters(string name, int boardNumber, string text, Enum port)
        {
            return new OverrideItemParameters(name, boardNumber, text, port, LayoutLocation.Instrument);
        }

        protected IOverrideItemParameters CreateParameters(string name, int boardNumber, string text, LayoutLocation layoutLocation)
        {
            return new OverrideItemParameters(name, boardNumber, text, null, layoutLocation);
        }

        /// <summary>
        /// The cast requires a parameter set made by CreateParameters; any other
        /// IOverrideItemParameters makes it throw InvalidCastException.
        /// </summary>
        protected void SetChildren(IOverrideItemParameters parent, IEnumerable<IOverrideItemParameters> children)
        {
            ((OverrideItemParameters)parent).SetChildren(children);
        }

        /// <summary>
        /// Only items added here appear in Items; children attached to a parent are reached through
        /// that parent instead.
        /// </summary>
        protected void AddOverrideItem(IOverrideItemParameters item)
        {
            _Items.Add(item);
        }
    }
}
