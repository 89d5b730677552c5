using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Testa e-mail global")]
[assembly: AssemblyProduct("Testa e-mail global")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
