using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObsaVex.Tests")]
