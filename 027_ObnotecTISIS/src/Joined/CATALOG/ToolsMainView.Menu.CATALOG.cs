// Names the tools view's parts (ToolsMainView.EnableTool.cs, .Drop, .ClipboardCommands) and the active tool template call that
// stand nowhere: the main menu following the pasted tool (MainMenu, ConstantConvert, Tool.Algo), the shell
// accepting a tool dropped from the library (Navigator), the backend's command manager a new geometry is
// tracked by (BackendServiceManager), the differences between an enabled machine tool and its article's
// tool (DiffTool) and the registration of a geometry added to an article's tool (MainViewModel.AddGeometry).
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The way from the view to the shell (the main view model) showing it.</summary>
        public ToolsNavigator Navigator
        {
            get { return new ToolsNavigator(MainViewModel ?? Obnotec.TISIS.MainViewModel.Instance); }
        }

        /// <summary>The main menu: it follows the tool the view pastes.</summary>
        private static class MainMenu
        {
            /// <summary>The main view model shows the tool as the selected one.</summary>
            public static void UpdateSelectTool(IView _View, EnumToolType _Type, Tool _Tool)
            {
                Obnotec.TISIS.MainViewModel l_Main = Obnotec.TISIS.MainViewModel.Instance;
                if (l_Main != null)
                {
                    l_Main.SelectedTool = _Tool;
                }
            }
        }

        /// <summary>The conversions of the tool's technology values.</summary>
        private static class ConstantConvert
        {
            /// <summary>The technology (algorithm) orientation of a tool: named by its tool type.</summary>
            public static EnumToolType ToTechnologyAlgoOrientedType(EnumToolType _Algo)
            {
                return _Algo;
            }
        }

        /// <summary>The backend the machine tools are set through.</summary>
        private static class BackendServiceManager
        {
            /// <summary>The command manager of the shown part, which tracks the machine tools' edits.</summary>
            public static CommandManager.CommandManager ServiceContract
            {
                get
                {
                    Obnotec.TISIS.MainViewModel l_Main = Obnotec.TISIS.MainViewModel.Instance;
                    return l_Main != null && l_Main.Model != null && l_Main.Model.PartFile != null ? l_Main.Model.PartFile.CommandManager : null;
                }
            }
        }

        /// <summary>The differences between the tools set on the machine and the tools of their articles.</summary>
        private static class DiffTool
        {
            private static readonly Dictionary<string, List<string>> s_Differences = new Dictionary<string, List<string>>();

            /// <summary>The names of the values in which the machine tool of the name differs from its article's tool.</summary>
            public static IList<string> GetDifferences(string _Name)
            {
                List<string> l_Differences;
                return _Name != null && s_Differences.TryGetValue(_Name, out l_Differences) ? l_Differences : new List<string>();
            }

            /// <summary>Compares the machine tool with the article's tool of the same number and records the differences under the name.</summary>
            public static void RefreshDiffTool(string _Name, ToolArticle _Article, Tool _Tool)
            {
                if (_Name == null)
                {
                    return;
                }
                List<string> l_Differences = new List<string>();
                Tool l_ArticleTool = _Article != null && _Tool != null ? _Article.Tools.FirstOrDefault(_T => _T.ToolNumber == _Tool.ToolNumber) : null;
                if (l_ArticleTool == null)
                {
                    l_Differences.Add("ToolNumber");
                }
                else
                {
                    if (l_ArticleTool.Description != _Tool.Description)
                    {
                        l_Differences.Add("Description");
                    }
                    if (l_ArticleTool.Geometries.Count != _Tool.Geometries.Count)
                    {
                        l_Differences.Add("Geometries");
                    }
                }
                s_Differences[_Name] = l_Differences;
            }
        }
    }

    /// <summary>The way from a tools view to the shell (the main view model).</summary>
    public sealed class ToolsNavigator
    {
        public ToolsNavigator(MainViewModel _ShellViewModel)
        {
            ShellViewModel = _ShellViewModel;
        }

        public MainViewModel ShellViewModel { get; private set; }
    }

    internal static class ToolAlgoNames
    {
        extension(Tool _Tool)
        {
            /// <summary>The tool's technology (algorithm): its tool type.</summary>
            public EnumToolType Algo => _Tool.ToolType;
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>A tool dropped from the library is taken into the catalogue: the library flyout closes.</summary>
        public void AcceptTool()
        {
            if (LibraryManager != null)
            {
                LibraryManager.IsOpened = false;
            }
        }
    }
}
