/*
 * An AvalonEdit insight popup that is its own DataContext. It exposes text, an optional error
 * message, a HasError flag, editor settings and width limits for its XAML to bind to. The
 * constructor fills these values before InitializeComponent and sets DataContext after it. The
 * width setters also write straight to ContentPresenter, so the limits apply to that element even
 * without a binding.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;
using ISOTextEditor.Settings;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ISOTextEditor.PostProcessing.Views
{
    /// <summary>
    /// Interaction logic for PostProcessorInsightWindow.xaml
    /// </summary>
    public partial class PostProcessorInsightWindow : InsightWindow, INotifyPropertyChanged
    {
        private double m_MaxControlWidth;
        private double m_MinControlWidth;
        private string m_Text;
        private string m_TextError;
        private bool m_HasError;

        public PostProcessorInsightWindow(TextArea _TextArea, TextEditorSettings _Settings, string _Text, string _TextError) : base(_TextArea)
        {
            Settings = _Settings;
            // Leading and trailing whitespace is removed, so "  G01 X10 \n" becomes "G01 X10". A
            // null _Text stays null.
            Text = _Text?.TrimStart().TrimEnd();
            TextError = _TextError;
            // Any non-empty error string, even one made only of spaces, sets HasError to true.
            HasError = !String.IsNullOrEmpty(_TextError);
            InitializeComponent();
            DataContext = this;
        }

        #region public properties

        /// <summary>
        /// This is a plain auto-property with no change notification. Bindings see only the value
        /// it holds when they read it.
        /// </summary>
        public TextEditorSettings Settings { get; set; }

        public string Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        public bool HasError
        {
            get { return m_HasError; }
            set
            {
                m_HasError = value;
                OnPropertyChanged(nameof(HasError));
            }
        }

        public string TextError
        {
            get { return m_TextError; }
            set
            {
                m_TextError = value;
                OnPropertyChanged(nameof(TextError));
            }
        }

        public double MaxControlWidth
        {
            get { return m_MaxControlWidth; }
            set 
            {
                m_MaxControlWidth = value;
                // The value is applied to ContentPresenter directly as well as being announced
                // through PropertyChanged.
                ContentPresenter.MaxWidth = value;
                OnPropertyChanged(nameof(MaxControlWidth));
            }
        }

        public double MinControlWidth
        {
            get { return m_MinControlWidth; }
            set
            {
                m_MinControlWidth = value;
                ContentPresenter.MinWidth = value;
                OnPropertyChanged(nameof(MinControlWidth));
            }
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler _PropertyChanged = PropertyChanged;

            _PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
