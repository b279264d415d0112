/*
 * Holds four InletItem values for positions One to Four along with five summary flags that say
 * whether any inlet is of a given kind. The flags raise PropertyChanged through SetProperty, but
 * the four inlet properties are plain auto-properties and raise nothing when replaced. Nothing
 * here derives the flags from the inlets; they hold whatever is assigned or copied. ShallowClone
 * goes through the copy constructor, so a clone gets new InletItem objects instead of sharing the
 * source's.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using Prism.Mvvm;
using System;

namespace BelraRa.Infrastructure.Models.Inlet
{
    [Serializable]
    public sealed class Inlets : BindableBase, IInlets
    {
        /// <summary>
        /// Leaves all four inlets null and every flag false until a caller assigns them.
        /// </summary>
        public Inlets()
        {}
        internal Inlets(IInlets copyFrom)
        {
            // The InletItem copy constructor reads each source inlet, so copyFrom and its four
            // inlets must be non-null; each becomes a new InletItem with the same Position, Type
            // and five flags.
            Inlet1 = new InletItem(copyFrom.Inlet1);
            Inlet2 = new InletItem(copyFrom.Inlet2);
            Inlet3 = new InletItem(copyFrom.Inlet3);
            Inlet4 = new InletItem(copyFrom.Inlet4);
            // The summary flags are copied as stored values.
            IsAnyInletA7410 = copyFrom.IsAnyInletA7410;
            IsAnyInletA7032 = copyFrom.IsAnyInletA7032;
            IsAnyInletA7650 = copyFrom.IsAnyInletA7650;
            IsAnyInletATower = copyFrom.IsAnyInletATower;
            IsAnyInletATowerOr7032 = copyFrom.IsAnyInletATowerOr7032;
        }
        #region Members

        private bool _IsAnyInletA7410;
        private bool _IsAnyInletA7032;
        private bool _IsAnyInletA7650;
        private bool _IsAnyInletATower;
        private bool _IsAnyInletATowerOr7032;

        #endregion

        #region Properties
        IInletItem IInlets.Inlet1 => Inlet1;
        IInletItem IInlets.Inlet2 => Inlet2;
        IInletItem IInlets.Inlet3 => Inlet3;
        IInletItem IInlets.Inlet4 => Inlet4;

        public InletItem Inlet1 { get; set; }
        public InletItem Inlet2 { get; set; }
        public InletItem Inlet3 { get; set; }
        public InletItem Inlet4 { get; set; }

        /// <summary>
        /// Prism's SetProperty raises PropertyChanged only when the value actually changes.
        /// </summary>
        public bool IsAnyInletA7410
        {
            get
            {
                return _IsAnyInletA7410;
            }

            set
            {
                SetProperty(ref _IsAnyInletA7410, value);
            }
        }
        public bool IsAnyInletA7032
        {
            get
            {
                return _IsAnyInletA7032;
            }

            set
            {
                SetProperty(ref _IsAnyInletA7032, value);
            }
        }
        public bool IsAnyInletA7650
        {
            get
            {
                return _IsAnyInletA7650;
            }

            set
            {
                SetProperty(ref _IsAnyInletA7650, value);
            }
        }
        public bool IsAnyInletATower
        {
            get
            {
                return _IsAnyInletATower;
            }

            set
            {
                SetProperty(ref _IsAnyInletATower, value);
            }
        }
        public bool IsAnyInletATowerOr7032
        {
            get
            {
                return _IsAnyInletATowerOr7032;
            }

            set
            {
                SetProperty(ref _IsAnyInletATowerOr7032, value);
            }
        }

        #endregion

        #region Public Methods

        IInlets IInlets.ShallowClone()
        {
            return ShallowClone();
        }

        public Inlets ShallowClone()
        {
            return new Inlets(this);
        }


        #endregion
    }
}
