/*
 * Wraps one override parameter set with editable override state and builds a child item for each
 * child parameter set. Name, board number, text and port are read through from the parameters. The
 * override flag, port number, port in use and visibility raise change notifications for binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;

namespace Belrador.Common.Modules.Override
{
    /// <summary>
    /// An override entry: when enabled, the program opens the port given here instead of the one
    /// it finds; ComportInUse shows the port it opened. A hub's channels are its children, PortA
    /// to PortD in the order they are listed.
    /// </summary>
    public class OverrideItem : BindableBase
    {
        #region Fields
        private bool _IsOverrideEnabled;
        private byte _Comport;
        private byte _ComportInUse;
        /// <summary>
        /// Items start visible.
        /// </summary>
        private bool _IsVisible = true;
        #endregion

        #region Constructors
        public OverrideItem(IOverrideItemParameters parameters)
        {
            Parameters = parameters;
            // Children are built recursively, so grandchildren get items too; the list is fixed
            // after construction.
            Children = parameters.Children.Select(q => new OverrideItem(q)).ToList();
        }
        #endregion

        #region Properties
        public IOverrideItemParameters Parameters { get; }

        public string Name => Parameters.Name;

        public int BoardNumber => Parameters.BoardNumber;

        public string Text => Parameters.Text;

        public Enum Port => Parameters.Port;

        public IReadOnlyList<OverrideItem> Children { get; }

        /// <summary>
        /// Returns null when there are fewer children than the position asked for; for example,
        /// PortC of an item with two children is null.
        /// </summary>
        public OverrideItem PortA => Children.ElementAtOrDefault(0);

        public OverrideItem PortB => Children.ElementAtOrDefault(1);

        public OverrideItem PortC => Children.ElementAtOrDefault(2);

        public OverrideItem PortD => Children.ElementAtOrDefault(3);

        public bool IsOverrideEnabled
        {
            get { return _IsOverrideEnabled; }
            set { SetProperty(ref _IsOverrideEnabled, value); }
        }

        public byte Comport
        {
            get { return _Comport; }
            set { SetProperty(ref _Comport, value); }
        }

        public byte ComportInUse
        {
            get { return _ComportInUse; }
            set { SetProperty(ref _ComportInUse, value); }
        }

        public bool IsVisible
        {
            get { return _IsVisible; }
            set { SetProperty(ref _IsVisible, value); }
        }
        #endregion

        public override string ToString()
        {
            // Example: text Pump, name P, board 2, port PortA, override enabled and port 5 give
            // "Pump (P 2 PortA): override on, port 5"; a null port prints as nothing.
            return $"{Text} ({Name} {BoardNumber} {Port}): override {(IsOverrideEnabled ? "on" : "off")}, port {Comport}";
        }
    }
}
