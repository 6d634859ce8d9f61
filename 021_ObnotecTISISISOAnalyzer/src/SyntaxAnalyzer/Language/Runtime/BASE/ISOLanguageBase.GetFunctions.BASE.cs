using System;
using System.Collections.Generic;
using System.Linq;
using ExpressionInterpreter;
using ExpressionInterpreter.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Locking;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Steps of <see cref="GetFunctions"/> (ISOLanguageBase.GetFunctions.cs) that the method names but no part of the class declares.
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        /// <summary>
        /// The list the block's functions are gathered in: the jump and conditional functions of the block are built by
        /// GetFunctions itself and added to it, so it starts empty.
        /// </summary>
        private List<IInterpretableFunction> FindJumpFunctions(Tuple<Block, List<SyntaxAnalyserCodeElement>> _BlockElement, ProgramContext _ProgramContext)
        {
            return new List<IInterpretableFunction>();
        }

        /// <summary>An element that holds a code word (address and value), not a comment or an expression.</summary>
        private static bool IsNumberElement(SyntaxAnalyserCodeElement _Element)
        {
            return _Element.CodeElement != null && _Element.CodeElement.Type == EnumCodeElementType.Code;
        }

        /// <summary>First pass (auxiliary functions): the elements no earlier step has processed.</summary>
        private static bool IsSlotOne(SyntaxAnalyserCodeElement _Element)
        {
            return !_Element.Processed;
        }

        /// <summary>Second pass (move and mode functions): the elements no earlier step has processed.</summary>
        private static bool IsSlotTwo(SyntaxAnalyserCodeElement _Element)
        {
            return !_Element.Processed;
        }

        /// <summary>Third pass (elements reported after a spindle speed error): the elements no step has processed.</summary>
        private static bool IsSlotThree(SyntaxAnalyserCodeElement _Element)
        {
            return !_Element.Processed;
        }

        /// <summary>Syntax check of a macro condition by the expression interpreter.</summary>
        private static ExpressionSyntaxResult CheckExpressionSyntax(string _Expression)
        {
            return ExpressionManager.IsSyntaxValid(_Expression);
        }

        /// <summary>
        /// A code that cancels the modal functions of the block: a code that the block's channel registers as a main function
        /// (a G code of the function tables), so the coordinates of the block are not turned into a modal move.
        /// </summary>
        private bool CancelingModalFunctions(CodeElement _CodeElement)
        {
            foreach (IDictionary<string, IDictionary<string, IInterpretableFunction>> l_Channel in this.functionsByContext.Values)
            {
                if (l_Channel.Values.Any(_Table => _Table.ContainsKey(_CodeElement.Key.Value + _CodeElement.Value.Value)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror and rocker lock/unlock functions (M code plus the pair of axes): the first two other code words of the
        /// block name the leading and the following axis, each as address and index (e.g. "X1"); they are marked processed.
        /// </summary>
        private void CreateLockingFunctionExecution(IInterpretableFunction _Function, List<SyntaxAnalyserCodeElement> _Elements, ProgramContext _ProgramContext)
        {
            LockingFunctionBase l_Locking = (LockingFunctionBase)_Function;
            List<SyntaxAnalyserCodeElement> l_Axes = _Elements.Where(_Element => !_Element.Processed && IsNumberElement(_Element) && _Element.CodeElement != _Function.CodeElement).Take(2).ToList();
            if (l_Axes.Count > 0)
            {
                l_Locking.FirstParameter = l_Axes[0].CodeElement.Key.Value + l_Axes[0].CodeElement.Value.Value;
                l_Axes[0].Processed = true;
            }
            if (l_Axes.Count > 1)
            {
                l_Locking.SecondParameter = l_Axes[1].CodeElement.Key.Value + l_Axes[1].CodeElement.Value.Value;
                l_Axes[1].Processed = true;
            }
        }

        /// <summary>The spindle speed function of an S word: which function class it creates is not determined.</summary>
        private void CreateSpindleSpeedFunction(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _Element, IDictionary<string, List<SyntaxAnalyserCodeElement>> _AxisValues, List<IInterpretableFunction> _AuxiliaryFunctions)
        {
            throw new NotSupportedException("CreateSpindleSpeedFunction: target not determined");
        }

        /// <summary>The quick stop check of the block: what it checks and creates is not determined.</summary>
        private static void ExistsQuickStopFunction(ISOLanguageBase _Language, IDictionary<string, List<SyntaxAnalyserCodeElement>> _AxisValues, List<IInterpretableFunction> _AuxiliaryFunctions, ProgramContext _ProgramContext)
        {
            throw new NotSupportedException("ExistsQuickStopFunction: target not determined");
        }

        /// <summary>The last step of GetFunctions (period number and auxiliary functions): what it sets is not determined.</summary>
        private void FindProperties(List<IInterpretableFunction> _Functions, int _PeriodNumber, List<IInterpretableFunction> _AuxiliaryFunctions)
        {
            throw new NotSupportedException("FindProperties: target not determined");
        }
    }
}
