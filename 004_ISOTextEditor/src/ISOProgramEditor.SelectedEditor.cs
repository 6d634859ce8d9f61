using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Search;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ISOTextEditor.Data;
using ISOTextEditor.Errors;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged
    {

        #region Properties

        /// <summary>
        /// Editor(Text editor programEditor) seleccionado
        /// </summary>
        public TextEditor SelectedEditor
        {
            get
            {
                // Si no hay editor seleccionado se selecciona el primero
                if (m_SelectedEditor != null)
                {
                    return m_SelectedEditor;
                }

                // With nothing selected, the first editor stands in, so Copy, Cut and Paste act on
                // it instead of doing nothing; this getter returns null only when there are no
                // editors.
                ProgramEditor selectedEditor = Editors.FirstOrDefault();
                if (selectedEditor != null)
                {
                    return selectedEditor.Editor;
                }

                return null;
            }

            private set
            {
                // The field is stored even when null, and clearing it brings back the first-editor
                // fallback in the getter without touching any IsSelected flags.
                m_SelectedEditor = value;

                // Aseguramos que el elemento anterior se pinte bien al perder el foco.
                if (m_SelectedEditor != null)
                {
                    // Every other flag is cleared before the new one is set, so at most one editor
                    // is highlighted; a previous editor left marked would keep painting as
                    // selected.
                    foreach (ProgramEditor editor in Editors.Where(e => e.IsSelected))
                    {
                        editor.IsSelected = false;
                    }

                    // An editor that is not in Editors is still stored and notified, but then no
                    // ProgramEditor ends up marked as selected.
                    ProgramEditor selectedEditor = Editors.FirstOrDefault(e => e.Editor == m_SelectedEditor);
                    if (selectedEditor != null)
                    {
                        selectedEditor.IsSelected = true;
                    }
                }

                NotifyPropertyChanged("SelectedEditor");
            }
        }

        /// <summary>
        /// Obtiene los warnings que contiene el programa.
        /// </summary>
        public IEnumerable<ErrorBase> Warnings
        {
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            get
            {
                // A new list is built on every read, so callers get a snapshot of all editors in
                // Editors order and changes made to it never reach the editors.
                List<ErrorBase> warnings = new List<ErrorBase>();

                foreach (ProgramEditor programEditor in Editors)
                {
                    warnings.AddRange(programEditor.Warnings);
                }

                return warnings;
            }
        }

        /// <summary>
        /// Obtiene los errores que contiene el programa.
        /// </summary>
        public IEnumerable<ErrorBase> Errors
        {
            [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
            get
            {
                List<ErrorBase> errors = new List<ErrorBase>();

                foreach (ProgramEditor programEditor in Editors)
                {
                    errors.AddRange(programEditor.Errors);
                }

                return errors;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Subscriptions go straight into OperationHandler, so this event is raised wherever that
        /// delegate is invoked.
        /// </summary>
        public event EventHandler<OperationEventArgs> OperationMouseOver
        {
            add
            {
                OperationHandler += value;
            }
            remove
            {
                OperationHandler -= value;
            }
        }

        /// <summary>
        /// Subscriptions go straight into OperationCompletedHandler, which backs the click
        /// notification.
        /// </summary>
        public event EventHandler<OperationEventArgs> OperationClick
        {
            add
            {
                OperationCompletedHandler += value;
            }
            remove
            {
                OperationCompletedHandler -= value;
            }
        }

        #endregion Events

        #region Methods

        #region UI Methods

        /// <summary>
        /// Copia el texto seleccionado en el portapapeles.
        /// </summary>
        public void Copy()
        {
            if (SelectedEditor != null)
            {
                SelectedEditor.Copy();
            }
        }

        /// <summary>
        /// Corta el texto seleccionado y lo pasa al portapapeles.
        /// </summary>
        public void Cut()
        {
            if (SelectedEditor != null)
            {
                SelectedEditor.Cut();
            }
        }

        /// <summary>
        /// Pega el texto en el portapapeles en el lugar del texto del cursor.
        /// </summary>
        public void Paste()
        {
            if (SelectedEditor != null)
            {
                SelectedEditor.Paste();
            }
        }

        /// <summary>
        /// Fuerza la sincronización del texto con los editores
        /// </summary>
        public void ForceSynchronization()
        {
            // Only a flag is set here; the actual synchronization happens wherever
            // m_ForceSynchronization is read.
            m_ForceSynchronization = true;
        }

        /// <summary>
        /// Obtiene el último texto buscado en el buscador.
        /// </summary>
        public string LastFindString
        {
            get
            {
                return m_LastFindString;
            }
        }

        /// <summary>
        /// Indica si tiene que propagar el texto a todos los editores.
        /// </summary>
        public bool SynchronizeEditor
        {
            get
            {
                return m_SyncronizedEditor;
            }
            set
            {
                m_SyncronizedEditor = value;
                // Copying happens only when the flag is set to true; setting it to false leaves
                // every editor's text as it is.
                if (m_SyncronizedEditor)
                {
                    // En caso de querer propagar debemos sincronizar todo con el primer editor
                    ProgramEditor firstEditor = Editors?.FirstOrDefault();
                    if (firstEditor != null)
                    {
                        // Only editors whose text differs are rewritten, so editors that already
                        // match keep their undo history and caret.
                        foreach (ProgramEditor iterator in Editors.Where(e => e.Editor.Document.Text != firstEditor.Editor.Document.Text))
                        {
                            // An editor that shares the first editor's Document object is skipped,
                            // since giving it the same text again would only reset that shared
                            // document.
                            if (iterator.Editor.Document != null && iterator.Editor.Document != firstEditor.Editor.Document)
                            {
                                iterator.Editor.Document.Text = firstEditor.Editor.Document.Text;
                            }
                        }
                    }
                }
            }
        }

        #endregion UI Methods

        #endregion Methods

        private void m_FindAndReplaceDialog_Closed(object sender, EventArgs e)
        {
            // Focus goes back to the main window after the dialog closes, so keyboard input does
            // not stay with the closed dialog.
            Application.Current.MainWindow.Focus();
        }
    }
}
