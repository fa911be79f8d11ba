using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("easySET")]
[assembly: AssemblyProduct("easySET")]

// log4net reads its configuration from easySET.exe.config (App.config).
[assembly: log4net.Config.XmlConfigurator(Watch = true)]

[assembly: InternalsVisibleTo("Tests")]
