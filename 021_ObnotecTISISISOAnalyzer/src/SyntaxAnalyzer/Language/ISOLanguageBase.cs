/*
 * Abstract, partial base for an ISO language dialect: it holds keyword and symbol lists, nested
 * function tables, type-keyed decoders, a channel count, the machine definition and a list of
 * syntax errors, while each subclass supplies its G and M function sets, optional decoders,
 * tool-parameter handling and variable setup.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public abstract partial class ISOLanguageBase : ILanguage
	{
		#region Fields
		private List<string> KeywordList;
		private List<string> SymbolList;
		/// <summary>
		/// Three-level lookup: an int key, then two string keys, resolve to one interpretable
		/// function.
		/// </summary>
		private IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> functionsByContext;
		private IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> auxFunctions;
		private IDictionary<Type, FunctionDecoder> functionDecoders;
		private int channelCount;
		protected MachineDefinition m_MachineDefinition;
		private IList<SyntaxException> syntaxErrors;
		#endregion
		#region Service access
		#region GetLanguageSpecificMAuxFunctions
		protected abstract Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel);
		/// <summary>
		/// Unlike the G auxiliary hook, this one also receives the features manager alongside the
		/// channel count.
		/// </summary>
		protected abstract Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features);
		protected abstract Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel);
		/// <summary>
		/// Returns a new empty map on each call, so a dialect without custom decoders needs no
		/// override.
		/// </summary>
		protected virtual Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders() { return new Dictionary<Type, FunctionDecoder>(); }
		#endregion
		#region SetToolParameters
		public abstract void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions);
		#endregion
		#region InitProgramVariables
		/// <summary>
		/// Called with the variable settings and the unit to use.
		/// </summary>
		public abstract void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit);
		#endregion
		#endregion
	}
}
