using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Obnotec.DNCLib.Part.Data;

using Obnotec.TISIS.Document;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.ArticleRules
{
    //Méthodes obligatoires:

    //SetPossiblePosition();                //Positions possibles lorsqu'on déplace un article,  PossiblePosition = true ou false
    //UsablePosition();                     //Ajout d'un outil en position. Affectation de UsablePosition Propriété de ToolSystem. Modifier les ArticlePosition concernés (Position du bas, qui est bloqué par l'article, doit être Unused)
    //UsableToolArticle();                  // Changement de numéro d'article en position à situé sur le ToolSystem. Affectation de UsableToolArticle (Propriété d'ArticlePosition) pour toutes les positions y compris la position de l'article

    //bool ListViewItemEnable(int displayGroup);      //Lorsqu'onasélectionné un article dans la zone Lister, cette méthode renvoie, pour une position donnée d'un des ToolSystem de la machine, si l'article est compatible (dans le cas de quelques articles uniquement : article 600, 610 ou 630)
    //bool TestRemoveTurningTool(ArticlePosition articlePosition);      //Vérifie si on peut retirer l'article et les articles qui y sont liés


    public class DT13_5ArticleRules : ArticleRulesBase
    {
        //Constructeur par défaut
        private
        Dictionary<string, List<int>> PossRule;
        /// <summary>
        /// Ruled article numbers that may not be stacked directly on top of one another in 51..53.
        /// </summary>
        private List<string> specialcase;
         public DT13_5ArticleRules()
        {

        }


        //Constructeur
        public DT13_5ArticleRules(ProgramDocument _Document, Program _Program, ToolArticle _ToolArticle)
            : base(_Document, _Program, _ToolArticle)
        {
            //USAGE
            // Clef ; numéro de l'article
            //valeur ; Position auquel on peut l'ajouter
            PossRule = new Dictionary<string, List<int>>()
            {
                { "600", new List<int>(){54}} ,
                { "610", new List<int>(){54}} ,
              
            };

            specialcase = new List<string>(){"610"};
           

           
        }



        /// <summary>
        /// Tells whether the selected article can go somewhere in the given display group of this
        /// path. The loops stop at the first acceptable position, so a single match is enough. With
        /// no tool systems the method returns true, because isOk keeps its starting value.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {

           
            var toolsystems = Document. ToolSystems.Where(t => t.PathNumber == UsedProgram.Path && t.DisplayGroup == _DisplayGroup);
            {
                bool isOk = true;
                foreach (var ts in toolsystems)
                {
                    isOk = true;


                    foreach (var ap in ts.ArticlePositions)
                    {
                       
                        isOk = true;
                        var machinearticles = Document.MachineArticles.Where(mt => mt.Number == UsedToolArticle.Number && mt.PathNumber == UsedProgram.Path && mt.Position == ap.Position);
                        var machinearticlesPosition = machinearticles as IList<ToolArticle> ?? machinearticles.ToList();
                        // The position has no machine article with this number; isOk stays false
                        // unless a later position succeeds.
                        if (!machinearticlesPosition.Any()) {isOk = false;}

                        foreach (var ma in machinearticlesPosition)
                        {
                            isOk = true;

                            if (  ap.PositionState==EnumPositionState.UnUsed)
                            {

                                foreach (var cpd in UsedProgram.ToolArticles)
                                {
                                    if (Document.DBMachineAdapter.IsCompatibleArticles(ma, cpd) == false) 
                                        { 
                                            isOk = false;
                                            break; 
                                        }
                                }
                                if (isOk == true)  
                                {
                                    // Counts the machine articles of this number whose first tool
                                    // matches a program article with the same number. When every
                                    // one of them is already in the program, there is nothing new
                                    // to add.
                                    int numStop=0;
                                    foreach (var outilBuild in machinearticlesPosition)
                                    {
                                        foreach (var ta in UsedProgram.ToolArticles)
                                        {
                                            if (ta.Tools.Count > 0)
                                            {
                                                if (outilBuild.Tools.Count > 0)
                                                {
                                                    if (ta.Number == outilBuild.Number)
                                                    {
                                                        if (ta.Tools[0].ToolNumber == outilBuild.Tools[0].ToolNumber)
                                                        {
                                                            numStop++;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Only articles that have tools are counted; an article with
                                    // an empty Tools list is never matched and so never blocks.
                                    if (numStop==machinearticlesPosition.Count())
                                        isOk = false;
                                    
                                }

                                if (isOk == true) {
                                    isOk = TestPossibleAdding(ma, ap);
                                }
                            }
                            else
                            {
                                isOk = false;
                                //position déjà renseignée par un autre article
                            }
                            if (isOk == true)   
                                break;  
                        }
                        if (isOk == true)   
                            break; 
                    }
                    if (isOk == true)   
                        break;

                }
                return isOk;
            }
        }


        /// <summary>
        /// Despite the name, returns the position with exactly this number, searching the tool
        /// systems of the program's path in order and taking the first match; null when no tool
        /// system has it.
        /// </summary>
        private ArticlePosition SearchNextArticlePosition(int _position)
        {
            foreach (var ts in Document.ToolSystems.Where(t => t.PathNumber == UsedProgram.Path))
            {
                ArticlePosition ap = ts.ArticlePositions.FirstOrDefault(a => a.Position == _position);
                if (ap != null)
                    return ap;
            }
            return null;
        }


        

        //canAddInPosition
        private bool TestPossibleAdding(ToolArticle _ToolArticleMachine, ArticlePosition _ApPos)
        {
            bool Allow = true;
            // Article numbers are compared as invariant-culture strings because PossRule and
            // specialcase are keyed by text.
            bool isSpecialCase = specialcase.Contains(_ToolArticleMachine.Number.ToString(CultureInfo.InvariantCulture));

            if ((PossRule.ContainsKey(_ToolArticleMachine.Number.ToString(CultureInfo.InvariantCulture))) || (isSpecialCase))
            {
                var rule = PossRule.FirstOrDefault(r => r.Key == _ToolArticleMachine.Number.ToString(CultureInfo.InvariantCulture));
                if (rule.Value != null)
                {
                    if (rule.Value.Contains(_ApPos.Position))
                        return true;    // Si la position de l'article à ajouter est définit dans les règles, on le permet
                }


                //Pour chaque article dont la position est inférieure à 54 ET supérieure à 51
                if (_ApPos.Position < 54 && _ApPos.Position >= 51)
                {
                    var ArticlesPosition = SearchNextArticlePosition(_ApPos.Position + 1);
                    if (ArticlesPosition != null)
                    {
                        // An unused or unusable n+1 leaves nothing for the article at n to rely
                        // on, so the placement is refused.
                        if ((ArticlesPosition.PositionState != EnumPositionState.UnUsed) && (ArticlesPosition.UsablePosition))
                        {
                            if (!PossRule.ContainsKey(ArticlesPosition.ArticleNumber))
                            {
                                Allow = false;                          //Si l'article en position n+1 peut être en n, il est certain que l'article à placer peut également se placer en n
                            }
                            else
                            {
                                if (isSpecialCase && specialcase.Contains(ArticlesPosition.ArticleNumber))
                                { 
                                    Allow = false; 
                                }
                                //s'il contient la valeur d'article 610, on retourne false !
                                //Si 610 alors retour false !
                            }
                        }
                        else
                        {
                            Allow = false;                          //Si l'article en position n+1 ne peut pas être en n, il est certain que l'article à placer ne pourra être qu'à la dernière position avant n+1
                        }
                    }//If
                    else
                    {
                        Allow = false;
                    }
                }//If

            }//If
            return Allow;
        }




        /// <summary>
        /// Marks every position of every tool system with PossiblePosition. A position is possible
        /// only if a machine article with the selected number exists there on this program's path,
        /// it is compatible with every article already in the program, and TestPossibleAdding
        /// accepts it. Nothing changes when no article is selected.
        /// </summary>
        public override void SetPossiblePosition()
        {
         

            if (UsedToolArticle != null)
            {
                foreach (ToolSystem ts in Document.ToolSystems) //  Pour tous les ToolSystem
                {
                    foreach (ArticlePosition ap in ts.ArticlePositions)   // Pour chaque article du document (machine)
                    {
                        ToolArticle TaMachine = Document.MachineArticles.FirstOrDefault(tam => ts.PathNumber == UsedProgram.Path && tam.Number == UsedToolArticle.Number && tam.PathNumber == UsedProgram.Path && tam.Position == ap.Position);
                        if (TaMachine != null)
                        {
                            // With an empty program there is nothing to check compatibility
                            // against, so the position is accepted before the adding rules.
                            switch (UsedProgram.ToolArticles.Count)
                            {
                                case 0:
                                   ap.PossiblePosition = true;
                                    break;
                                default:
                                    
                                   
                                    foreach (var cpd in UsedProgram.ToolArticles)
                                    {
                                        if (Document.DBMachineAdapter.IsCompatibleArticles(TaMachine, cpd) == false)
                                        {
                                            ap.PossiblePosition = false;
                                            break;
                                        }
                                        else
                                        {
                                            ap.PossiblePosition = true;
                                        }
                                    }
                                    
                                    
                                    break;

                            }
                            if (ap.PossiblePosition)
                            {
                                // The adding rules run only after compatibility passed; they can
                                // turn a compatible position back to false but never the reverse.
                                ap.PossiblePosition = TestPossibleAdding(TaMachine, ap);
                            }
                        }
                        else
                        {
                          ap.PossiblePosition = false;
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the article sits on its ruled position or at 52 or 53, and the
        /// nearest non-deactivated position below it holds another ruled article. Any other case, a
        /// null argument included, allows removal.
        /// </summary>
        public override bool TestRemoveTurningTool(ArticlePosition _ArticlePosition)
        {
            if (_ArticlePosition != null)
            {
                if (_ArticlePosition.ArticleNumber != null)
                {
                    var PosOfRules = PossRule.FirstOrDefault(r => r.Key == _ArticlePosition.ArticleNumber);
                    if (PosOfRules.Value != null)
                    {
                        if ((PosOfRules.Value.Contains(_ArticlePosition.Position))
                        || ((_ArticlePosition.Position <= 53 && _ArticlePosition.Position > 51)))                       // on passe outre les positions destinées spécialement au 661(600) et 281(610)
                        {
                            var PosToTest = SearchNextArticlePosition(_ArticlePosition.Position - 1);
                            if (PosToTest != null)
                            {

                                // Deactivated positions are skipped going downward. When the
                                // search runs past the lowest existing position, nothing depends
                                // on the article and removal is allowed.
                                while (PosToTest.PositionState == EnumPositionState.Deactivate)
                                {
                                    PosToTest = SearchNextArticlePosition(PosToTest.Position - 1);
                                    if (PosToTest==null)
                                    {
                                        return true;
                                    }
                                }
                                var PosOfRules1 = PossRule.FirstOrDefault(r => r.Key == PosToTest.ArticleNumber);
                                if (PosOfRules1.Value != null)
                                {
                                    return false; //Si en position n-1 se trouve un outil incompatible, on ne peut pas retirer le faux rond, car position impossible
                                }
                            }

                        }
                    }
                }
            }
            return true;
        }




        /// <summary>
        /// Clears UsablePosition at a ruled article in 51..53 when the next position does not
        /// support it. The next position is either n+1, or n+2 when n+1 is deactivated.
        /// </summary>
        public override void UsablePosition(Program _Program)
        {
            // Articles are processed from the highest position down, so the article at n+1 has
            // already been evaluated when the one at n is examined; its UsablePosition result
            // feeds the test for n.
            foreach (var item in _Program.ToolArticles.OrderByDescending(ta => ta.Position))   //Pour chaque article du document (machine)
            {
                if (PossRule.ContainsKey(item.Number.ToString(CultureInfo.InvariantCulture)))       //test si l'article fait partie des règles d'usages ("600" ou "610")
                {
                    var rule = PossRule.FirstOrDefault(r => r.Key == item.Number.ToString(CultureInfo.InvariantCulture));
                    if (rule.Value != null)
                    {
                        if (rule.Value.Contains(item.Position))
                        {
                            continue;
                        }
                    }

                    if (item.Position < 54 && item.Position >= 51) //Pour chaque article dont la position est inférieure à 54 ET supérieure à 51
                    {
                        ArticlePosition ArticlesPosition = SearchNextArticlePosition(item.Position + 1);
                        // Only a single deactivated position is skipped. The lookup result is used
                        // without a null check, so n+1, and n+2 when reached, must exist on this
                        // path.
                        if (ArticlesPosition.PositionState==EnumPositionState.Deactivate)
                        {
                            //on parcourt
                            ArticlesPosition = SearchNextArticlePosition(item.Position + 2);
                        }
                        // The article at n stays usable only when the position above holds a ruled
                        // article that is itself still usable.
                        if ((ArticlesPosition.ArticleNumber == null) || (!PossRule.ContainsKey(ArticlesPosition.ArticleNumber)) || (ArticlesPosition.UsablePosition == false))
                        {
                            // The flag is set on the position that holds the article itself, found
                            // again by its own number.
                            SearchNextArticlePosition(item.Position).UsablePosition = false;    //Si l'article en position +1 des position 600 ou 610 ne peut pas être en n, pour la position 600 ou 610 il est inutilisable
                        }
                    }
                }
            }
        }

        public override void UsableToolArticle(Program _Program)
        {
            // Runs from the highest position down so that the UsableToolArticle of the article at
            // n+1 is already final when n reads it. Every article starts as usable and is only
            // turned off below.
            foreach (var item in _Program.ToolArticles.OrderByDescending(ta => ta.Position))   //Pour chaque article du programme
            {
                item.UsableToolArticle = true;
                if (PossRule.ContainsKey(item.Number.ToString(CultureInfo.InvariantCulture)))       //test si l'article fait partie des règles d'usages ("600" ou "610")
                {

                    var rule = PossRule.FirstOrDefault(r => r.Key == item.Number.ToString(CultureInfo.InvariantCulture));
                    if (rule.Value != null)
                    {
                        if (rule.Value.Contains(item.Position))
                        {
                            continue;
                        }
                    }

                    if (item.Position < 54 && item.Position >= 51) //Pour chaque article dont la position est inférieure à 54 ET supérieure à 51
                    {
                        ArticlePosition ArticlesPosition = SearchNextArticlePosition(item.Position + 1);
                        if (ArticlesPosition.PositionState == EnumPositionState.Deactivate)
                        {
                            ArticlesPosition = SearchNextArticlePosition(item.Position + 2);
                        }
                        // An empty position above leaves the article unusable. A ruled article
                        // above is enough only when its own ToolArticle is still usable, which
                        // relies on the descending order.
                        if (ArticlesPosition.ArticleNumber != null)
                        {
                            if ((PossRule.ContainsKey(ArticlesPosition.ArticleNumber)
                                && ArticlesPosition.ToolArticle.UsableToolArticle))
                            {
                                continue;
                            }
                        }
                        item.UsableToolArticle = false;
                    }
                }
            }
        }
    }
}
