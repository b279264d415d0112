/*
 * Checks that a process map hands back the exact instance registered under a key, and that a type
 * argument alone also finds it.
 */
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Process.Commands;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class MapTests
    {
        private sealed class IdleProcess : ProcessBase
        {
            public IdleProcess() : base(null)
            {
            }

            protected override bool PerformProcess(object arg) => false;
        }

        private sealed class BakeProcess : ProcessBase
        {
            public BakeProcess() : base(null)
            {
            }

            protected override bool PerformProcess(object arg) => false;
        }

        private sealed class Processes : ProcessMapBase<string>
        {
            public Processes(ProcessBase idle, ProcessBase bake)
            {
                AddMapItem("Idle", idle);
                AddMapItem("Bake", bake);
            }
        }

        [Fact]
        public void AMapReturnsTheInstanceRegisteredForAKey()
        {
            var idle = new IdleProcess();
            var bake = new BakeProcess();
            var map = new Processes(idle, bake);

            // Same rather than Equal: the map must return the registered object itself, not an
            // equal copy.
            Assert.Same(bake, map.GetProcess<BakeProcess>("Bake"));
            Assert.Same(idle, map.GetProcess<IdleProcess>("Idle"));
            // With no key the lookup goes by type, and BakeProcess is the only process of that
            // type in the map.
            Assert.Same(bake, map.GetProcess<BakeProcess>());
        }
    }
}
