/*
 * Per-run parameter bundle for the CTS process. It adds to the shared line parameters a flow-path
 * flushing flag, which starts false, and an optional post-injection M1/M2 movement time.
 */
using System;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Methods.Models.Cts;

namespace BelraRa.Modules.Cts.Process.Parameters
{
    #region CTS Parameters

    internal sealed class CtsParameters : CtsLineParameters<CtsMethodModel>
    {
        #region Constructors

        internal CtsParameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
            FlowPathRequiresFlushing = false;
        }

        #endregion

        #region Properties

        public bool FlowPathRequiresFlushing { get; set; }
        public DateTime? PostInjectionM1M2Movement { get; set; }

        #endregion
    }

    #endregion
}
