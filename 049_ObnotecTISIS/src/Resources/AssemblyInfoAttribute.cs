using System;
using System.Reflection;
using Obnotec.TISIS.Properties;

[assembly: AssemblyCompany(Constants.CAssemblyCompanyName)]
[assembly: AssemblyConfiguration(Constants.CAssemblyConfiguration)]
[assembly: AssemblyCopyright(Constants.CAssemblyCopyright)]
[assembly: AssemblyDescription(Constants.CAssemblyDescription)]
[assembly: AssemblyFileVersion(Constants.CAssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(Constants.CAssemblyInformationalVersion)]
[assembly: AssemblyTitle(Constants.CAssemblyTitle)]
[assembly: AssemblyTrademark(Constants.CAssemblyTrademark)]
[assembly: AssemblyVersion(Constants.CAssemblyVersion)]

namespace Resources
{
    internal class AssemblyInfoAttribute : Attribute
    {
        /// <summary>
        /// The constructor accepts a string and keeps nothing from it, so the attribute carries no
        /// data.
        /// </summary>
        public AssemblyInfoAttribute(string str) { }
    }
}
