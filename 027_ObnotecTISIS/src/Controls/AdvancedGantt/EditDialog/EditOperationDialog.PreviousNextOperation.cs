namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    #region

    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using System.Windows.Interop;

    using ISOTextEditor;

    using Obnotec.DNCLib.Part.Data;
    using Obnotec.DNCLib.Utility.Data.Enum;
    using Obnotec.GUI.UI.Services;
    using Obnotec.TISIS.Common.Controls;
    using Obnotec.TISIS.Controls.AdvancedGantt.EditDialog.HelperClass;
    using Obnotec.TISIS.Keyboard.Common;

    #endregion

    /// <summary>
    ///     Interaction logic for EditOperationDialog.xaml
    /// </summary>
    public partial class EditOperationDialog : TISISWindow, INotifyPropertyChanged
    {
        #region Event Handling

        /// <summary>
        ///     This event is raised when any property of the View changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }

        #endregion

        #region Registered Methods

        /// <summary>
        ///     Raises the <see cref="PropertyChanged" /> event
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so a handler removed on another thread
            // between the null check and Invoke cannot cause a null call.
            var propertyChanged = this.propertyChanged;
            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Command Methods

        private void PreviousOperationOnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Previous is offered only when the current operation is a non-stopped operation other
            // than the first across all steps. The list is flattened in step order, so the first step's
            // operations come first.
            var operations = this.programEditor.Steps.SelectMany(s => s.Operations).Where(o => o.MachineStatus != MachineStatus.Stopped).ToList();
            var operation = operations.Contains(this.currentOperation) ? operations.FirstOrDefault() : null;
            
            _E.CanExecute = operation != null && operation != this.currentOperation;
        }

        private void PreviousOperationOnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // The flattened list must be built with the same filter and order as in the CanExecute
            // check, so that index - 1 lands on the operation before the current one. The check
            // only enables the command when the current operation is in the list.
            var operation = this.programEditor.Steps.SelectMany(s => s.Operations).Where(o => o.MachineStatus != MachineStatus.Stopped).ToList();
            var operationIndex = operation.IndexOf(this.currentOperation);
            this.Operation = operation.ElementAt(operationIndex - 1);
        }

        private void NextOperationOnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Next is offered only when the current operation is not the last non-stopped
            // operation. Operations with a Stopped status are never reachable by stepping.
            var operation = this.programEditor.Steps.SelectMany(s => s.Operations).Where(o => o.MachineStatus != MachineStatus.Stopped).ToList().LastOrDefault();
            _E.CanExecute = operation != null && operation != this.currentOperation;
        }

        private void NextOperationOnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            var operation = this.programEditor.Steps.SelectMany(s => s.Operations).Where(o => o.MachineStatus != MachineStatus.Stopped).ToList();
            var operationIndex = operation.IndexOf(this.currentOperation);
            // Assigning through Operation rather than the field lets the property's setter run on
            // each step.
            this.Operation = operation.ElementAt(operationIndex + 1);
        }
        #endregion
    }
}
