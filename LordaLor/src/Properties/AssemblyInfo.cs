using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("LordaLor.Tests")]
