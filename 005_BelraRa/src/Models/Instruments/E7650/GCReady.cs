/*
 * Exposes the two GC ready inputs and the two GC start outputs of a unicard controller as boolean
 * properties, looking each channel up by its property name on every access. StartGC and StopGC
 * drive both start outputs together, and Refresh re-reads only the two ready inputs, never the
 * outputs.
 */
using Belrador.SL2.Interfaces;
using System.ComponentModel.DataAnnotations;
using Belrador.MVVM.Models;

namespace BelraRa.Models.Instruments.E7650
{
    internal class GCReady : IIsGCReady, IGCStart, IRefreshable
    {
        private readonly IUnicardComponents _UnicardController;

        internal GCReady(IUnicardComponents controller)
        {
            _UnicardController = controller;
        }

        /// <summary>
        /// The names passed here by nameof are the logical names that Map16 binds to GCIn1, GCIn2,
        /// GCOut1 and GCOut2.
        /// </summary>
        public bool IsGCReadyA => _UnicardController.GetGCIn(nameof(IsGCReadyA)).Value;

        public bool IsGCReadyB => _UnicardController.GetGCIn(nameof(IsGCReadyB)).Value;

        public bool GCStartA
        {
            get { return _UnicardController.GetGCOut(nameof(GCStartA)).Value; }
            set { _UnicardController.GetGCOut(nameof(GCStartA)).SetValue(value); }
        }

        public bool GCStartB
        {
            get { return _UnicardController.GetGCOut(nameof(GCStartB)).Value; }
            set { _UnicardController.GetGCOut(nameof(GCStartB)).SetValue(value); }
        }

        public void StopGC()
        {
            GCStartA = false;
            GCStartB = false;
        }

        public void StartGC()
        {
            GCStartA = true;
            GCStartB = true;
        }

        public void Refresh()
        {
            _UnicardController.RefreshComponent(nameof(IsGCReadyA));
            _UnicardController.RefreshComponent(nameof(IsGCReadyB));
        }
    }
}
