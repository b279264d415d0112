/*
 * Reads QAQC run data from the BelraRa SQL database through Entity Framework, selected by a header
 * id and, for some tables, also by a step string. Each public Get method forwards to a private Try
 * method. The Try method checks the base class CanOpen and then calls a Getting method, which
 * creates its own BelraRaSQL2019Entities context from the inherited ConnectionString, runs one
 * LINQ query and disposes the context. The Try layer turns an exception or a false CanOpen into an
 * empty result: a new entity, an empty list or an empty read-only dictionary, so these methods
 * never return null. Nothing is shared between calls except the connection string, so they can be
 * made in any order.
 */
using BelraRa.Data.Enums;
using BelraRa.Data.Models;
using BelraRa.Data.Models.DataSource;
using Entity.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;

namespace BelraRa.Data.Models.DataSource
{
    /// <summary>
    /// Each query method creates and disposes its own context, so an instance holds no open context
    /// between calls. Overloads differ only by whether a step is given: with a step they return one
    /// entity, and without it they return every row for the header.
    /// </summary>
    internal class QAQCDataSource : DataSourceModelBase
    {
        /// <summary>
        /// The string is handed to the base class, and every Getting method reads it back through
        /// ConnectionString when it opens a context.
        /// </summary>
        public QAQCDataSource(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// Returns the Header row whose HeaderId matches, or a default-constructed Header when no
        /// row matches, CanOpen is false or the query throws. No flag or null marks those cases, so
        /// a caller can tell them apart only by looking at the returned object's fields.
        /// </summary>
        public Header GetHeader(long headerId)
        {
            return TryGetHeader(headerId);
        }

        /// <summary>
        /// The catch covers creating the context, running the query and loading the rows.
        /// Debug.WriteLine is compiled only when DEBUG is defined, so other builds write nothing
        /// and just return the empty Header.
        /// </summary>
        Header TryGetHeader(long headerId)
        {
            try
            {
                // When CanOpen returns false, control skips the query and reaches the same empty
                // result as the error path.
                if (CanOpen())
                    return GettingHeader(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new Header();
        }

        /// <summary>
        /// Count runs a query of its own before First runs a second one. When no row matches, First
        /// is never reached, which avoids the exception First throws on an empty sequence.
        /// </summary>
        Header GettingHeader(long headerId)
        {
            Header value;
            // The value is assigned inside the using block, so the row is already loaded when the
            // context is disposed at the closing brace.
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<Header> source = from x in entities.Headers
                                                                       where x.HeaderId == headerId
                                                                       select x;
                // The query has no ordering, so if several rows share the id, First returns
                // whichever row the database yields first.
                if (source.Count() > 0)
                {
                    value = source.First();
                }
                else
                {
                    value = new Header();
                }
            }
            return value;
        }


        /// <summary>
        /// Returns every zone temperature row for the header in database order, or an empty list
        /// when none match or the read fails.
        /// </summary>
        public List<ZoneTemperature> GetZoneTemperature(long headerId)
        {
            return TryGetZoneTemperature(headerId);
        }

        /// <summary>
        /// Any exception, including one raised while ToList loads the rows, is written to Debug
        /// output and becomes an empty list here.
        /// </summary>
        List<ZoneTemperature> TryGetZoneTemperature(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingZoneTemperature(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<ZoneTemperature>();
        }

        /// <summary>
        /// ToList forces the query to run inside the using block. Returning the IQueryable itself
        /// would make the caller run it after the context is disposed, and that fails.
        /// </summary>
        List<ZoneTemperature> GettingZoneTemperature(long headerId)
        {
            List<ZoneTemperature> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<ZoneTemperature> source = from x in entities.ZoneTemperatures
                                                     where x.HeaderId == headerId
                                                     select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {
                    value = new List<ZoneTemperature>();
                }
            }
            return value;
        }



        /// <summary>
        /// Returns the header's zone temperature rows keyed by their Step string. Lookups use the
        /// default ordinal string comparer, so they are case-sensitive whatever the database
        /// collation is.
        /// </summary>
        public ReadOnlyDictionary<string, ZoneTemperature> GetZoneTemperatureDictionary(long headerId)
        {
            return TryGetZoneTemperatureDictionary(headerId);
        }

        /// <summary>
        /// A failure in GettingZoneTemperatureDictionary, including a duplicate or null Step, is
        /// caught here, so the caller gets an empty dictionary and never a partly filled one.
        /// </summary>
        ReadOnlyDictionary<string, ZoneTemperature> TryGetZoneTemperatureDictionary(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingZoneTemperatureDictionary(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new ReadOnlyDictionary<string, ZoneTemperature>(new Dictionary<string, ZoneTemperature>());
        }

        /// <summary>
        /// Builds a plain Dictionary from the query results and then wraps it, so the keys come
        /// from each row's Step value.
        /// </summary>
        ReadOnlyDictionary<string, ZoneTemperature> GettingZoneTemperatureDictionary(long headerId)
        {
            ReadOnlyDictionary<string, ZoneTemperature> dict;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<ZoneTemperature> source = from x in entities.ZoneTemperatures
                                                     where x.HeaderId == headerId
                                                     select x;
                if (source.Count() > 0)
                {
                    Dictionary<string, ZoneTemperature> newDict = new Dictionary<string, ZoneTemperature>();
                    // The foreach reads the query while the context is still open. Moving the loop
                    // outside the using block would fail, because the rows are fetched as it
                    // iterates.
                    foreach (ZoneTemperature row in source)
                    {
                        // Add throws ArgumentException on a repeated key and ArgumentNullException
                        // on a null key. For example, rows with steps "a", "b" and "b" fail on the
                        // third Add, and the caller gets zero entries, not two.
                        newDict.Add(row.Step, row);
                    }
                    // The wrapper stops callers from adding or removing keys. newDict has no other
                    // reference after this line, so the view cannot change, though the entity
                    // objects inside it can still be changed.
                    dict = new ReadOnlyDictionary<string, ZoneTemperature>(newDict);
                }
                else
                {
                    dict = new ReadOnlyDictionary<string, ZoneTemperature>(new Dictionary<string, ZoneTemperature>());
                }
            }
            return dict;
        }





        /// <summary>
        /// Returns the first Flow row for the header whose FlowTypeId equals the underlying value
        /// of flowtype, or an empty Flow.
        /// </summary>
        public Flow GetFlow(long headerId, FlowTypes flowtype)
        {
            return TryGetFlow(headerId, flowtype);
        }

        /// <summary>
        /// A false CanOpen or a caught exception both give a default Flow, the same as when no row
        /// exists.
        /// </summary>
        Flow TryGetFlow(long headerId, FlowTypes flowtype)
        {
            try
            {
                if (CanOpen())
                    return GettingFlow(headerId, flowtype);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new Flow();
        }

        /// <summary>
        /// The enum is cast to long so it can be compared with the FlowTypeId column. For example,
        /// a FlowTypes member whose underlying value is 2 matches only rows with FlowTypeId 2.
        /// </summary>
        Flow GettingFlow(long headerId, FlowTypes flowtype)
        {
            Flow value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                 IQueryable<Flow> source = from x in entities.Flows
                                                             where x.HeaderId == headerId
                                                             && x.FlowTypeId == (long)flowtype
                                                             select x;
                if (source.Count() > 0)
                {
                    value = source.First();
                }
                else
                {
                    value = new Flow();
                }
            }
            return value;
        }

        /// <summary>
        /// This overload narrows the query to a single step. The step is compared with == inside
        /// the LINQ query, which is translated into SQL equality, so its case sensitivity follows
        /// the database collation and not the ordinal comparer used by
        /// GetZoneTemperatureDictionary.
        /// </summary>
        public ZoneTemperature GetZoneTemperature(long headerId, string step)
        {
            return TryGetZoneTemperature(headerId, step);
        }

        /// <summary>
        /// Unlike the list overload, failure here gives a single default ZoneTemperature.
        /// </summary>
        ZoneTemperature TryGetZoneTemperature(long headerId, string step)
        {
            try
            {
                if (CanOpen())
                    return GettingZoneTemperature(headerId, step);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new ZoneTemperature();
        }

        /// <summary>
        /// When the header has more than one row for the same step, First picks one of them without
        /// any ordering.
        /// </summary>
        ZoneTemperature GettingZoneTemperature(long headerId, string step)
        {
            ZoneTemperature value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<ZoneTemperature> source = from x in entities.ZoneTemperatures
                                                     where x.HeaderId == headerId
                                                     && x.Step == step
                                                     select x;
                if (source.Count() > 0)
                {
                    value = source.First();
                }
                else
                {
                    value = new ZoneTemperature();
                }
            }
            return value;
        }

        /// <summary>
        /// Returns the ASRotary row for the header and step, or a default ASRotary when none is
        /// found or the read fails.
        /// </summary>
        public ASRotary GetASRotary(long headerId, string step)
        {
            return TryGetASRotary(headerId, step);
        }

        /// <summary>
        /// Both the CanOpen check and the exception path end at the default instance below.
        /// </summary>
        ASRotary TryGetASRotary(long headerId, string step)
        {
            try
            {
                if (CanOpen())
                    return GettingASRotary(headerId, step);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new ASRotary();
        }

        /// <summary>
        /// Count and First are separate queries against the same open context. First runs only when
        /// Count found at least one row.
        /// </summary>
        ASRotary GettingASRotary(long headerId, string step)
        {
            ASRotary value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<ASRotary> source = from x in entities.ASRotaries
                                              where x.HeaderId == headerId
                                              && x.Step == step
                                              select x;
                if (source.Count() > 0)
                {
                    value = source.First();
                }
                else
                {
                    value = new ASRotary();
                }
            }
            return value;
        }

        /// <summary>
        /// Returns every ASRotary row for the header, or an empty list.
        /// </summary>
        public List<ASRotary> GetASRotary(long headerId)
        {
            return TryGetASRotary(headerId);
        }

        /// <summary>
        /// Errors are logged to Debug output only, and the caller sees an empty list.
        /// </summary>
        List<ASRotary> TryGetASRotary(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingASRotary(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<ASRotary>();
        }

        /// <summary>
        /// ToList loads all matching rows before the context is disposed.
        /// </summary>
        List<ASRotary> GettingASRotary(long headerId)
        {
            List<ASRotary> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<ASRotary> source = from x in entities.ASRotaries
                                              where x.HeaderId == headerId
                                              select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {

                    value = new List<ASRotary>();
                }
            }
            return value;
        }


        /// <summary>
        /// Returns the AS7650 row for the header and step, or a default AS7650.
        /// </summary>
        public AS7650 GetAS7650(long headerId, string step)
        {
            return TryGetAS7650(headerId, step);
        }

        /// <summary>
        /// A failure while opening or querying the database gives the default instance below.
        /// </summary>
        AS7650 TryGetAS7650(long headerId, string step)
        {
            try
            {
                if (CanOpen())
                    return GettingAS7650(headerId, step);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new AS7650();
        }

        /// <summary>
        /// The set is read from the entities.AS7650 property, and it is filtered on both HeaderId
        /// and Step.
        /// </summary>
        AS7650 GettingAS7650(long headerId, string step)
        {
            AS7650 value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<AS7650> source = from x in entities.AS7650
                                             where x.HeaderId == headerId
                                             && x.Step == step
                                             select x;
                if (source.Count() > 0)
                {
                    value = source.First();
                }
                else
                {
                    value = new AS7650();
                }
            }
            return value;
        }

        /// <summary>
        /// Returns every AS7650 row for the header, or an empty list.
        /// </summary>
        public List<AS7650> GetAS7650(long headerId)
        {
            return TryGetAS7650(headerId);
        }

        /// <summary>
        /// An exception thrown while loading the list is caught here, and the caller gets an empty
        /// list.
        /// </summary>
        List<AS7650> TryGetAS7650(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingAS7650(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<AS7650>();
        }

        /// <summary>
        /// ToList loads the rows inside the using block, so the returned list no longer depends on
        /// the disposed context.
        /// </summary>
        List<AS7650> GettingAS7650(long headerId)
        {
            List<AS7650> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<AS7650> source = from x in entities.AS7650
                                            where x.HeaderId == headerId
                                            select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {
                    value = new List<AS7650>();
                }
            }
            return value;
        }





        /// <summary>
        /// Returns the Event row for the header and step, or a default Event.
        /// </summary>
        public Event GetEvent(long headerId, string step)
        {
            return TryGetEvent(headerId, step);
        }

        /// <summary>
        /// The default Event is returned both when CanOpen is false and after a logged exception.
        /// </summary>
        Event TryGetEvent(long headerId, string step)
        {
            try
            {
                if (CanOpen())
                    return GettingEvent(headerId, step);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new Event();
        }

        /// <summary>
        /// When no row matches, a new Event is built, not null, so callers can read its members
        /// without a null check.
        /// </summary>
        Event GettingEvent(long headerId, string step)
        {
            Event value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<Event> source = from x in entities.Events
                                           where x.HeaderId == headerId
                                           && x.Step == step
                                           select x;
                if (source.Count() > 0)
                {
                    value = source.First();
                }
                else
                {
                    value = new Event();
                }
            }
            return value;
        }

        /// <summary>
        /// Returns every Event row for the header, or an empty list.
        /// </summary>
        public List<Event> GetEvent(long headerId)
        {
            return TryGetEvent(headerId);
        }

        /// <summary>
        /// An error is logged and replaced with an empty list.
        /// </summary>
        List<Event> TryGetEvent(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingEvent(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<Event>();
        }

        /// <summary>
        /// With no ordering clause, the list keeps whatever order the database returns.
        /// </summary>
        List<Event> GettingEvent(long headerId)
        {
            List<Event> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<Event> source = from x in entities.Events
                                           where x.HeaderId == headerId
                                           select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {

                    value = new List<Event>();
                }
            }
            return value;
        }



        /// <summary>
        /// Returns every Method row for the header, or an empty list.
        /// </summary>
        public List<Method> GetMethod(long headerId)
        {
            return TryGetMethod(headerId);
        }

        /// <summary>
        /// Exceptions from the context or the query become an empty list here.
        /// </summary>
        List<Method> TryGetMethod(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingMethod(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<Method>();
        }

        /// <summary>
        /// The rows are loaded with ToList before the context is disposed at the end of the using
        /// block.
        /// </summary>
        List<Method> GettingMethod(long headerId)
        {

            List<Method> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<Method> source = from x in entities.Methods
                                       where x.HeaderId == headerId
                                       select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {
                    value = new List<Method>();
                }
            }
            return value;
        }



        /// <summary>
        /// Maps each Method row's related MethodParameter.Value to that row's own Value. For
        /// example, two rows whose parameters have values "p1" and "p2" give a dictionary with the
        /// keys "p1" and "p2".
        /// </summary>
        public ReadOnlyDictionary<string, string> GetMethodDictionary(long headerId)
        {
            return TryGetMethodDictionary(headerId);
        }

        /// <summary>
        /// A repeated or null parameter value, or a row whose MethodParameter is null, throws
        /// inside the loop and is caught here, so the caller gets an empty dictionary.
        /// </summary>
        ReadOnlyDictionary<string, string> TryGetMethodDictionary(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingMethodDictionary(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());
        }

        /// <summary>
        /// Unlike GetMethod, this returns only strings, so callers get no entity objects back.
        /// </summary>
        ReadOnlyDictionary<string, string> GettingMethodDictionary(long headerId)
        {
            ReadOnlyDictionary<string, string> dict;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                 IQueryable<Method> source = from x in entities.Methods
                                        where x.HeaderId == headerId
                                        select x;
                if (source.Count() > 0)
                {
                    Dictionary<string, string> newDict = new Dictionary<string, string>();
                    // row.MethodParameter is read inside the using block, while the context that
                    // loaded row is still alive.
                    foreach (Method row in source)
                        newDict.Add(row.MethodParameter.Value, row.Value);
                    dict = new ReadOnlyDictionary<string, string>(newDict);
                }
                else
                {
                    dict = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());
                }
            }
            return dict;
        }


