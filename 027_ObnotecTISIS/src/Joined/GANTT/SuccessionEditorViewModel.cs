using System.Collections.ObjectModel;
using System.ComponentModel;
using Obnotec.DNCLib.Part.Data;
using ProgramSuccessionLinks = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>
    /// State of one succession graph editor: the programs placed on the graph, the succession links
    /// between them and the undo history the graph's commands run through. The graph control calls it
    /// ViewModel, SuccessionGraphViewModel and Editor; the history is also reached as History and
    /// UndoManager.
    /// </summary>
    public partial class SuccessionEditorViewModel : INotifyPropertyChanged
    {
        private readonly ObservableCollection<Program> _Programs = new ObservableCollection<Program>();
        private readonly Obnotec.TISIS.CommandManager.CommandManager _CommandManager = new Obnotec.TISIS.CommandManager.CommandManager();
        private readonly SuccessionEditorState _State = new SuccessionEditorState();
        private ProgramSuccessionLinks _Succession = new ProgramSuccessionLinks();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The view-model of the given graph control.</summary>
        public static SuccessionEditorViewModel FromControl(SuccessionGraphControl _Control)
        {
            return _Control.ViewModel;
        }

        public ObservableCollection<Program> Programs
        {
            get { return _Programs; }
        }

        public ProgramSuccessionLinks Succession
        {
            get { return _Succession; }
            set
            {
                _Succession = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Succession)));
            }
        }

        public Obnotec.TISIS.CommandManager.CommandManager CommandManager
        {
            get { return _CommandManager; }
        }

        public Obnotec.TISIS.CommandManager.CommandManager History
        {
            get { return _CommandManager; }
        }

        public Obnotec.TISIS.CommandManager.CommandManager UndoManager
        {
            get { return _CommandManager; }
        }

        public SuccessionEditorState State
        {
            get { return _State; }
        }
    }

    /// <summary>Edit mode and modified flag of the succession editor.</summary>
    public class SuccessionEditorState : INotifyPropertyChanged
    {
        private bool _IsEditing;
        private bool _IsModified;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsEditing
        {
            get { return _IsEditing; }
            private set
            {
                _IsEditing = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEditing)));
            }
        }

        public bool IsModified
        {
            get { return _IsModified; }
            set
            {
                _IsModified = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsModified)));
            }
        }

        public void EnterEditMode()
        {
            IsEditing = true;
        }

        public void LeaveEditMode()
        {
            IsEditing = false;
        }

        /// <summary>Marks the editor modified when an update reports a change; a false report keeps the flag.</summary>
        public void SetModified(bool _Changed)
        {
            if (_Changed)
            {
                IsModified = true;
            }
        }
    }

    /// <summary>The graph commands' names for the history's grouping and notification calls.</summary>
    public static class SuccessionHistoryExtensions
    {
        public static void StartGroup(this Obnotec.TISIS.CommandManager.CommandManager _History)
        {
            _History.BeginGroup();
        }

        public static void AddAction(this Obnotec.TISIS.CommandManager.CommandManager _History, Obnotec.TISIS.CommandManager.CommandBase _Command)
        {
            _History.Add(_Command);
        }

        /// <summary>Stops recording while the graph is rebuilt from the model (<see cref="Obnotec.TISIS.CommandManager.CommandManager.Suspend"/>).</summary>
        public static void SuspendNotifications(this Obnotec.TISIS.CommandManager.CommandManager _History)
        {
            _History.Suspend();
        }

        public static void ResumeNotifications(this Obnotec.TISIS.CommandManager.CommandManager _History)
        {
            _History.Resume();
        }
    }

    public partial class SuccessionGraphControl
    {
        private SuccessionEditorViewModel _ViewModel;

        /// <summary>True while the graph is rebuilt from the model, so diagram events do not record commands.</summary>
        private bool _isRebuilding;

        public SuccessionEditorViewModel ViewModel
        {
            get { return _ViewModel ?? (_ViewModel = new SuccessionEditorViewModel()); }
            set { _ViewModel = value; }
        }

        private SuccessionEditorViewModel SuccessionGraphViewModel
        {
            get { return ViewModel; }
        }

        private SuccessionEditorViewModel Editor
        {
            get { return ViewModel; }
        }
    }
}
