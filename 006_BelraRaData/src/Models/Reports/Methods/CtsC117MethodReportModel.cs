/*
 * Builds the C117 variant of the CTS method report for one run, using the run's header and its
 * method name-value pairs, both read through QAQCDataSource. Unlike the CTS model, the header
 * fields are written first, and the dictionary only fills parameters that are still empty
 * afterward.
 */
using System;
using System.Collections.Generic;
using BelraRa.Data.Models.DataSource;
using Telerik.Reporting;
using BelraRa.Data.Reports.Method;

namespace BelraRa.Data.Models.Reports.Methods
{
    internal sealed class CtsC117MethodReportModel
    {
        private Header _Header;
        private string _ConnectionString;
        private IReadOnlyDictionary<string, string> _MethodDictionary;
        private QAQCDataSource _QAQCDataSource;

        public CtsC117MethodReportModel(string connectionString)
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
        /// When the header id is 0 the dictionary is not loaded, and lookups use whatever
        /// MethodDictionary already holds, which is null on a fresh instance.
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
            CTSC117Report slcAnalysisReport = new CTSC117Report();
            slcAnalysisReport.DocumentName = Header.HeaderId.ToString();
            // These seven values are set before the loop so that it skips them; a header field
            // that is null, such as an unset InjectTime, leaves its parameter empty, so the loop
            // looks it up in the dictionary instead.
            slcAnalysisReport.ReportParameters["HeaderId"].Value = Header.HeaderId;
            slcAnalysisReport.ReportParameters["UniqueGuid"].Value = Header.UniqueGuid;
            slcAnalysisReport.ReportParameters["MethodName"].Value = Header.MethodName;
            slcAnalysisReport.ReportParameters["SampleName"].Value = Header.SampleName;
            slcAnalysisReport.ReportParameters["InjectTime"].Value = Header.InjectTime;
            slcAnalysisReport.ReportParameters["SystemID"].Value = Header.SystemID;
            slcAnalysisReport.ReportParameters["SoftwareVersion"].Value = Header.SoftwareVersion;

            foreach (ReportParameter item in slcAnalysisReport.ReportParameters)
            {
                item.Mergeable = false;
                item.AllowNull = true;
                // Any parameter that already holds a value is skipped, whether the value came from
                // the header assignments or from the report itself.
                if (item.Value != null)
                    continue;
                // A name missing from the dictionary, or a dictionary that was never loaded,
                // throws here, and the catch sets the parameter to "Error".
                try
                {
                    slcAnalysisReport.ReportParameters[item.Name].Value = MethodDictionary[item.Name];
                }
                catch (Exception)
                {
                    slcAnalysisReport.ReportParameters[item.Name].Value = "Error";
                }
            }

            return slcAnalysisReport;
        }


    }
}