        /// <summary>
        /// Returns the RotaryValvePosition row for the header and step, or a default instance.
        /// </summary>
        public RotaryValvePosition GetRotaryValvePosition(long headerId, string step)
        {
            return TryGetRotaryValvePosition(headerId, step);
        }

        /// <summary>
        /// The default instance also stands for a closed connection or a failed query.
        /// </summary>
        RotaryValvePosition TryGetRotaryValvePosition(long headerId, string step)
        {
            try
            {
                if (CanOpen())
                    return GettingRotaryValvePosition(headerId, step);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new RotaryValvePosition();
        }

        /// <summary>
        /// First runs only when Count has found a matching row, which avoids the exception First
        /// throws on an empty sequence.
        /// </summary>
        RotaryValvePosition GettingRotaryValvePosition(long headerId, string step)
        {
            RotaryValvePosition value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<RotaryValvePosition> source = from x in entities.RotaryValvePositions
                                         where x.HeaderId == headerId
                                         && x.Step == step
                                         select x;
                if (source.Count() > 0)
                {
                    value = source.First();
                }
                else
                {
                    value = new RotaryValvePosition();
                }

            }
            return value;
        }

        /// <summary>
        /// Returns every RotaryValvePosition row for the header, or an empty list.
        /// </summary>
        public List<RotaryValvePosition> GetRotaryValvePosition(long headerId)
        {
            return TryGetRotaryValvePosition(headerId);
        }

