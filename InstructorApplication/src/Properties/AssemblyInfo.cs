using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Instructor Application")]
[assembly: AssemblyProduct("Instructor Application")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("InstructorApplication.Tests")]
[assembly: InternalsVisibleTo("Plugins.Tests")]
[assembly: InternalsVisibleTo("InstructorSession.Tests")]
