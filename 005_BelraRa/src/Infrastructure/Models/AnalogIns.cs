/*
 * Exposes an analog input of the unicard hardware layer as a calibratable value, forwarding each
 * read to the controller passed in at construction without caching it.
 */
#region Using

using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Interfaces;

#endregion

namespace BelraRa.Infrastructure.Models
{
    internal class AnalogIns : IAnalogIns
    {
        #region Fields

        private readonly IUnicardComponents _UnicardController;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        internal AnalogIns(IUnicardComponents controller)
        {
            _UnicardController = controller;
        }

        public ICalibration<double> HIdIn
        {
            // The lookup key is the literal string HIdIn, so renaming the property does not change
            // which component is fetched.
            get { return _UnicardController.GetAnalogIn("HIdIn"); }
        }
    }
}
