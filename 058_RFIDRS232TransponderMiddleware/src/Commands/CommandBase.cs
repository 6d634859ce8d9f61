using System;
using System.Collections.Generic;
using System.Linq;

namespace RFID.RS232.TransponderMiddleware.Commands
{
    public abstract class CommandBase
    {
        #region Constructor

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
            // Parameters are joined with single spaces, e.g. name "rd" with "1" and "2" gives "rd
            // 1 2".
            string Params = $"{string.Join(" ", Parameters)}";
            // With no parameters only the name is sent, so no trailing space appears; a null name
            // gives an empty string.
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
            // Interpolation calls the overridden ToString, so subclasses share one format.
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

        #endregion
    }

    public class MifareCommand : CommandBase
    {
        #region Constructors

        /// <summary>
        /// Card commands never require a connected tag at construction; set MustTagConnected
        /// afterwards when needed.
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
        /// Always derived from BlockNumbers, so it cannot disagree with the list.
        /// </summary>
        public int NumberBloc
        {
            get
            {
                return BlockNumbers.Count;
            }
        }

        public List<int> BlockNumbers { set; get; }

        #endregion
    }

    public class TransponderCommand : CommandBase
    {
        #region Constructors

        public TransponderCommand(string _Name, EnumCommandType _CommandType = EnumCommandType.Configuration) : base(_Name, _CommandType, false)
        {
            // Configuration replies are kept undecoded.
            MustDecodeMessage = false;
        }

        #endregion
    }
}
