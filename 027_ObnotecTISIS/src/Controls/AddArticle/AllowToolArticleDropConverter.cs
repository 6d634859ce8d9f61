/*
 * Decides for a multi-binding whether an article may be dropped onto a position. Convert reads
 * four bound values in a fixed order (a selected-article flag, the target position, an article ID
 * and the tool-system list) and returns true or false. ConvertBack always throws, so the converter
 * works one way only.
 */
using Obnotec.TISIS.Database.Model;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.AddArticle
{
    public class AllowToolArticleDropConverter : IMultiValueConverter
    {
        #region Constructor

        public AllowToolArticleDropConverter()
        {
        }

        #endregion

        #region Functions

        public object Convert(object[] _Values, Type _TargetType, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Too few or too many values, or any value of the wrong type such as an unset binding
            // source, yields false, so the drop stays disabled instead of throwing.
            if (_Values.Count() != 4 || !(_Values[0] is bool) || !(_Values[1] is PositionDisplay) || !(_Values[2] is int) || !(_Values[3] is ObservableCollection<ToolSystemDisplay>))
            {
                return false;
            }

            bool selectedArticle = (bool)_Values[0];
            PositionDisplay position = _Values[1] as PositionDisplay;
            int articleID = (int)_Values[2];
            ObservableCollection<ToolSystemDisplay> toolSystemArticles = _Values[3] as ObservableCollection<ToolSystemDisplay>;

            // When the flag is set, the drop is allowed at once and the ID and tool-system list
            // are not looked at.
            if (selectedArticle)
            {
                // if we got a final article go on and drop
                return true;
            }
            else
            {
                // if we have a selection of a machine article look for the corresponding tool-system-article
                ToolSystemDisplay toolSystemArticle = toolSystemArticles.FirstOrDefault(_ToolSystem => _ToolSystem.ArticleParameter.ID == articleID);
                // With no tool system whose article ID matches, or no position in it with the
                // target's ID, the result falls through to false.
                if (toolSystemArticle != null)
                {
                    PositionDisplay toolpot = toolSystemArticle.Positions.FirstOrDefault(_Position => _Position.ID == position.ID);
                    if (toolpot != null)
                    {
                        // Example: if the matching pot is locked and the target is of type eTP,
                        // the result is true; an unlocked pot, or a locked pot on any other
                        // position type, gives false.
                        if (toolpot.IsLocked && position != null)
                        {
                            if (position.PositionType == EnumBackend.EnumPositionType.eTP)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
