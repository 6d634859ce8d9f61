using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows;

#region Assembly Attributes

[assembly: AssemblyTitle("Obnotec.TISIS")]
[assembly: AssemblyDescription("TISIS, Obnotec Intelligent Software Interface System")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Obnotec")]
[assembly: AssemblyProduct("Obnotec.TISIS")]
[assembly: AssemblyCopyright("Example Software Ltd")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: NeutralResourcesLanguage("en-US", UltimateResourceFallbackLocation.MainAssembly)]
[assembly: ComVisible(false)]
[assembly: ThemeInfo(
    ResourceDictionaryLocation.None,            // where theme specific resource dictionaries are located                                            // (used if a resource is not found in the page,                                             // or application resource dictionaries)
    ResourceDictionaryLocation.SourceAssembly   // where the generic resource dictionary is located                                            // (used if a resource is not found in the page,                                             // app, or any theme specific resource dictionaries)
)]
[assembly: AssemblyVersion("3.9.3.3")]
[assembly: AssemblyFileVersion("3.9.3.3")]

#endregion
