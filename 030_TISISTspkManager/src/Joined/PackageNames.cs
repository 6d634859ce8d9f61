using System.Collections.Generic;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Package.Model;

namespace TISIS.TspkManager
{
    /// <summary>
    /// Names under which the Tspk managers read the package model, the articles and the machines:
    /// each stands for the declared member that holds the same value.
    /// </summary>
    internal static class PackageNames
    {
        extension(EnumTspkType)
        {
            /// <summary>Packages of the default folder (Files\Tools), shipped with the program.</summary>
            public static EnumTspkType DEFAULT => EnumTspkType.Obnotec;

            /// <summary>Packages of the user's folder.</summary>
            public static EnumTspkType USER => EnumTspkType.Local;
        }

        extension(SupportPackage _Package)
        {
            /// <summary>The package header.</summary>
            public InfoPackage Header => _Package.InfoPackage;

            public EnumMachineSubtype MachineSubtype => _Package.InfoPackage.MachineSubType;
        }

        extension(InfoPackage _Header)
        {
            /// <summary>The machine types the package is for.</summary>
            public IEnumerable<EnumMachineType> SupportPackagesTypes => _Header.MachineTypes;

            public EnumMachineSubtype MachineSubtype => _Header.MachineSubType;

            public int ContentVersion => _Header.VersionNumber;

            public int PackageNumber => _Header.SupportNumber;

            /// <summary>
            /// Keeps the file the package was read from on its header (TspkFileName is not stored
            /// in the package).
            /// </summary>
            public void GetFilesInPackage(string _FileName)
            {
                _Header.TspkFileName = _FileName;
            }
        }

        extension(ToolSupport _ToolSupport)
        {
            /// <summary>The number the tool support is known by, the same in every package that holds it.</summary>
            public int MachineTypeDefinition => _ToolSupport.SupportNumber;
        }

        extension(ToolArticle _Article)
        {
            public int PositionNumber => _Article.Position;

            public int PhysicalSupportIdentifier => _Article.PhysicalArticleIdentifier;

            public int PtoPhysicalSupportIdentifier => _Article.PhysicalSupportIdentifierPTO;
        }

        extension(IMachine _Machine)
        {
            public EnumMachineSubtype Type => _Machine.MachineSubtype;

            /// <summary>The subtype of the machine this one is derived from.</summary>
            public EnumMachineSubtype CreatorMachine => _Machine.ParentMachineSubtype;
        }
    }
}
