using System.Runtime.CompilerServices;

// The tests reach the instrument, its boards, the core, the sequence validator and other internal
// types of the program.
[assembly: InternalsVisibleTo("BelraRa.Tests")]
