using System;
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Names under which the add-article window and the tool system view build and run the rules:
    /// each stands for the declared member that does the same work.
    /// </summary>
    public partial class ArticleRulesBase
    {
        /// <summary>
        /// A fresh rule object of the class the machine of this type uses (the machine keeps its own
        /// instance, so the window's settings do not reach it); the base rules when no machine is known.
        /// </summary>
        public static ArticleRulesBase Create(EnumMachineType _MachineType)
        {
            ArticleRulesBase l_MachineRules = DatabaseManager.GetMachine(_MachineType)?.ArticleRules;
            return l_MachineRules == null ? new ArticleRulesBase() : (ArticleRulesBase)Activator.CreateInstance(l_MachineRules.GetType());
        }

        public void SetMachineType(EnumMachineType _MachineType)
        {
            Machine = DatabaseManager.GetMachine(_MachineType) as MachineBase;
        }

        public PartFile ToolData { get => File; set => File = value; }

        public PartFile Part { get => File; set => File = value; }

        public ToolArticle SelectedArticle { get => UsedToolArticle; set => UsedToolArticle = value; }

        public bool IsAvailable(int _DisplayGroup) => ListViewItemEnable(_DisplayGroup);

        public void Gotodisplay() => SetPossiblePosition();

        public bool CanDisplaySystem(ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays, ToolSystemDisplay _NextToolSystemDisplay) => VisibleToolSystem(_ToolSystemDisplays, _NextToolSystemDisplay);

        public bool IsValid(PositionDisplay _PositionDisplay) => TestRemoveTurningTool(_PositionDisplay);

        public void UpdateArticles(ToolCatalog _ToolCatalog) => UsableToolArticle(_ToolCatalog);

        public void Update() => UsablePosition(UsedToolCatalog);
    }
}
