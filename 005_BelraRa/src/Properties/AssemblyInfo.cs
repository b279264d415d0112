using System.Runtime.CompilerServices;

// The tests drive the instrument, its boards and the core through the program's internal classes.
[assembly: InternalsVisibleTo("BelraRa.Tests")]
