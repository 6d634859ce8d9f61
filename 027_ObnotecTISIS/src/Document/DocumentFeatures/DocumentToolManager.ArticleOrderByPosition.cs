using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.DNCLib.DNCEvents;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.DNCConstants;
using Obnotec.TISIS.Service;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        /// <summary>
        /// Rebuilds each catalogue so articles holding a turret position come first, grouped by
        /// tool system id and then by position code, both ascending, followed by the unplaced
        /// articles in ascending position order. A null file or a file with no document is left
        /// untouched.
        /// </summary>
        public void ArticleOrderByPosition(PartFile _File)
        {
            if (_File == null || _File.GetErp1Document() == null)
            {
                return;
            }

            ObservableCollection<ToolSystemDisplay> toolSystemList = Context.ToolSystems.ToList().ConvertToToolSystemDisplay();
            foreach (ToolCatalog item in _File.GetOrderedToolCatalog())
            {               
                Dictionary<int, Dictionary<int, ToolArticle>> lastPositionArticle = new Dictionary<int, Dictionary<int, ToolArticle>>();
                List<ToolArticle> remainingArticles = new List<ToolArticle>();

                foreach (ToolArticle itemArticle in item.GetOrderedToolArticle())
                {
                    // Si la posición es superior al máximo de posiciones que nos ofrece la versión que estamos asignamos el artículo a los artículos sin posición
                    if (itemArticle.Position > LICENSE.MAX_POSITION)
                    {
                        remainingArticles.Add(itemArticle);
                        continue;
                    }

                    bool entroPorAlgunLadoPosible = false;

                    // Si ya tenemos la posición asignada vamos a buscar la posición mayor que el actual para añadir el artículo ordenados por posición, 
                    // en el cual el número de la posición mayor corresponde al sistema de torreta que se está ejecutando.
                    foreach (ToolSystemDisplay item2 in toolSystemList.Where(o => o.LastHolderType == ParametersMachine.TOOL_LASTHOLDERTYPE.ToString()))
                    {
                        // One article can match a position in several tool systems of the current
                        // holder type; it is then recorded under each of them and added to the
                        // catalogue once per match.
                        PositionDisplay position = item2.TotalPositions.FirstOrDefault(o => o.PositionNumber == itemArticle.Position);

                        if (position != null)
                        {
                            // Each tool system keeps its own map of position code to article, so
                            // equal codes in different systems don't collide.
                            if (!lastPositionArticle.TryGetValue(item2.ToolSystemId, out Dictionary<int, ToolArticle> listArt))
                            {
                                lastPositionArticle.Add(item2.ToolSystemId, new Dictionary<int, ToolArticle>());
                            }

                            listArt = lastPositionArticle[item2.ToolSystemId];

                            // Si no se ha ocupado la posición, se ocupa con el artículo actual
                            if (!listArt.ContainsKey(position.PositionCode))
                            {
                                listArt[position.PositionCode] = itemArticle;
                            }
                            else
                            {
                                // Si se ha ocupado la posición, se lanza una excepción porque ya se ha asignado a otro artículo anteriormente
                                throw new DuplicatedPositionException(listArt[position.PositionCode], itemArticle);
                            }

                            entroPorAlgunLadoPosible = true;
                        }
                    }

                    // Si no se ha encontrado ninguna posición que se corresponda con el sistema de torreta actual, 
                    // se incluye el artículo en el conjunto de artículos que no se han podido asignar a ningún sistema de torreta.
                    if (!entroPorAlgunLadoPosible)
                    {
                        remainingArticles.Add(itemArticle);
                    }
                }

                // Añadimos primero los artículos con posición ordenados por ella
                item.Clear();
                foreach (KeyValuePair<int, Dictionary<int, ToolArticle>> entry in lastPositionArticle.OrderBy(o => o.Key))
                {
                    foreach (KeyValuePair<int, ToolArticle> entryArt in entry.Value.OrderBy(o => o.Key))
                        item.Add(entryArt.Value);
                }


                // Añadimos los artículos que no tienen una posición asociada después
                foreach (ToolArticle itemArticle in remainingArticles.OrderBy(o => o.Position))
                {
                    // Only articles beyond the licensed maximum are flagged. Articles that are
                    // within range but match no tool system are appended without the flag.
                    if (itemArticle.Position > LICENSE.MAX_POSITION)
                    {
                        itemArticle.HasFullPositions = true;
                    }
                    item.Add(itemArticle);
                }

            }
        }

        /// <summary>
        /// Función para obtener los artículos de herramienta de un fichero.
        /// </summary>
        /// <param name="_Content" >Contenido del fichero</param>
        /// <param name="_MachineType" >Tipo de máquina</param>
        /// <param name="_FileName" >Nombre de fichero</param>
        /// <returns>Listado de artículos de herramienta</returns>
        public List<ToolArticle> GetToolCatalog(string _Content, EnumMachineType _MachineType, string _FileName)
        {
            // The extension comparison is case-sensitive and ordinal, so an upper-case extension
            // falls through to the generic parser branch.
            string currentFileExtension = Path.GetExtension(_FileName);

            try
            {
                PartFile file = null;
                List<ToolArticle> toolArticle = new List<ToolArticle>();
                if (currentFileExtension.Equals(PTODocument.PTO_FILE_EXTENSION))
                {
                    file = PTODocument.Current.CreatePartFileFromPROG(_Content);
                }
                else if (currentFileExtension.Equals(WorkProgramDocument.FILE_EXTENSION))
                {
                    TIWXFile _File = WorkProgramDocument.ReadTIWXFile(_FileName);
                    // An unreadable work program leaves the file null; the next dereference then
                    // throws and ends up in the catch, returning null.
                    if (_File != null)
                    {
                        DNCParserBase parser = TemplateManager.ObtName(_MachineType);
                        file = new PartFile();
                        Program program = parser.ParsingProgram(file, WorkProgramDocument.Translate(_File));
                        file.ProgramList.Add(program);
                    }
                }
                else
                {
                    DNCParserBase parser = TemplateManager.ObtName(_MachineType);
                    file = new PartFile();
                    Program program = parser.ParsingProgram(file, _Content);
                    file.ProgramList.Add(program);
                }

                // The document has to be attached before loading, and the catalogue ordering runs
                // after the load, so the articles read below come out in that order.
                file.SetErp1Document(this.GetDocumentTyped<ToolDocument>());
                file.Load(false, false);
                this.ArticleOrderByToolCatalog(file);


                foreach (ToolCatalog item in file.GetOrderedToolCatalog())
                {
                    foreach (ToolArticle item2 in item.GetOrderedToolArticle())
                    {
                        // Each article is stamped with its catalogue id so the flat list still
                        // records where it came from.
                        item2.ToolCatalogID = item.ID;
                        toolArticle.Add(item2);
                    }
                }

                // Temporary files are deleted only on the success path, so a failure after the PTO
                // file is created leaves them in place.
                if (currentFileExtension.Equals(PTODocument.PTO_FILE_EXTENSION))
                {
                    file.DeleteTemporaryFiles();
                }

                return toolArticle;
            }
            catch (Exception ex)
            {
                // Every failure is logged and shown as a warning, and the method returns null
                // rather than throwing, so callers must handle a null result.
                TISISExceptionHandler.HandleException(ExceptionSourceAndTarget.GetInstance(), ex, EventLogListBase.CONTENT_PTO_LIST_ID_EVENT, EventLogEntryType.Error, (int)ErrorCategoryFunctionality.FunctionalityIdentifier);
                MessageBoxResult result = MessageBoxHelper.ShowWarning(Translate.Base.FUNCTIONALITY_NOT_AVAILABLE_MESSAGE, Translate.Base.FUNCTIONALITY_NOT_AVAILABLE_TITLE, MessageBoxButton.OK, MessageBoxImage.Warning);
                return null;
            }
        }
        /// <summary>
        /// Builds a fresh rule state from the owner's context, file, document and directory for one
        /// catalogue; the article may be null when the rules act on the whole catalogue.
        /// </summary>
        private ArticleRulesBase CreateArticleRules(ToolCatalog toolCatalog, ToolArticle toolArticle)
        {
            ArticleRulesBase state = Owner.Context.GetArticleRules();
            state.SetContext(Owner.Context);
            state.SetPartFile(Owner.File);
            state.SetErp1Document(Owner.Erp1Document);
            state.SetDirectory(Owner.Directory);
            state.SetToolCatalog(toolCatalog);
            state.SetToolArticle(toolArticle);
            return state;
        }
        private void ApplyArticleRulesToCatalogs()
        {
            // A new rule state is created for every catalogue, so no article-level setting carries
            // over from one catalogue to the next.
            foreach (ToolCatalog item in Owner.File.GetOrderedToolCatalog())
            {
                ArticleRulesBase state = CreateArticleRules(item, null);
                state.ArticleOrderByToolCatalog(item);
            }
        }
    }
}
