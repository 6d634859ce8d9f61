// The older service layer the tools view's article adding (ToolsMainView.cs, OpenAddToolArticleWindow)
// is written against: Service.Right (the application options), Service.User (the logged-on user and
// the check of a right the options do not grant), Service.PartFile (the part shown), Service.ToolPart
// (the articles of the part's catalogues) and Service.Database / Database (the part's catalogues and the
// document's tool systems). Nested in the view: Obnotec.TISIS.Service and Obnotec.TISIS.Database are
// namespaces elsewhere.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS
{
    /// <summary>The kinds of access a user right grants.</summary>
    public enum EnumRight
    {
        RightReadAccess = 0,
        RightWriteAccess = 1,
    }

    /// <summary>The logical rights the user checks name.</summary>
    public enum EnumLogicalRight
    {
        LogicalRightApplicationOption_Advanced = 0,
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The part's catalogues and the document's tool systems.</summary>
    public sealed class ToolsDatabase
    {
        private readonly Document.ProgramDocumentBase m_Document;

        public ToolsDatabase(Document.ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The catalogue of the part with the id; null when the part has none.</summary>
        public ToolCatalog ToolCatalogGetById(int _Id)
        {
            return m_Document != null && m_Document.PartFile != null ? m_Document.PartFile.ToolCatalogs.FirstOrDefault(_C => _C.Id == _Id) : null;
        }

        /// <summary>The tool systems shown for the document.</summary>
        public IEnumerable<ToolSystemDisplay> ToolSystemsGetEnabled()
        {
            return m_Document != null && m_Document.ToolSystems != null ? m_Document.ToolSystems : Enumerable.Empty<ToolSystemDisplay>();
        }
    }

    public partial class ToolsMainView
    {
        private static Document.ProgramDocumentBase ShownDocument
        {
            get { return MainViewModel.Instance != null ? MainViewModel.Instance.Model : null; }
        }

        private static class Service
        {
            public static class Right
            {
                public static Obnotec.TISIS.Right.RightManagerAccess CurrentState => Obnotec.TISIS.Service.Right.CurrentState;

                public static class RightService
                {
                    public static bool HasRightForOption(Obnotec.TISIS.Right.RightManagerAccess _State, Obnotec.TISIS.Right.EnumApplicationOption _Option)
                    {
                        return Obnotec.TISIS.Service.Right.RightService.HasRightForOption(_State, _Option);
                    }
                }
            }

            public static class Machine
            {
                public static class MachineService
                {
                    /// <summary>The machine's turning state (<see cref="Obnotec.TISIS.Service.Machine.MachineService.MachineTurningState"/>).</summary>
                    public static MachineLogic.EnumMachineLogicTurningState MachineTurningState
                    {
                        get { return Obnotec.TISIS.Service.Machine.MachineService.MachineTurningState; }
                        set { Obnotec.TISIS.Service.Machine.MachineService.MachineTurningState = value; }
                    }

                    public static event EventHandler MachineTurningStateChanged
                    {
                        add { Obnotec.TISIS.Service.Machine.MachineService.MachineTurningStateChanged += value; }
                        remove { Obnotec.TISIS.Service.Machine.MachineService.MachineTurningStateChanged -= value; }
                    }
                }
            }

            public static class User
            {
                public static class UserService
                {
                    /// <summary>The logged-on user (null before anyone logs on).</summary>
                    public static global::TISIS.UserRights.Data.Users.User CurrentConnectedUser => UserSecurityManager.Instance.User;

                    /// <summary>
                    /// Checks that the user holds the right on the logical right (which users hold it is not in the
                    /// sources: the rights manager has no such right, so the action is always refused).
                    /// </summary>
                    public static void CheckConnectedUserHasRight(global::TISIS.UserRights.Data.Users.User _User, EnumRight _Right, string _UserName, string _Message, EnumLogicalRight _LogicalRight)
                    {
                        throw new NotSupportedException("UserService.CheckConnectedUserHasRight: the users holding the logical right are not in the source.");
                    }
                }
            }

            public static class PartFile
            {
                public static class PartService
                {
                    /// <summary>The part of the program shown.</summary>
                    public static Obnotec.DNCLib.Part.Data.PartFile PartFile => ShownDocument != null ? ShownDocument.PartFile : null;
                }
            }

            public static class ToolPart
            {
                public static class ToolService
                {
                    /// <summary>The articles of the shown part's catalogues.</summary>
                    public static IEnumerable<ToolArticle> Tools
                    {
                        get
                        {
                            Obnotec.DNCLib.Part.Data.PartFile l_Part = PartFile.PartService.PartFile;
                            return l_Part != null ? l_Part.ToolCatalogs.SelectMany(_C => _C.ToolArticles).ToList() : new List<ToolArticle>();
                        }
                    }

                    /// <summary>The installed supports (<see cref="Obnotec.TISIS.Controls.SupportManagement.SupportsSettingsFile.ToolsSupports"/>).</summary>
                    public static IEnumerable<Obnotec.TISIS.Controls.SupportManagement.SupportSettings> ToolSupports
                    {
                        get
                        {
                            var l_Supports = Obnotec.TISIS.Controls.SupportManagement.SupportsSettingsFile.Instance.ToolsSupports;
                            return l_Supports != null ? l_Supports : Enumerable.Empty<Obnotec.TISIS.Controls.SupportManagement.SupportSettings>();
                        }
                    }

                    /// <summary>Shows the article just added in the view: the view shows the catalogue that holds it.</summary>
                    public static void ToolArticleAdd(ToolArticle _Article, ToolsMainView _View)
                    {
                        Obnotec.DNCLib.Part.Data.PartFile l_Part = PartFile.PartService.PartFile;
                        if (_Article == null || _View == null || l_Part == null)
                        {
                            return;
                        }
                        ToolCatalog l_Catalog = l_Part.ToolCatalogs.FirstOrDefault(_C => _C.ToolArticles.Contains(_Article));
                        if (l_Catalog != null)
                        {
                            _View.ToolsCatalog = l_Catalog;
                        }
                    }

                    /// <summary>Adds the article to the catalogue (nothing without a catalogue).</summary>
                    public static void AddToolArticle(ToolArticle _Article, ToolCatalog _Catalog)
                    {
                        if (_Article != null && _Catalog != null && !_Catalog.ToolArticles.Contains(_Article))
                        {
                            _Catalog.ToolArticles.Add(_Article);
                        }
                    }
                }
            }

            public static class Database
            {
                public static class DatabaseService
                {
                    public static ToolsDatabase GetDatabase() => new ToolsDatabase(ShownDocument);
                }
            }
        }

        private static class Database
        {
            public static class DatabaseService
            {
                public static ToolsDatabase GetDatabase() => new ToolsDatabase(ShownDocument);
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.SupportManagement
{
    public partial class SupportSettings
    {
        /// <summary>The support's id: the tool (article) it is set for (<see cref="ToolId"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Id
        {
            get { return ToolId; }
        }

        /// <summary>The support's code: its number (<see cref="SupportNumber"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int SupportCode
        {
            get { return SupportNumber; }
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class UserNamesCatalog
    {
        extension(global::TISIS.UserRights.Data.Users.User _User)
        {
            /// <summary>The user's logon name (<see cref="global::TISIS.UserRights.Data.Users.User.InitialUserName"/>).</summary>
            public string Username => _User.InitialUserName;
        }
    }
}
