using System.Runtime.CompilerServices;

// The wizard's steps are internal; its tests follow them as the wizard does.
[assembly: InternalsVisibleTo("Startup.Tests")]
