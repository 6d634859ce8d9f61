// The assistant factory the assistant window (ISOAssistantData.AssistantFactory)
// and the document's assistant refresh (new ISOAssistantEngine2(grammar)) create ISO assistants with.
// An assistant class is named after the function it edits: the function class "G903_BASE_ToolIndexing"
// is edited by "G903_ToolIndexingAssistant", "G935_PP_WaveTurning" by "G935_WaveTurningAssistant";
// the variant parts after the G code are dropped one by one until an assistant of that name stands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAssistant
{
    public class ISOAssistantEngine2
    {
        private static readonly Type[] s_ConstructorTypes = { typeof(IFunction), typeof(ProgramEditor), typeof(EnumUnit), typeof(EnumFeedMode) };
        private static Dictionary<string, ConstructorInfo> s_Assistants;

        private readonly object m_Grammar;
        private readonly IFunction m_Function;

        /// <summary>An engine for the functions of a language grammar.</summary>
        public ISOAssistantEngine2(object _Grammar)
        {
            m_Grammar = _Grammar;
        }

        /// <summary>An engine for one function (an entry of the assistant list).</summary>
        public ISOAssistantEngine2(IFunction _Function)
        {
            m_Function = _Function;
        }

        /// <summary>The grammar the engine was made for.</summary>
        public object Grammar
        {
            get { return m_Grammar; }
        }

        /// <summary>The assistants of the engine's function in the editor.</summary>
        public IEnumerable<ISOAssistantBase> GetISOAssistants(ProgramEditor _ProgramEditor, object _EtherCATInfo, EnumFeedMode _FeedMode, object _Feedrate)
        {
            EnumUnit? l_Unit = (_EtherCATInfo as Obnotec.DNCLib.Part.Data.PartInfos)?.Unit;
            return CreateAssistants(new[] { m_Function }, _ProgramEditor, _FeedMode, l_Unit);
        }

        /// <summary>The assistants of the functions of an interpreter result in the editor.</summary>
        public IEnumerable<ISOAssistantBase> GetISOAssistants(object _InterpreterResult, ProgramEditor _ProgramEditor, EnumFeedMode _FeedMode, IList<FunctionAttribute> _FeedModes, EnumFeedMode _UsableFeedMode)
        {
            IEnumerable<IFunction> l_Functions;
            if (_InterpreterResult is IFunction l_Function)
                l_Functions = new[] { l_Function };
            else if (_InterpreterResult is IEnumerable l_Items)
                l_Functions = l_Items.OfType<IFunction>();
            else
                l_Functions = Enumerable.Empty<IFunction>();
            return CreateAssistants(l_Functions, _ProgramEditor, _FeedMode, null);
        }

        private static IEnumerable<ISOAssistantBase> CreateAssistants(IEnumerable<IFunction> _Functions, ProgramEditor _ProgramEditor, EnumFeedMode _FeedMode, EnumUnit? _Unit)
        {
            List<ISOAssistantBase> l_Result = new List<ISOAssistantBase>();
            EnumUnit l_Unit = _Unit ?? _ProgramEditor?.PartFile?.PartInfos?.Unit ?? default(EnumUnit);
            foreach (IFunction l_Function in _Functions)
            {
                if (l_Function == null)
                    continue;
                ConstructorInfo l_Constructor = FindAssistant(l_Function.GetType().Name);
                if (l_Constructor != null)
                    l_Result.Add((ISOAssistantBase)l_Constructor.Invoke(new object[] { l_Function, _ProgramEditor, l_Unit, _FeedMode }));
            }
            return l_Result;
        }

        /// <summary>The constructor of the assistant named after the function class; null when none stands.</summary>
        private static ConstructorInfo FindAssistant(string _FunctionName)
        {
            Dictionary<string, ConstructorInfo> l_Assistants = Assistants;
            ConstructorInfo l_Constructor;
            if (l_Assistants.TryGetValue(_FunctionName + "Assistant", out l_Constructor))
                return l_Constructor;
            string[] l_Parts = _FunctionName.Split('_');
            for (int l_Skip = 1; l_Skip < l_Parts.Length - 1; l_Skip++)
            {
                string l_Name = l_Parts[0] + "_" + string.Join("_", l_Parts.Skip(1 + l_Skip)) + "Assistant";
                if (l_Assistants.TryGetValue(l_Name, out l_Constructor))
                    return l_Constructor;
            }
            return null;
        }

        private static Dictionary<string, ConstructorInfo> Assistants
        {
            get
            {
                if (s_Assistants == null)
                {
                    Dictionary<string, ConstructorInfo> l_Assistants = new Dictionary<string, ConstructorInfo>(StringComparer.Ordinal);
                    foreach (Type l_Type in typeof(ISOAssistantBase).Assembly.GetTypes().Where(_Type => !_Type.IsAbstract && typeof(ISOAssistantBase).IsAssignableFrom(_Type)))
                    {
                        ConstructorInfo l_Constructor = l_Type.GetConstructor(s_ConstructorTypes);
                        if (l_Constructor != null && !l_Assistants.ContainsKey(l_Type.Name))
                            l_Assistants.Add(l_Type.Name, l_Constructor);
                    }
                    s_Assistants = l_Assistants;
                }
                return s_Assistants;
            }
        }
    }

    internal static class ISOAssistantDataFactory
    {
        extension(ISOAssistantData _Data)
        {
            /// <summary>The factory of the entry's assistants (for its function).</summary>
            public ISOAssistantEngine2 AssistantFactory
            {
                get { return new ISOAssistantEngine2(_Data.Function); }
            }
        }
    }
}
