using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Holders;

namespace Obnotec.TISIS.MachineBackend.Data.Macro
{
    public partial class ProgramMacroInformation : INotifyPropertyChanged, ICloneable
    {
        /// <summary>Comment of the macro</summary>
        private string comment;
        /// <summary>Number of the macro</summary>
        private int number;
        /// <summary>Code of the macro</summary>
        private string code;
        /// <summary>Length (size) of the macro</summary>
        private int length;
        /// <summary>Date of modification of the macro</summary>
        private System.DateTime modifiedDate;
        /// <summary>Date of creation of the macro</summary>
        private System.DateTime createdDate;
        /// <summary>Index of the path from which the macro has been gathered</summary>
        private short path;
        /// <summary>Flag defining if the macro is the program selected in the corresponding path (be it running or not)</summary>
        private bool isSelectedProgram;
        /// <summary>Path of the folder containing the program file</summary>
        private string folderPath;
        /// <summary>Path of the program file containing the macro</summary>
        private string filePath;
        /// <summary>Type of macro</summary>
        private EnumMacroType macroType;

        /// <summary>Occurs when a property's value changes</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramMacroInformation()
        {
            this.comment = string.Empty;
            this.code = string.Empty;
            this.MacroName = string.Empty;
            this.Description = string.Empty;
            // The initial path, number and selection flag are read from the resource blob rather
            // than written as literals.
            this.path = ( short )ResourceBlobReader.ReadInt32( 0x16D0 );
            this.number = ResourceBlobReader.ReadInt32( 0x16D4 );
            this.isSelectedProgram = ResourceBlobReader.ReadInt32( 0x16D8 ) != 0;
        }

