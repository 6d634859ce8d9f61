/*
 * Decides whether a tool article may sit at the positions of the document's tool systems for a
 * given program. Both checking methods look for a machine article with the same number, path and
 * position, require the position to be in the turning state, and test that article against the
 * tool articles of every program in the file through the database adapter. ListViewItemEnable
 * answers yes or no for one display group, while SetPossiblePosition writes the result into each
 * position's PossiblePosition flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.Document;
using Obnotec.TISIS.Database.Model;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.ArticleRules
{
    public class ArticleRulesBase
    {
        #region OwnProperties

        //Das verwendete Dokument
        private ProgramDocument m_Document;

        //Das zu prüfende Programm
        private Program m_UsedProgram;

        //Der zu prüfende Werkzeugartikel
        private ToolArticle m_UsedToolArticle;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves all three references null; Document and UsedProgram must be assigned before
        /// either checking method runs, since both use them without a null test.
        /// </summary>
        public ArticleRulesBase()
        {
            Document = null;
            UsedProgram = null;
            UsedToolArticle = null;
        }

        public ArticleRulesBase(ProgramDocument _Document, Program _Program, ToolArticle _ToolArticle)
        {
            Document = _Document;
            UsedProgram = _Program;
            UsedToolArticle = _ToolArticle;
        }
        #endregion

        #region Properties

        public ProgramDocument Document
        {
            get { return m_Document; }
            set { m_Document = value; }
        }

        public Program UsedProgram
        {
            get { return m_UsedProgram; }
            set { m_UsedProgram = value; }
        }

        public ToolArticle UsedToolArticle
        {
            get { return m_UsedToolArticle; }
            set { m_UsedToolArticle = value; }
        }
        #endregion

        /// <summary>
        /// Returns true once one position on the program's path and in the given display group
        /// holds a turning-state machine article with the used number that is compatible with every
        /// tool article of every program in the file. It also returns true when no tool system
        /// matches the path and group.
        /// </summary>
        public virtual bool ListViewItemEnable(int _DisplayGroup)
        {
            bool Result = true;
            foreach (ToolSystem item in Document.ToolSystems.Where(i => i.PathNumber == UsedProgram.Path).Where(i => i.DisplayGroup == _DisplayGroup))
            {
                Result = true;
                foreach (ArticlePosition articlePosition in item.ArticlePositions)
                {
                    Result = true;
                    IEnumerable<ToolArticle> query = Document.MachineArticles.Where(s => s.Number == this.UsedToolArticle.Number && s.PathNumber == this.UsedProgram.Path && articlePosition.Position == s.Position);
                    // Materialises the filter once so the emptiness test and the loop below do not
                    // both run it.
                    IList<ToolArticle> tools = query as IList<ToolArticle>;
                    if (!(query is IList<ToolArticle>))
                    {
                        tools = query.ToList();
                    }
                    // No machine article at this position, so it counts as unusable and the search
                    // moves on to the next position.
                    if (!tools.Any())
                    {
                        Result = false;
                    }
                    foreach (ToolArticle machineTool in tools)
                    {
                        Result = true;
                        if (articlePosition.PositionState == EnumPositionState.Turning)
                        {
                            foreach (Program program in Document.File.Programs)
                            {
                                foreach (ToolArticle programTool in program.ToolArticles)
                                {
                                    // One incompatible pair ends only the inner loop, but Result
                                    // stays false for the remaining programs because nothing there
                                    // sets it back to true.
                                    if (!Document.DBMachineAdapter.IsCompatibleArticles(machineTool, programTool))
                                    {
                                        Result = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else 
                        {
                            Result = false;
                        }
                        // Result is reset to true at each level, so true here means this machine
                        // article passed and the search stops at every level.
                        if (Result)
                            break;
                    }
                    if (Result)
                        break;
                }
                if (Result)
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Covers every tool system, not one display group: a position becomes true when a
        /// turning-state machine article with the used number lies there on the program's path and
        /// passes the compatibility test, otherwise false.
        /// </summary>
        public virtual void SetPossiblePosition()
        {
            if (this.UsedToolArticle == null)
                return;
            foreach (ToolSystem toolSystem in Document.ToolSystems)
            {
                foreach (ArticlePosition articlePosition in toolSystem.ArticlePositions)
                {
                    ToolArticle machineTool = Document.MachineArticles.FirstOrDefault(tool => tool.Number == UsedToolArticle.Number && articlePosition.Position == tool.Position && articlePosition.PositionState == EnumPositionState.Turning && tool.PathNumber == UsedProgram.Path);
                    if (machineTool != null)
                    {
                        // Only tool articles numbered above zero count, so a program whose tool
                        // numbers are 0 and 0 marks the position usable without any compatibility
                        // test.
                        if (UsedProgram.ToolArticles.Count(tool => tool.Number > 0) == 0)
                        {
                            articlePosition.PossiblePosition = true;
                        }
                        else
                        {
                            articlePosition.PossiblePosition = true;
                            // Starts from true and stops at the first tool of any program in the
                            // file that the adapter rejects.
                            foreach (Program machineProgram in Document.File.Programs)
                            {
                                foreach (ToolArticle programTool in machineProgram.ToolArticles.Where(tool => tool.Number > 0))
                                {
                                    if (!Document.DBMachineAdapter.IsCompatibleArticles(machineTool, programTool))
                                    {
                                        articlePosition.PossiblePosition = false;
                                        break;
                                    }
                                    articlePosition.PossiblePosition = true;
                                }
                                if (articlePosition.PossiblePosition == false)
                                    break;
                            }
                        }
                    }
                    else
                    {
                        articlePosition.PossiblePosition = false;
                    }
                }
            }
        }

        /// <summary>
        /// The base rule allows every removal; being virtual, a derived rule set can replace this
        /// check.
        /// </summary>
        public virtual bool TestRemoveTurningTool(ArticlePosition _ArticlePosition)
        {
            return true;
        }

        public virtual void UsablePosition(Program _Program)
        { 
        }

        public virtual void UsableToolArticle(Program _Program)
        { 
        }
    }
}