        /// <summary>
        /// Exceptions are written to Debug output and replaced with an empty list.
        /// </summary>
        List<RotaryValvePosition> TryGetRotaryValvePosition(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingRotaryValvePosition(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<RotaryValvePosition>();
        }

        /// <summary>
        /// ToList loads all matching rows while the context is still open.
        /// </summary>
        List<RotaryValvePosition> GettingRotaryValvePosition(long headerId)
        {
            List<RotaryValvePosition> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                IQueryable<RotaryValvePosition> source = from x in entities.RotaryValvePositions
                                                         where x.HeaderId == headerId
                                                         select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {
                    value = new List<RotaryValvePosition>();
                }

            }
            return value;
        }


        /// <summary>
        /// Returns the whole MethodParameters table with no header filter, or an empty list.
        /// </summary>
        public List<MethodParameter> GetMethodParameters()
        {
            return TryGetMethodParameters();
        }

        /// <summary>
        /// A failure gives an empty list, the same result as an empty table.
        /// </summary>
        List<MethodParameter> TryGetMethodParameters()
        {
            try
            {
                if (CanOpen())
                    return GettingMethodParameters();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<MethodParameter>();
        }

        /// <summary>
        /// The return statements sit inside the using block. ToList runs first, and the context is
        /// disposed as control leaves the block.
        /// </summary>
        List<MethodParameter> GettingMethodParameters()
        {
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                // Count on the DbSet runs a separate query over the whole table before ToList
                // loads it.
                DbSet<MethodParameter> contexts = entities.MethodParameters;
                if (contexts.Count() > 0)
                {
                    return contexts.ToList();
                }
                else
                {
                    return new List<MethodParameter>();
                }
            }
        }


