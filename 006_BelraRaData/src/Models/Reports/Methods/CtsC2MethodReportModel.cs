/*
 * Builds the C2 variant of the CTS method report for one run, using the header and the method
 * name-value pairs that QAQCDataSource returns for that run. Header fields go into their
 * parameters first, and the dictionary fills only the parameters that are still empty.
 */
using System;
using System.Collections.Generic;
using BelraRa.Data.Models.DataSource;
using Telerik.Reporting;
using BelraRa.Data.Reports.Method;

namespace BelraRa.Data.Models.Reports.Methods
{
    internal sealed class CtsC2MethodReportModel
    {
        private Header _Header;
        private string _ConnectionString;
        private IReadOnlyDictionary<string, string> _MethodDictionary;
        private QAQCDataSource _QAQCDataSource;

        public CtsC2MethodReportModel(string connectionString)
        {
            _ConnectionString = connectionString;
        }
        public Header Header
        {
            get { return _Header; }
            set { _Header = value; }
        }
        public IReadOnlyDictionary<string, string> MethodDictionary
        {
            get { return _MethodDictionary; }
            set { _MethodDictionary = value; }
        }

        /// <summary>
        /// The dictionary is loaded only for a nonzero header id; otherwise lookups use the
        /// existing MethodDictionary, null on a new instance, so each lookup fails and writes
        /// "Error".
        /// </summary>
        public Report GetMethodReport(long headerId)
        {
            _QAQCDataSource = new QAQCDataSource(_ConnectionString);
            Header = _QAQCDataSource.GetHeader(headerId);

            if (Header.HeaderId != 0)
                MethodDictionary = _QAQCDataSource.GetMethodDictionary(headerId);
            return SetReportParameters();
        }


        private Report SetReportParameters()
        {
            CTSC2Report ctsC2Report = new CTSC2Report();
            ctsC2Report.DocumentName = Header.HeaderId.ToString();
            // Writing these seven first means the loop below leaves them alone, except where the
            // header field itself is null and the parameter stays empty.
            ctsC2Report.ReportParameters["HeaderId"].Value = Header.HeaderId;
            ctsC2Report.ReportParameters["UniqueGuid"].Value = Header.UniqueGuid;
            ctsC2Report.ReportParameters["MethodName"].Value = Header.MethodName;
            ctsC2Report.ReportParameters["SampleName"].Value = Header.SampleName;
            ctsC2Report.ReportParameters["InjectTime"].Value = Header.InjectTime;
            ctsC2Report.ReportParameters["SystemID"].Value = Header.SystemID;
            ctsC2Report.ReportParameters["SoftwareVersion"].Value = Header.SoftwareVersion;

            foreach (ReportParameter item in ctsC2Report.ReportParameters)
            {
                item.Mergeable = false;
                item.AllowNull = true;
                // Parameters that already have a value are passed over; only empty ones are read
                // from the dictionary.
                if (item.Value != null)
                    continue;
                // A missing name, or a null dictionary, makes the lookup throw, and the parameter
                // is then set to "Error".
                try
                {
                    ctsC2Report.ReportParameters[item.Name].Value = MethodDictionary[item.Name];
                }
                catch (Exception)
                {
                    ctsC2Report.ReportParameters[item.Name].Value = "Error";
                }
            }

            return ctsC2Report;
        }


    }
}
