// The generation entries the document analyzers call on the generator
// (Generate, Verify, GenerateWithAnalysis). They are the generation core of 038's
// TISIS/Generator/Generator.cs (PreparePostProcessor, PreparePostProcessorInError ...), which 038
// leaves out because it calls GenerateMachineActions, UpdateTableChannelSizes and other members that
// stand nowhere (see 038_TISIS.csproj). Until that core comes in, each entry throws.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class GeneratorEntries
    {
        extension(global::TISIS.Generator.Generator _Generator)
        {
            /// <summary>The machine actions and positions of the program's channels (the generation core).</summary>
            public GeneratorResult Generate(Program _Program, ObservableCollection<ProgramEditor> _ProgramEditors)
            {
                throw new NotSupportedException("TISIS.Generator.Generator: the generation core (038 Generator.cs) is not built.");
            }

            /// <summary>The generation of a program whose analysis has errors (the generation core).</summary>
            public GeneratorResult GenerateWithAnalysis(Program _Program, ObservableCollection<ProgramEditor> _ProgramEditors)
            {
                throw new NotSupportedException("TISIS.Generator.Generator: the generation core (038 Generator.cs) is not built.");
            }

            /// <summary>The generation checks of a program that is not generated (the generation core).</summary>
            public GeneratorResult Verify(Program _Program, ObservableCollection<ProgramEditor> _ProgramEditors)
            {
                throw new NotSupportedException("TISIS.Generator.Generator: the generation core (038 Generator.cs) is not built.");
            }
        }
    }
}

namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        private readonly List<string> m_PartNames = new List<string>();

        /// <summary>Names of the parts (programs) the error was found in.</summary>
        public IList<string> PartNames
        {
            get { return m_PartNames; }
        }

        /// <summary>Records a part (program) the error was found in.</summary>
        public void Add(string _PartName)
        {
            m_PartNames.Add(_PartName);
        }
    }
}
