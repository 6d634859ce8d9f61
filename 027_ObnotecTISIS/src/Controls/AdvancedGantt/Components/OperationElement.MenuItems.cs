/*
 * Handles the context menu and drag start of a Gantt operation element that is tied to a program
 * editor. The insert-before and insert-after handlers follow one path. For G920 controllers they
 * first show a configuration dialog and, on OK, pass its reel-position mode and configuration text
 * to InsertOperation; other controllers pass empty strings. InsertOperation refuses when the
 * document already holds a movement zone; otherwise it creates data step settings, recompiles, and
 * then fills the two included values at idle priority. The comment handler queues a block comment
 * through the dispatcher, using IsOffsetInLiteral to report whether the selection contains a quote
 * outside parentheses.
 */
using ISOTextEditor.Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Controls.AdvancedGantt.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.EditDialog;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>
    /// Logique d'interaction pour OperationElement.xaml
    /// </summary>
    public partial class OperationElement : UserControl, INotifyPropertyChanged
    {
        #region Dependency properties 
        /// <summary>
        /// The properties below are CLR wrappers that read and write their values through GetValue
        /// and SetValue, so WPF bindings and styles can set them.
        /// </summary>
        public GanttChart Chart
        {
            get { return (GanttChart)GetValue(ChartProperty); }
            set { SetValue(ChartProperty, value); }
        }

        public ISOTextEditor.ProgramEditor ProgramEditor
        {
            get { return (ISOTextEditor.ProgramEditor)GetValue(ProgramEditorProperty); }
            set { SetValue(ProgramEditorProperty, value); }
        }

        public Operation Operation
        {
            get { return (Operation)GetValue(OperationProperty); }
            set { SetValue(OperationProperty, value); }
        }

        public IEditionView EditionMainView
        {
            get { return (IEditionView)GetValue(EditionMainViewProperty); }
            set { SetValue(EditionMainViewProperty, value); }
        }
        #endregion

        #region menu Item events. 
        // In add before.
        private void MenuItemInsertBefore_OnClick(object _Sender, RoutedEventArgs _E)
        {

            // Only G920 operations get the configuration dialog; every other controller inserts
            // directly with an empty reel position and an empty configuration.
            if ((Operation.ControllerType == Obnotec.DNCLib.Part.Data.CncControllerType.G920))
            {
                var dlg = new G920Configuration();
                dlg.Owner = Window.GetWindow(this);
                var configuration = dlg;
                // VisibleBeforePlunge is preselected as the block insert type before the dialog is
                // shown.
                configuration.InsertBlockTypeOptions.SelectedItem = BlockInsertTypeOption.VisibleBeforePlunge;
                configuration.ShowActivateTopMost();
                // DialogResult is nullable, and only true leads to an insertion; null or false
                // leaves the program unchanged.
                var bresult = configuration.DialogResult;
                if (bresult.HasValue && bresult.Value)
                {

                    // A null ConfigurationText becomes an empty string, so InsertOperation never
                    // receives null from this path.
                    string text = "";
                    if (!string.IsNullOrEmpty(configuration.ConfigurationText))
                    {
                        text = configuration.ConfigurationText;
                    }

                    InsertOperation((ISOTextEditor.EnumOperationPlacement.BeforeDataStep), configuration.ModeReelPosition, text);
                }
            }
            else
            {
                InsertOperation((ISOTextEditor.EnumOperationPlacement.BeforeDataStep), "", "");
            }
        }

        // In add After.
        private void MenuItemInsertAfter_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // This runs the same flow as the insert-before handler and differs only in the
            // AfterDataStep placement.
            if ((Operation.ControllerType == Obnotec.DNCLib.Part.Data.CncControllerType.G920))
            {
                var dlg = new G920Configuration();
                dlg.Owner = Window.GetWindow(this);
                var configuration = dlg;
                configuration.InsertBlockTypeOptions.SelectedItem = BlockInsertTypeOption.VisibleBeforePlunge;
                configuration.ShowActivateTopMost();
                var bresult = configuration.DialogResult;
                if (bresult.HasValue && bresult.Value)
                {

                    string text = "";
                    if (!string.IsNullOrEmpty(configuration.ConfigurationText))
                    {
                        text = configuration.ConfigurationText;
                    }

                    InsertOperation((ISOTextEditor.EnumOperationPlacement.AfterDataStep), configuration.ModeReelPosition, text);
                }
            }
            else
            {
                InsertOperation((ISOTextEditor.EnumOperationPlacement.AfterDataStep), "", "");
            }
        }

        // edit.
        private void MenuItemEdit_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Editing is handed to the dialog helper, together with the main edition view.
            OperationEditDialog.EditDataStep(Operation, EditionMainView);
        }

        // check la présence des quote et double quote
        private bool IsOffsetInLiteral(ICSharpCode.AvalonEdit.TextEditor _TextEditor, int _StartPos, int _EndPos)
        {
            // The length is end minus start, so equal offsets give empty text and a result of
            // false. For "(B)'x", the '(' opens a comment, ')' closes it, and the quote returns
            // true. For "(A=1)'x", the '=' is followed by '1' instead of a line break, so the scan
            // stops with false.
            string str = _TextEditor.Document.GetText(_StartPos, _EndPos - _StartPos);
            bool retVal = false;
            bool inComment = false;
            bool IncommentWithEqual = false;
            string source = str;
            for (int index = 0; index < source.Length; index++)
            {
                char character = source[index];
                // After an '=' inside parentheses, only a line break lets the scan go on, and the
                // comment state is then cleared. Any other character ends the scan with false.
                if (IncommentWithEqual)
                {
                    if (character != '\n' && character != '\r')
                    {
                        retVal = false;
                        break;
                    }

                    IncommentWithEqual = false;
                    continue;
                }

                // An opening parenthesis starts a region where quotes are ignored until ')' or
                // '='.
                if (character == '(')
                {
                    inComment = true;
                    continue;
                }

                if (inComment)
                {
                    if (character == '=')
                    {
                        inComment = false;
                        IncommentWithEqual = true;
                        continue;
                    }

                    if (character != ')')
                    {
                        continue;
                    }

                    inComment = false;
                    continue;
                }

                // A quote or double quote outside any parenthesized region means the selection
                // holds a literal.
                if (character == '\'' || character == '"')
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        // add comment.
        private void MenuItemComment_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Nothing happens without an editor or when the editor is read-only.
            if (this.ProgramEditor != null)
            {
                if (!this.ProgramEditor.IsReadOnly)
                {
                    // Takes the line of the character just before the caret. With the caret at
                    // offset 0 the first line is used.
                    var line = ProgramEditor.Document.GetLineByOffset(Math.Max(0, ProgramEditor.TextEditor.CaretOffset - 1));

                    string text = ProgramEditor.Document.GetText(line.Offset, line.Length);
                    // The selection replaces the whole line text only when SelectionStart is not
                    // past the line's length. The comparison uses the position relative to the
                    // line's offset.
                    if (ProgramEditor.TextEditor.SelectionStart - line.Offset <= line.TextLength)
                    {
                        text = ProgramEditor.TextEditor.SelectedText;
                    }

                    // The text is captured now, but the caret, the selection and the literal check
                    // are read when the action runs. The comment is placed at the caret, with the
                    // same start and end offset, after confirmationAccepted is set.
                    Action c = () =>
                    {
                        confirmationAccepted = true;
                        ProgramEditor.OperationBlockComment(Operation.ControllerType, ProgramEditor.TextEditor.CaretOffset, ProgramEditor.TextEditor.CaretOffset, text, IsOffsetInLiteral(ProgramEditor.TextEditor, ProgramEditor.TextEditor.SelectionStart, ProgramEditor.TextEditor.SelectionStart + ProgramEditor.TextEditor.SelectionLength));

                    };
                    // With a dispatcher, the comment is queued to run after this click handler
                    // returns; otherwise it runs at once.
                    if (Dispatcher != null)
                    {
                        Dispatcher.BeginInvoke(c);
                    }
                    else
                    {
                        c();
                    }
                }
            }
        }

        // Insert data step setting method.
        private void InsertOperation(ISOTextEditor.EnumOperationPlacement _DataStepPlacement, string _BlockTypeOfOperationAfterPlunge, string _CNCConfiguration)
        {
            if (ProgramEditor != null)
            {
                if (!ProgramEditor.IsReadOnly)
                {
                    if (Operation != null)
                    {
                        // The check flattens every zone of every group. Any Movement zone, or any
                        // data step settings zone of Movement type, blocks the insertion with a
                        // translated error message.
                        if (ProgramEditor.Document.TextZoneGroups.SelectMany(_TZg => _TZg.TextZones).Any(_TextZone => _TextZone.TextZoneType == ISOTextEditor.Data.TextZoneType.Movement || (_TextZone.TextZoneType == ISOTextEditor.Data.TextZoneType.DataStepSettings && _TextZone.DataStepSettings.DataStepType == ISOTextEditor.Data.DataStepType.Movement)))
                        {
                            // confirmationAccepted stays true only while the error box is open and
                            // is cleared before returning.
                            confirmationAccepted = true;

                            MessageBox.Show(LanguageDictionary.Current.Translate<string>("TIDS_EIL_IDS_TISIS_ERROR_CANT_INSERT_OPERATION_MESSAGE", LanguageDictionary.Current.Language), LanguageDictionary.Current.Translate<string>("TIDS_EIL_IDS_TISIS_ERROR_CANT_INSERT_OPERATION_TITLE", LanguageDictionary.Current.Language), MessageBoxButton.OK, MessageBoxImage.Error);
                            confirmationAccepted = false;
                            return;
                        }

                        // The settings are created in the document's global zone at the requested
                        // placement, and the program is recompiled before the values are assigned.
                        var dataStepSetting = DataStepSettings.CreateNewDataStepSettings(ProgramEditor.Document, Operation, ISOTextEditor.Data.TextZone.GetGlobalZone(ProgramEditor.Document.TextZoneGroups), _DataStepPlacement);
                        ProgramEditor.ProgramRecompilationWithProgress();
                        Action c = () =>
                        {
                            dataStepSetting.IncludeReelPosition.Value = _BlockTypeOfOperationAfterPlunge;
                            dataStepSetting.IncludeG920Configuration.Value = _CNCConfiguration;
                        };
                        // Invoke waits until the action has run. ApplicationIdle priority makes it
                        // run only after higher-priority work already queued on the dispatcher,
                        // such as work queued by the recompilation.
                        Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, c);
                    }
                }
            }
        }
        #endregion

        #region events
        // mouse down on the supra synchro grid.
        private void BeforeSynchroAnchor_OnMouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            ResetHoverTimer(0);

            // The drag payload carries this element, its Operation as the start, the
            // BeforePosition placement, and the pressed element as its origin.
            SynchronizationInsertData dataObject = SynchronizationInsertData.CreateNewSynchronizationInsertData();

            dataObject.Element = this;
            dataObject.StartPos = Operation;
            dataObject.ElementPlacement = EnumSynchroPlacement.BeforePosition;
            dataObject.OriginElement = (FrameworkElement)_Sender;

            var data = dataObject;
            // The payload also becomes this element's DataContext before DoDragDrop, which returns
            // only when the drop ends or is cancelled.
            DataContext = data;
            DragDrop.DoDragDrop(this, data, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);

        }
        #endregion

        #region N-o-t-i-f-i-c-a-t-i-o-n-s
        /// <summary>
        /// Subscribers are kept in propertyChangedHandler, the delegate that OnPropertyChanged
        /// reads.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedHandler += value; }
            remove { propertyChangedHandler -= value; }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local keeps the null check and the call on the same list
            // of subscribers. CallerMemberName fills in the calling member's name when no name is
            // passed.
            var handler = propertyChangedHandler;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
