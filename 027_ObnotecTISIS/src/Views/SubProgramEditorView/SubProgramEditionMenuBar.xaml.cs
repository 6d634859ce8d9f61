/*
 * Provides a WPF menu bar whose buttons forward edit commands to the editor view held in the
 * SubProgramEditionMain dependency property. Three dependency properties carry the main view
 * model, the document and that view. The constructor makes the control its own DataContext, so
 * bindings inside its XAML resolve against these properties. Clipboard buttons call the view's
 * AvalonEdit TextEditor directly, and the other buttons call methods on the view itself.
 * SubProgramEditionMain must be set before any button is clicked, because every handler
 * dereferences it.
 */
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit;
using Obnotec.TISIS.Document;
using TISIS.Localization;

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
  /// <summary>
  /// Interaktionslogik für SubProgramEditionMenuBar.xaml
  /// </summary>
  public partial class SubProgramEditionMenuBar : UserControl
  {
    #region Dependency Properties

    /// <summary>
    /// The registered name is "MainViewModel", matching the CLR property. Bindings
    /// and styles resolve by this registered name, so a XAML binding to MainViewModel on this
    /// control finds the property.
    /// </summary>
    public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register(
                nameof(MainViewModel),
                typeof(MainViewModel),
                typeof(SubProgramEditionMenuBar),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

    /// <summary>
    /// Registered as "Document", so the name a binding sees matches the CLR property
    /// Document.
    /// </summary>
    public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register(
                nameof(Document),
                typeof(SubProgramEditorDocument),
                typeof(SubProgramEditionMenuBar),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

    /// <summary>
    /// Registered as "SubProgramEditionMain", matching the CLR wrapper named
    /// SubProgramEditionMain, which is the name bindings use.
    /// </summary>
    public static readonly DependencyProperty SubProgramEditionMainViewProperty =
      DependencyProperty.Register(
        nameof(SubProgramEditionMain),
        typeof(SubProgramEditionMainView),
        typeof(SubProgramEditionMenuBar),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

    /// <summary>
    /// The accessors only call GetValue and SetValue, because bindings and styles write the
    /// dependency property directly; logic added here would not run for bound values.
    /// </summary>
    public MainViewModel MainViewModel
    {
      get
      {
        return (MainViewModel)GetValue(MainViewModelProperty);
      }
      set
      {
        SetValue(MainViewModelProperty, value);
      }
    }

    public SubProgramEditorDocument Document
    {
      get
      {
        return (SubProgramEditorDocument)GetValue(DocumentProperty);
      }

      set
      {
        SetValue(DocumentProperty, value);
      }
    }

    public SubProgramEditionMainView SubProgramEditionMain
    {
      get
      {
        return (SubProgramEditionMainView)GetValue(SubProgramEditionMainViewProperty);
      }

      set
      {
        SetValue(SubProgramEditionMainViewProperty, value);
      }
    }

    #endregion Dependency Properties

    #region Constructors

    public SubProgramEditionMenuBar()
    {
      this.InitializeComponent();
      // With the control as its own DataContext, source-less bindings in its XAML read
      // MainViewModel, Document and SubProgramEditionMain from this instance.
      this.DataContext = this;
    }

    #endregion Constructors

    #region Event Handler

    /// <summary>
    /// Copy, Cut and Paste act on the TextEditor's current selection and caret, so the result
    /// depends on where the user last left them.
    /// </summary>
    private void ButtonCopy_OnClick(object _Sender, RoutedEventArgs _E)
    {
            SubProgramEditionMain.TextEditor.Copy();
    }

    private void ButtonCut_OnClick(object _Sender, RoutedEventArgs _E)
    {
            SubProgramEditionMain.TextEditor.Cut();
    }

    private void ButtonPaste_OnClick(object _Sender, RoutedEventArgs _E)
    {
            SubProgramEditionMain.TextEditor.Paste();
    }

    /// <summary>
    /// The view performs the normalization, so this button holds no formatting logic of its own.
    /// </summary>
    private void ButtonNormalize_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.SubProgramEditionMain.Reformat();
    }

    private void ButtonFindAndReplace_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The resource value is cast to string and used as a key for the localized text, which is
      // passed to the view's find-and-replace handler.
      this.SubProgramEditionMain.ButtonFindAndReplaceClick(Localization.Instance.GetLocalizedString((string)ResSubProgramEditor.EditMenu_FindAndReplace));
    }

    /// <summary>
    /// Commenting and uncommenting are left to the view, which works on its own editor state.
    /// </summary>
    private void CommentCodeBlock_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.SubProgramEditionMain.CommentCodeBlock();
    }

    private void UncommentCodeBlock_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.SubProgramEditionMain.UncommentCodeBlock();
    }

    #endregion Event Handler

  }
}
