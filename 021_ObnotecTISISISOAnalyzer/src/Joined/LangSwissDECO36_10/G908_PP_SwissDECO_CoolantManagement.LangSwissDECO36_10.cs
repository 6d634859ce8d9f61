// Members the G908 decoder of SwissDeco36TB_10_ISO (SwissDeco36TB_10_ISO.ApplyParameterBlocks.cs) uses on the coolant cycle, its code elements
// and its parameters. The on/off flags of the options are plain data. What the option words are (the handler's keys, the
// commands of a code element) and how a parameter is added with its command is not determined: those members throw.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G908_PP_SwissDECO_CoolantManagement
    {
        /// <summary>The keys of the options' parameters: not determined.</summary>
        public G908CoolantOptionKeys FunctionHandler { get { throw new NotSupportedException("G908_PP_SwissDECO_CoolantManagement.FunctionHandler: target not determined"); } }

        /// <summary>Whether the option DK1 is programmed.</summary>
        public bool DK1 { get; set; }

        /// <summary>Whether the option DK2 is programmed.</summary>
        public bool DK2 { get; set; }

        /// <summary>Whether the option OEL is programmed.</summary>
        public bool OEL { get; set; }

        /// <summary>Whether the option RES1_1 is programmed.</summary>
        public bool RES1_1 { get; set; }

        /// <summary>Whether the option RES2_1 is programmed.</summary>
        public bool RES2_1 { get; set; }

        /// <summary>Whether the option WP20 is programmed.</summary>
        public bool WP20 { get; set; }

        /// <summary>Whether the option CW_1 is programmed.</summary>
        public bool CW_1 { get; set; }

        /// <summary>Whether the option CW_2_1 is programmed.</summary>
        public bool CW_2_1 { get; set; }

        /// <summary>Whether the option CW1 is programmed.</summary>
        public bool CW1 { get; set; }

        /// <summary>Whether the option CW2_1 is programmed.</summary>
        public bool CW2_1 { get; set; }

        /// <summary>Whether the option PS is programmed.</summary>
        public bool PS { get; set; }

        /// <summary>Whether the option CW1_1 is programmed.</summary>
        public bool CW1_1 { get; set; }

        /// <summary>Whether the option CW2 is programmed.</summary>
        public bool CW2 { get; set; }

        /// <summary>Whether the option CW3 is programmed.</summary>
        public bool CW3 { get; set; }

        /// <summary>Whether the option CW3_1 is programmed.</summary>
        public bool CW3_1 { get; set; }

        /// <summary>Whether the option RES1_2 is programmed.</summary>
        public bool RES1_2 { get; set; }

        /// <summary>Whether the option RES2_2 is programmed.</summary>
        public bool RES2_2 { get; set; }

        /// <summary>Whether the option w2A is programmed.</summary>
        public bool w2A { get; set; }

        /// <summary>Whether the option WP20_2 is programmed.</summary>
        public bool WP20_2 { get; set; }
    }

    /// <summary>The keys of the options of the coolant cycle G908 of the SwissDECO36TB_10 dialect.</summary>
    public sealed class G908CoolantOptionKeys
    {
        public string DK1 { get { throw new NotSupportedException("G908CoolantOptionKeys.DK1: target not determined"); } }
        public string DK2 { get { throw new NotSupportedException("G908CoolantOptionKeys.DK2: target not determined"); } }
        public string OEL { get { throw new NotSupportedException("G908CoolantOptionKeys.OEL: target not determined"); } }
        public string RES1_1 { get { throw new NotSupportedException("G908CoolantOptionKeys.RES1_1: target not determined"); } }
        public string RES2_1 { get { throw new NotSupportedException("G908CoolantOptionKeys.RES2_1: target not determined"); } }
        public string WP20 { get { throw new NotSupportedException("G908CoolantOptionKeys.WP20: target not determined"); } }
        public string CW_1 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW_1: target not determined"); } }
        public string CW_2_1 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW_2_1: target not determined"); } }
        public string CW1 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW1: target not determined"); } }
        public string CW2_1 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW2_1: target not determined"); } }
        public string PS { get { throw new NotSupportedException("G908CoolantOptionKeys.PS: target not determined"); } }
        public string CW1_1 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW1_1: target not determined"); } }
        public string CW2 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW2: target not determined"); } }
        public string CW3 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW3: target not determined"); } }
        public string CW3_1 { get { throw new NotSupportedException("G908CoolantOptionKeys.CW3_1: target not determined"); } }
        public string RES1_2 { get { throw new NotSupportedException("G908CoolantOptionKeys.RES1_2: target not determined"); } }
        public string RES2_2 { get { throw new NotSupportedException("G908CoolantOptionKeys.RES2_2: target not determined"); } }
        public string w2A { get { throw new NotSupportedException("G908CoolantOptionKeys.w2A: target not determined"); } }
        public string WP20_2 { get { throw new NotSupportedException("G908CoolantOptionKeys.WP20_2: target not determined"); } }
    }

    /// <summary>A command word of the program by the number of its string resource.</summary>
    public sealed class CommandValueItem
    {
        private readonly int m_Id;

        public CommandValueItem(int _Id) { this.m_Id = _Id; }

        /// <summary>The command word.</summary>
        public string Command { get { return global::Singletons.StringResources.GetMessage(this.m_Id); } }
    }

    internal static class G908CoolantNames
    {
        extension(CodeElement _Element)
        {
            /// <summary>The command words of the code element: not determined.</summary>
            internal IEnumerable<string> Commands { get { throw new NotSupportedException("CodeElement.Commands: target not determined"); } }
        }

        extension(IDictionary<string, FunctionParameter> _Parameters)
        {
            /// <summary>Adds a parameter under its key with its command word: not determined.</summary>
            internal void Add(string _Key, CommandValueItem _Command, FunctionParameter _Value) { throw new NotSupportedException("Parameters.Add(key, command, value): target not determined"); }
        }
    }
}