        /// <summary>
        /// Index of the path from which the macro has been gathered
        /// </summary>
        public short Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
                // The name passed to OnPropertyChanged is read from a resource, so it must match
                // the property name for bound views to refresh.
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x152C ) );
            }
        }

        /// <summary>
        /// Path of the folder containing the program file
        /// </summary>
        public string FolderPath
        {
            get
            {
                return this.folderPath;
            }
            // FolderPath, FilePath and MacroType do not raise PropertyChanged, so bound views are
            // not told when they change.
            set
            {
                this.folderPath = value;
            }
        }

        /// <summary>
        /// Path of the program file containing the macro
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        /// <summary>
        /// Number of the macro
        /// </summary>
        public int Number
        {
            get
            {
                return this.number;
            }
            set
            {
                this.number = value;
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x1535 ) );
            }
        }

        /// <summary>
        /// Comment of the macro
        /// </summary>
        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x1DD ) );
            }
        }

        /// <summary>
        /// Final comment of the macro
        /// </summary>
        public string FinalComment
        {
            get
            {
                // Depends on Comment and Path but has no change notification of its own; views
                // bound to it refresh only when notified some other way.
                return string.Format( ResourceStringReader.ReadString( 0x1542 ), this.Comment, GetPathChar( this.Path ) );
            }
        }

        /// <summary>
        /// Date of creation of the macro
        /// </summary>
        public DateTime CreatedDate
        {
            get
            {
                return this.createdDate;
            }
            set
            {
                this.createdDate = value;
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x155B ) );
            }
        }

        /// <summary>
        /// Date of modification of the macro
        /// </summary>
        public DateTime ModifiedDate
        {
            get
            {
                return this.modifiedDate;
            }
            set
            {
                this.modifiedDate = value;
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x1572 ) );
            }
        }

        /// <summary>
        /// Length (size) of the macro
        /// </summary>
        public int Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x158B ) );
            }
        }

        /// <summary>
        /// Type of macro
        /// </summary>
        public EnumMacroType MacroType
        {
            get
            {
                return this.macroType;
            }
            set
            {
                this.macroType = value;
            }
        }

        /// <summary>
        /// Code of the macro
        /// </summary>
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x1598 ) );
            }
        }

        /// <summary>
        /// Flag defining if the macro is the program selected in the corresponding path (be it running or not)
        /// </summary>
        public bool IsSelectedProgram
        {
            get
            {
                return this.isSelectedProgram;
            }
            set
            {
                this.isSelectedProgram = value;
                this.OnPropertyChanged( ResourceStringReader.ReadString( 0x15A1 ) );
            }
        }

        /// <summary>
        /// Final code of the macro
        /// </summary>
        public string FinalCode
        {
            get
            {
                // Combines Number, Description and Code through a format string read from a
                // resource; like FinalComment, it raises no change notification.
                return string.Format( ResourceStringReader.ReadString( 0x15C4 ), this.Number, this.Description, this.Code );
            }
        }

        /// <summary>
        /// Convert the control index value into a Char for displaying
        /// </summary>
        /// <param name="_Path">Control Index</param>
        /// <returns>Char identifying the control instance</returns>
        private static char GetPathChar( short _Path )
        {
            // The path index is shifted by an offset from the resource blob, so consecutive path
            // indexes map to consecutive characters.
            return ( char )( _Path + ResourceBlobReader.ReadInt32( 0x16C4 ) );
        }

        /// <summary>
        /// Indicates if the macro contains the search text
        /// </summary>
        /// <param name="_SearchText">Search text</param>
        /// <param name="_IgnoreCase">Case insensitive or not (Default value : Case insensitive)</param>
        /// <returns>Returns true if the macro (comment or number) contains the search text</returns>
        public bool Contains(string _SearchText, bool _IgnoreCase = true)
        {
            // A null or empty search text returns a fixed result read from the resource blob
            // without looking at the macro.
            if( string.IsNullOrEmpty( _SearchText ) )
            {
                return ResourceBlobReader.ReadInt32( 0x16C8 ) != 0;
            }
            // The search text is lowercased only when _IgnoreCase is true, so a case-sensitive
            // search matches the text as given.
            string searchText = _IgnoreCase ? _SearchText.ToLower( ) : _SearchText;
            string comment;
            if( !_IgnoreCase )
            {
                comment = this.Comment;
            }
            else
            {
                string currentComment = this.Comment;
                // A null comment stays null here and is treated as "no match" below, so the search
                // falls back to the number.
                comment = ( currentComment == null ) ? null : currentComment.ToLower( );
            }
            string numberText;
            if( !_IgnoreCase )
            {
                numberText = this.Number.ToString( );
            }
            else
            {
                numberText = this.Number.ToString( ).ToLower( );
            }
            // Only the number text is tested when the comment does not match; a comment match
            // returns a fixed result read from the resource blob.
            if( comment == null || !comment.Contains( searchText ) )
            {
                return numberText.Contains( searchText );
            }
            return ResourceBlobReader.ReadInt32( 0x16CC ) != 0;
        }

        /// <summary>
        /// Copy another macro informations to this object
        /// </summary>
        /// <param name="_Macro">Macro to clone</param>
        public void CopyFrom(ProgramMacroInformation _Macro)
        {
            // Each assignment goes through a property setter, so those that notify raise
            // PropertyChanged once per copied value; dates, length, file paths, Description and
            // selection state are not copied.
            this.Path = _Macro.Path;
            this.MacroName = _Macro.MacroName;
            this.Number = _Macro.Number;
            this.Comment = _Macro.Comment;
            this.MacroType = _Macro.MacroType;
            this.Code = _Macro.Code;
        }

        /// <summary>
        /// Copy current macro program to another object
        /// </summary>
        /// <returns>Cloned object</returns>
        public object Clone()
        {
            // MemberwiseClone copies field values, so strings and the PropertyChanged subscribers
            // are shared with the original.
            return ( ProgramMacroInformation )this.MemberwiseClone( );
        }

        /// <summary>
        /// Event handler called when a property value is changed (Used for notification with UI)
        /// </summary>
        /// <param name="_PropertyName">Property name which value has been changed</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first so an unsubscribe between the null check and
            // the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler( this, new PropertyChangedEventArgs( _PropertyName ) );
        }
    }
}
