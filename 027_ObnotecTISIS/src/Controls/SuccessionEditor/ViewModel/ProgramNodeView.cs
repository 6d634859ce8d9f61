/*
 * A diagram node bound to one Program and its view model. It exposes the program under several
 * property names and carries an error message whose presence drives IsInError. Only the
 * constructor taking a view model ties the node to its program. That constructor subscribes to the
 * program's PropertyChanged so that an IsStandalone change restyles the node, and passes the
 * program and node to RegisterNode. ErrorMessage, IsInError and ProgramViewModel raise
 * PropertyChanged for bindings; Program and StrokeDashArray do not.
 */
namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    #region USING REGION

    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;

    using MindFusion.Diagramming;
    using MindFusion.Diagramming.Wpf;

    using Obnotec.DNCLib.Part.Data;
    using Obnotec.DNCLib.Part.Data.Enumerations;
    using Obnotec.DNCLib.Part.Data.Succession;
    using Obnotec.TISIS.Document.ViewModel;

    #endregion

    /// <summary>
    /// Program view model class.
    /// </summary>
    public partial class ProgramNodeView : TemplatedNode, INotifyPropertyChanged
    {
        #region MEMBERS

        private Program m_Program;

        private ProgramViewModel m_ProgramViewModel;

        /// <summary>
        /// Null until set; setting it through ErrorMessage also updates m_IsInError.
        /// </summary>
        private string m_ErrorMessage;

        private bool m_IsInError;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Leaves Program and ProgramViewModel null and attaches no handler.
        /// </summary>
        public ProgramNodeView()
        {
        }
        
        public ProgramNodeView(Diagram _Parent) : base(_Parent)
        {
        }

        /// <summary>
        /// _ProgramViewModel and its Program must be non-null, since the program is dereferenced to
        /// attach the handler.
        /// </summary>
        public ProgramNodeView(Diagram _Parent, ProgramViewModel _ProgramViewModel) : base(_Parent)
        {
            m_Program = _ProgramViewModel.Program;
            m_ProgramViewModel = _ProgramViewModel;
            // From here on, any IsStandalone change on this program calls UpdateStyleBehaviors.
            m_Program.PropertyChanged += ProgramOnPropertyChanged;
            RegisterNode(m_Program, this);
            m_ErrorMessage = null;
            m_IsInError = false;
        }

        #endregion

        #region PUBLIC INTERFACE

        /// <summary>
        /// Program.
        /// </summary>
        /// <summary>The program this node shows (the link commands' name for <see cref="Program"/>).</summary>
        public Program ProgramNode
        {
            get
            {
                return m_Program;
            }
        }

        /// <summary>The program this node shows (the graph control's name for <see cref="Program"/>).</summary>
        public Program SourceProgram
        {
            get
            {
                return m_Program;
            }
        }

        public Program Program
        {
            get
            {
                return m_Program;
            }

            // Stores the value and raises no PropertyChanged. The IsStandalone subscription is
            // made in the constructor alone.
            set
            {
                m_Program = value;
            }
        }

        /// <summary>
        /// Program view model.
        /// </summary>
        public ProgramViewModel ProgramViewModel
        {
            get
            {
                return m_ProgramViewModel;
            }

            set
            {
                m_ProgramViewModel = value;
                OnPropertyChanged(nameof(ProgramViewModel));
            }
        }

        /// <summary>
        /// Message d'erreur associée
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage;
            }

            // IsInError is set before ErrorMessage is announced, so listeners get the two
            // notifications in that order. For example, "Bad link" gives true, while null or ""
            // gives false.
            set
            {
                m_ErrorMessage = value;
                IsInError = !string.IsNullOrEmpty(m_ErrorMessage);
                OnPropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// Indique si le noeud est en erreur.
        /// </summary>
        public bool IsInError
        {
            get
            {
                return m_IsInError;
            }

            // Raises PropertyChanged on every set, even when the value is unchanged.
            set
            {
                m_IsInError = value;
                OnPropertyChanged(nameof(IsInError));
            }
        }

        #endregion

        #region INTERNAL METHODS

        private void ProgramOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            // Other property names are ignored. The new state is read through the Program property
            // rather than from _Sender.
            if (_PropertyChangedEventArgs.PropertyName == nameof(Program.IsStandalone))
            {
                UpdateStyleBehaviors(Program.IsStandalone);
            }
        }

        #endregion

        #region INotifyPropertyChanged Membres

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="_PropertyName">Name of property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers, the ?. makes this a no-op. Callers in this class pass the name
            // with nameof, so CallerMemberName applies only when the argument is omitted.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        /// <summary>
        /// Gets/Sets the stroke dash array.
        /// </summary>
        public DoubleCollection StrokeDashArray
        {
            get
            {
                return m_StrokeDashArray;
            }

            // Plain storage: bindings are not told of changes.
            set
            {
                m_StrokeDashArray = value;
            }
        }

        private DoubleCollection m_StrokeDashArray;

    }
}
