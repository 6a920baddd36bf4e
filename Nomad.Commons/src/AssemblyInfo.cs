using System.Reflection;

[assembly: AssemblyVersion("3.2.0.423")]
