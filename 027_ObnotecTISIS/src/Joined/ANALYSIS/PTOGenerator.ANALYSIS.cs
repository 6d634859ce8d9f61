// The tool check of the table generation (DocumentGenerator.CheckError:
// PTOGenerator.CheckTool(document, null)): each tool the part's programs used in the last analysis
// (PartFile.ToolsUsage) that no tool article of the part's catalogs references is one error. No
// source says which tools are virtual, so IsVirtual stays false (such an error blocks generation).
// The compile of a program (Generator.Compile) is the post-processing of 038's generation core
// (GeneratePostProcessor in TISIS/Generator/Generator.cs, left out by 038): it throws until that
// core comes in, like the other generation entries (GeneratorEntries.ANALYSIS.cs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ProgramingError;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>Checks of the PTO table generation.</summary>
    public static class PTOGenerator
    {
        /// <summary>
        /// One <see cref="ProgramError"/> per used tool number that no tool article of the document's
        /// part references. <paramref name="_Program"/> is not used to narrow the check: the tool usage
        /// is the part's (null checks the whole part).
        /// </summary>
        public static List<ProgramingErrorBase> CheckTool(PTODocument _Document, Program _Program)
        {
            List<ProgramingErrorBase> errors = new List<ProgramingErrorBase>();
            PartFile partFile = _Document?.PartFile;
            if (partFile == null)
            {
                return errors;
            }

            HashSet<int> referenced = new HashSet<int>();
            if (partFile.ToolCatalogs != null)
            {
                foreach (ToolCatalog catalog in partFile.ToolCatalogs)
                {
                    if (catalog?.ToolArticles == null)
                    {
                        continue;
                    }
                    foreach (ToolArticle article in catalog.ToolArticles)
                    {
                        if (article != null)
                        {
                            referenced.Add(article.Number);
                        }
                    }
                }
            }

            foreach (int toolNumber in partFile.ToolsUsage.Tools.Select(_Tool => _Tool.Item1).Distinct())
            {
                if (!referenced.Contains(toolNumber))
                {
                    ProgramError error = new ProgramError();
                    error.Errors = new List<ISOAnalyzerException>();
                    errors.Add(error);
                }
            }
            return errors;
        }
    }

    internal static class GeneratorCompile
    {
        extension(global::TISIS.Generator.Generator _Generator)
        {
            /// <summary>The post-processor result of the program (the generation core's post-processing).</summary>
            public PostProcessorResult Compile(Program _Program, ISOAnalyzerOutput _IsoAnalyzerOutputs,
                ObservableCollection<ProgramEditor> _ProgramEditors, GeneratorResult _GeneratorResult,
                Dictionary<int, Dictionary<int, List<CorrectorInformation>>> _CorrectorInformations)
            {
                throw new NotSupportedException("TISIS.Generator.Generator: the generation core (038 Generator.cs) is not built.");
            }
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>Name of the file the channel's program is kept under (<see cref="Program.KeyFileName"/>).</summary>
            public string PartFileName => _Channel.Program?.KeyFileName;
        }
    }
}
