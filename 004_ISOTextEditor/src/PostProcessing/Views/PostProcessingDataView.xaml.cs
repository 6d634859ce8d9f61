/*
 * A WPF user control that shows text in a PostProcessingTextEditor. Each change of
 * TextEditorSettings builds a new editor and copies the current Text into it. Each change of Text
 * is pushed into the existing editor. TextEditor raises PropertyChanged, so XAML bound to it
 * follows the new instance. The preview mouse handlers find the ScrollViewer inside the Editor
 * element by a breadth-first visual-tree search. They mark any mouse press or release outside that
 * ScrollViewer as handled.
 */
using ICSharpCode.AvalonEdit;
using ISOTextEditor.PostProcessing.TextEditor;
using ISOTextEditor.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ISOTextEditor.PostProcessing.Views
{
    /// <summary>
    /// Interaction logic for PostProcessingDataView.xaml
    /// </summary>
    public partial class PostProcessingDataView : UserControl, INotifyPropertyChanged
    {
        private PostProcessingTextEditor m_TextEditor;
        private ScrollViewer m_ScrollEditor;
        #region public constructor

        public PostProcessingDataView()
        {
            // The editor is created with null settings before InitializeComponent. This way, a
            // Text value applied while the XAML loads already finds an editor.
            TextEditor = new PostProcessingTextEditor(null);

            InitializeComponent();
        }
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
            typeof(PostProcessingDataView), new PropertyMetadata(null, TextPropertyChangedCallback));

        public static readonly DependencyProperty TextEditorSettingsProperty = DependencyProperty.Register("TextEditorSettings",
            typeof(TextEditorSettings), typeof(PostProcessingDataView), new PropertyMetadata(null, SettingsPropertyChangedCallback));
        #endregion

        #region callBacks
        private static void TextPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            var _View = _D as PostProcessingDataView;

            // Returns early only when there is neither an editor nor settings to build one from.
            if (_View == null || (_View.TextEditor == null && _View.TextEditorSettings == null))
                return;

            if (_View.TextEditor == null)
                _View.TextEditor = new PostProcessingTextEditor(_View.TextEditorSettings);

            PostProcessingTextEditor _TextEditor = _View.TextEditor;
            // A null or non-string new value sets the editor text to null.
            _TextEditor.Text = _E.NewValue as String;
        }

        private static void SettingsPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            var _View = _D as PostProcessingDataView;

            if (_View == null)
                return;

            // The previous editor is dropped. Copying Text into the new one keeps the displayed
            // content across a settings change.
            _View.TextEditor = new PostProcessingTextEditor(_E.NewValue as TextEditorSettings);
            _View.TextEditor.Text = _View.Text;

        }
        #endregion

        #region public properties

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public TextEditorSettings TextEditorSettings
        {
            get { return (TextEditorSettings)GetValue(TextEditorSettingsProperty); }
            set { SetValue(TextEditorSettingsProperty, value); }
        }

        /// <summary>
        /// The text editor instance to use for edition
        /// </summary>
        public PostProcessingTextEditor TextEditor
        {
            get { return m_TextEditor; }
            set
            {
                m_TextEditor = value;
                OnPropertyChanged(nameof(TextEditor));
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// The ScrollViewer is looked up once and cached. The handler then searches the
        /// ScrollViewer's subtree for the element that was clicked. For example, a press on a text
        /// line inside the scroll area is found, so Handled stays false. A press on something
        /// outside the ScrollViewer is not found, so the event is marked handled and does not reach
        /// the editor's other parts.
        /// </summary>
        private void OnPreviewMouseDown(object _Sender, MouseButtonEventArgs _E)
        {
            if (m_ScrollEditor == null)
                m_ScrollEditor = FindChild<ScrollViewer>(Editor);

            DependencyObject _SVChild = FindChild<DependencyObject>(m_ScrollEditor, _E.OriginalSource as DependencyObject);

            _E.Handled = (_SVChild == null);
        }

        private void OnPreviewMouseUp(object _Sender, MouseButtonEventArgs _E)
        {
            if (m_ScrollEditor == null)
                m_ScrollEditor = FindChild<ScrollViewer>(Editor);

            DependencyObject _SVChild = FindChild<DependencyObject>(m_ScrollEditor, _E.OriginalSource as DependencyObject);

            _E.Handled = (_SVChild == null);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Breadth-first search that checks _Reference itself first. It returns the shallowest
        /// element of type T, or null once the subtree is exhausted. For example, a ScrollViewer
        /// two levels down is returned before any ScrollViewer nested deeper.
        /// </summary>
        private static T FindChild<T>(DependencyObject _Reference) where T : class
        {
            Queue<DependencyObject> _Queue = new Queue<DependencyObject>();
            _Queue.Enqueue(_Reference);

            while (_Queue.Count > 0)
            {
                DependencyObject _Current = _Queue.Dequeue();

                if (_Current is T)
                {
                    return _Current as T;
                }

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(_Current); ++i)
                {
                    _Queue.Enqueue(VisualTreeHelper.GetChild(_Current, i));
                }
            }

            return null;
        }

        /// <summary>
        /// Same breadth-first walk, but it matches one specific element by reference with ==. It
        /// returns that element if it is _Reference or lies anywhere below it, and null otherwise.
        /// </summary>
        private static T FindChild<T>(DependencyObject _Reference, T _Element) where T : class
        {
            Queue<DependencyObject> _Queue = new Queue<DependencyObject>();
            _Queue.Enqueue(_Reference);

            while (_Queue.Count > 0)
            {
                DependencyObject _Current = _Queue.Dequeue();

                if (_Current as T == _Element)
                {
                    return _Current as T;
                }

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(_Current); ++i)
                {
                    _Queue.Enqueue(VisualTreeHelper.GetChild(_Current, i));
                }
            }

            return null;
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The delegate is copied to a local, so the null check and the call use the same
            // handler list.
            PropertyChangedEventHandler _PropertyChanged = PropertyChanged;

            _PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
