using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using Prism.Mvvm;
using System;
using System.Linq;

namespace BelraRa.Infrastructure.Models.Inlet
{
    /// <summary>
    /// Plain bindable record of one inlet port: its position, type and the accessory flags. This is
    /// the form that gets serialized and copied.
    /// </summary>
    public sealed class InletItem : BindableBase, IInletItem
    {
        #region Constructon

        /// <summary>
        /// Constructor for the XmlSerializer and the Factory.  **Do not change without checking to see if it breaks anything. **
        /// </summary>
        public InletItem()
            : this(InletPositionTypes.Empty, InletTypes.SingleCan)
        { }

        /// <summary>
        /// Constructor for the Factory.  **Do not change without checking to see if it breaks anything. **
        /// </summary>
        internal InletItem(InletPositionTypes position, InletTypes type = InletTypes.SingleCan)
        {
            // Only position and type are set here; the accessory flags stay false until something
            // else sets them.
            Position = position;
            Type = type;
        }

        /// <summary>
        /// Copy Constructor for the InletsSub Class.  **Do not change without checking to see if it breaks anything. **
        /// </summary>
        /// <param name="copyFrom">IInletItem to copy from.</param>
        /// <remarks>
        /// Uses a shallow copy so any class properties will retain references to the original type. 
        /// </remarks>
        internal InletItem(IInletItem copyFrom)
        {
            Position = copyFrom.Position;
            Type = copyFrom.Type;
            Is7016D = copyFrom.Is7016D;
            Is7032 = copyFrom.Is7032;
            Is7410 = copyFrom.Is7410;
            Is7650 = copyFrom.Is7650;
            IsTower = copyFrom.IsTower;
        }
        #endregion

        #region Members
        bool _Is7016D;
        bool _Is7032;
        bool _Is7410;
        bool _Is7650;
        bool _IsTower;
        InletTypes _Type;
        InletPositionTypes _Position;
        #endregion

        #region Properties

        public bool Is7016D
        {
            get
            {
                return _Is7016D;
            }
            set
            {
                SetProperty(ref _Is7016D, value);
            }
        }
        public bool Is7032
        {
            get
            {
                return _Is7032;
            }
            set
            {
                SetProperty(ref _Is7032, value);
            }
        }
        public bool Is7410
        {
            get
            {
                return _Is7410;
            }
            set
            {
                SetProperty(ref _Is7410, value);
            }
        }
        public bool Is7650
        {
            get
            {
                return _Is7650;
            }
            set
            {
                SetProperty(ref _Is7650, value);
            }
        }
        public bool IsTower
        {
            get
            {
                return _IsTower;
            }
            set
            {
                SetProperty(ref _IsTower, value);
            }
        }
        public InletPositionTypes Position
        {
            get
            {
                return _Position;
            }
            set
            {
                SetProperty(ref _Position, value);
            }
        }
        public InletTypes Type
        {
            get
            {
                return _Type;
            }
            set
            {
                SetProperty(ref _Type, value);
            }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// A memberwise copy, so the clone keeps the same values; subscribers to property changes
        /// are copied along with it, because the event field is copied too.
        /// </summary>
        public InletItem ShallowClone()
        {
            return base.MemberwiseClone() as InletItem;
        }

        #endregion

        #region IInlet Implementation

        IInletItem IInletItem.ShallowClone()
        {
            return ShallowClone();
        }
        #endregion


    }
}
