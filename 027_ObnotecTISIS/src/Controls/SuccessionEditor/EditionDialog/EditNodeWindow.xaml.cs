/*
 * Edits a node's program in a dialog that binds to a cloned copy, NewProgram, while the node's own
 * Program object is kept as m_OriginalProgram. OK checks the copy against the other nodes in the
 * shared list and, if it changed, copies seven fields back onto the original in place. Closing
 * with unsaved changes asks whether to save, discard or stay open. Saving from that prompt reuses
 * the OK path with m_IsNewNodeAdded set, so that path does not call Close again. When the original
 * program's ID is negative, the node's border colour is reset on close.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;

namespace Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog
{
    /// <summary>
    /// Logique d'interaction pour EditNodeWindow.xaml
    /// </summary>
    public partial class EditNodeWindow
    {
        private readonly ProgramNodeView m_EditedNode;
        /// <summary>
        /// Node list shared with the caller; it is searched for duplicate program numbers and IDs,
        /// and the node's own program is skipped by reference.
        /// </summary>
        private readonly ObservableCollection<ProgramNodeView> m_ProgramNodeViews;
        /// <summary>
        /// True only while the Yes branch of the Closing handler runs OkButtonOnClick; it stops
        /// that method from calling Close during a close that is already under way.
        /// </summary>
        private bool m_IsNewNodeAdded;


        /// <summary>
        /// The node's own Program instance; OK writes changes into it in place, so the node sees
        /// them without its Program being replaced.
        /// </summary>
        private Program m_OriginalProgram;

        public Program NewProgram { get; set; }

        /// <summary>
        /// Only loads the XAML; the node, the list and both programs stay unset.
        /// </summary>
        public EditNodeWindow()
        {
            InitializeComponent();
        }

        public EditNodeWindow( ProgramNodeView _Node, ObservableCollection<ProgramNodeView> _ProgramNodeViews )
        {
            m_EditedNode = _Node;
            m_ProgramNodeViews = _ProgramNodeViews;
            m_IsNewNodeAdded = bool.Parse( "false" );
            // Edits go to this clone, so choosing No or Cancel leaves the node's program as it
            // was.
            NewProgram = (Program)_Node.Program.Clone();
            m_OriginalProgram = _Node.Program;
            InitializeComponent();

            DataContext = this;
        }

        private void OnClosing( object _Sender, System.ComponentModel.CancelEventArgs _E )
        {
            // Focus is cleared before the change check; a bound control that updates its source on
            // lost focus then commits its value to NewProgram first.
            FocusManager.SetFocusedElement( this, null );

            // Invoke => get user option (save, do not save, etc.)
            if( IsProgramChanged() )
            {
                MessageBoxResult messageBoxResult = MessageBox.Show( "[TISIS_TSPK_79]".Translate(), "", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning );

                switch( messageBoxResult )
                {
                    case MessageBoxResult.Yes:
                        {
                            m_IsNewNodeAdded = bool.Parse( "true" );

                            // Invoke => save program
                            OkButtonOnClick( null, null );
                            // OkButtonOnClick has already shown the validation message. Resetting
                            // the flag and cancelling keeps the dialog open for correction.
                            if( GetUserInputError() != null )
                            {
                                m_IsNewNodeAdded = bool.Parse( "false" );
                                _E.Cancel = bool.Parse( "true" );
                            }
                            break;
                        }
                    case MessageBoxResult.No:
                        {
                            // Closing goes ahead and the edits in NewProgram are dropped; Cancel
                            // keeps the window open.
                            _E.Cancel = bool.Parse( "false" );
                            break;
                        }
                    case MessageBoxResult.Cancel:
                        {
                            _E.Cancel = bool.Parse( "true" );
                            break;
                        }
                }
            }

            //to restore the original color of Non Existing Program
            if( m_OriginalProgram.ID < 0 )
            {
                m_EditedNode.ConvertNodeBorderColor( null );
            }
        }


        private void OkButtonOnClick( object _Sender, RoutedEventArgs _E )
        {
            var l_ErrorMessage = GetUserInputError();

            // An unchanged, valid program has nothing to copy. An invalid program, changed or not,
            // falls through to the error box below.
            if( !IsProgramChanged() && l_ErrorMessage == null )
            {
                Close();
                return;
            }

            if( l_ErrorMessage == null )
            {
                if( IsProgramChanged() )
                {
                    // These are the same seven fields that IsProgramChanged compares; a field
                    // added to one list must be added to the other.
                    m_OriginalProgram.ID = NewProgram.ID;
                    m_OriginalProgram.ProgNumber = NewProgram.ProgNumber;
                    m_OriginalProgram.Source = NewProgram.Source;
                    m_OriginalProgram.OD = NewProgram.OD;
                    m_OriginalProgram.IsInInches = NewProgram.IsInInches;
                    m_OriginalProgram.TrimToX = NewProgram.TrimToX;
                    m_OriginalProgram.TrimToZ = NewProgram.TrimToZ;
                }

                if( !m_IsNewNodeAdded )
                {
                    // After the copy the two programs match, so the Closing handler raised by
                    // Close finds no change and does not prompt.
                    m_OriginalProgram = NewProgram;
                    Close();
                    return;
                }
            }
            else
            {
                // Invoke -> check mode & error, return message + error to the enduser & return to the dialog
                MessageBoxResult result = MessageBox.Show( l_ErrorMessage, "[TISIS_TSPK_80]".Translate(), MessageBoxButton.OK, MessageBoxImage.Warning );

                return;
            }
        }

        private string GetUserInputError()
        {
            string l_Error = null;

            // The number check comes first: an empty number fails, and otherwise a number already
            // used by another node's program fails.
            if( NewProgram.ProgNumber.Equals( "" ) )
            {
                l_Error = "[TISIS_TSPK_81]".Translate( false );
            }
            else if( m_ProgramNodeViews.Any( p => p.Program.ProgNumber.Equals( NewProgram.ProgNumber ) && ( m_OriginalProgram != p.Program ) ) )
            {
                l_Error = "[TISIS_TSPK_82]".Translate( false );
            }

            // The ID must lie in 0..9999999, and the duplicate-ID check runs only for an ID in
            // that range. For example, an empty number with ID 10000000 returns both messages,
            // separated by a newline.
            if( NewProgram.ID < 0 || NewProgram.ID > 9999999 )
            {
                if( l_Error == null )
                {
                    l_Error = "[TISIS_TSPK_83]".Translate( false );
                }
                else
                {
                    l_Error = l_Error + Environment.NewLine + "[TISIS_TSPK_83]".Translate( false );
                }
            }
            else if( m_ProgramNodeViews.Any( p => ( p.Program.ID == NewProgram.ID ) && ( m_OriginalProgram != p.Program ) ) )
            {
                if( l_Error == null )
                {
                    l_Error = "[TISIS_TSPK_85]".Translate( false );
                }
                else
                {
                    l_Error = l_Error + Environment.NewLine + "[TISIS_TSPK_85]".Translate( false );
                }
            }

            return l_Error;
        }

        private bool IsProgramChanged()
        {
            // Without an original program, the program always counts as changed.
            if( m_OriginalProgram != null )
            {
                if( ( NewProgram.ID == m_OriginalProgram.ID ) &&
                    ( NewProgram.ProgNumber == m_OriginalProgram.ProgNumber ) &&
                    ( NewProgram.Source == m_OriginalProgram.Source ) &&
                    ( NewProgram.OD == m_OriginalProgram.OD ) &&
                    ( NewProgram.IsInInches == m_OriginalProgram.IsInInches ) &&
                    ( NewProgram.TrimToX == m_OriginalProgram.TrimToX ) &&
                    ( NewProgram.TrimToZ == m_OriginalProgram.TrimToZ ) )
                {
                    return bool.Parse( "false" );
                }
            }

            return bool.Parse( "true" );
        }

        private void CancelButtonOnClick( object _Sender, RoutedEventArgs _E )
        {
            Close();
        }
    }
}
