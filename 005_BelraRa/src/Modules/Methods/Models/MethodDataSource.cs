using BelraRa.Data;
using BelraRa.Infrastructure.Directories;
using BelraRa.Data.Models.DataSource;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Belrador.Common.Data.Support;
using Belrador.Logging;
using Belrador.Common.Extensions.Text;

namespace BelraRa.Modules.Methods.Models
{
    /// <summary>
    /// Method Datasource.
    /// </summary>
    internal sealed class MethodDataSource : DataSourceModelBase
    {
        #region Fields

        /// <summary>
        /// The identifier.
        /// </summary>
        private readonly long _HeaderId;

        /// <summary>
        /// List of MethodParameters.
        /// </summary>
        private List<MethodParameter> _MethodParameters;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Method Datasource
        /// </summary>
        /// <param name="connectionStringOrName">Name of the connection.</param>
        /// <param name="headerId">The header identifier.</param>
        internal MethodDataSource(string connectionStringOrName, long headerId)
            : base(connectionStringOrName)
        {
            // Every value row written by this instance goes under this header id.
            this._HeaderId = headerId;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Saves the method.
        /// </summary>
        /// <param name="method">The method.</param>
        internal void SaveMethod(object method)
        {
            // When CanOpen reports false, nothing is written and the caller gets no signal.
            if (this.CanOpen())
                this.TrySaveCtsMethod(method);
        }

        /// <summary>
        /// Tries to save a CTS method.
        /// </summary>
        /// <param name="method"></param>
        private void TrySaveCtsMethod(object method)
        {
            try
            {
                // Both catch blocks write the exception to the log and swallow it, so SaveMethod
                // never throws from a failed save.
                this.SavingMethod(method);
            }
            catch (DbEntityValidationException exception)
            {
                var errors = EntityFrameworkExceptionHandler.GetListOfDbEntityValidationErrors(exception, true);
                errors.ForEach(x => DebugLog.WriteToLog(Paths.Current.Logs, x, "Database"));
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception.Message);
                Debug.WriteLine(exception.StackTrace);
                DebugLog.WriteToLog(Paths.Current.Logs, exception.ToString(), "Database");
            }
        }

        private void SavingMethod(object method)
        {
            // The parameter names are loaded once, before the save context opens. Names added
            // during this save are not in this list, so lookups only see what existed beforehand.
            this._MethodParameters = this.GetMethodParameters();

            using (var dbContext = new BelraRaSQL2019Entities(this.ConnectionString))
            {
                var type = method.GetType();
                // Every public instance property, inherited ones included, becomes one value row.
                // Renaming a property makes a new parameter name instead of reusing the old one.
                var properties = type.GetProperties();

                foreach (var property in properties)
                {
                    // Names are cut to 50 characters so the lookup matches the stored value. Two
                    // properties that share their first 50 characters map to the same parameter.
                    var propertyName = property.Name.Truncate(50);
                    Debug.WriteLine($"Name: {property.Name}, Value: {property.GetValue(method)}");
                    long methodParameterId;

                    // The lookup runs in memory on the cached list, using exact, case-sensitive
                    // string equality.
                    var methodParameter = _MethodParameters.Where(x => x.Value == propertyName).FirstOrDefault();

                    if (methodParameter == null)
                    {
                        // Add new
                        var newMethodParameter = new MethodParameter
                        {
                            Value = propertyName
                        };
                        dbContext.MethodParameters.Add(newMethodParameter);
                        // This saves at once so the generated id can be used for the value row.
                        // Any value rows still pending from earlier properties are written by this
                        // call too.
                        dbContext.SaveChanges();

                        // Entity Framework fills in the key after SaveChanges.
                        methodParameterId = newMethodParameter.MethodParameterId;
                    }
                    else
                    {
                        methodParameterId = methodParameter.MethodParameterId;
                    }

                    // The value is stored as ToString text. For doubles this follows the current
                    // culture, so 0.5 may be stored as "0,5". A null property value throws here
                    // and is logged above. Rows already saved by an earlier SaveChanges in this
                    // loop stay in the database.
                    var newMethod = new Method
                    {
                        HeaderId = this._HeaderId,
                        MethodParameterId = methodParameterId,
                        Value = property.GetValue(method).ToString()
                    };

                    dbContext.Methods.Add(newMethod);
                }

                // This writes the value rows still pending in one call.
                dbContext.SaveChanges();
            }

            // The cache is dropped so the next save reloads the parameter names.
            this._MethodParameters = null;
        }

        private List<MethodParameter> GetMethodParameters()
        {
            using (var dbContext = new BelraRaSQL2019Entities(this.ConnectionString))
            {
                // The list is materialized before the context is disposed, so it stays usable
                // after the using block.
                return dbContext.MethodParameters.ToList();
            }
        }

        #endregion Methods
    }
}
