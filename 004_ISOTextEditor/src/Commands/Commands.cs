/*
 * Builds the editor's routed UI commands once, in a static constructor that runs before any of the
 * five fields is first read. Each command's text and name come from the same translation lookup,
 * so both stay in the language that was active at that moment. Commands with a key gesture respond
 * to that Ctrl combination wherever a binding for them is in scope.
 */
namespace ISOTextEditor.Commands
{
  using System.Windows.Input;
  using TISIS.MultilanguageSupport;

  static public class Commands
  {

    static Commands()
    {
      // An empty gesture collection gives the command no keyboard shortcut, so it can be raised
      // only from bound UI elements or from code.
      CreateOperation = new RoutedUICommand(Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_CREATE_NEW_OPERATION" ), Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_CREATE_NEW_OPERATION" ), typeof( Commands ), new InputGestureCollection
      {
      } );

      UnlockReadOnlyZone = new RoutedUICommand(Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_UNLOCK_READ_ONLY_ZONE" ), Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_UNLOCK_READ_ONLY_ZONE" ), typeof( Commands ), new InputGestureCollection
      {
        new KeyGesture( Key.U, ModifierKeys.Control )
      } );

      NewComplexOperation = new RoutedUICommand(Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_NEW_COMPEX_OPERATION" ), Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_NEW_COMPEX_OPERATION" ), typeof( Commands ), new InputGestureCollection
      {
        new KeyGesture( Key.I, ModifierKeys.Control )
      } );

      EditComplexOperation = new RoutedUICommand(Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_EDIT_COMPLEX_OPERATION" ), Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_EDIT_COMPLEX_OPERATION" ), typeof( Commands ), new InputGestureCollection
      {
        new KeyGesture( Key.E, ModifierKeys.Control )
      } );

      DeleteComplexOperation = new RoutedUICommand(Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_DELETE_COMPLEX_OPERATION" ), Localization.TranslationManager.Instance.GetTranslation( "ISOTEXTEDITORCOMMANDS_DELETE_COMPLEX_OPERATION" ),typeof( Commands ), new InputGestureCollection
      {
      } );
    }
    public static readonly RoutedUICommand CreateOperation;
    public static readonly RoutedUICommand UnlockReadOnlyZone;
    public static readonly RoutedUICommand NewComplexOperation;
    public static readonly RoutedUICommand EditComplexOperation;
    public static readonly RoutedUICommand DeleteComplexOperation;
  }
}
