using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.Linq;

namespace Belrador.Common.Data.Support
{
    /// <summary>
    /// This helps print more useful data from DbEntityValidationException messages.
    /// </summary>
    public static class EntityFrameworkExceptionHandler
    {
        /// <summary>
        /// Create an easy-to-read list of useful information from the exception.
        /// </summary>
        /// <param name="dbEntityEx">The DbEntityValidationException you want to view</param>
        /// <param name="printToDebug">If true, print the output to the debugging console</param>
        public static List<string> GetListOfDbEntityValidationErrors(DbEntityValidationException dbEntityEx, bool printToDebug = true)
        {
            var messageCollection = new List<string>();

            // A null exception or one with no entity errors returns an empty list, and nothing is
            // printed to debug.
            if (dbEntityEx == null || !dbEntityEx.EntityValidationErrors.Any())
            {
                return messageCollection;
            }

            foreach (var entityValidationResult in dbEntityEx.EntityValidationErrors)
            {
                // One header line per failing entity, named by its runtime type name and its
                // tracking state.
                messageCollection.Add(string.Format("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",
                    entityValidationResult.Entry.Entity.GetType().Name, entityValidationResult.Entry.State));

                // An entity with no property errors still keeps its header line.
                if (!entityValidationResult.ValidationErrors.Any())
                {
                    continue;
                }

                foreach (var validationErrors in entityValidationResult.ValidationErrors)
                {
                    messageCollection.Add(string.Format("- Property: \"{0}\", Error: \"{1}\"", validationErrors.PropertyName, validationErrors.ErrorMessage));
                }
            }

            // Printing happens after the whole list is built, so the debug output matches the
            // returned list.
            if (printToDebug)
            {
                PrintToDebug(messageCollection);
            }

            return messageCollection;
        }

        private static void PrintToDebug(List<string> errorList)
        {
            foreach (var item in errorList)
            {
                Debug.WriteLine(item);
            }
        }
    }
}
