using System.Reflection;

[assembly: AssemblyCompany("Example Author")]
[assembly: AssemblyProduct("TsLib")]
[assembly: AssemblyCopyright("Example Author © 2016")]
[assembly: AssemblyTrademark("")]

[assembly: AssemblyVersion("0.90.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("App.Tests")]
