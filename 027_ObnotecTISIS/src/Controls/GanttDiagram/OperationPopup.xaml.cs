/*
 * Shows a WPF popup for the Operation set as its DataContext and turns mouse presses on its
 * buttons into public events raised with the popup as sender. Owners subscribe to those events and
 * set the offset and line properties. Each setter raises PropertyChanged so bound text refreshes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.GanttDiagram
{
    public partial class OperationPopup : Popup, INotifyPropertyChanged
    {
        private double mTimeBeforeTimerStart;
        private int mOperationStartLine;
        private int mOperationEndLine;
        public OperationPopup()
        {
            InitializeComponent();
            // Goes through the property setter rather than the field, so the dependent text
            // notifications fire once the XAML is loaded.
            TimeBeforeTimerStart = 0;
        }

        /// <summary>
        /// Offset subtracted from the operation's start time; changing it raises notifications for
        /// the two seconds-text names so their bindings refresh.
        /// </summary>
        public double TimeBeforeTimerStart
        {
            get
            {
                return mTimeBeforeTimerStart;
            }
            set
            {
                mTimeBeforeTimerStart = value;
                OnPropertyChanged("OperationSecondsNumberText");
                OnPropertyChanged("PartSecondsNumberText");
            }
        }

        public double OperationStartTime
        {
            get
            {
                // If DataContext is not an Operation, the null from ?. carries through the
                // subtraction and ?? gives 0. For example, StartTime 12.5 with offset 2.5 returns
                // 10.
                return (DataContext as Operation)?.StartTime - TimeBeforeTimerStart ?? 0;
            }
        }

        public int OperationStartLine
        {
            get
            {
                return mOperationStartLine;
            }
            set
            {
                mOperationStartLine = value;
                OnPropertyChanged(nameof(OperationStartLine));
            }
        }

        public int OperationEndLine
        {
            get
            {
                return mOperationEndLine;
            }
            set
            {
                mOperationEndLine = value;
                OnPropertyChanged(nameof(OperationEndLine));
            }
        }


        private void Button2DView_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            // Carries no payload; subscribers get the popup as sender.
            Show2DPlotButtonClick?.Invoke(this, new EventArgs());
        }

        private void ButtonLibrary_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            AddToLibraryButtonClick?.Invoke(this, new EventArgs());
        }

        private void DeleteButton_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            DeleteOperationButtonClick?.Invoke(this, new EventArgs());
        }

        private void EditButton_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            EditButtonClick?.Invoke(this, new EventArgs());
        }

        public event EventHandler DeleteOperationButtonClick;
        public event EventHandler Show2DPlotButtonClick;
        public event EventHandler AddToLibraryButtonClick;
        public event EventHandler EditButtonClick;

        /// <summary>
        /// The Tool comes from the pressed element's Tag; it is null if the Tag holds anything
        /// else.
        /// </summary>
        private void ToolButton_OnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            var toolButton = _Sender as FrameworkElement;
            var tool = toolButton.Tag as Tool;

            if (ShowToolOperationLeftMouseDownEvent != null)
            {
                ShowToolOperationLeftMouseDownEvent(this, new GenericEventArgs<Tool>(tool));
            }
        }

        public event GenericEventHandler<Tool> ShowToolOperationLeftMouseDownEvent;



        #region INotifyProperty
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling member's name when no argument is given; the
        /// offset setter passes other properties' names explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion INotifyProperty
    }
}
