using System;

namespace BelraRa.Data.Models.Parameters
{
    /// <summary>
    ///     Represents the CTS QAQC data for a specified run Id.
    /// </summary>
    [Serializable]
    public class QAQCModel
    {
        /// <summary>
        /// Each group object is created in the constructor and has only a getter, so these
        /// properties are never null.
        /// </summary>
        private AS7650 _AS7650;
        private ASRotary _ASRotary;
        private Event _Event;
        private Flow _Flow;
        private long _HeaderId;
        private RotaryValvePosition _RotaryValvePosition;
        private ZoneTemperature _ZoneTemperature;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="headerId">the header Id of the run.</param>
        public QAQCModel(long headerId)
        {
            _HeaderId = headerId;
            _AS7650 = new AS7650();
            _ASRotary = new ASRotary();
            _Flow = new Flow();
            _ZoneTemperature = new ZoneTemperature();
            _Event = new Event();
            _RotaryValvePosition = new RotaryValvePosition();
        }

        /// <summary>
        ///     Gather the parameters with respect to the AS7650 
        ///     instrument used for the QAQC.
        /// </summary>
        public AS7650 AS7650
        {
            get
            {
                return _AS7650;
            }
        }

        /// <summary>
        ///     Gather the parameters with respect to the ASRotary 
        ///     instrument used for the QAQC.
        /// </summary>
        public ASRotary ASRotary
        {
            get
            {
                return _ASRotary;
            }
        }

        /// <summary>
        ///     Gather the parameters with respect to the events associated with
        ///     the QAQC.
        /// </summary>
        public Event Event
        {
            get
            {
                return _Event;
            }
        }

        /// <summary>
        ///     Gather the parameters with respect to the flows associated with
        ///     the QAQC.
        /// </summary>
        public Flow Flow
        {
            get
            {
                return _Flow;
            }
        }

        /// <summary>
        ///     Gather the parameters with respect to the header Id used for the query.
        /// </summary>
        public long HeaderId
        {
            get
            {
                return _HeaderId;
            }
        }

        /// <summary>
        ///     Gather the parameters with respect to the rotary valve positions associated with
        ///     the QAQC.
        /// </summary>
        public RotaryValvePosition RotaryValvePosition
        {
            get
            {
                return _RotaryValvePosition;
            }
        }


        /// <summary>
        ///     Gather the parameters with respect to the zone Temperatures associated with
        ///     the QAQC.
        /// </summary>
        public ZoneTemperature ZoneTemperature
        {
            get
            {
                return _ZoneTemperature;
            }
        }

        /// <summary>
        /// MemberwiseClone copies the references, so the clone shares the same AS7650, Flow and
        /// other group objects; a change made through either copy shows in both.
        /// </summary>
        public QAQCModel ShallowClone()
        {
            return (QAQCModel)this.MemberwiseClone();
        }

        
    }
}
