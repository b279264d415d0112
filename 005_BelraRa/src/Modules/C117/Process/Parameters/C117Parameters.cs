/*
 * Holds the parameters shared by the C117 process steps and collects the rows of their CSV report.
 * Construction records a version label and report time, then adds the header row as the first
 * entry of CSVLines. Steps that share one instance pass values through it, such as the first
 * post-injection M1/M2 valve movement time and the previous CSV step row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using Belrador.Logging;
using BelraRa.Infrastructure.Models;
using BelraRa.Infrastructure.Models.Steps;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Methods.Models.C117;
using BelraRa.Modules.Temperatures.Models;
using Belrador.Common.Modules.Process;

namespace BelraRa.Modules.C117.Process.Parameters
{
    internal sealed class C117Parameters : CtsLineParameters<C117MethodModel>
    {
        internal List<string> CSVLines
        {
            get;
        } = new List<string>();

        internal C117Parameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
            // The version comes from the entry assembly, i.e. the running executable, not from
            // this library.
            var version = Assembly.GetEntryAssembly().GetName().Version;
            CSVVersion = $"{"Belrador 7200 CTS"} - {version}";
            CSVReportDate = DateTime.Now.ToString();
            CSVLines.Add(CreateCSVHeaderRow());
        }

        public byte C2CDryPurgePVStartingDAC { get; internal set; }
        public byte C2FlowPVStartingDAC { get; internal set; }
        /// <summary>
        /// Set by S19A on its first successful valve movement and read there to time the 30-second
        /// GC split window.
        /// </summary>
        public DateTime? PostInjectionM1M2Movement { get; internal set; }

        internal Modules.C2.RTMode.RTEvacController RTEvacController { get; set; }

        internal string CSVReportDate { get; }
        internal string CSVVersion { get; }
        internal Dictionary<int, object> PreviousCSVStepLine { get; set; }

        /// <summary>
        /// Looks up C117ExportMap by position 0 to Count-1, so its keys must be exactly those
        /// integers. Each name is quoted and followed by a comma, and the final comma is trimmed:
        /// names A and B give "A","B".
        /// </summary>
        private string CreateCSVHeaderRow()
        {
            var count = C117ExportMap.Instance.Keys.Count();
            var sb = new StringBuilder();
            for (int i = 0; i < count; i++)
                sb.Append($"\"{C117ExportMap.Instance[i]}\",");

            return sb.ToString().TrimEnd(',');
        }
    }
}
