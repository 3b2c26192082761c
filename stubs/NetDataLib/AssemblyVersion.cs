// Stand-in for NetDataLib (outside library): its version, which the program compares with the
// protocol version simulators report (a different major version cannot connect).
using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
