using System.Runtime.CompilerServices;

// The tests reach the data sources, the export and the report models, which are internal.
[assembly: InternalsVisibleTo("BelraRa.Tests")]
