using System.Runtime.CompilerServices;

// The tests drive the transport, transmission and connection classes, which are internal.
[assembly: InternalsVisibleTo("Tests")]
