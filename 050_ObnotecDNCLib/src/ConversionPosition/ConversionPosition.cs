/*
 * Parses a part file into an in-memory part holding one program, then reads that part's tool
 * catalogs, keeping only articles whose HoldersNumber exceeds 5000. MustBeConvert only reports
 * whether such an article has a head or headset associated with 5000 or 5002. ConvertPart shifts
 * the tool positions and writes the part back.
 */
using System.Linq;
using Obnotec.Common;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ConversionPosition
{
    public class ConversionPosition
    {

        public ConversionPosition()
        {
        }

        /// <summary>
        /// Returns false when no parser matches the name or no qualifying article is found; it
        /// returns true at the first match and saves nothing.
        /// </summary>
        public bool MustBeConvert(string _PartName)
        {

            DNCParserBase Parser = ParserFactory.GetInstance(_PartName);
            if (Parser != null)
            {
                PartFile PartFile = new PartFile();
                Program Program = new Program(Parser, PartFile, _PartName);

                PartFile.Programs.Add(Program);

                // ---- Get all tools ----
                foreach (ToolCatalog Cat in PartFile.ToolCatalogs.ToArray())
                {
                    foreach (ToolArticle Art in Cat.Articles.Where(_Art => _Art.HoldersNumber > 5000))
                    {
                        // Find head or headset with at least 1 tool in program
                        if (Art.HeadsOrHeadSets.FirstOrDefault(_T => _T.AssociatedHead == 5000 || _T.AssociatedHead == 5002).IsNotNull())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Does not call MustBeConvert itself: whenever a parser is found, every tool of every
        /// article with HoldersNumber above 5000 is shifted, whatever its associated head.
        /// </summary>
        public void ConvertPart(string _PartName)
        {

            DNCParserBase ParserFromISOFile = ParserFactory.GetInstance(_PartName);
            PartFile PartToSave = null;
            if (ParserFromISOFile != null)
            {
                PartToSave = new PartFile();

                Program Program = new Program(ParserFromISOFile, PartToSave, _PartName);

                PartToSave.Programs.Add(Program);

                // ---- Get all tools ----
                foreach (ToolCatalog Cat in PartToSave.ToolCatalogs)
                {
                    foreach (ToolArticle Art in Cat.Articles.Where(_Art => _Art.HoldersNumber > 5000))
                    {
                        foreach (Tool Tool in Art.HeadsOrHeadSets)
                        {

                            int CurrentToolM64Position = Tool.M64Position;
                            // Moves each position by 10, so a tool at 3 ends at 13.
                            Tool.M64Position = CurrentToolM64Position + 10;
                        }
                    }
                }
            }

            if ( PartToSave != null )
            {
                // First() has a program to return because exactly one was added above; when no
                // parser is found, nothing is written.
                PartFile.Save(PartToSave.PartPath, PartToSave, PartToSave.Programs.First(), _PartName);
            }
        }

    }
}
