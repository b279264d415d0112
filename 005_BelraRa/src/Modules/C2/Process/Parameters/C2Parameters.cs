/*
 * Holds the CSV export state for one C2 process run. The constructor sets a version string from
 * the entry assembly, stamps the report date from the local clock, and starts CSVLines with a
 * header row built from C2ExportMap. Steps add rows to CSVLines later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using Belrador.Common.Modules.Process;

using BelraRa.Infrastructure.Models;
using BelraRa.Modules.C2.RTMode;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Methods.Models.C2;

namespace BelraRa.Modules.C2.Process.Parameters
{
    internal sealed class C2Parameters : CtsLineParameters<C2MethodModel>
    {
        internal C2Parameters(ConfigurationModel configuration, IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
            var version = Assembly.GetEntryAssembly().GetName().Version;
            CSVVersion = $"{"Belrador 7200 CTS"} - {version}";
            // DateTime.ToString() with no format uses the current culture, so the format of this
            // text depends on the machine.
            CSVReportDate = DateTime.Now.ToString();
            CSVLines.Add(CreateCSVHeaderRow());
        }

        internal List<string> CSVLines { get; } = new List<string>();
        internal RTEvacController RTEvacController { get; set; }
        internal string CSVReportDate { get; }
        internal string CSVVersion { get; }
        internal Dictionary<int, object> PreviousCSVStepLine { get; set; }

        /// <summary>
        /// Reads C2ExportMap.Instance[i] for i from 0 to Count-1, which assumes the keys run from 0
        /// without gaps. Each name is quoted and followed by a comma, and the last comma is
        /// trimmed. For example, names Date and Version give "Date","Version".
        /// </summary>
        private string CreateCSVHeaderRow()
        {
            var count = C2ExportMap.Instance.Keys.Count();
            var csvHeaderRow = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                csvHeaderRow.Append($"\"{C2ExportMap.Instance[i]}\",");
            }

            return csvHeaderRow.ToString().TrimEnd(',');
        }
    }
}
