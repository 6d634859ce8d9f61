using System;
using System.Collections.Generic;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.Common.Model;
using TISIS.MachineBackend.Common.Enums;
using DataModelMachineInfos = SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database
{
    public static partial class DatabaseManager
    {
        /// <summary>
        /// The machine of the given subtype from the catalogue (GetMachine); null when none.
        /// </summary>
        public static IMachine LoadMachine(EnumMachineSubtype _MachineSubtype)
        {
            return GetMachine(_MachineSubtype);
        }
    }

    /// <summary>
    /// Names under which the catalogue reads a machine: each stands for the IMachine member the
    /// machines declare (the API the machines, 008 and 019 use).
    /// </summary>
    internal static class MachineCatalogueNames
    {
        extension(IMachine _Machine)
        {
            public EnumMachineSubtype GetMachineSubtype() => _Machine.MachineSubtype;

            public EnumMachineSubtype BasedOnMachineSubType => _Machine.ParentMachineSubtype;

            public EnumPostProcessor GetPostProcessor() => _Machine.PostProcessor;

            public DataModelMachineInfos.EnumMachineType GetMachineTriType() => _Machine.TRIMachineType;

            public EnumMachineTemplates GetMachineTemplate() => _Machine.EnumMachineTemplate;

            public EnumMachineFamily GetMachineFamily() => _Machine.MachineFamily;

            /// <summary>A real (existing) machine, not a base definition other machines derive from.</summary>
            public bool IsRealMachine() => _Machine.IsExistingMachine;

            /// <summary>The machine returned for its type when several machines share it.</summary>
            public bool IsMainMachine() => _Machine.DefaultMachine;

            public EnumMachineType MachineType => _Machine.DncLibMachineType;

            public IList<MachineParameter> Parameters => _Machine.MachineParameters;

            public IList<SynchronizedGroup> SynchrionizedGroups => _Machine.SynchronizedGroups;

            public IDictionary<EnumFunctionalitiesType, bool> Functionalities => _Machine.MachineFunctionalities;

            public IDictionary<int, double> AccelerationFeedrates => _Machine.MachineVariables;

            public IDictionary<long, List<MCodeChannel>> Mcodes => _Machine.MCodes;
        }

        extension(EnumMachineSubtype)
        {
            /// <summary>The subtype of a machine that derives from no other (None).</summary>
            public static EnumMachineSubtype machine_undefined => EnumMachineSubtype.None;

            /// <summary>
            /// The catalogue answers this subtype for the undefined type or family ("support
            /// machine, for testing only"); no subtype of this product line stands for it.
            /// </summary>
            public static EnumMachineSubtype PC10_1 => throw new NotSupportedException("EnumMachineSubtype has no support-machine subtype PC10_1.");
        }

        extension(EnumMachineType)
        {
            public static EnumMachineType undefined => EnumMachineType.UNKNOWN;
        }

        extension(EnumIsoType)
        {
            /// <summary>
            /// The ISO type MachineBase reports unless a machine overrides IsoType; EnumIsoType
            /// (A, B, C) has no numeric type.
            /// </summary>
            public static EnumIsoType IsoTypeNumeric => throw new NotSupportedException("EnumIsoType has no type IsoTypeNumeric.");
        }

        extension(EnumMachineFamily)
        {
            public static EnumMachineFamily family_undefined => EnumMachineFamily.None;
        }

        extension(DataModelMachineInfos.EnumMachineType)
        {
            // The machine server's machine types of the ISO-standard-compatible list: that
            // enumeration has no members of these names (another product line).
            public static DataModelMachineInfos.EnumMachineType PC15_8_1_ISO => throw NoSuchMachineType("PC15_8_1_ISO");
            public static DataModelMachineInfos.EnumMachineType PC15_8_1_540_ISO => throw NoSuchMachineType("PC15_8_1_540_ISO");
            public static DataModelMachineInfos.EnumMachineType PC20_8_1_ISO => throw NoSuchMachineType("PC20_8_1_ISO");
            public static DataModelMachineInfos.EnumMachineType PC20_8_1_540_ISO => throw NoSuchMachineType("PC20_8_1_540_ISO");
            public static DataModelMachineInfos.EnumMachineType PC205_1_ISO => throw NoSuchMachineType("PC205_1_ISO");
            public static DataModelMachineInfos.EnumMachineType PC205_1_540_ISO => throw NoSuchMachineType("PC205_1_540_ISO");
        }

        private static NotSupportedException NoSuchMachineType(string _Name)
        {
            return new NotSupportedException("MachineInfos.EnumMachineType has no machine type " + _Name + ".");
        }
    }
}
