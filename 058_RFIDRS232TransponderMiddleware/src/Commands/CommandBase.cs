/*
 * Models the text commands sent to a transponder. CommandBase keeps a name, a command type and a
 * list of parameter strings, and ToString joins them into the outgoing line. MifareCommand adds a
 * key, a sector and a list of block numbers. Many of its properties are extra names for Parameters
 * or BlockNumbers and read or replace the same list. TransponderCommand only changes the default
 * command type and turns message decoding off.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RFID.RS232.TransponderMiddleware.Commands
{
    public abstract class CommandBase
    {
        #region Constructor

        /// <summary>
        /// Parameters starts as an empty list, so a new command formats as its bare name. _Name is
        /// stored as given and may be null.
        /// </summary>
        protected CommandBase(string _Name, EnumCommandType _CommandType = EnumCommandType.Other, bool _MustTagConnected = false)
        {
            Name = _Name;
            Type = _CommandType;
            MustTagConnected = _MustTagConnected;
            Parameters = new List<string>();
        }

        #endregion


        #region Methods

        public override string ToString()
        {
            // Joins with single spaces. For example, Name "READ" with Parameters ["04","01"] gives
            // "READ 04 01". With no parameters the result is Name alone, or "" when Name is null.
            string Params = $"{string.Join(" ", Parameters)}";
            return Parameters.Count > 0
               ? $"{Name} {Params}"
               : Name ?? "";
        }

        /// <summary>
        /// Return entire command string
        /// </summary>
        /// <returns></returns>
        public string GetEntireCommand()
        {
            // Interpolating this calls the overridden ToString, so both methods return the same
            // text.
            return $"{this}";
        }

        #endregion

        #region Properties

        public string Name { get; set; }
        public EnumCommandType Type { get; set; }

        public List<string> Parameters { get; set; }

        public bool MustTagConnected { get; set; }

        public string Result { get; set; }

        public bool MustDecodeMessage
        {
            set; get;
        }

        /// <summary>
        /// Authenticate with key B instead of key A.
        /// </summary>
        public bool UseKeyB { get; set; }

        #endregion
    }

    public class MifareCommand : CommandBase
    {
        #region Constructors

        /// <summary>
        /// MustTagConnected is always passed as false here. BlockNumbers starts empty, so
        /// NumberBloc is 0 and StartBlock is 0.
        /// </summary>
        public MifareCommand(string _Name, EnumCommandType _CommandType = EnumCommandType.Other) : base(_Name, _CommandType, false)
        {
            BlockNumbers = new List<int>();
        }

        #endregion

        #region Properties

        public string Key { get; set; }

        public bool MustAuthentification { get; set; }

        public int SectorNumber { get; set; }


        /// <summary>
        /// Counted from BlockNumbers on each read. NumberOfBlocks and CommandsCount return the same
        /// value.
        /// </summary>
        public int NumberBloc
        {
            get
            {
                return BlockNumbers.Count;
            }
        }

        public List<int> BlockNumbers { set; get; }

        /// <summary>
        /// The fields sent after the name (the same list as Parameters).
        /// </summary>
        public List<string> Data => Parameters;

        /// <summary>
        /// Data, CommandList and messageFrame hand out the same Parameters list. Adding through any
        /// of them changes what ToString sends.
        /// </summary>
        public List<string> CommandList => Parameters;

        public List<string> messageFrame()
        {
            return Parameters;
        }

        /// <summary>
        /// The blocks the command acts on (the same list as BlockNumbers).
        /// </summary>
        public List<int> BlockNumberList
        {
            // Setting this replaces BlockNumbers itself, so CommandNumber, Blocks and StartBlock
            // all see the new list.
            get { return BlockNumbers; }
            set { BlockNumbers = value; }
        }

        public List<int> CommandNumber
        {
            get { return BlockNumbers; }
            set { BlockNumbers = value; }
        }

        public List<int> Blocks => BlockNumbers;

        public int NumberOfBlocks => NumberBloc;

        public int CommandsCount => NumberBloc;

        /// <summary>
        /// First block the command acts on.
        /// </summary>
        public int StartBlock => BlockNumbers.Count > 0 ? BlockNumbers[0] : 0;

        public EnumCommandType CommandType => Type;

        /// <summary>
        /// Another name for the base MustDecodeMessage flag; both read and write one value.
        /// </summary>
        public bool MustDecodeNDefMessage
        {
            get { return MustDecodeMessage; }
            set { MustDecodeMessage = value; }
        }

        public bool IsSecurityChecker { get; set; }

        public bool MustWriteOnCard { get; set; }

        public bool IsWrite { get; set; }

        public bool IsValueBlock { get; set; }

        public bool IsCollisionChecked { get; set; }

        public bool IsFirstByteChecked { get; set; }

        public void BlockNr(List<int> _BlockNumbers)
        {
            // Stores the caller's list reference, so later changes the caller makes to that list
            // show up in this command.
            BlockNumbers = _BlockNumbers;
        }

        public void SectorNr(int _SectorNumber)
        {
            SectorNumber = _SectorNumber;
        }

        public void MustDecode(bool _MustDecode)
        {
            MustDecodeMessage = _MustDecode;
        }

        public void CheckCollision(bool _Check)
        {
            IsCollisionChecked = _Check;
        }

        public void CheckFirstByte(bool _Check)
        {
            IsFirstByteChecked = _Check;
        }

        #endregion
    }

    public class TransponderCommand : CommandBase
    {
        #region Constructors

        /// <summary>
        /// The default type is Configuration here, while MifareCommand defaults to Other.
        /// </summary>
        public TransponderCommand(string _Name, EnumCommandType _CommandType = EnumCommandType.Configuration) : base(_Name, _CommandType, false)
        {
            MustDecodeMessage = false;
        }

        #endregion
    }
}
