namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using System.Collections.Generic;
    using System.Linq;

    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;


    /// <summary>
    /// Clase abstracta que implementa la interfaz de un lenguaje de control genérico.
    /// Implementa las funciones y comandos propios de este.
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region Métodos Públicos

        /// <summary>
        /// Interpreta la función G52.1 en su sintáxis Fanuc, Fagor, etc.
        /// </summary>
        /// <param name="_Function">Función a interpretar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de la función.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public void DecodeG52_1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes any function other than
            // AddingShiftingG52_1, so the dispatcher must pair this decoder with that type.
            AddingShiftingG52_1 modalFunction = (AddingShiftingG52_1)_Function;
            // Only the first element of each letter's list is read, so a repeated letter in one
            // block keeps its first value. Letters other than the five below are ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> itemSyntaxCodeElement in _SyntaxCodeElements)
            {
                if (itemSyntaxCodeElement.Key.Equals(ISOLanguageBase.X_SPEED_LETTER))
                    modalFunction.Xvalue = this.GetFunctionParameter<double>(itemSyntaxCodeElement.Key, itemSyntaxCodeElement.Value.First().Value);
                else if (itemSyntaxCodeElement.Key.Equals(ISOLanguageBase.R_ROTATION_LETTER))
                    modalFunction.Rvalue = this.GetFunctionParameter<double>(itemSyntaxCodeElement.Key, itemSyntaxCodeElement.Value.First().Value);
                else if (itemSyntaxCodeElement.Key.Equals(ISOLanguageBase.I_ZOOM_LETTER))
                    modalFunction.Ivalue = this.GetFunctionParameter<int>(itemSyntaxCodeElement.Key, itemSyntaxCodeElement.Value.First().Value);
                else if (itemSyntaxCodeElement.Key.Equals(ISOLanguageBase.J_ZOOM_LETTER))
                    modalFunction.Jvalue = this.GetFunctionParameter<int>(itemSyntaxCodeElement.Key, itemSyntaxCodeElement.Value.First().Value);
                else if (itemSyntaxCodeElement.Key.Equals(ISOLanguageBase.K_ZOOM_LETTER))
                    modalFunction.Kvalue = this.GetFunctionParameter<int>(itemSyntaxCodeElement.Key, itemSyntaxCodeElement.Value.First().Value);
            }
            // Axis letters are assigned after the loop, and only for values that were actually
            // given. A parameter missing from the block leaves its axis letter unset, which lets
            // later stages tell an absent axis from one set to zero.
            if (!OperandsNotUsed.isNull(modalFunction.Xvalue))
                modalFunction.XvalueAxe = ISOLanguageBase.X_SPEED_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.Rvalue))
                modalFunction.RvalueAxe = ISOLanguageBase.R_ROTATION_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.Ivalue))
                modalFunction.IvalueAxe = ISOLanguageBase.I_ZOOM_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.Jvalue))
                modalFunction.JvalueAxe = ISOLanguageBase.J_ZOOM_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.Kvalue))
                modalFunction.KvalueAxe = ISOLanguageBase.K_ZOOM_LETTER;
        }

        /// <summary>
        /// Interpreta la función G1 en su sintáxis Fanuc, Fagor, etc.
        /// </summary>
        /// <param name="_Function">Función a interpretar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de la función.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public virtual void DecodeG1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any type other than NormalLinearMove.
            NormalLinearMove modalFunction = (NormalLinearMove)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> itemSyntaxCodeElement in _SyntaxCodeElements)
            {
                // For each element, its axis values are stored before its axis modes are applied.
                SetAxesValues(this, modalFunction, itemSyntaxCodeElement, _ProgramContext);
                SetAxesModes(this, modalFunction, itemSyntaxCodeElement);
            }
            // A missing feed rate is accepted when a feed-rate mode was given. Only when both are
            // absent is a problem reported.
            if (OperandsNotUsed.isNull(modalFunction.FeedRate))
            {
                if (OperandsNotUsed.isNull(modalFunction.FeedRateMode))
                {
                    // This is recorded as a warning rather than thrown, so decoding of the program
                    // continues after a G1 with no feed data.
                    string code = TisisException.G93_NOT_USED;
                    SyntaxException exception = new SyntaxException(code, null);
                    exception.Arguments = TisisException.Arguments.Clone(modalFunction.FeedRate);
                    SyntaxException cexc = exception;
                    ExceptionsManager.AddWarning(this.ToString(), cexc);
                }
            }
        }

        /// <summary>
        /// Interpreta la función G0 en su sintáxis Fanuc, Fagor, etc.
        /// </summary>
        /// <param name="_Function">Función a interpretar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de la función.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public virtual void DecodeG0Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Unlike G1, a rapid move reads only axis values and performs no feed check, so a G0
            // without a feed rate raises no warning.
            RapidMoveFunction modalFunction = (RapidMoveFunction)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> itemSyntaxCodeElement in _SyntaxCodeElements)
                SetAxesValues(this, modalFunction, itemSyntaxCodeElement, _ProgramContext);
        }

        /// <summary>
        /// Interpreta la función G2 en su sintáxis Fanuc, Fagor, etc.
        /// </summary>
        /// <param name="_Function">Función a interpretar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de la función.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public virtual void DecodeG2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any type other than CWCircularMoveFunction.
            CWCircularMoveFunction modalFunction = (CWCircularMoveFunction)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> itemSyntaxCodeElement in _SyntaxCodeElements)
            {
                // Each element is offered both to the plain axis setter and to the circle setter,
                // so endpoint coordinates and arc parameters are collected in the same pass.
                SetAxesValues(this, modalFunction, itemSyntaxCodeElement, _ProgramContext);
                SetCircleAxesValues(this, modalFunction, itemSyntaxCodeElement);
            }
            // Radius and centre letters are tagged independently. A block may end up with both R
            // and I/J/K set, or with neither; no consistency check between them is made here.
            if (!OperandsNotUsed.isNull(modalFunction.Riuvalue))
                modalFunction.RiuvalueAxe = ISOLanguageBase.R_RADIUS_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.I))
                modalFunction.IAxe = ISOLanguageBase.I_CENTER_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.J))
                modalFunction.JAxe = ISOLanguageBase.J_CENTER_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.K))
                modalFunction.KAxe = ISOLanguageBase.K_CENTER_LETTER;
        }

        /// <summary>
        /// Interpreta la función G3 en su sintáxis Fanuc, Fagor, etc.
        /// </summary>
        /// <param name="_Function">Función a interpretar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de la función.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public virtual void DecodeG3Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Mirrors the G2 decoder except for the target type; changes to one should be made to
            // the other.
            CCWCircularMoveFunction modalFunction = (CCWCircularMoveFunction)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> itemSyntaxCodeElement in _SyntaxCodeElements)
            {
                SetAxesValues(this, modalFunction, itemSyntaxCodeElement, _ProgramContext);
                SetCircleAxesValues(this, modalFunction, itemSyntaxCodeElement);
            }
            // As in G2, each arc parameter gets its letter only when it was present in the block.
            if (!OperandsNotUsed.isNull(modalFunction.Riuvalue))
                modalFunction.RiuvalueAxe = ISOLanguageBase.R_RADIUS_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.I))
                modalFunction.IAxe = ISOLanguageBase.I_CENTER_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.J))
                modalFunction.JAxe = ISOLanguageBase.J_CENTER_LETTER;
            if (!OperandsNotUsed.isNull(modalFunction.K))
                modalFunction.KAxe = ISOLanguageBase.K_CENTER_LETTER;
        }

        /// <summary>
        /// Interpreta la función G28 en su sintáxis Fanuc, Fagor, etc.
        /// </summary>
        /// <param name="_Function">Función a interpretar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de la función.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public void DecodeG28Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any type other than
            // MoveAxesToReferenceFunction. Only axis values are taken; no feed or mode data is
            // read for a reference return.
            MoveAxesToReferenceFunction modalFunction = (MoveAxesToReferenceFunction)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> itemSyntaxCodeElement in _SyntaxCodeElements)
                SetAxesValues(this, modalFunction, itemSyntaxCodeElement, _ProgramContext);
        }

        /// <summary>
        /// Interpreta la función G30 en su sintáxis Fanuc, Fagor, etc.
        /// </summary>
        /// <param name="_Function">Función a interpretar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de la función.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        public void DecodeG30Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Same handling as G28, applied to the second reference point type
            // MoveAxesToSecondReferenceFunction.
            MoveAxesToSecondReferenceFunction modalFunction = (MoveAxesToSecondReferenceFunction)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> itemSyntaxCodeElement in _SyntaxCodeElements)
                SetAxesValues(this, modalFunction, itemSyntaxCodeElement, _ProgramContext);
        }

        #endregion
    }
}
