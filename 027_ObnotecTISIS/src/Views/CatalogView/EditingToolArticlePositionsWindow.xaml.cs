/*
 * Implements a tool-article positions editing window that binds to itself and shows undo/redo
 * buttons for the document's shared tool-positions command manager. Each button is enabled only
 * while its stack has grown past a baseline count, and InitializeUndoRedo captures that baseline.
 * On Loaded the window subscribes to the manager's change notifications and unsubscribes on
 * Unloaded. Document must therefore be set before the window loads and before InitializeUndoRedo
 * is called, since every handler reaches through it.
 */
#region using

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.Common.Controls;
using System.ComponentModel;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Data.ViewModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization.Strings;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;
using System.Windows.Controls;

#endregion

namespace Obnotec.TISIS.Views.CatalogView
{
    /// <summary>
    /// EditingToolArticlePositionsWindow.xaml 
    /// </summary>
    public partial class EditingToolArticlePositionsWindow : TISISWindow, INotifyPropertyChanged
    {

        #region class variables

        private GenericToolArticle m_GenericToolArticle;
        private Position           m_SelectedPosition;
        /// <summary>
        /// Undo-stack count at baseline; undo is offered only while the stack holds more entries
        /// than this.
        /// </summary>
        private int                m_PositionsRevision;
        /// <summary>
        /// Redo-stack count at baseline, set in InitializeUndoRedo and reset to 0 whenever the redo
        /// stack empties.
        /// </summary>
        private int                m_PhisicalArticleRevision;
        private ArticleCatalogDocument m_Document;
        private bool                   m_UndoEnable;
        private bool                   m_RedoEnable;
        private PhysicalToolArticle    m_SelectedPhysicalArticle;
        /// <summary>
        /// Backing delegate for PropertyChanged, replaced as a whole by the add and remove
        /// accessors.
        /// </summary>
        private PropertyChangedEventHandler m_PropertyChanged;

        #endregion

        #region constructor

        public EditingToolArticlePositionsWindow()
        {
            this.InitializeComponent();

            // Binding the window to itself lets the XAML resolve UndoEnable, RedoEnable and the
            // selection properties directly.
            this.DataContext = this;

            // Both baselines stay zero until InitializeUndoRedo runs.
            m_PositionsRevision       = 0;
            m_PhisicalArticleRevision = 0;

            // Buttons start disabled; only a notification from the command manager can enable
            // them.
            this.UndoEnable = false;
            this.RedoEnable = false;
        }

        #endregion

        #region public properties

        /// <summary>
        /// The setter notifies even when the same instance is assigned again.
        /// </summary>
        public ArticleCatalogDocument Document 
        {
            get { return m_Document; }
            set 
            { 
                m_Document = value;
                this.OnPropertyChanged(); 
            }
        }

        public GenericToolArticle SelectedToolArticle 
        {
            get { return m_GenericToolArticle; }
            set 
            {
                m_GenericToolArticle = value;
                this.OnPropertyChanged();
            }
        }

        public PhysicalToolArticle SelectedPhysicalArticle
        {
            get { return m_SelectedPhysicalArticle; }
            set
            {
                m_SelectedPhysicalArticle = value;
                this.OnPropertyChanged();
            }
        }

        public Position SelectedPosition 
        {
            get { return m_SelectedPosition; }
            set 
            {
                m_SelectedPosition = value;
                this.OnPropertyChanged();
            }
        }

        public bool UndoEnable 
        {
            get { return m_UndoEnable; }
            set 
            {
                m_UndoEnable = value;
                this.OnPropertyChanged();
            }
        }

