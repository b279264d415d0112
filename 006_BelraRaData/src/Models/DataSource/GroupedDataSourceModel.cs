/*
 * Loads sample headers from the database and groups them into one SampleCollection per calendar
 * day, keyed on either start time or injection time. Both public getters go through
 * TryGettingSamplesByGroupedBySelection. It checks the database with CanOpen, opens a context and
 * picks a query method. That method orders headers by the chosen time in dateOrder and groups them
 * by short-date string. GenerateSampleCollection then re-sorts each day by timeOrder and turns
 * each header into a SampleItemModel. Any exception along the way yields an empty collection
 * instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Belrador.Common.Data.Reporting;
using BelraRa.Data.Enums;

namespace BelraRa.Data.Models.DataSource
{
    /// <summary>
    /// grouped sample data source model.
    /// </summary>
    public class GroupedDataSourceModel : DataSourceModelBase
    {
        

        /// <summary>
        /// The argument goes unchanged to the base class, which builds the ConnectionModel used for
        /// every query here.
        /// </summary>
        public GroupedDataSourceModel(string connectionStringName) : base(connectionStringName)
        {

        }

        /// <summary>
        /// Days come ordered by dateOrder and the samples inside each day by timeOrder, both newest
        /// first by default; headers without a start time are left out.
        /// </summary>
        public ObservableCollection<SampleCollection> GetSamplesByGroupedByStartTime(ListSortDirection dateOrder = ListSortDirection.Descending, ListSortDirection timeOrder = ListSortDirection.Descending)
        {
            return TryGettingSamplesByGroupedBySelection(SelectionTypes.StartTime, dateOrder, timeOrder);
        }


        /// <summary>
        /// Same grouping keyed on injection time; headers whose InjectTime is null are filtered out
        /// by the query, so every returned item carries an injection time.
        /// </summary>
        public ObservableCollection<SampleCollection> GetSamplesByGroupedByInjection(ListSortDirection dateOrder = ListSortDirection.Descending, ListSortDirection timeOrder = ListSortDirection.Descending)
        {
            return TryGettingSamplesByGroupedBySelection(SelectionTypes.InjectTime, dateOrder, timeOrder);
        }

        /// <summary>
        /// Builds one day's collection from a group that already holds only headers of that date;
        /// timeOrder sets the order of items inside the day, independent of the order the groups
        /// arrived in.
        /// </summary>
        private SampleCollection GenerateSampleCollection(IGrouping<string, Header> group, SelectionTypes selection, ListSortDirection timeOrder = ListSortDirection.Descending)
        {

            SampleCollection sampleCollection = new SampleCollection();

          

            // The key is already the short-date text made when grouping, and {0:d} applied to a
            // string leaves it unchanged, so Date equals the key.
            sampleCollection.Date = string.Format("{0:d}", group.Key.ToString());
            List<Header> tempHeaders = new List<Header>();

            if(selection == SelectionTypes.InjectTime)
            {
                // GetValueOrDefault only matters for null injection times, which the inject-time
                // query has already removed.
                if (timeOrder == ListSortDirection.Ascending)
                    tempHeaders = group.OrderBy(q => q.InjectTime.GetValueOrDefault()).ToList();
                else
                    tempHeaders = group.OrderByDescending(q => q.InjectTime.GetValueOrDefault()).ToList();
            }
            else
            {
                if (timeOrder == ListSortDirection.Ascending)
                    tempHeaders = group.OrderBy(q => q.StartTime).ToList();
                else
                    tempHeaders = group.OrderByDescending(q => q.StartTime).ToList();
            }
            
            
            // Items are added in sorted order, so the collection's order is the within-day display
            // order.
            foreach (Header tempSample in tempHeaders)
            {
                sampleCollection.Samples.Add(GenerateSampleItemModel(tempSample, selection));
            }

            return sampleCollection;
        }

        private SampleItemModel GenerateSampleItemModel(Header sample, SelectionTypes selection)
        {
            SampleItemModel sampleItemModel = new SampleItemModel();

            sampleItemModel.HeaderId = sample.HeaderId;

            // From TryGettingSamplesByGroupedBySelection only StartTime and InjectTime reach here,
            // because the query methods pass their own fixed selection; All and None would also
            // use the start time.
            switch (selection)
            {
                case SelectionTypes.StartTime:
                case SelectionTypes.All:
                case SelectionTypes.None:
                    {
                        sampleItemModel.QueriedTime = sample.StartTime;

                    }
                    break;
                case SelectionTypes.InjectTime:
                    {
                        // With a null InjectTime, QueriedTime is not assigned here; the
                        // inject-time query keeps such rows out.
                        if (sample.InjectTime.HasValue)
                        {
                            sampleItemModel.QueriedTime = sample.InjectTime.Value;

                        }

                    }
                    break;
            }


            sampleItemModel.Name = sample.SampleName;

            return sampleItemModel;
        }

        /// <summary>
        /// Sorting runs in the database before ToList, and grouping runs in memory afterward. LINQ
        /// GroupBy keeps groups in the order their first element appears, so the day groups follow
        /// dateOrder. Example, descending: headers at Jan 2 10:00, Jan 2 08:00 and Jan 1 09:00
        /// produce the groups Jan 2 then Jan 1.
        /// </summary>
        private ObservableCollection<SampleCollection> GettingSamplesByGroupedByStartTime(BelraRaSQL2019Entities db, ListSortDirection dateOrder = ListSortDirection.Descending, ListSortDirection timeOrder = ListSortDirection.Descending)
        {
            ObservableCollection<SampleCollection> sampleCollections = new ObservableCollection<SampleCollection>();
            SelectionTypes selection = SelectionTypes.StartTime;

            IEnumerable<IGrouping<string, Header>> query = null;

            if (dateOrder == ListSortDirection.Ascending)
            {
                // The key is the current culture's short-date text, which drops the time of day so
                // headers from the same calendar day share one group.
                query = (from qry in db.Headers
                         where qry.StartTime != null
                         orderby qry.StartTime ascending
                         select qry).ToList().GroupBy(i => string.Format("{0:d}", i.StartTime));
            }
            else
            {
                query = (from qry in db.Headers
                         where qry.StartTime != null
                         orderby qry.StartTime descending
                         select qry).ToList().GroupBy(i => string.Format("{0:d}", i.StartTime));
            }

            // Count enumerates the grouping; with no matching rows the method returns an empty
            // collection.
            if (query.Count() > 0)
            {
                foreach (IGrouping<string, Header> group in query)
                {
                    sampleCollections.Add(GenerateSampleCollection(group,selection, timeOrder));
                }
            }

           return sampleCollections;
        }
        /// <summary>
        /// Mirrors the start-time query on the nullable InjectTime; the where clause keeps only
        /// rows with a value, so the {0:d} key is always formatted from a date.
        /// </summary>
        private ObservableCollection<SampleCollection> GettingSamplesByGroupedByInjectTime(BelraRaSQL2019Entities db, ListSortDirection dateOrder = ListSortDirection.Descending, ListSortDirection timeOrder = ListSortDirection.Descending)
        {
            ObservableCollection<SampleCollection> sampleCollections = new ObservableCollection<SampleCollection>();
            SelectionTypes selection = SelectionTypes.InjectTime;

            IEnumerable<IGrouping<string, Header>> query = null;

            if (dateOrder == ListSortDirection.Ascending)
            {
                query = (from qry in db.Headers
                         where qry.InjectTime != null
                         orderby qry.InjectTime ascending
                         select qry).ToList().GroupBy(i => string.Format("{0:d}", i.InjectTime));
            }
            else
            {
                query = (from qry in db.Headers
                         where qry.InjectTime != null
                         orderby qry.InjectTime descending
                         select qry).ToList().GroupBy(i => string.Format("{0:d}", i.InjectTime));
            }

            if (query != null)
            {
                if (query.Count() > 0)
                {
                    foreach (IGrouping<string, Header> group in query)
                    {
                        sampleCollections.Add(GenerateSampleCollection(group, selection, timeOrder));
                    }
                }
            }
           

            return sampleCollections;
        }

        /// <summary>
        /// CanOpen first checks that the database exists and that a connection opens and closes. If
        /// the database does not exist, the result is an empty collection. If that check or a query
        /// throws, the catch also returns an empty collection.
        /// </summary>
        private ObservableCollection<SampleCollection> TryGettingSamplesByGroupedBySelection(SelectionTypes selection, ListSortDirection dateOrder = ListSortDirection.Descending, ListSortDirection timeOrder = ListSortDirection.Descending)
        {
            ObservableCollection<SampleCollection> sampleCollections = new ObservableCollection<SampleCollection>();

            try
            {
                if (CanOpen())
                {
                    // A fresh context serves the queries and is disposed when the using block
                    // ends; ToList inside the query methods loads the rows before that happens.
                    using (BelraRaSQL2019Entities db = new BelraRaSQL2019Entities(ConnectionString))
                    {
                        switch (selection)
                        {
                            // None leaves the collection empty.
                            case SelectionTypes.None:
                                break;
                            // All is served by the start-time query.
                            case SelectionTypes.All:
                            case SelectionTypes.StartTime:
                                sampleCollections = GettingSamplesByGroupedByStartTime(db, dateOrder, timeOrder);
                                break;
                            case SelectionTypes.InjectTime:
                                sampleCollections = GettingSamplesByGroupedByInjectTime(db, dateOrder, timeOrder);
                                break;
                        }
                    }
                }

                return sampleCollections;
            }
            catch (Exception)
            {
                return new ObservableCollection<SampleCollection>();
            }
        }
    }
}