        /// <summary>
        /// Returns every Flow row for the header, whatever its type, or an empty list.
        /// </summary>
        public List<Flow> GetFlow(long headerId)
        {
            return TryGetFlow(headerId);
        }

        /// <summary>
        /// Returns the header's Flow rows keyed by FlowTypes, so all flow types can be read with
        /// one call instead of one GetFlow call per type.
        /// </summary>
        public IReadOnlyDictionary<FlowTypes, Flow> GetFlowDictionary(long headerId)
        {
            return TryGetFlowDictionary(headerId);
        }

        /// <summary>
        /// A header with two rows of the same FlowTypeId makes Add throw, and that exception
        /// becomes an empty dictionary here.
        /// </summary>
        IReadOnlyDictionary<FlowTypes, Flow> TryGetFlowDictionary(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingFlowDictionary(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new ReadOnlyDictionary<FlowTypes, Flow>(new Dictionary<FlowTypes, Flow>());
        }

        /// <summary>
        /// A false CanOpen or a caught exception gives an empty list.
        /// </summary>
        List<Flow> TryGetFlow(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingFlow(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<Flow>();
        }

        /// <summary>
        /// This uses the same filter as GettingFlow(headerId, flowtype) without the type condition,
        /// and loads all the rows with ToList.
        /// </summary>
        List<Flow> GettingFlow(long headerId)
        {

            List<Flow> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                 IQueryable<Flow> source = from x in entities.Flows
                                        where x.HeaderId == headerId
                                        select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {
                    value = new List<Flow>();
                }
            }
            return value;
        }


        /// <summary>
        /// Iterates the query inside the using block and keys each row by its FlowTypeId cast to
        /// FlowTypes.
        /// </summary>
        IReadOnlyDictionary<FlowTypes, Flow> GettingFlowDictionary(long headerId)
        {
            IReadOnlyDictionary<FlowTypes, Flow> dict;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                 IQueryable<Flow> source = from x in entities.Flows
                                        where x.HeaderId == headerId
                                        select x;
                if (source.Count() > 0)
                {
                    Dictionary<FlowTypes, Flow> newDict = new Dictionary<FlowTypes, Flow>();
                    foreach (Flow row in source)
                    {
                        // The cast from long to the enum does no checking, so an id with no named
                        // FlowTypes member still becomes a key. For example, FlowTypeId 2 is
                        // stored under (FlowTypes)2.
                        newDict.Add((FlowTypes)row.FlowTypeId, row);
                    }
                    // Only the wrapper reaches the caller, so callers cannot add or remove
                    // entries.
                    dict = new ReadOnlyDictionary<FlowTypes, Flow>(newDict);
                }
                else
                {
                    dict = new ReadOnlyDictionary<FlowTypes, Flow>(new Dictionary<FlowTypes, Flow>());
                }
            }
            return dict;
        }



