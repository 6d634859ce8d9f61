// Names the document tool manager sets on the tool number window.
using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools.ToolNumberEdition
{
    public partial class EditToolNumberWindow
    {
        private bool _WithAddition;
        private bool _WithCatalogEdition;

        /// <summary>The window may also add a new tool.</summary>
        public bool WithAddition
        {
            get => _WithAddition;
            set
            {
                _WithAddition = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The modification is also applied to the tool catalog article.</summary>
        public bool WithCatalogEdition
        {
            get => _WithCatalogEdition;
            set
            {
                _WithCatalogEdition = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The article that receives the modification (<see cref="ToolArticle"/>).</summary>
        public ToolArticle TargetToolArticle
        {
            get => ToolArticle;
            set => ToolArticle = value;
        }

        /// <summary>The tool selected in the window (<see cref="Tool"/>).</summary>
        public Tool SelectedTool
        {
            get => Tool;
            set => Tool = value;
        }

        /// <summary>The tool number modifications shown in the window (<see cref="ToolNumberModifications"/>).</summary>
        public List<ToolNumberModification> SourceToolModification
        {
            get
            {
                if (ToolNumberModifications == null)
                    ToolNumberModifications = new List<ToolNumberModification>();
                return ToolNumberModifications;
            }
        }
    }
}
