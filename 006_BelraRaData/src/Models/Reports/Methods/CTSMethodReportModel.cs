/*
 * Builds a CTS method report for one run. GetMethodReport loads the run's header and its method
 * name-value pairs through QAQCDataSource. SetReportParameters then fills every report parameter
 * from those pairs and overwrites seven parameters with header fields. Any lookup that fails
 * leaves the text "Error" in that parameter.
 */
using System;
using System.Collections.Generic;
using BelraRa.Data.Models.DataSource;
using Telerik.Reporting;
using BelraRa.Data.Reports.Method;

namespace BelraRa.Data.Models.Reports.Methods
{
    internal sealed class CTSMethodReportModel
    {
        private Header _Header;
        private string _ConnectionString;
        private IReadOnlyDictionary<string, string> _MethodDictionary;
        private QAQCDataSource _QAQCDataSource;

        public CTSMethodReportModel(string connectionString)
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
        /// When the header id is 0 the dictionary is not loaded, so lookups use whatever
        /// MethodDictionary already holds; on a new instance that is null, every lookup throws, and
        /// each parameter gets "Error".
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
            CTSReport ctsReport = new CTSReport();
            ctsReport.DocumentName = Header.HeaderId.ToString();

            // Each parameter is first filled from the dictionary under its own name; a missing
            // name or a null dictionary throws, and the catch writes "Error".
            foreach (ReportParameter item in ctsReport.ReportParameters)
            {
                item.Mergeable = false;

                try
                {
                    ctsReport.ReportParameters[item.Name].Value = MethodDictionary[item.Name];
                }
                catch (Exception)
                {
                    ctsReport.ReportParameters[item.Name].Value = "Error";
                }
            }
            // The header values are written after the loop, so they replace whatever the
            // dictionary step put into these seven parameters.
            ctsReport.ReportParameters["HeaderId"].Value = Header.HeaderId;
            ctsReport.ReportParameters["UniqueGuid"].Value = Header.UniqueGuid;
            ctsReport.ReportParameters["MethodName"].Value = Header.MethodName;
            ctsReport.ReportParameters["SampleName"].Value = Header.SampleName;
            ctsReport.ReportParameters["InjectTime"].Value = Header.InjectTime;
            ctsReport.ReportParameters["SystemID"].Value = Header.SystemID;
            ctsReport.ReportParameters["SoftwareVersion"].Value = Header.SoftwareVersion;

            // Marks every parameter as accepting null, which covers header fields such as
            // InjectTime that can be null.
            foreach (ReportParameter item in ctsReport.ReportParameters)
            {
                item.Mergeable = false;
                item.AllowNull = true;
            }


            return ctsReport;
        }


    }
}