        public bool RedoEnable 
        {
            get { return m_RedoEnable; }
            set 
            {
                m_RedoEnable = value;
                this.OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler _property_changed;
                PropertyChangedEventHandler _comparand;
                
                _property_changed = this.m_PropertyChanged;
                
                do
                {
                    _comparand = _property_changed;
                    
                    // Delegates are immutable, so a combined delegate is built and swapped in only
                    // if the field still holds the value read; if another thread replaced it
                    // meanwhile, the loop retries with the newer value.
                    _property_changed = Interlocked.CompareExchange(ref this.m_PropertyChanged, 
                        _comparand + value, _comparand);
                } 
                
                while (_property_changed != _comparand);
            }
            
            remove
            {
                PropertyChangedEventHandler _property_changed;
                PropertyChangedEventHandler _comparand;

                _property_changed = this.m_PropertyChanged;

                do
                {
                    _comparand = _property_changed;
                    
                    // Same retry pattern for removal; removing a handler that is not attached
                    // yields an equal delegate and the loop ends after one pass.
                    _property_changed = Interlocked.CompareExchange(ref this.m_PropertyChanged, 
                        _comparand - value, _comparand);
                } 
                
                while (_property_changed != _comparand);
            }          
        }

        #endregion

        #region OnPropertyChanged event

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying to a local keeps a concurrent removal between the null check and the call
            // from invoking null; CallerMemberName supplies the name, e.g. "UndoEnable".
            PropertyChangedEventHandler _property_changed = this.m_PropertyChanged;

            if (_property_changed != null)
            {
                _property_changed(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Treats commands already stacked as not belonging to this window. Example: opening with 3
        /// undo entries gives baseline 3; one edit makes 4 so undo enables, and undoing back to 3
        /// disables it.
        /// </summary>
        public void InitializeUndoRedo()
        {
            m_PositionsRevision       = this.Document.DocumentData.ToolPositionsCommandManager.UndoStack.Count;
            m_PhisicalArticleRevision = this.Document.DocumentData.ToolPositionsCommandManager.RedoStack.Count;
        }

        #endregion

        #region private events

        private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Close();
        }

        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Only the command manager changes here; button state follows from its notifications.
            this.Document.DocumentData.ToolPositionsCommandManager.Undo();
        }

        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.Document.DocumentData.ToolPositionsCommandManager.Redo();
        }

        private void EditingToolArticlePositionsWindow_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // Paired with the unsubscribe in Unloaded so the manager does not keep calling into a
            // closed window.
            this.Document.DocumentData.ToolPositionsCommandManager.PropertyChanged += CommandManager_PropertyChanged;
        }

        private void CommandManager_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // Dispatch relies on the manager raising exactly these property names.
            if (_E.PropertyName == "UndoStack")
            {
                if (m_PositionsRevision < this.Document.DocumentData.ToolPositionsCommandManager.UndoStack.Count)
                {
                    this.UndoEnable = true;
                }
                else
                {
                    this.UndoEnable = false;
                }
            }
            else if (_E.PropertyName == "RedoStack")
            {
                // Resetting the baseline lets later redo entries count. Example: baseline 2, a new
                // command clears redo, baseline becomes 0, and one undo makes count 1, enabling
                // redo.
                if (this.Document.DocumentData.ToolPositionsCommandManager.RedoStack.Count == 0)
                {
                    m_PhisicalArticleRevision = 0;
                    this.RedoEnable = false;
                }
                else
                {
                    // Example: baseline 2 with 3 redo entries enables redo; with 2 it stays
                    // disabled.
                    if (m_PhisicalArticleRevision < this.Document.DocumentData.ToolPositionsCommandManager.RedoStack.Count)
                    {
                        this.RedoEnable = true;
                    }
                    else
                    {
                        this.RedoEnable = false;
                    }
                }
            }
        }

        private void EditingToolArticlePositionsWindow_OnUnloaded(object _Sender, RoutedEventArgs _E)
        {
            this.Document.DocumentData.ToolPositionsCommandManager.PropertyChanged -= CommandManager_PropertyChanged;
        }

        private void EditingToolArticlePositionsWindow_OnKeyDown(object _Sender, System.Windows.Input.KeyEventArgs _E)
        {
            if (_E.Key == Key.Escape)
            {
                // Escape marks the result false before closing, which the Close button does not
                // do.
                this.Result = false;

                this.Close();
            }
        }

        #endregion
    }
}