        /// <summary>
        /// Returns the whole OtherDataPointTypes table with no filter, or an empty list.
        /// </summary>
        public List<OtherDataPointType> GetOtherDataPointTypes()
        {
            return TryGetOtherDataPointTypes();
        }

        /// <summary>
        /// Errors are logged to Debug output and turned into an empty list.
        /// </summary>
        List<OtherDataPointType> TryGetOtherDataPointTypes()
        {
            try
            {
                if (CanOpen())
                    return GettingOtherDataPointTypes();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<OtherDataPointType>();
        }

        /// <summary>
        /// Count runs on the DbSet first, then ToList loads every row before the using block
        /// disposes the context.
        /// </summary>
        List<OtherDataPointType> GettingOtherDataPointTypes()
        {
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                 DbSet<OtherDataPointType> contexts = entities.OtherDataPointTypes;
                if (contexts.Count() > 0)
                {
                    return contexts.ToList();
                }
                else
                {
                    return new List<OtherDataPointType>();
                }
            }
        }

        /// <summary>
        /// Returns every OtherDataPoint row for the header, or an empty list.
        /// </summary>
        public List<OtherDataPoint> GetOtherDataPoints(long headerId)
        {
            return TryGetOtherDataPoints(headerId);
        }

        /// <summary>
        /// An exception thrown by the context or the query becomes an empty list.
        /// </summary>
        List<OtherDataPoint> TryGetOtherDataPoints(long headerId)
        {
            try
            {
                if (CanOpen())
                    return GettingOtherDataPoints(headerId);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
            return new List<OtherDataPoint>();
        }

        /// <summary>
        /// The rows are loaded with ToList inside the using block, so the list stays usable after
        /// the context is disposed.
        /// </summary>
        List<OtherDataPoint> GettingOtherDataPoints(long headerId)
        {
            List<OtherDataPoint> value;
            using (BelraRaSQL2019Entities entities = new BelraRaSQL2019Entities(ConnectionString))
            {
                 IQueryable<OtherDataPoint> source = from x in entities.OtherDataPoints
                                        where x.HeaderId == headerId
                                        select x;
                if (source.Count() > 0)
                {
                    value = source.ToList();
                }
                else
                {
                    value = new List<OtherDataPoint>();
                }
            }
            return value;
        }
    }
}
