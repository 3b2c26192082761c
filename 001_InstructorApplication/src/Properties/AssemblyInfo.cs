using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("InstructorApplication.Tests")]
