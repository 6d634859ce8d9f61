// The notice a program view model gives when its modified state or header changed.
namespace Obnotec.TISIS.Document.ViewModel
{
    /// <summary>Which information of a program view model changed.</summary>
    public enum InformationChanged
    {
        IsModified,
        Header
    }

    public partial class ProgramViewModel
    {
        /// <summary>
        /// Raises the change notification of each given information of the view model
        /// (IsModified: the modified indicator; Header: the header display).
        /// </summary>
        public void InformationChanged(ProgramViewModel _Source, params Obnotec.TISIS.Document.ViewModel.InformationChanged[] _Changes)
        {
            ProgramViewModel target = _Source ?? this;
            foreach (Obnotec.TISIS.Document.ViewModel.InformationChanged change in _Changes)
            {
                target.OnPropertyChanged(change.ToString());
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using Obnotec.TISIS.Document.ViewModel;

    /// <summary>Application-wide paths the program documents share.</summary>
    public partial class ProgramApplicationContext
    {
        private static readonly ProgramApplicationContext s_Current = new ProgramApplicationContext();

        /// <summary>The one context of the application.</summary>
        public static ProgramApplicationContext Current
        {
            get { return s_Current; }
        }

        /// <summary>Folder where the extras of the opened program are looked up.</summary>
        public string XtrasPath { get; set; }
    }

    public partial class ProgramDocument
    {
        /// <summary>The application context the document works in.</summary>
        public ProgramApplicationContext ApplicationContext()
        {
            return ProgramApplicationContext.Current;
        }

        /// <summary>
        /// Gives notice that the given information of the program view model changed; with
        /// <paramref name="_Modified"/> the modified indicator is refreshed too.
        /// </summary>
        public void InformationChanged(ProgramViewModel _ViewModel, Obnotec.TISIS.Document.ViewModel.InformationChanged _Change, bool _Modified)
        {
            if (_ViewModel == null)
                return;
            if (_Modified)
                _ViewModel.InformationChanged(_ViewModel, _Change, Obnotec.TISIS.Document.ViewModel.InformationChanged.IsModified);
            else
                _ViewModel.InformationChanged(_ViewModel, _Change);
        }
    }
}
