/*
 * Handles clipboard and input events for a tool list. Cut writes the selected Tool to the
 * clipboard as XML, then either disables the tool or removes its article from every catalog. Paste
 * reads that XML back and applies it to the selected tool inside a command-manager macro. Cut and
 * paste share the clipboard format ApplicationCommand.ToolsPasteGcodeType, so paste only finds
 * data written under that format. Other handlers focus a text box near a click, preselect a combo
 * box identifier and build the root tab control.
 */
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandParser;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Common.Types;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.Query;
using Obnotec.TISIS.Database.Types;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Logging;
using Package = Obnotec.TISIS.Package;
using Obnotec.TISIS.Package.Generator;
using Obnotec.TISIS.Package.Model;
using Tool = Obnotec.DNCLib.Part.Data.Tool;
using Obnotec.TISIS.Package.Management.Query;
using Obnotec.TISIS.Query.Query;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Services;
using Obnotec.TISIS.UserControls;
using Obnotec.TISIS.Views.Wizard;
using TrackableTextBox = Obnotec.TISIS.Controls.TrackableTextBox;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView : IView
    {
        /// <summary>
        /// Paste acts only when the sender is a ListView with a selected Tool, and otherwise
        /// returns before reading the clipboard.
        /// </summary>
        private void PasteCommandExecuted( object _Sender, ExecutedRoutedEventArgs _E )
        {
            ListView _ListView = _Sender as ListView;
            if ( _ListView == null ) return;

            Tool SelectedTool = _ListView.GetCurrentItemIfSelected() as Tool;
            if ( SelectedTool == null ) return;

            var _XmlSerializer = new XmlSerializer( typeof( Tool ) );
            var _Xml           = Clipboard.GetData( ApplicationCommand.ToolsPasteGcodeType ) as string;
            var _Tool          = _XmlSerializer.Deserialize( Tools.Utils.ConvertStringToStream( _Xml ) ) as Tool;
            if ( _Tool == null ) return;

            // Enabling the tool, updating the menu and pasting all run between BeginMacro and
            // EndMacro, so the command manager groups them as one macro.
            commandManager.BeginMacro();
            // A selected tool that ToolDbQuery does not accept as valid is enabled first, and the
            // instance EnableTool returns becomes the paste target.
            if ( !ToolDbQuery.IsValid( SelectedTool ) ) SelectedTool = EnableTool( SelectedTool );

            // The deep copy of the deserialized tool is the single object handed to both the menu
            // update and the paste command.
            Tool PreviousTool = ( Tool )MessageManager.CreateDeepCopy( _Tool );
            // The technology type for the menu comes from the target tool's Algo, not from the
            // pasted tool.
            MainMenu.UpdateSelectTool( this, ConstantConvert.ToTechnologyAlgoOrientedType( SelectedTool.Algo ), PreviousTool );

            ToolCommand.Paste.Execute( SelectedTool, PreviousTool );

            commandManager.EndMacro();
        }

        private void CutCommandExecuted( object _Sender, ExecutedRoutedEventArgs _E )
        {
            ListView _ListView = _Sender as ListView;
            if ( _ListView == null ) return;

            Tool SelectedTool = _ListView.GetCurrentItemIfSelected() as Tool;
            if ( SelectedTool == null ) return;

            // The whole tool is serialized before it is disabled, so the clipboard holds its state
            // from before the cut.
            var    _XmlSerializer = new XmlSerializer( typeof( Tool ) );
            var    _StringWriter  = new StringWriter();
            _XmlSerializer.Serialize( _StringWriter, SelectedTool );
            Clipboard.SetData( ApplicationCommand.ToolsPasteGcodeType, _StringWriter.ToString() );

            commandManager.BeginMacro();
            // This cut disables the tool instead of removing its article from the catalogs, unlike
            // the free-tool cut below.
            DisableTool( SelectedTool );
            commandManager.EndMacro();
        }

        private void CutFreeToolCommandExecuted( object _Sender, ExecutedRoutedEventArgs _E )
        {
            ListView _ListView = _Sender as ListView;
            if ( _ListView == null ) return;

            Tool _SelectedTool = _ListView.GetCurrentItemIfSelected() as Tool;
            if ( _SelectedTool == null ) return;

            var    _XmlSerializer = new XmlSerializer( typeof( Tool ) );
            var    _StringWriter  = new StringWriter();
            _XmlSerializer.Serialize( _StringWriter, _SelectedTool );
            Clipboard.SetData( ApplicationCommand.ToolsPasteGcodeType, _StringWriter.ToString() );

            commandManager.BeginMacro();
            // Every article in every tool group is compared with == against the tool's article,
            // and the first match is taken. If nothing matches, the result is null and that null
            // is passed to UnSetItem.
            ToolArticle _ToolArticle = GetToolGroups().SelectMany( _ToolGroup => _ToolGroup ).FirstOrDefault( _Article => _Article == _SelectedTool.Article );
            foreach ( var _ToolCatalog in ToolCatalogCollection ) _ToolCatalog.UnSetItem( _ToolArticle );
            commandManager.EndMacro();
        }

        private void ActiveToolTemplateOnMouseLeftButtonUp( object _Sender, MouseButtonEventArgs _E )
        {
            // Users without the ToolAddRemove right get no focus change from the click.
            if( Authorization.IsAuthorized( CurrentUser, EnumApplicationOption.ToolAddRemove ) == false )
                return;
            
            UserControl ClickedButton = _Sender as UserControl;
            if ( ClickedButton != null )
            {
                var ClickedButtonPoint                = _E.GetPosition( ClickedButton );
                // Builds a hit box centred on the click. With a width of 10 and a height of 10, a
                // click at (50,20) gives the box from (45,15) to (55,25).
                RectangleF                     TouchedArea                             = new RectangleF( ( float )ClickedButtonPoint.X - cClickedBoxWidth / 2, ( float )ClickedButtonPoint.Y - cClickedBoxHeight / 2, cClickedBoxWidth, cClickedBoxHeight );

                foreach ( var TrackableTextBox in FindDescendant<TrackableTextBox>( this ) )
                {
                    // Maps each text box's top-left corner into the clicked control's coordinates,
                    // so both rectangles share one space.
                    var TouchedTrackableTextBoxPoint = TrackableTextBox.TransformToVisual( ClickedButton ).Transform( new System.Windows.Point( 0, 0 ) );
                    // The box is widened only to the left and upward. Its origin moves back by the
                    // constants and its size grows by the same amounts, so the right and bottom
                    // edges stay where they were.
                    RectangleF                 TrackableTextBoxArea            = new RectangleF( ( float )TouchedTrackableTextBoxPoint.X - cTouchedTrackableTextBoxWidth, ( float )TouchedTrackableTextBoxPoint.Y - cTouchedTrackableTextBoxHeight,
                                                                                                 ( float )TrackableTextBox.ActualWidth    + cTouchedTrackableTextBoxWidth, ( float )TrackableTextBox.ActualHeight + cTouchedTrackableTextBoxHeight );

                    // The first overlapping text box in descendant order takes focus, and the
                    // search stops there.
                    if ( TouchedArea.IntersectsWith( TrackableTextBoxArea ) )
                    {
                        TrackableTextBox.Focus();                        
                        return;
                    }
                }
            }
        }

        private void IdentifiersComboboxOnLoaded( object _Sender, RoutedEventArgs _E )
        {
            ComboBox _Cmb = _Sender as ComboBox;
            if ( _Cmb != null )
            {
                ToolArticle _Article = _Cmb.DataContext as ToolArticle;
                if ( _Article != null )
                {
                    // An Identifier of 0 counts as "none" and selects the Warning.NoIdentifier
                    // index instead of searching the items.
                    if ( _Article.Identifier == 0 ) _Cmb.SelectedIndex = Warning.NoIdentifier;
                    else if ( _Cmb.ItemsSource != null )
                    {
                        foreach ( var _DisplayItem in _Cmb.ItemsSource )
                        {
                            IdentifierDisplay _IdentifierDisplay = _DisplayItem as IdentifierDisplay;
                            if ( _IdentifierDisplay != null )
                            {
                                // Items are matched on Value, and the first match is selected.
                                if ( _IdentifierDisplay.Value == _Article.Identifier )
                                {
                                    _Cmb.SelectedItem = _DisplayItem;
                                    break;
                                }
                            }
                        }
                    }
                }
                else _Cmb.SelectedIndex = Warning.NoIdentifiersList;
            }
        }

        /// <summary>
        /// Each call hooks Loaded and Unloaded again and replaces Content with a new, empty
        /// TabControl.
        /// </summary>
        public void InitializeComponent()
        {
            rootView       = this;
            Loaded        += ToolsMainView_OnLoaded;
            Unloaded      += ToolsMainView_OnUnloaded;

            mainTabControl = new TabControl();
            Content        = mainTabControl;
        }
    }
}
