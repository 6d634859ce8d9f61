/*
 * Exposes the dialog's bindable state (trajectory movements, movement and number pairs, the
 * tool-set tooltip element and the program document) and wires the handlers that keep the
 * trajectory plot in step. When the program view model reports a new GeneratorResult, the handlers
 * store it, refresh from it and replot. When the editor text changes, they refresh with no result
 * and replot. A key handler limits Ctrl+A to the current operation's text, and a hover handler
 * closes any open tooltip.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.MachineCommon;
using Obnotec.TISIS.Controls.AdvancedGantt.Timeline;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Document;
using TISIS.Generator.Data;
using Obnotec.TISIS.Common.Collections;
using Obnotec.TISIS.Common.Controls;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer;
using Obnotec.TISIS.Localization;
using Obnotec.DNCLib.Common.Collections;
using Obnotec.ISIS.Commons.Data;
using Obnotec.TISIS.Controls.AdvancedGantt.EditDialog;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class EditOperationDialog : TISISWindow, INotifyPropertyChanged
    {
        public ObservableCollection<Movement> TrajectoryMovements {
            get {
                return movements;
            }
            set {
                movements = value;
                OnPropertyChanged("TrajectoryMovements");
            }
        }
        /// <summary>
        /// Replacing the whole collection raises MovementsAndTimes so bindings pick up the new
        /// instance, while item changes are reported by the collection itself.
        /// </summary>
        public ObservableCollection<Tuple<Movement, double>> MovementsAndTimes {
            get {
                return movementSelections;
            }
            set {
                movementSelections = value;
                OnPropertyChanged("MovementsAndTimes");
            }

        }

        public FrameworkElement ToolSetToolTip {
            get {
                return toolSetElement;
            }
            set {
                toolSetElement = value;
            }
        }

        public ProgramDocumentBase Document {
            get { return documentSource; }
            set {
                documentSource = value;
                OnPropertyChanged("Document");
            }
        }

        private void TextEditor_OnMouseHoverStopped(object _Sender, MouseEventArgs _E)
        {
            // Does nothing when no tooltip is open. Otherwise the tooltip is closed, emptied and
            // the field cleared, so a later call finds nothing to close.
            if (hoverToolTip != null) {
                hoverToolTip.IsOpen = false;
                _E.Handled = true;
                hoverToolTip.Content = null;
                hoverToolTip = null;
            }
        }

        private void ProgramViewModelOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (nameof(ProgramViewModel.GeneratorResult).Equals(_E.PropertyName))
            {
                // The null-conditional reads give null when programViewModel is unset, so both the
                // stored result and the refresh see no result.
                GeneratorResult = programViewModel?.GeneratorResult;
                RefreshFromResult(programViewModel?.GeneratorResult);
                RefreshPlotMovements();
            }
        }

        private void M_Editor_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (nameof(operationTextEditor.Text).Equals(_E.PropertyName))
            {
                // Passing null drops any result-based state on every text change before the plot
                // is rebuilt.
                RefreshFromResult(null);
                RefreshPlotMovements();
            }
        }

        private void M_ContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.A)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    // Selects from TextPosition up to LineEndOffset. For example, 120 and 180
                    // select 60 characters. Marking the event handled keeps the editor's own
                    // select-all from running, while A without Ctrl passes through.
                    operationTextEditor.Select(currentOperation.TextPosition, currentOperation.LineEndOffset - currentOperation.TextPosition);
                    e.Handled = true;
                }
            }
        }
    }
}
