using System.Runtime.CompilerServices;

// The tests reach XfsSharp's internal readers (the library is one assembly, so this opens all of it).
[assembly: InternalsVisibleTo("Ixdavan.Tests")]
